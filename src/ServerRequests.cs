using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public static class ServerRequests
    {
        // Posts the user name and the password hash to the server; true when it answers "OK".
        // Otherwise the server's answer, or why it could not be reached, is shown when asked.
        public static bool CheckLogin(string userName, string passwordHash, bool showMessage)
        {
            string answer;
            try
            {
                using (var client = new WebClient())
                {
                    var fields = new NameValueCollection { { "user", userName }, { "pass", passwordHash } };
                    answer = Encoding.UTF8.GetString(client.UploadValues(SessionData.BaseUrl, fields));
                }
            }
            catch (WebException ex)
            {
                answer = ex.Message;
            }
            if (answer == "OK")
            {
                return true;
            }
            if (showMessage)
            {
                MessageBox.Show(answer, SessionData.BaseUrl, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return false;
        }
    }
}
