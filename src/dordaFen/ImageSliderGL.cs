/*
 * A WinForms control that hosts a SharpGL scene and cross-fades between two textured rectangles,
 * which take turns as the incoming and outgoing image. SetImage loads the new image into the slot
 * picked by the parity of counter, re-adds that geometry after the other one, makes it fully
 * transparent and starts a random animation on it, then increments counter. On every frame the
 * draw handler reads the stopwatch that SetImage restarted, fades the newest geometry in over two
 * seconds and advances its animator. The constructor runs InitScene, so the arrays exist before
 * any SetImage or draw event.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SharpGL;
using SharpGL.Enumerations;
using SharpGL.SceneGraph;
using SharpGL.SceneGraph.Assets;
using SharpGL.SceneGraph.Cameras;
using SharpGL.SceneGraph.Effects;
using SharpGL.SceneGraph.Lighting;
using SharpGL.SceneGraph.Primitives;
using SharpGL.SceneGraph.Transformations;
using Texture = SharpGL.SceneGraph.Assets.Texture;

namespace dordaFen
{
    public partial class ImageSliderGL : UserControl,IImageSliderWpfControl
    {
        private SceneControl glControl;

        /// <summary>
        /// This counts the images set so far. Its parity picks the slot for the next image, and
        /// after SetImage returns, (counter + 1) % 2 is the slot that was just filled.
        /// </summary>
        private int counter;

        /// <summary>
        /// geometries, textures, trafos and animators are parallel two-element arrays indexed by
        /// slot; trafos[i] is geometries[i].Transformation, which animators[i] changes.
        /// </summary>
        private RectangleGeometry[] geometries;

        private Texture[] textures;

        private LinearTransformation[] trafos;

        private ImageSliderGLAnimations[] animators;

        private float rotation = 0.0f;

        /// <summary>
        /// This is restarted by every SetImage, and its elapsed milliseconds drive both the fade
        /// and the animation of the newest image.
        /// </summary>
        private Stopwatch currentImageStopWatch = new Stopwatch();

        #region init
        public ImageSliderGL()
        {
            InitializeComponent();

            SuspendLayout();
            this.glControl = new SceneControl();
            ((System.ComponentModel.ISupportInitialize)(this.glControl)).BeginInit();

            this.glControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                   | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.glControl.DrawFPS = true;
            this.glControl.FrameRate = 30;
            this.glControl.Location = new System.Drawing.Point(0, 0);
            this.glControl.Name = "glControl";
            this.glControl.RenderContextType = SharpGL.RenderContextType.NativeWindow;
            // The child starts at this control's size, and the four-way Anchor keeps it filling
            // the control as it resizes.
            this.glControl.Size = this.Size;
            this.glControl.TabIndex = 0;
            this.glControl.OpenGLDraw += new RenderEventHandler(this.glControl_OpenGLDraw);
            this.glControl.OpenGLInitialized += new System.EventHandler(this.glControl_OpenGLInitialized);
            this.glControl.MouseMove += glControl_MouseMove;
            this.glControl.MouseClick += glControl_MouseClick;
            this.Controls.Add(this.glControl);

            ((System.ComponentModel.ISupportInitialize)(this.glControl)).EndInit();
            ResumeLayout(false);
            InitScene();
        }

        /// <summary>
        /// Mouse events on the GL child are raised again as this control's own events, so handlers
        /// attached to ImageSliderGL still see input over the rendered area.
        /// </summary>
        private void glControl_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void glControl_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void InitScene()
        {
            textures = new Texture[2];
            textures[0] = new Texture();
            textures[1] = new Texture();

            // NonDesignScene replaces the default scene, and its Draw clears to transparent black.
            this.glControl.Scene = new NonDesignScene();
            InitialiseModelingScene(this.glControl.Scene);

            geometries = new RectangleGeometry[2];
            trafos = new LinearTransformation[2];
            animators = new ImageSliderGLAnimations[2];

            geometries[0] = new RectangleGeometry();
            geometries[0].Material = new Material() { Diffuse = Color.White, Texture = textures[0]};
            trafos[0] = geometries[0].Transformation;
            animators[0] = new ImageSliderGLAnimations(trafos[0]);

            geometries[1] = new RectangleGeometry();
            geometries[1].Material = new Material() { Diffuse = Color.White, Texture = textures[1] };
            trafos[1] = geometries[1].Transformation;
            animators[1] = new ImageSliderGLAnimations(trafos[1]);

            // Geometry 1 is added before geometry 0 here; SetImage re-orders the two on every call
            // anyway.
            this.glControl.Scene.SceneContainer.AddChild(geometries[1]);
            this.glControl.Scene.SceneContainer.AddChild(geometries[0]);

            LookAtCamera camera = new LookAtCamera();
            camera.FieldOfView = 90.0;
            camera.Position = new SharpGL.SceneGraph.Vertex(0.001f, 0f, 1f);
            camera.Target = new SharpGL.SceneGraph.Vertex(0, 0, -1f);
            this.glControl.Scene.CurrentCamera = camera;
        }

        /// <summary>
        /// Handles the OpenGLInitialized event of the glControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void glControl_OpenGLInitialized(object sender, System.EventArgs args)
        {
            OpenGL gl = glControl.OpenGL;
            // Texturing plus source-alpha blending lets the alpha of each material's Diffuse
            // colour, set in the draw handler, make its rectangle translucent.
            gl.Enable(OpenGL.GL_TEXTURE_2D);
            gl.Enable(OpenGL.GL_BLEND);

            gl.BlendFunc(BlendingSourceFactor.SourceAlpha, BlendingDestinationFactor.OneMinusSourceAlpha);
        }

        /// <summary>
        /// Handles the OpenGLDraw event of the glControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="SharpGL.RenderEventArgs"/> instance containing the event data.</param>
        void glControl_OpenGLDraw(object sender, RenderEventArgs args)
        {
            var millis = currentImageStopWatch.ElapsedMilliseconds;

            // The fade runs linearly from 0 to 255 over 2000 ms and then clamps. For example, 1000
            // ms gives (int)(0.5 * 255) = 127, and 5000 ms gives 255.
            var transparency = (int)System.Math.Min(255, millis / 2000.0 * 255);

            // counter was already incremented by SetImage, so (counter + 1) % 2 is the slot of the
            // image loaded last. With counter at 1, that is slot 0.
            geometries[(counter + 1) % 2].Material.Diffuse = Color.FromArgb(transparency, 255, 255, 255);
            animators[(counter + 1) % 2].Frame(millis);
        }
        #endregion

        public ImagesProvider ImagesProvider { get; set; }

        public void SetImage(ImagesProvider.ImageInfo nextImage, Size res)
        {
            currentImageStopWatch.Restart();
            byte[] imageData = nextImage.GetDataForRes(res);

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(imageData))
            using (Bitmap bmp = new Bitmap(stream))
                textures[counter % 2].Create(glControl.OpenGL, bmp);

            // Both rectangles are removed and re-added so that the new one, slot counter % 2, is
            // the last child. Depth testing is off and both lie in the z = 0 plane, so it draws
            // over the older image.
            glControl.Scene.SceneContainer.RemoveChild(geometries[0]);
            glControl.Scene.SceneContainer.RemoveChild(geometries[1]);

            glControl.Scene.SceneContainer.AddChild(geometries[(counter + 1) % 2]);
            glControl.Scene.SceneContainer.AddChild(geometries[(counter + 0) % 2]);

            // The new image starts at alpha 0 so that it does not flash at full opacity before the
            // first draw raises the alpha.
            geometries[(counter + 0) % 2].Material.Diffuse = Color.FromArgb(0, 255, 255, 255);

            animators[(counter + 0) % 2].StartRandom();

            // The viewport and scene are resized to the control's current size, and the new
            // rectangle's proportions follow it. ResizeToRatioOf(800, 600) gives ratio 0.75 and
            // half-height 1 / 0.75 ≈ 1.33, with half-width 1.
            glControl.OpenGL.SetDimensions(glControl.Width, glControl.Height);
            glControl.Scene.Resize(glControl.Width, glControl.Height);
            geometries[(counter + 0) % 2].ResizeToRatioOf(glControl.Width, glControl.Height);
            // The increment comes last because every index above assumes the value of counter from
            // before the call.
            counter++;
        }

        #region model housekeeping

        /// <summary>
        /// This sets up the camera, the folders, the lights and a scene-wide attributes effect.
        /// Blending, texturing and lighting are turned on there, and depth testing is turned off.
        /// </summary>
        private static void InitialiseModelingScene(Scene scene)
        {
            // Set the scene not to render the bounding volumes.
            scene.RenderBoundingVolumes = false;

            // Set position and target of the camera.
            LookAtCamera camera = new LookAtCamera();
            camera.Position = new SharpGL.SceneGraph.Vertex(-10.0f, -10.0f, 10);
            camera.Target = new SharpGL.SceneGraph.Vertex(0, 0, 0);
            camera.UpVector = new SharpGL.SceneGraph.Vertex(0, 0, 1);
            scene.CurrentCamera = camera;

            //  Add design primitives folder.
            Folder folder = new Folder();
            folder.Name = "Design Primitives";
            scene.SceneContainer.AddChild(folder);

            //  Create some lights.
            Light light1 = new Light { Name = "Light 1", On = true, Position = new SharpGL.SceneGraph.Vertex(-9, -9, 11), GLCode = OpenGL.GL_LIGHT0 };
            Light light2 = new Light { Name = "Light 2", On = true, Position = new SharpGL.SceneGraph.Vertex(9, -9, 11), GLCode = OpenGL.GL_LIGHT1 };
            Light light3 = new Light { Name = "Light 3", On = true, Position = new SharpGL.SceneGraph.Vertex(0, 15, 15), GLCode = OpenGL.GL_LIGHT2 };

            //  Create a folder for the lights.
            folder = new Folder { Name = "Lights" };
            folder.AddChild(light1);
            folder.AddChild(light2);
            scene.SceneContainer.AddChild(folder);

            //  Create the scene attributes.
            OpenGLAttributesEffect attributes = new OpenGLAttributesEffect();
            attributes.Name = "Scene Attributes";
            // With depth testing off, the order of the children alone decides which rectangle ends
            // up on top.
            attributes.EnableAttributes.EnableDepthTest = false;
            attributes.EnableAttributes.EnableNormalize = true;
            attributes.EnableAttributes.EnableLighting = true;
            attributes.EnableAttributes.EnableTexture2D = true;
            attributes.EnableAttributes.EnableBlend = true;
            attributes.ColorBufferAttributes.BlendingSourceFactor = BlendingSourceFactor.SourceAlpha;
            attributes.ColorBufferAttributes.BlendingDestinationFactor = BlendingDestinationFactor.OneMinusSourceAlpha;
            attributes.LightingAttributes.TwoSided = true;
            scene.SceneContainer.AddEffect(attributes);
        }
        #endregion

    }
}
