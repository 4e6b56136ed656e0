using System;
using System.Windows.Forms;

namespace dordaFen
{
    internal static class Program
    {
        /// <summary>
        /// Windows starts a screensaver with /s to run it, /p to preview it in a small window and /c
        /// to configure it. There is no preview or settings window, so /p and /c end at once.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            var mode = args.Length > 0 ? args[0].ToLowerInvariant() : "/s";
            if (mode.StartsWith("/p") || mode.StartsWith("/c"))
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // One provider for all screens, so each image is loaded once at every screen's size.
            var imagesProvider = new ImagesProvider();
            foreach (var screen in Screen.AllScreens)
            {
                new ScreensaverForm(screen, imagesProvider).Show();
            }

            Application.Run();
        }
    }
}
