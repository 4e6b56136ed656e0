using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace dordaFen
{
    /// <summary>
    /// The random moves of ImageSliderWpfControl for a photo plane in ImageSliderWpf3DControl.
    /// </summary>
    public static class WpfAnimations3D
    {
        /// <summary>
        /// Resets the plane's transforms, then starts one of six moves over AppConfig.Duration:
        /// two zooms with a turn, and four pans. The plane is 2 units wide and keeps the picture's
        /// ratio, so a pan starts 10% of it off centre: 0.2 units across, 0.2 * height / width up
        /// or down.
        /// </summary>
        public static void StartRandomAnimation(Image image, ScaleTransform3D scale, RotateTransform3D rotate, TranslateTransform3D translate)
        {
            var effectDuration = TimeSpan.FromMilliseconds(AppConfig.Duration);
            var easing = new CubicEase { EasingMode = EasingMode.EaseInOut };
            var rotation = (AxisAngleRotation3D)rotate.Rotation;
            var panX = 0.2;
            var panY = 0.2 * image.Source.Height / image.Source.Width;

            Action<double, double, double> zoomAndRotate = (fromScale, toScale, fromAngle) =>
            {
                scale.ScaleX = fromScale;
                scale.ScaleY = fromScale;
                rotation.Angle = fromAngle;
                var animation = new DoubleAnimation(fromScale, toScale, effectDuration) { EasingFunction = easing };
                scale.BeginAnimation(ScaleTransform3D.ScaleXProperty, animation);
                scale.BeginAnimation(ScaleTransform3D.ScaleYProperty, animation);
                rotation.BeginAnimation(AxisAngleRotation3D.AngleProperty, new DoubleAnimation(fromAngle, 0, effectDuration) { EasingFunction = easing });
            };

            Action<double, double> pan = (offsetX, offsetY) =>
            {
                scale.ScaleX = 1.3;
                scale.ScaleY = 1.3;
                translate.OffsetX = offsetX;
                translate.OffsetY = offsetY;
                // Only a To value, so each offset eases from the value just set back to centre.
                var property = offsetX != 0 ? TranslateTransform3D.OffsetXProperty : TranslateTransform3D.OffsetYProperty;
                translate.BeginAnimation(property, new DoubleAnimation(0, effectDuration) { EasingFunction = easing });
            };

            var moves = new Action[]
            {
                () => zoomAndRotate(1.2, 1.0, 1.5),
                () => zoomAndRotate(1.1, 1.3, -1.5),
                () => pan(panX, 0), () => pan(-panX, 0), () => pan(0, panY), () => pan(0, -panY)
            };

            // Animations are removed before the values are reset, since an animated property
            // ignores its local value.
            scale.BeginAnimation(ScaleTransform3D.ScaleXProperty, null);
            scale.BeginAnimation(ScaleTransform3D.ScaleYProperty, null);
            rotation.BeginAnimation(AxisAngleRotation3D.AngleProperty, null);
            translate.BeginAnimation(TranslateTransform3D.OffsetXProperty, null);
            translate.BeginAnimation(TranslateTransform3D.OffsetYProperty, null);
            scale.ScaleX = 1;
            scale.ScaleY = 1;
            rotation.Angle = 0;
            translate.OffsetX = 0;
            translate.OffsetY = 0;

            moves.RandomItem()();
        }
    }
}
