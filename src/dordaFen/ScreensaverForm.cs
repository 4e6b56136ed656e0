/*
 * Runs the slideshow on one screen in a borderless, topmost black window. The constructor picks
 * the renderer by AppConfig.RenderMode and gives it the shared ImagesProvider. It starts the timer
 * at 1 ms, so the first image is asked for at once. Each tick asks the provider for an image at
 * this screen's size. When one comes, the label hides, the renderer gets the image and the next
 * tick waits AppConfig.Duration. When none comes, the label shows the connection error or the last
 * exception's message, and the tick retries a second later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace dordaFen
{
    /// <summary>
    /// A borderless black window over one screen that runs the slideshow with the renderer of
    /// AppConfig.RenderMode.
    /// </summary>
    public class ScreensaverForm : Form
    {
        public enum RenderModeType
        {
            OpenGL = 0,
            Wpf = 1,
            Wpf3D = 2
        }

        private readonly ImagesProvider imagesProvider;

        private readonly Size screenSize;

        private readonly IImageSliderWpfControl slider;

        private readonly Label messageLabel = new Label();

        private readonly Timer timer = new Timer();

        private readonly MouseMoveHandler mouseMoveHandler = new MouseMoveHandler();

        public ScreensaverForm(Screen screen, ImagesProvider imagesProvider)
        {
            this.imagesProvider = imagesProvider;
            this.screenSize = screen.Bounds.Size;

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = screen.Bounds;
            this.BackColor = Color.Black;
            this.TopMost = true;
            this.KeyPreview = true;
            // KeyPreview is set, so the form sees key presses before its child controls do, and
            // any key ends the program whichever control has the focus.
            this.KeyDown += (sender, e) => Application.Exit();

            // Shows why there is no image yet; it covers the renderer until the first image comes.
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.ForeColor = Color.White;
            this.messageLabel.Font = new Font(FontFamily.GenericSansSerif, 20);
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            ExitOnMouse(this.messageLabel);
            this.Controls.Add(this.messageLabel);

            if (AppConfig.RenderMode == RenderModeType.OpenGL)
            {
                var glSlider = new ImageSliderGL { Dock = DockStyle.Fill };
                ExitOnMouse(glSlider);
                this.Controls.Add(glSlider);
                this.slider = glSlider;
            }
            else
            {
                // The WPF controls end the program on their own key, click and mouse events.
                var wpfSlider = AppConfig.RenderMode == RenderModeType.Wpf3D
                    ? (System.Windows.UIElement)new ImageSliderWpf3DControl()
                    : new ImageSliderWpfControl();
                this.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = wpfSlider });
                // Both WPF controls are cast to the interface here, so each must implement
                // IImageSliderWpfControl or the constructor throws InvalidCastException.
                this.slider = (IImageSliderWpfControl)wpfSlider;
            }

            this.slider.ImagesProvider = imagesProvider;

            this.timer.Interval = 1;
            this.timer.Tick += this.Timer_Tick;
            this.timer.Start();
        }

        private void ExitOnMouse(Control control)
        {
            // Control.MousePosition is in screen coordinates, so moves over the label and over the
            // GL control reach the handler in one coordinate space.
            control.MouseMove += (sender, e) => this.mouseMoveHandler.MouseMove(Control.MousePosition);
            control.MouseClick += (sender, e) => Application.Exit();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            var image = this.imagesProvider.GetImage(this.screenSize);
            if (image != null)
            {
                this.messageLabel.Visible = false;
                this.slider.SetImage(image, this.screenSize);
                this.timer.Interval = AppConfig.Duration;
                return;
            }

            var exception = this.imagesProvider.LastException;
            // With neither a connection error nor an exception, the label is shown with empty text
            // and the screen stays black.
            this.messageLabel.Text = this.imagesProvider.IsConnectionError ? "Keine Verbindung zum Server."
                : exception != null ? exception.Message : "";
            this.messageLabel.Visible = true;
            this.timer.Interval = 1000;
        }
    }
}
