// Stand-in for the sign-in server, which is not part of this project: it checks a posted user
// name and password hash against a text file of accounts, one "name hash" line each.
// Usage: mono LoginServer.exe [prefix, default http://localhost:8080/] [accounts file]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace LoginServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8080/";
            string accountsFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");
            var accounts = new HashSet<string>(File.ReadAllLines(accountsFile));
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                var form = new Dictionary<string, string>();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    foreach (string field in reader.ReadToEnd().Split('&'))
                    {
                        string[] pair = field.Split('=');
                        form[pair[0]] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "";
                    }
                }
                string user, pass;
                form.TryGetValue("user", out user);
                form.TryGetValue("pass", out pass);
                string answer = accounts.Contains(user + " " + pass) ? "OK" : "Wrong user name or password.";
                Console.WriteLine("{0}: {1}", user, answer);
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
