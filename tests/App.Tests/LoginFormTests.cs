/*
 * Drives the sign-in dialog through its named controls. The tests share SessionData, registry
 * values under CurrentUser and a LoginServer process run under mono. Each test that touches
 * KeyPath sets SessionData.BaseUrl first, directly or through StartServer, so it works on its own
 * key. The sign-in tests start the server before acting and kill it in finally.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class LoginFormTests
    {
        // The sample account of stubs/LoginServer/accounts.txt.
        private const string DemoHash = "d3ad9315b7be5dd53b31a273b3b3aba5defe700808305aa16a3062b76658a791";

        /// <summary>
        /// Built the same way as in Program.Main, so the dialog and the tests meet at one key per
        /// BaseUrl.
        /// </summary>
        private static string KeyPath
        {
            get { return StringResolver.GetString(3263) + SessionData.BaseUrl; }
        }

        private static LoginForm Open()
        {
            var form = new LoginForm();
            form.Show();
            // Pumps pending window messages so the shown form has settled before its controls are
            // read.
            Application.DoEvents();
            return form;
        }

        private static string Text(Form form, string name)
        {
            // Looks only among the form's top-level controls; a wrong name gives null and a
            // NullReferenceException.
            return form.Controls[name].Text;
        }

        /// <summary>
        /// Port 0 lets the system pick a free port, which is read and released for the server to
        /// take.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Starts the stand-in server with its sample account and points the program at it.
        private static Process StartServer()
        {
            SessionData.BaseUrl = "http://localhost:" + FreePort() + "/";
            var server = Process.Start(new ProcessStartInfo("mono", "LoginServer.exe " + SessionData.BaseUrl)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the server prints its first line, which it does after listener.Start,
            // so no request arrives before it listens.
            server.StandardOutput.ReadLine(); // "Listening on ..."
            return server;
        }

        [Fact]
        public void OpensInTheLoadedLanguageWithTheRememberedName()
        {
            SessionData.BaseUrl = "http://opens.test/";
            AppHelpers.WriteRegistryValue(KeyPath, StringResolver.GetString(2682), "anna", false);
            Assert.True(AppHelpers.LoadLanguage(StringResolver.GetString(8194)));
            using (var form = Open())
            {
                Assert.Equal("Username:", Text(form, "labelUsernameLabel"));
                Assert.Equal("Exit", Text(form, "buttonCancel"));
                Assert.Equal("Sign in - 8182Ok", form.Text);
                Assert.Equal("anna", Text(form, "textBoxUserName"));
            }
        }

        [Fact]
        public void LanguageButtonRelabelsTheDialogAndSavesTheChoice()
        {
            SessionData.BaseUrl = "http://language.test/";
            AppHelpers.LoadLanguage(StringResolver.GetString(8194));
            using (var form = Open())
            {
                // OnClick is protected, so reflection raises the click on the picture control
                // directly.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form.Controls["pictureLanguage8199"], new object[] { EventArgs.Empty });
                Assert.Equal("Benutzername:", Text(form, "labelUsernameLabel"));
                Assert.Equal("8199", AppHelpers.ReadRegistryValue(KeyPath, StringResolver.GetString(3338)));
            }
        }

        [Fact]
        public void MissingLanguageLeavesTheTextsAsTheyWere()
        {
            AppHelpers.LoadLanguage(StringResolver.GetString(8194));
            string[] texts = SessionData.LanguageTexts;
            Assert.False(AppHelpers.LoadLanguage("no-such-language"));
            // Assert.Same compares references, so even an equal replacement array would fail.
            Assert.Same(texts, SessionData.LanguageTexts);
        }

        [Fact]
        public void SignInClosesTheDialogKeepsTheHashAndRemembersTheName()
        {
            using (Process server = StartServer())
            {
                try
                {
                    AppHelpers.LoadLanguage(StringResolver.GetString(8194));
                    // Clearing the remembered name makes the later check pass only if sign-in
                    // stored it.
                    AppHelpers.WriteRegistryValue(KeyPath, StringResolver.GetString(2682), "", false);
                    var form = Open();
                    // The spaces test trimming: the next dialog must show plain demo.
                    form.Controls["textBoxUserName"].Text = " demo ";
                    form.Controls["textBoxPassword"].Text = "demo123";
                    ((Button)form.Controls["buttonOK"]).PerformClick();
                    Assert.True(form.IsDisposed);
                    Assert.Equal(DemoHash, SessionData.PasswordHash);
                    using (var next = Open())
                    {
                        Assert.Equal("demo", Text(next, "textBoxUserName"));
                    }
                }
                finally
                {
                    // In finally, so a failed assertion does not leave the server running.
                    server.Kill();
                }
            }
        }

        [Fact]
        public void ServerRefusesAWrongPasswordAndAnUnreachableServerFails()
        {
            using (Process server = StartServer())
            {
                try
                {
                    // The server needs the exact "name hash" line, so any other hash is refused.
                    Assert.False(ServerRequests.CheckLogin("demo", AppHelpers.ComputeSha("wrong", true), false));
                }
                finally
                {
                    server.Kill();
                }
            }
            // Nothing listens on the freed port, so the request throws WebException and CheckLogin
            // returns false, showing nothing since showMessage is false.
            SessionData.BaseUrl = "http://localhost:" + FreePort() + "/";
            Assert.False(ServerRequests.CheckLogin("demo", DemoHash, false));
        }
    }
}
