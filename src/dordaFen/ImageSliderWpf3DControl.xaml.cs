using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System;
using System.Windows.Input;
using System.Windows.Forms;
using System.Windows.Data;
using System.Globalization;

namespace dordaFen
{
    /// <summary>
    /// Interaction logic for ImageSliderWpf3DControl.xaml
    /// </summary>
    public partial class ImageSliderWpf3DControl : System.Windows.Controls.UserControl, IImageSliderWpfControl
    {
        /// <summary>
        /// Clears the three text labels and hides the QR container, so nothing shows until the
        /// first image arrives. It then puts each pair of named XAML elements into a two-slot
        /// array. SetImage uses these arrays to alternate between the two image layers by the
        /// parity of counter.
        /// </summary>
        public ImageSliderWpf3DControl()
        {
            InitializeComponent();

            this.titleLabel.Content = "";
            this.copyrightLabel.Content = "";
            this.timeLabel.Content = "";

            this.qrContainer.Visibility = Visibility.Hidden;

            theImages = new[] { theImage, theImage2 };
            theImageScales = new[] { image1scale3d, image2scale3d };
            theImageRotates = new[] { image1rotate3d, image2rotate3d };
            theImageTranslates = new[] { image1translate3d, image2translate3d };
            theImageViewports = new[] { (Visual3D)image1vp, (Visual3D)image2vp };
        }

        /// <summary>
        /// Counts the images shown so far. counter % 2 picks the slot that receives the next image,
        /// and (counter + 1) % 2 picks the slot still showing the previous one. For example, with
        /// counter at 3 the new image goes to slot 1 and slot 0 stays behind it.
        /// </summary>
        int counter = 0;
        private System.Windows.Controls.Image[] theImages;
        private System.Windows.Media.Media3D.ScaleTransform3D[] theImageScales;
        private System.Windows.Media.Media3D.RotateTransform3D[] theImageRotates;
        private System.Windows.Media.Media3D.TranslateTransform3D[] theImageTranslates;
        private System.Windows.Media.Media3D.Visual3D[] theImageViewports;

        /// <summary>
        /// The public SetImage reads MetaApi from this property, so it has to be assigned before
        /// that method is called.
        /// </summary>
        public ImagesProvider ImagesProvider { get; set; }

        /// <summary>
        /// Shows the image data chosen for res, then fills the labels, using empty text wherever a
        /// value is null. The QR image is loaded only inside the Shorten callback, so the container
        /// becomes visible once the short URL is delivered. Nothing here hides it again, so an
        /// earlier QR code stays on screen until the callback replaces it.
        /// </summary>
        public void SetImage(ImagesProvider.ImageInfo nextImage, System.Drawing.Size res)
        {
            SetImage(nextImage.GetDataForRes(res));
            this.titleLabel.Content = nextImage.title ?? "";
            this.copyrightLabel.Content = nextImage.copyright ?? "";
            this.timeLabel.Content = nextImage.time ?? "";
            this.ImagesProvider.MetaApi.Shorten(nextImage.pagesUrl, (shortUrl) => {
                // Both the experience value and the short URL go through Uri.EscapeDataString, so
                // their characters cannot break the query string.
                var url = $"http://cdn.qrservice.example/qr.ashx?e={Uri.EscapeDataString(AppConfig.Experience)}&size=100&data={Uri.EscapeDataString(shortUrl)}";
                this.qrImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(url));
                this.qrContainer.Visibility = Visibility.Visible;
            });
        }

        /// <summary>
        /// Crossfades the new picture over the one shown by the previous call.
        /// </summary>
        private void SetImage(byte[] bytes)
        {
            var image = theImages[counter % 2];
            var image2 = theImages[(counter + 1) % 2];
            var vpImage = theImageViewports[counter % 2];

            // Removing and re-adding the 3D visual moves it to the end of the viewport's children,
            // so it is rendered after the other slot's visual.
            vp3d.Children.Remove(vpImage);
            vp3d.Children.Add(vpImage);
            // Opacity starts at zero so the new picture does not flash in before the fade begins.
            image.Opacity = 0;

            // Z-index 2 against 1 places the incoming image above the outgoing one in the panel.
            System.Windows.Controls.Panel.SetZIndex(image2, 1);
            System.Windows.Controls.Panel.SetZIndex(image, 2);

            image.Source = BmpFromBytes(bytes);

            // Fades from transparent to opaque in 500 ms. The older image stays at full opacity
            // underneath, so the change reads as a crossfade.
            var animation = new System.Windows.Media.Animation.DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(500));
            image.BeginAnimation(System.Windows.UIElement.OpacityProperty, animation);

            var scale = theImageScales[counter % 2];
            var rotate = theImageRotates[counter % 2];
            var translate = theImageTranslates[counter % 2];
            WpfAnimations3D.StartRandomAnimation(image, scale, rotate, translate);

