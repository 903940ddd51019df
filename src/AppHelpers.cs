/*
 * Loads numbered interface texts from a language file into SessionData.LanguageTexts, turns text
 * into a lowercase hex SHA hash, and writes or reads string values in the Windows registry. A
 * missing language file leaves the current texts in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace App
{
    public static class AppHelpers
    {
        // Reads Languages/<language>.txt beside the program, one "number=text" line each, into
        // SessionData.LanguageTexts. Without such a file the texts stay as they were.
        public static bool LoadLanguage(string language)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", language + ".txt");
            if (!File.Exists(path))
            {
                return false;
            }
            var texts = new Dictionary<int, string>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int split = line.IndexOf('=');
                // split > 0 skips lines with no '=' or starting with one; a part before '=' that
                // is not an integer makes int.Parse throw.
                if (split > 0)
                {
                    // A repeated number keeps its last line's text, and later '=' signs stay in
                    // the text.
                    texts[int.Parse(line.Substring(0, split))] = line.Substring(split + 1);
                }
            }
            string[] languageTexts = new string[texts.Keys.Max() + 1];
            foreach (var text in texts)
            {
                languageTexts[text.Key] = text.Value;
            }
            SessionData.LanguageTexts = languageTexts;
            return true;
        }

        public static string ComputeSha(string text, bool sha256)
        {
            using (HashAlgorithm hash = sha256 ? (HashAlgorithm)SHA256.Create() : SHA1.Create())
            {
                // BitConverter yields pairs like D3-AD; without dashes and lowercased this is 64
                // characters for SHA-256, 40 for SHA-1.
                return BitConverter.ToString(hash.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }

        public static void WriteRegistryValue(string keyPath, string name, string value, bool localMachine)
        {
            RegistryKey root = localMachine ? Registry.LocalMachine : Registry.CurrentUser;
            using (RegistryKey key = root.CreateSubKey(keyPath))
            {
                key.SetValue(name, value);
            }
        }

        // "" when the key or the value is missing.
        public static string ReadRegistryValue(string keyPath, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                return key == null ? "" : Convert.ToString(key.GetValue(name, ""));
            }
        }
    }
}
