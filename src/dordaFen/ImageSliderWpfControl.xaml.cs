using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Controls.Control;
using Panel = System.Windows.Controls.Panel;
using WpfApplication = System.Windows.Application;
using UserControl = System.Windows.Controls.UserControl;

namespace dordaFen
{
    /// <summary>
    /// Interaction logic for ImageSliderWpfControl.xaml
    /// </summary>
    public partial class ImageSliderWpfControl : UserControl, IImageSliderWpfControl
    {
        /// <summary>
        /// Counts pictures shown so far; its parity picks which of the two Image slots receives the
        /// next picture.
        /// </summary>
        private int counter;
        /// <summary>
        /// The two Image elements, indexed in step with the three transform arrays below, so slot 0
        /// is always paired with slot 0's transforms.
        /// </summary>
        private Image[] theImages;
        private ScaleTransform[] theImageScales;
        private RotateTransform[] theImageRotates;
        private TranslateTransform[] theImageTranslates;
        private MouseMoveHandler mouseMoveHandler = new MouseMoveHandler();

        public ImageSliderWpfControl()
        {
            InitializeComponent();
            // The labels start empty and the QR container hidden; the container becomes visible
            // only once a shortened URL comes back.
            titleLabel.Content = "";
            copyrightLabel.Content = "";
            timeLabel.Content = "";
            qrContainer.Visibility = Visibility.Hidden;

            // Logo
            try
            {
                // Any failure while loading the logo, such as a malformed URI, is swallowed, so
                // the control still starts with no logo.
                var url = AppConfig.LogoUrl;
                if (!string.IsNullOrEmpty(url))
                {
                    logoImage.Source = new BitmapImage(new Uri(url));
                    // Halves the logo in both directions.
                    logoImageScale.ScaleX = 0.5f; // THIS IS TO REDUCE THE SIZE
                    logoImageScale.ScaleY = 0.5f;
                }
            }
            catch
            {
            }

            // The order here must match across all four arrays, because SetImage and
            // StartRandomAnimation index each of them with the same counter % 2.
            theImages = new[] { theImage, theImage2 };
            theImageScales = new[] { imageScale, image2Scale };
            theImageRotates = new[] { imageRotate, image2Rotate };
            theImageTranslates = new[] { imageTranslate, image2Translate };
        }


        public ImagesProvider ImagesProvider { get; set; }


        public void SetImage(ImagesProvider.ImageInfo nextImage, System.Drawing.Size res)
        {
            SetImage(nextImage.GetDataForRes(res));

            // Labels
            titleLabel.Content = nextImage.title ?? "";
            copyrightLabel.Content = nextImage.copyright ?? "";
            timeLabel.Content = nextImage.time ?? "";

            // Qr Code
            ImagesProvider.MetaApi.Shorten(nextImage.pagesUrl, shortUrl =>
            {
                // Builds a QR image request of size 100 from the escaped AppConfig.Experience
                // value and the escaped short URL. Once set visible, the container is not hidden
                // again here, so each later callback only swaps the QR image.
                var qrCodeUrl = $"http://cdn.qrservice.example/qr.ashx?e={Uri.EscapeDataString(AppConfig.Experience)}&size=100&data={Uri.EscapeDataString(shortUrl)}";
                qrImage.Source = new BitmapImage(new Uri(qrCodeUrl));
                qrContainer.Visibility = Visibility.Visible;
            });
        }


        /// <summary>
        /// Sets the image and starts the transition
        /// </summary>
        /// <param name="bytes"></param>
        private void SetImage(byte[] bytes)
        {
            // With counter 0, theImage is current and theImage2 is "next"; with counter 1 the
            // roles swap. The "next" element actually holds the previously shown picture.
            var current = theImages[counter % 2];
            var next = theImages[(counter + 1) % 2];

            current.Opacity = 0;

            // Raising the current slot above the other lets it fade in over the old picture, which
            // stays fully visible underneath.
            Panel.SetZIndex(next, 1);
            Panel.SetZIndex(current, 2);

            // Image
            current.Source = BmpFromBytes(bytes);


            // Background
            DoubleAnimation backgroundAnimate = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(2000));
            // Fades the new picture from 0 to 1 over 2000 ms.
            current.BeginAnimation(OpacityProperty, backgroundAnimate);

            // Labels fade-in
            if (AppConfig.AnimationMode == AnimationMode.Full)
            {
                // Removes any running label animation first. Otherwise the animated value would
                // override the local Opacity of 0 set on the next line.
                labelsPanel.BeginAnimation(OpacityProperty, null);
                labelsPanel.Opacity = 0;
                // A new one-shot timer is made on each call. After 2000 ms, when the background
                // fade ends, it stops itself and fades the labels in over 500 ms.
                DispatcherTimer labelsTimer = new DispatcherTimer()
                {
                    Interval = TimeSpan.FromMilliseconds(2000)
                };
                labelsTimer.Tick += (sender, args) =>
                {
                    labelsTimer.Stop();
                    DoubleAnimation labelsAnimate = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(500));
                    labelsPanel.BeginAnimation(OpacityProperty, labelsAnimate);
                };
                labelsTimer.Start();
            }

