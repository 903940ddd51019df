/*
 * Starts the program: loads the texts of the saved language or the default one, then runs the
 * sign-in dialog until it closes.
 */
using System;
using System.Windows.Forms;

namespace App
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The language that a language button saved, else English.
            string language = AppHelpers.ReadRegistryValue(StringResolver.GetString(3263) + SessionData.BaseUrl, StringResolver.GetString(3338));
            AppHelpers.LoadLanguage(language != "" ? language : StringResolver.GetString(8194));
            Application.Run(new LoginForm());
        }
    }
}
