// Stand-in for SharpGL's SceneControl (no registry serves SharpGL): a Windows Forms control that
// draws nothing. It raises OpenGLInitialized once its handle exists, then every 1000 / FrameRate ms
// draws its Scene and raises OpenGLDraw, so the fade and animation code of its user runs.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SharpGL.SceneGraph;

namespace SharpGL
{
    public class SceneControl : Control, ISupportInitialize
    {
        private readonly Timer timer = new Timer();

        public SceneControl()
        {
            OpenGL = new OpenGL();
            Scene = new Scene();
            FrameRate = 20;
            timer.Tick += (sender, e) =>
            {
                Scene.Draw();
                OpenGLDraw?.Invoke(this, new RenderEventArgs());
            };
        }

        public event EventHandler OpenGLInitialized;

        public event RenderEventHandler OpenGLDraw;

        public OpenGL OpenGL { get; private set; }

        public Scene Scene { get; set; }

        public bool DrawFPS { get; set; }

        public int FrameRate { get; set; }

        public RenderContextType RenderContextType { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OpenGLInitialized?.Invoke(this, EventArgs.Empty);
            timer.Interval = 1000 / FrameRate;
            timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
