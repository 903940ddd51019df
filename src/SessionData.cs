using System.Configuration;

namespace App
{
    public static class SessionData
    {
        // The loaded language's texts, by number (AppHelpers.LoadLanguage).
        public static string[] UserAgents = new string[0];
        public static string BaseUrl = ConfigurationManager.AppSettings["BaseUrl"];
        public static string ServerName;
        public static string LoginUrl;
    }
}
