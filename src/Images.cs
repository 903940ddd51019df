using System.Drawing;

namespace App
{
    internal static class Images
    {
        // The art is missing: elbera.ico is a blank placeholder.
        public static Icon elbera
        {
            get { return new Icon(typeof(Images).Assembly.GetManifestResourceStream("App.elbera.ico")); }
        }
    }
}