            // Incrementing last flips the parity, so the next call writes to the other slot.
            counter++;
        }
        /// <summary>
        /// Applies one randomly chosen zoom, rotate or pan effect to the given 2D transforms, each
        /// lasting AppConfig.Duration milliseconds.
        /// </summary>
        private void StartRandomAnimation(System.Windows.Controls.Image image, ScaleTransform scale, RotateTransform rotate, TranslateTransform translate)
        {
            var effectDuration = TimeSpan.FromMilliseconds(AppConfig.Duration);

            var easing = new CubicEase { EasingMode = EasingMode.EaseInOut };
            // Calling BeginAnimation with null removes the running animation. Without that, the
            // animated value would keep overriding the direct assignments that follow.
            Action Reset = () =>
            {
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, null);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, null);
                rotate.BeginAnimation(RotateTransform.AngleProperty, null);
                translate.BeginAnimation(TranslateTransform.XProperty, null);
                translate.BeginAnimation(TranslateTransform.YProperty, null);
                scale.ScaleX = 1.0;
                scale.ScaleY = 1.0;
                rotate.Angle = 0.0;
                translate.X = 0;
                translate.Y = 0;
            };

            // Zooms out from 1.2 to 1.0 while rotating from 1.5 degrees back to 0.
            Action from1_2to1 = () =>
            {
                scale.ScaleX = 1.2;
                scale.ScaleY = 1.2;
                rotate.Angle = 1.5;
                var animation = new DoubleAnimation(1.2, 1.0, effectDuration) { EasingFunction = easing };
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, animation);

                var animationRotate = new DoubleAnimation(1.5, 0, effectDuration) { EasingFunction = easing };
                rotate.BeginAnimation(RotateTransform.AngleProperty, animationRotate);
            };

            // Zooms in from 1.1 to 1.3 while rotating from -1.5 degrees back to 0.
            Action from1_1to1_3 = () =>
            {
                scale.ScaleX = 1.1;
                scale.ScaleY = 1.1;
                rotate.Angle = -1.5;
                var animation = new DoubleAnimation(1.1, 1.3, effectDuration) { EasingFunction = easing };
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, animation);

                var animationRotate = new DoubleAnimation(-1.5, 0, effectDuration) { EasingFunction = easing };
                rotate.BeginAnimation(RotateTransform.AngleProperty, animationRotate);
            };

            // Holds the zoom at 1.3 and slides back to zero from an offset of a tenth of the
            // source width; for a 1920-wide source that starts at 192. The animation has only a
            // target value, so the assignment just before it sets the starting point.
            Action from1_3PanLeft = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.X = image.Source.Width * 0.1;
                var animationTranslate = new DoubleAnimation(0, effectDuration) { EasingFunction = easing };
                translate.BeginAnimation(TranslateTransform.XProperty, animationTranslate);
            };

            // Mirrors the left pan, starting at minus a tenth of the width.
            Action from1_3PanRight = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.X = image.Source.Width * -0.1;
                var animationTranslate = new DoubleAnimation(0, effectDuration) { EasingFunction = easing };
                translate.BeginAnimation(TranslateTransform.XProperty, animationTranslate);
            };

            // Uses the same pattern vertically, with a tenth of the source height as the starting
            // offset.
            Action from1_3PanUp = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.Y = image.Source.Height * 0.1;
                var animationTranslate = new DoubleAnimation(0, effectDuration) { EasingFunction = easing };
                translate.BeginAnimation(TranslateTransform.YProperty, animationTranslate);
            };

            Action from1_3PanDown = () =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.Y = image.Source.Height * -0.1;
                var animationTranslate = new DoubleAnimation(0, effectDuration) { EasingFunction = easing };
                translate.BeginAnimation(TranslateTransform.YProperty, animationTranslate);
            };

            var functions = new Action[]
            {
                from1_2to1, // rotate and zoom 1.2 to 1.0
                from1_1to1_3, // rotate and zoom 1.1 to 1.3
                from1_3PanLeft, from1_3PanRight, from1_3PanUp, from1_3PanDown
            };
            // Reset runs first, so values left on these transforms by an earlier effect do not
            // carry into the new one.
            Reset();
            // Next(6) returns 0 to 5, so any of the six effects can be picked.
            functions[new Random().Next(functions.Length)]();
        }

        /// <summary>
        /// Decodes encoded image bytes into a frozen BitmapImage.
        /// </summary>
        private static BitmapImage BmpFromBytes(byte[] data)
        {
            var bmpImage = new BitmapImage();
            using (var stream = new MemoryStream(data))
            {
                bmpImage.BeginInit();
                // OnLoad makes EndInit read the whole stream, which is why the stream can be
                // disposed when the using block ends.
                bmpImage.CacheOption = BitmapCacheOption.OnLoad;
                bmpImage.StreamSource = stream;
                bmpImage.EndInit();
                // Freezing makes the bitmap unmodifiable and usable from other threads.
                bmpImage.Freeze();
            }
            return bmpImage;
        }

        /// <summary>
        /// Any key press ends the application through the Windows Forms Application.Exit.
        /// </summary>
        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Any mouse button press ends the application the same way.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
    }



    /// <summary>
    /// Produces the four corner positions of a flat quad whose shape follows an aspect ratio.
    /// </summary>
    public class AspectRatioToPositionsConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// values[0] divided by values[1] gives the ratio. The x coordinates stay at ±1, and y
        /// becomes ±1 divided by the ratio. For 1600 by 900 the ratio is 1.777..., so y is ±0.5625.
        /// If values[0] is not a double, the ratio stays 1 and the corners form a square.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double width = 1.0;
            if (values[0] is double)
            {
                width = (double)values[0] / (double)values[1];
            }
            double height = 1.0;
            double hh = height / width;
            // The corners are listed as top-left, bottom-left, bottom-right, top-right, all on the
            // z = 0 plane.
            return new System.Windows.Media.Media3D.Point3DCollection(4)
            {
                new System.Windows.Media.Media3D.Point3D(-height, hh, 0),
                new System.Windows.Media.Media3D.Point3D(-height, -hh, 0),
                new System.Windows.Media.Media3D.Point3D(height, -hh, 0),
                new System.Windows.Media.Media3D.Point3D(height, hh, 0)
            };
        }

        /// <summary>
        /// Only the forward conversion is provided; converting back throws NotSupportedException.
        /// </summary>
        public object[] ConvertBack(object values, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }



}
