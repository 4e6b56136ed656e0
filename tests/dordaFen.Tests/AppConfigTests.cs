/*
 * Tests that AppConfig settings are stored under the current user's registry key and that missing
 * values read back as defaults. Each test saves the settings it touches and writes them back in a
 * finally block. Parallel runs are turned off for the whole assembly because the tests share this
 * registry key and process-wide state.
 */
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dordaFen.Tests
{
    public class AppConfigTests
    {
        /// <summary>
        /// The key the tests open directly to check how a value is stored.
        /// </summary>
        private const string KeyPath = @"SOFTWARE\dalmeren\eT4 Screensaver";

        [Fact]
        public void CoordinateIsStoredAndClearedWithNaN()
        {
            var latitude = AppConfig.Latitude;
            var longitude = AppConfig.Longitude;
            try
            {
                AppConfig.Latitude = 47.25;
                AppConfig.Longitude = 9.5;
                Assert.True(AppConfig.HasCoordinate);
                Assert.Equal(47.25, AppConfig.Latitude);
                // The stored value is text with a dot as separator, not a binary double.
                Assert.Equal("47.25", Registry.CurrentUser.OpenSubKey(KeyPath).GetValue("latitude"));

                // Setting only the latitude to NaN is enough to make HasCoordinate false.
                AppConfig.Latitude = double.NaN;
                Assert.True(double.IsNaN(AppConfig.Latitude));
                Assert.False(AppConfig.HasCoordinate);
            }
            finally
            {
                AppConfig.Latitude = latitude;
                AppConfig.Longitude = longitude;
            }
        }

        [Fact]
        public void MissingValuesReadTheirDefaults()
        {
            var duration = AppConfig.Duration;
            var renderMode = AppConfig.RenderMode;
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
                {
                    // Passing false makes DeleteValue a no-op when the value is already absent.
                    key.DeleteValue("duration", false);
                    key.DeleteValue("rendermode", false);
                }

                Assert.Equal(15000, AppConfig.Duration);
                Assert.Equal(ScreensaverForm.RenderModeType.Wpf, AppConfig.RenderMode);
            }
            finally
            {
                AppConfig.Duration = duration;
                AppConfig.RenderMode = renderMode;
            }
        }
    }
}
