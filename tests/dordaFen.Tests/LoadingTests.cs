/*
 * Tests that set AppConfig's experience and terminal, build an ImagesProvider and poll it until
 * its background load gives images, captions, cache files or an error. The class fixture starts
 * the server and installs its proxy once for the class. xUnit builds a new instance for each test.
 * Field initializers take a snapshot of the settings and culture before the constructor changes
 * them, and Dispose restores them after each test. WaitFor gives every asynchronous result up to
 * 20 seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using dordaFen.Meta;
using Xunit;

namespace dordaFen.Tests
{
    /// <summary>
    /// Loading listings and images through ImagesProvider and MetaApiClient, against the stand-in
    /// in stubs/MetaServer and its data.json.
    /// </summary>
    public class LoadingTests : IClassFixture<MetaServerFixture>, IDisposable
    {
        /// <summary>
        /// The tests request every image at the primary screen's size, so they need a display.
        /// </summary>
        private static readonly Size ScreenSize = Screen.PrimaryScreen.Bounds.Size;

        /// <summary>
        /// The folder the cached files are looked for in. CacheFile builds file names inside it.
        /// </summary>
        private static readonly string CacheFolder = Path.Combine(Path.GetTempPath(), "dordaFen");

        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value before
        /// the constructor overwrites MetaServer.
        /// </summary>
        private readonly string experience = AppConfig.Experience;

        private readonly string terminal = AppConfig.Terminal;

        private readonly string metaServer = AppConfig.MetaServer;

        private readonly CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;

        /// <summary>
        /// Taking the fixture as a parameter makes xUnit start the server and set the proxy before
        /// the first test of this class.
        /// </summary>
        public LoadingTests(MetaServerFixture server)
        {
            AppConfig.MetaServer = "live";
            // The loader's thread formats the event time in this culture.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
        }

        /// <summary>
        /// xUnit calls this after every test, so one test's settings and culture never carry over
        /// into the next.
        /// </summary>
        public void Dispose()
        {
            AppConfig.Experience = experience;
            AppConfig.Terminal = terminal;
            AppConfig.MetaServer = metaServer;
            CultureInfo.DefaultThreadCurrentCulture = culture;
        }

        [Fact]
        public void SlideshowGetsAScreenSizedJpegWithItsCaptionAndCacheFile()
        {
            var provider = Start("screensaver", "");
            // Just after Start nothing has loaded yet, so the first call returns null.
            Assert.Null(provider.GetImage(ScreenSize));

            var image = WaitFor(() => provider.GetImage(ScreenSize));
            Assert.Equal("Adventskonzert, Lindau", image.title);
            // The weekday and month names are German because of the de-DE culture set in the
            // constructor. The date and category are joined by a middle dot.
            Assert.Equal("Donnerstag, 24. Dezember 18:30 · Musik", image.time);
            Assert.Equal("Bild © Kulturamt Lindau", image.copyright);
            Assert.Equal("http://pages.example/de/screensaver/wlan/detail/Event/event-1/s", image.pagesUrl);
            // The bytes are decoded as a Bitmap to prove they are a JPEG scaled to exactly the
            // screen size.
            var bytes = image.GetDataForRes(ScreenSize);
            using (var bitmap = new Bitmap(new MemoryStream(bytes)))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, bitmap.RawFormat.Guid);
                Assert.Equal(ScreenSize, bitmap.Size);
            }

            // The cache file, named from the resized URL, must hold the same bytes that were
            // handed out.
            Assert.Equal(bytes, File.ReadAllBytes(CacheFile(image.url)));
            // The other event's picture is missing on the server, so it is never shown.
            Assert.Equal(new[] { "Adventskonzert, Lindau" }, Titles(provider));
        }

        [Fact]
        public void QueriesFallBackToTheDefaultTerminalElseToHighlightPoisWithAnImage()
        {
            // An unknown terminal gives the same single title as the empty one. The second
            // experience yields a point of interest instead of an event.
            Assert.Equal(new[] { "Adventskonzert, Lindau" }, Titles(Start("screensaver", "unbekannt")));
            Assert.Equal(new[] { "Pfänder, Bregenz" }, Titles(Start("umgebung", "")));
        }

        [Fact]
        public void TourCaptionAndCopyrightJoinTheirParts()
        {
            var provider = Start("screensaver", "lobby");
            var image = WaitFor(() => provider.GetImage(ScreenSize));
            Assert.Equal("Rundweg am See, Wasserburg", image.title);
            // The tour's first difficulty rating has no value and is skipped for the one of 60.
            Assert.Equal("Wandern · 12,5 km · 3:05 h · mittel", image.time);
            Assert.Equal("Bild © M. Berger, Organisation: Tourist-Information Wasserburg, Datenquelle: Wanderportal", image.copyright);
        }

        [Fact]
        public void FailedLoadsKeepTheirReasonInLastException()
        {
            // WaitFor polls LastException until the background load records its failure. The
            // server answered, so this does not count as a connection error.
            var unknown = Start("nirgendwo", "");
            Assert.Equal("Die Experience \"nirgendwo\" ist unbekannt.", WaitFor(() => unknown.LastException).Message);
            Assert.False(unknown.IsConnectionError);

            var empty = Start("leer", "");
            Assert.Equal("Es wurden keine Treffer gefunden.", WaitFor(() => empty.LastException).Message);

            var proxy = WebRequest.DefaultWebProxy;
            // FreePort releases the port it found, so the proxy points at a port with nothing
            // listening and every request fails to connect.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + MetaServerFixture.FreePort());
            try
            {
                var offline = Start("screensaver", "");
                WaitFor(() => offline.LastException);
                Assert.True(offline.IsConnectionError);
                // After a connection failure the provider has no image to give.
                Assert.Null(offline.GetImage(ScreenSize));
            }
            finally
            {
                // The proxy is process-wide, and the later tests rely on the fixture's proxy.
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void CachePruneDeletesOldUnusedFilesAndKeepsFilesInUse()
        {
            var first = Start("screensaver", "");
            // The first provider loads an image, which leaves its resized file in the cache.
            var inUse = CacheFile(WaitFor(() => first.GetImage(ScreenSize)).url);
            var stale = Path.Combine(CacheFolder, "stale");
            File.WriteAllBytes(stale, new byte[] { 1 });
            foreach (var file in new[] { inUse, stale })
            {
                // Both the write time and the access time are set back four days, so by either
                // timestamp the two files look equally old.
                File.SetLastWriteTime(file, DateTime.Now.AddDays(-4));
                File.SetLastAccessTime(file, DateTime.Now.AddDays(-4));
            }

            // A second provider is started only to trigger the pruning. The provider itself is not
            // kept.
            Start("screensaver", "");
            // Waits until the stale file is deleted.
            WaitFor(() => File.Exists(stale) ? null : stale);
            // The file still backs a listed image, so it survives although it is as old as the
            // deleted one.
            Assert.True(File.Exists(inUse));
        }

        [Fact]
        public void ShortenCallsBackWithTheShortUrlAndAnswersAgainFromItsCache()
        {
            var client = new MetaApiClient();
            var longUrl = "http://pages.example/de/screensaver/wlan/detail/Tour/tour-1/s";
            string shortUrl = null;
            var done = new ManualResetEventSlim();
            client.Shorten(longUrl, url => { shortUrl = url; done.Set(); });
            // The first Shorten call answers asynchronously, so the test blocks for up to 20
            // seconds on the event.
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            Assert.StartsWith("http://short.platform.example/", shortUrl);

            // The link is cached just after the callback; from then on it is handed to the
            // callback before Shorten returns.
            var cached = WaitFor(() =>
            {
                string answer = null;
                // Until the link is cached, answer stays null and WaitFor keeps polling. Once the
                // link is cached, the callback sets answer before Shorten returns.
                client.Shorten(longUrl, url => answer = url);
                return answer;
            });
            Assert.Equal(shortUrl, cached);
        }

        private static ImagesProvider Start(string experience, string terminal)
        {
            AppConfig.Experience = experience;
            AppConfig.Terminal = terminal;
            var provider = new ImagesProvider();
            // The first GetImage call is made here, so tests can assert on an already started
            // provider.
            provider.GetImage(ScreenSize);
            return provider;
        }

        private static string CacheFile(string url)
        {
            // The key is derived from the URL resized to the screen size, the same size every test
            // requests.
            return Path.Combine(CacheFolder, Utilities.Url2CacheKey(Utilities.ResizedUrl(url, ScreenSize.Width, ScreenSize.Height)));
        }

        /// <summary>
        /// The titles GetImage picks from over a second, once the first image is there.
        /// </summary>
        private static string[] Titles(ImagesProvider provider)
        {
            // Around 21 calls spread over about a second collect the distinct titles. The sorted
            // set removes duplicates and gives a stable order to compare against arrays.
            var titles = new SortedSet<string> { WaitFor(() => provider.GetImage(ScreenSize)).title };
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(50);
                titles.Add(provider.GetImage(ScreenSize).title);
            }

            return titles.ToArray();
        }

        private static T WaitFor<T>(Func<T> poll) where T : class
        {
            var watch = Stopwatch.StartNew();
            T value;
            // The loop polls every 50 ms until the result is non-null or 20 seconds have passed.
            // The class constraint lets null mean "not yet".
            while ((value = poll()) == null && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(50);
            }

            // A timeout fails the test here instead of returning null to the caller.
            Assert.NotNull(value);
            return value;
        }
    }
}
