// Stand-in for SharpGL's scene graph (no registry serves SharpGL): the members ImageSliderGL calls.
// Elements keep their children and settings; nothing is drawn.
using System.Collections.Generic;
using System.Drawing;
using SharpGL.Enumerations;
using SharpGL.SceneGraph.Assets;
using SharpGL.SceneGraph.Cameras;
using SharpGL.SceneGraph.Core;
using SharpGL.SceneGraph.Effects;
using SharpGL.SceneGraph.Transformations;

namespace SharpGL.SceneGraph
{
    public class Scene
    {
        public Scene()
        {
            SceneContainer = new SceneElement();
        }

        public SceneElement SceneContainer { get; private set; }

        public Camera CurrentCamera { get; set; }

        public bool RenderBoundingVolumes { get; set; }

        public virtual void Draw(Camera camera = null)
        {
        }

        public void Resize(int width, int height)
        {
        }

        public void RenderElement(SceneElement sceneElement, RenderMode renderMode)
        {
        }
    }

    public class Vertex
    {
        /// <summary>
        /// The coordinates are dropped here, unlike SharpGL, whose Vertex keeps them as X, Y and Z.
        /// </summary>
        public Vertex(float x, float y, float z)
        {
        }
    }

    public class UV
    {
        /// <summary>
        /// The coordinates are dropped here, unlike SharpGL, whose UV keeps them as U and V.
        /// </summary>
        public UV(float u, float v)
        {
        }
    }

    public class Index
    {
        public Index(int vertex, int uv)
        {
        }
    }

    public class Face
    {
        public Face()
        {
            Indices = new List<Index>();
        }

        public List<Index> Indices { get; private set; }
    }

    public class GLColor
    {
        private readonly float[] rgba;

        public GLColor(float r, float g, float b, float a)
        {
            rgba = new[] { r, g, b, a };
        }

        public static explicit operator float[](GLColor color)
        {
            return color.rgba;
        }
    }
}

namespace SharpGL.SceneGraph.Core
{
    public enum RenderMode
    {
        Render
    }

    public class SceneElement
    {
        public SceneElement()
        {
            Children = new List<SceneElement>();
        }

        public string Name { get; set; }

        public List<SceneElement> Children { get; private set; }

        public void AddChild(SceneElement child)
        {
            Children.Add(child);
        }

        public void RemoveChild(SceneElement child)
        {
            Children.Remove(child);
        }

        /// <summary>
        /// The effect is dropped here, unlike SharpGL, which adds it to the element's effects.
        /// </summary>
        public void AddEffect(Effect effect)
        {
        }
    }
}

namespace SharpGL.SceneGraph.Assets
{
    public class Texture
    {
        /// <summary>
        /// The bitmap is ignored here, unlike SharpGL, which makes an OpenGL texture from it.
        /// </summary>
        public void Create(OpenGL gl, Bitmap image)
        {
        }
    }

    public class Material
    {
        public Color Diffuse { get; set; }

        public Texture Texture { get; set; }
    }
}

namespace SharpGL.SceneGraph.Cameras
{
    public abstract class Camera
    {
        public Vertex Position { get; set; }

        public virtual void Project(OpenGL gl)
        {
        }
    }

    public class LookAtCamera : Camera
    {
        public double FieldOfView { get; set; }

        public Vertex Target { get; set; }

        public Vertex UpVector { get; set; }
    }
}

namespace SharpGL.SceneGraph.Effects
{
    public abstract class Effect
    {
        public string Name { get; set; }
    }

    public class OpenGLAttributesEffect : Effect
    {
        public OpenGLAttributesEffect()
        {
            EnableAttributes = new EnableAttributes();
            ColorBufferAttributes = new ColorBufferAttributes();
            LightingAttributes = new LightingAttributes();
        }

        public EnableAttributes EnableAttributes { get; private set; }

        public ColorBufferAttributes ColorBufferAttributes { get; private set; }

        public LightingAttributes LightingAttributes { get; private set; }
    }

    public class EnableAttributes
    {
        public bool EnableDepthTest { get; set; }

        public bool EnableNormalize { get; set; }

        public bool EnableLighting { get; set; }

        public bool EnableTexture2D { get; set; }

        public bool EnableBlend { get; set; }
    }

    public class ColorBufferAttributes
    {
        public BlendingSourceFactor BlendingSourceFactor { get; set; }

        public BlendingDestinationFactor BlendingDestinationFactor { get; set; }
    }

    public class LightingAttributes
    {
        public bool TwoSided { get; set; }
    }
}

namespace SharpGL.SceneGraph.Lighting
{
    public class Light : SceneElement
    {
        public bool On { get; set; }

        public Vertex Position { get; set; }

        public uint GLCode { get; set; }
    }
}

namespace SharpGL.SceneGraph.Primitives
{
    public class Folder : SceneElement
    {
    }

    public class Polygon : SceneElement
    {
        public Polygon()
        {
            UVs = new List<UV>();
            Vertices = new List<Vertex>();
            Faces = new List<Face>();
            Transformation = new LinearTransformation();
        }

        public List<UV> UVs { get; private set; }

        public List<Vertex> Vertices { get; private set; }

        public List<Face> Faces { get; private set; }

        public Material Material { get; set; }

        public LinearTransformation Transformation { get; private set; }
    }
}

namespace SharpGL.SceneGraph.Transformations
{
    public class LinearTransformation
    {
        public LinearTransformation()
        {
            ScaleX = 1;
            ScaleY = 1;
        }

        public float TranslateX { get; set; }

        public float TranslateY { get; set; }

        public float TranslateZ { get; set; }

        public float RotateX { get; set; }

        public float RotateY { get; set; }

        public float RotateZ { get; set; }

        public float ScaleX { get; set; }

        public float ScaleY { get; set; }
    }
}
