/*
 * Holds state shared across the program; BaseUrl comes from the BaseUrl app setting and is null
 * when that setting is absent.
 */
using System.Configuration;

namespace App
{
    public static class SessionData
    {
        // The loaded language's texts, by number (AppHelpers.LoadLanguage).
        public static string[] LanguageTexts = new string[0];
        public static string BaseUrl = ConfigurationManager.AppSettings["BaseUrl"];
        public static string PasswordHash;
        public static string Language;
    }
}