            // Image Animation
            if (AppConfig.AnimationMode == AnimationMode.Full)
            {
                // Uses the same slot index as current, so the transforms belong to the picture
                // being shown.
                var imageScale = theImageScales[counter % 2];
                var imageRotate = theImageRotates[counter % 2];
                var imageTranslate = theImageTranslates[counter % 2];
                StartRandomAnimation(current, imageScale, imageRotate, imageTranslate);
            }
            // Advances only after all slot lookups, so the next call targets the other slot.
            counter++;
        }


        /// <summary>
        ///  Starts a random transform for the image
        /// </summary>
        private void StartRandomAnimation(Image image, ScaleTransform scale, RotateTransform rotate, TranslateTransform translate)
        {
            // AppConfig.Duration is read as milliseconds and used as the length of every effect
            // below.
            var effectDuration = TimeSpan.FromMilliseconds(AppConfig.Duration);

            var easing = new CubicEase();
            easing.EasingMode = EasingMode.EaseInOut;

            // Passing null to BeginAnimation removes the clock from each earlier effect. Without
            // it, the held animated values would hide the local values set afterwards.
            Action resetLastTransform = () =>
            {
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, null);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, null);
                rotate.BeginAnimation(RotateTransform.AngleProperty, null);
                translate.BeginAnimation(TranslateTransform.XProperty, null);
                translate.BeginAnimation(TranslateTransform.YProperty, null);
                scale.ScaleX = 1;
                scale.ScaleY = 1;
                rotate.Angle = 0;
                translate.X = 0;
                translate.Y = 0;
            };

            // Starts zoomed to 1.2 and tilted 1.5 degrees, then eases both back to identity.
            Action zoomAndRotateCCw = () =>
            {
                scale.ScaleX = 1.2;
                scale.ScaleY = 1.2;
                rotate.Angle = 1.5;
                var scaleAnimate = new DoubleAnimation(1.2, 1, effectDuration);
                scaleAnimate.EasingFunction = easing;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, scaleAnimate);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, scaleAnimate);

                var rotateAnimate = new DoubleAnimation(1.5, 0, effectDuration);
                rotateAnimate.EasingFunction = easing;
                rotate.BeginAnimation(RotateTransform.AngleProperty, rotateAnimate);
            };

            // Unlike the other zoom, this scales up from 1.1 to 1.3 while the tilt of -1.5 degrees
            // eases to 0.
            Action zoomAndRotateCW = () =>
            {
                scale.ScaleX = 1.1;
                scale.ScaleY = 1.1;
                rotate.Angle = -1.5;
                var scaleAnimate = new DoubleAnimation(1.1, 1.3, effectDuration);
                scaleAnimate.EasingFunction = easing;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, scaleAnimate);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, scaleAnimate);

                var rotateAnimate = new DoubleAnimation(-1.5, 0, effectDuration);
                rotateAnimate.EasingFunction = easing;
                rotate.BeginAnimation(RotateTransform.AngleProperty, rotateAnimate);
            };

            // Scale stays at a fixed 1.3. The offset starts at a tenth of the source width, for
            // example 192 for a width of 1920. The animation has only a To value, so it runs from
            // that offset down to 0.
            Action panRight = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.X = image.Source.Width * 0.1;

                var animate = new DoubleAnimation(0, effectDuration);
                animate.EasingFunction = easing;
                translate.BeginAnimation(TranslateTransform.XProperty, animate);
            };

            Action panLeft = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                // Same as panRight, starting from the opposite offset.
                translate.X = image.Source.Width * -0.1;

                var animate = new DoubleAnimation(0, effectDuration);
                animate.EasingFunction = easing;
                translate.BeginAnimation(TranslateTransform.XProperty, animate);
            };

            Action panUp = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                // Same pattern vertically, starting at a tenth of the source height.
                translate.Y = image.Source.Height * 0.1;

                var animate = new DoubleAnimation(0, effectDuration);
                animate.EasingFunction = easing;
                translate.BeginAnimation(TranslateTransform.YProperty, animate);
            };

            Action panDown = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.Y = image.Source.Height * -0.1;

                var animate = new DoubleAnimation(0, effectDuration);
                animate.EasingFunction = easing;
                translate.BeginAnimation(TranslateTransform.YProperty, animate);
            };

            Action[] actions =
            {
                zoomAndRotateCCw,
                zoomAndRotateCW,
                panRight, panLeft, panUp, panDown
            };

            // Resets first so that effects which set only some properties do not inherit values
            // left by the previous effect on this slot.
            resetLastTransform.Invoke();
            // Picks one of the six effects using a new Random instance on each call.
            actions[new Random().Next(actions.Length)].Invoke();
        }


        private static BitmapImage BmpFromBytes(byte[] data)
        {
            var image = new BitmapImage();
            // With OnLoad caching the stream is fully decoded during EndInit, so the using block
            // can dispose it afterwards. Freeze makes the bitmap immutable.
            using (var stream = new MemoryStream(data))
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
            }
            return image;
        }

        /// <summary>
        /// Copies the pixels into a new BitmapSource with the same size and pixel format, 96 DPI on
        /// both axes and no palette.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapSource ConvertBitmapTo96DPI(System.Windows.Media.Imaging.BitmapImage bitmapImage)
        {
            // This is the default WPF DPI
            double targetDPI = 96;

            // Get the width and height of the source image
            int rawStride = (bitmapImage.PixelWidth * bitmapImage.Format.BitsPerPixel);
            int pixelWidth = bitmapImage.PixelWidth;
            int pixelHeight = bitmapImage.PixelHeight;

            // Create raw pixel data
            byte[] raw = new byte[rawStride * pixelHeight];

            // Copy the pixel data to the raw array; assumes you have an array 
            // "raw" allocated that is the right size
            bitmapImage.CopyPixels(raw, rawStride, 0);

            // Convert the raw pixel data to BitmapSource; note, you want to
            // use the stride that you got from the original image
            return System.Windows.Media.Imaging.BitmapSource.Create(pixelWidth, pixelHeight, targetDPI, targetDPI, bitmapImage.Format, null, raw, rawStride);
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            Application.Exit();
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Application.Exit();
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Passes the cursor position in screen coordinates, read from Windows Forms rather
            // than from the WPF event arguments.
            mouseMoveHandler.MouseMove(System.Windows.Forms.Control.MousePosition);
        }
    }
}
