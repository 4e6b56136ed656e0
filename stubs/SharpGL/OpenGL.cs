// Stand-in for SharpGL (no registry serves it): the members of the SharpGL namespace that
// ImageSliderGL calls. It draws nothing; the calls only keep the control's own code running.
using System;
using SharpGL.Enumerations;

namespace SharpGL
{
    public class OpenGL
    {
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_TEXTURE_2D = 0x0DE1;
        public const uint GL_LIGHT0 = 0x4000;
        public const uint GL_LIGHT1 = 0x4001;
        public const uint GL_LIGHT2 = 0x4002;

        public void Enable(uint cap)
        {
        }

        public void BlendFunc(BlendingSourceFactor sourceFactor, BlendingDestinationFactor destinationFactor)
        {
        }

        public void SetDimensions(int width, int height)
        {
        }

        public void ClearColor(float red, float green, float blue, float alpha)
        {
        }

        public void Clear(uint mask)
        {
        }

        public void Flush()
        {
        }
    }

    public enum RenderContextType
    {
        NativeWindow
    }

    public class RenderEventArgs : EventArgs
    {
    }

    public delegate void RenderEventHandler(object sender, RenderEventArgs args);
}

namespace SharpGL.Enumerations
{
    public enum BlendingSourceFactor
    {
        SourceAlpha
    }

    public enum BlendingDestinationFactor
    {
        OneMinusSourceAlpha
    }
}
