namespace dordaFen
{
    using global::SharpGL;
    using global::SharpGL.SceneGraph;
    using global::SharpGL.SceneGraph.Cameras;
    using global::SharpGL.SceneGraph.Primitives;

    partial class ImageSliderGL
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageSliderGL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImageSliderGL";
            this.Size = new System.Drawing.Size(371, 287);
            this.ResumeLayout(false);

        }

        #endregion

    }

    //  The no design scene simply doesn't add a grid to the model.
    class NonDesignScene : Scene
    {
        //  The OpenGL instance.
        private OpenGL gl = new OpenGL();

        //  Draw the scene.
        public override void Draw(Camera camera = null)
        {
            if(camera == null)
                camera = CurrentCamera;

            var c = (float[])clearColour;
            gl.ClearColor(c[0], c[1], c[2],c[3]);
            if (camera != null)
                camera.Project(gl);
            gl.Clear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            RenderElement(SceneContainer, SharpGL.SceneGraph.Core.RenderMode.Render);
            gl.Flush();
        }

        private SharpGL.SceneGraph.GLColor clearColour = new SharpGL.SceneGraph.GLColor(0.0f,0.0f,0.0f,0.0f);
    }

    /// <summary>
    /// A textured rectangle
    /// </summary>
    class RectangleGeometry : Polygon
    {
        #region Constructors
        public RectangleGeometry()
        {
            CreateGeometry();
        }
        #endregion Constructors

        /// <summary>
        /// Create the rectangle geometry.
        /// </summary>
        private void CreateGeometry()
        {
            //  Create the UV's.
            UVs.Add(new UV(0.0f, 0.0f)); // 0
            UVs.Add(new UV(0.0f, 1.0f)); // 1
            UVs.Add(new UV(1.0f, 1.0f)); // 2
            UVs.Add(new UV(1.0f, 0.0f)); // 3

            var w = 1f;
            var h = 1.6f;
            Vertices.Add(new Vertex(-w, +h, 0f)); // 0
            Vertices.Add(new Vertex(-w, -h, 0f)); // 1
            Vertices.Add(new Vertex(+w, -h, 0f)); // 2
            Vertices.Add(new Vertex(+w, +h, 0f)); // 3

            //  Create the faces for the front face.
            Face frontFace = new Face();
            frontFace.Indices.Add(new Index(1, 0));//index of Vertices and UVs, in the same order!
            frontFace.Indices.Add(new Index(2, 1));
            frontFace.Indices.Add(new Index(3, 2));
            frontFace.Indices.Add(new Index(0, 3));

            //  Add the faces.
            Faces.Add(frontFace);
    }

        #region scaling and translating

        public void ResizeToRatioOf(float width, float height)
        {
            var ratio = height / width;
            var w = 1f;
            var h = w / ratio;
            Vertices[0] = new Vertex(-w, +h, 0f);
            Vertices[1] = new Vertex(-w, -h, 0f);
            Vertices[2] = new Vertex(+w, -h, 0f);
            Vertices[3] = new Vertex(+w, +h, 0f);
        }

        #endregion scaling and translating
    }
}
