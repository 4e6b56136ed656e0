/*
 * Drives one rectangle's LinearTransformation over time. StartRandom resets every component, picks
 * one of two effects at random and applies its starting values. Frame then sets each active
 * property from the elapsed milliseconds. Each effect is a set of TemporalDoubleVariable instances
 * that ease between two values over the configured Duration. Properties the chosen effect leaves
 * null are skipped, so they keep their reset or preset value.
 */
using System.Windows.Media.Animation;
using System;
using System.Linq;
using SharpGL.SceneGraph.Transformations;

namespace dordaFen
{
    internal class ImageSliderGLAnimations
    {
        private readonly LinearTransformation trafo;

        TemporalDoubleVariable _scale;

        TemporalDoubleVariable _translateX;

        TemporalDoubleVariable _rotateZ;

        /// <summary>
        /// Duration is read once, when the animator is constructed, so a later change in the
        /// registry does not affect animators that already exist.
        /// </summary>
        private double _effectDuration = AppConfig.Duration;

        private IEasingFunction _easing = new CubicEase() { EasingMode = EasingMode.EaseInOut };

        public ImageSliderGLAnimations(LinearTransformation trafo)
        {
            this.trafo = trafo;
        }

        public void StartRandom()
        {
            trafo.ScaleX = 1;
            trafo.ScaleY = 1;
            trafo.TranslateX = 0;
            trafo.TranslateY = 0;
            trafo.TranslateZ = 0;
            trafo.RotateX = 0;
            trafo.RotateY = 0;
            trafo.RotateZ = 0;

            _scale = null;
            _translateX = null;
            _rotateZ = null;

            var embellishements = new[] { (Action)(() => ZoomOut()), (Action)(() => PanLeft()) };
            // One of the two effects is picked with equal chance, using a new Random on each call.
            embellishements[new Random().Next(embellishements.Length)].Invoke();
            // Applying frame 0 right away puts the start pose in place before the first draw.
            Frame(0);
        }

        public void Frame(double ms)
        {
            if (_scale != null)
                trafo.ScaleX = trafo.ScaleY = (float)_scale.ValueAt(ms);

            if (_translateX != null)
                trafo.TranslateX = (float)_translateX.ValueAt(ms);

            if (_rotateZ != null)
                trafo.RotateZ = (float)_rotateZ.ValueAt(ms);
        }

        private void ZoomOut()
        {
            // Over the duration, the scale eases from 1.2 down to 1 and the Z rotation eases from
            // 1.5 to 0.
            _scale = new TemporalDoubleVariable(1.2, 1, _effectDuration, _easing);
            _rotateZ = new TemporalDoubleVariable(1.5, 0, _effectDuration, _easing);
        }

        private void PanLeft()
        {
            // The scale is fixed at 1.3 here because _scale stays null, so Frame never changes it.
            // Only the X translation eases, from 0.1 to 0.
            trafo.ScaleX = trafo.ScaleY = 1.3f;
            _translateX = new TemporalDoubleVariable(0.1, 0, _effectDuration, _easing);
        }
    }

    public sealed class TemporalDoubleVariable
    {
        private readonly double _from;

        private readonly double _to;

        private readonly double _duration;

        private readonly IEasingFunction _easing;

        public TemporalDoubleVariable(double from, double to, double duration, IEasingFunction easing)
        {
            _from = from;
            _to = to;
            _duration = duration;
            _easing = easing;
        }

        public double ValueAt(double ms)
        {
            // With a duration of 15000, ms = 7500 gives a ratio of 0.5. A cubic ease-in-out maps
            // 0.5 to 0.5, and that is passed on to InterpolateDouble.
            var ratio = ms / _duration;
            var easedRatio = _easing.Ease(ratio);
            return Utilities.InterpolateDouble(_from, _to, easedRatio);
        }
    }
}
