/*
 * Stores the screensaver settings as values under one per-user registry key. Each static property
 * reads its value, falling back to a default when the value is absent, and writes it straight back
 * on set. RegKey opens the key, creating it if needed, on every access, so nothing is cached
 * between calls. Coordinates are stored as culture-invariant strings, with an empty string
 * standing for NaN, so that HasCoordinate can tell whether both were set.
 */
namespace dordaFen
{
    using System.Xml;

    using Microsoft.Win32;

    using Registry = Microsoft.Win32.Registry;

    public class AppConfig
    {
        public static string Experience
        {
            get { return (string)RegKey.GetValue("experience", "screensaver"); }

            set { RegKey.SetValue("experience", value); }
        }

        public static string MetaServer
        {
            get { return (string)RegKey.GetValue("metaserver", "live"); }

            set { RegKey.SetValue("metaserver", value); }
        }

        public static string Terminal
        {
            get { return (string)RegKey.GetValue("terminal", ""); }

            set { RegKey.SetValue("terminal", value); }
        }

        public static int Duration
        {
            // The animation code uses this as the length of each effect in milliseconds.
            get { return (int)RegKey.GetValue("duration", 15000); }

            set { RegKey.SetValue("duration", value); }
        }

        public static ScreensaverForm.RenderModeType RenderMode
        {
            // The enum is stored as its integer value, and defaults to Wpf when nothing has been
            // written.
            get { return (ScreensaverForm.RenderModeType)RegKey.GetValue("rendermode", (int)ScreensaverForm.RenderModeType.Wpf); }

            set { RegKey.SetValue("rendermode", (int)value); }
        }

        public static AnimationMode AnimationMode
        {
            get { return (AnimationMode)RegKey.GetValue("animationmode", (int)AnimationMode.Full); }

            set { RegKey.SetValue("animationmode", (int)value); }
        }

        /// <summary>
        ///   Logo image URL.
        /// </summary>
        public static string LogoUrl
        {
            get { return (string)RegKey.GetValue("logourl", ""); }

            set { RegKey.SetValue("logourl", value); }
        }

        /// <summary>
        /// This is true only when both stored strings are non-empty, because Str2Dbl turns an empty
        /// or missing value into NaN.
        /// </summary>
        public static bool HasCoordinate { get { return !double.IsNaN(Latitude) && !double.IsNaN(Longitude); } }

        public static double Latitude { get { return Str2Dbl((string)RegKey.GetValue("latitude", "")); } set { RegKey.SetValue("latitude", Dbl2Str(value)); } }

        public static double Longitude { get { return Str2Dbl((string)RegKey.GetValue("longitude", "")); } set { RegKey.SetValue("longitude", Dbl2Str(value)); } }

        private static RegistryKey RegKey
        {
            get
            {
                // CreateSubKey opens the key, or creates it if missing, and returns it writable;
                // each property access gets a new RegistryKey instance.
                return Registry.CurrentUser.CreateSubKey(@"SOFTWARE\dalmeren\eT4 Screensaver");
            }
        }

        #region internals
        private static double Str2Dbl(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return double.NaN;
            }

            // XmlConvert uses the invariant format, so a value such as "52.5" reads the same under
            // every locale.
            return XmlConvert.ToDouble(s);
        }

        private static string Dbl2Str(double v)
        {
            if (double.IsNaN(v))
            {
                // Writing NaN stores an empty string, which Str2Dbl reads back as NaN and so
                // clears the coordinate.
                return "";
            }

            return XmlConvert.ToString(v);
        }
        #endregion
    }
}
