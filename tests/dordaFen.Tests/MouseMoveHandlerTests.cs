/*
 * Checks that MouseMoveHandler tolerates small mouse movements and calls Application.Exit on a
 * larger one. The test detects the exit by watching a plain form get disposed.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace dordaFen.Tests
{
    public class MouseMoveHandlerTests
    {
        [Fact]
        public void OnlyAMoveOfMoreThanTenPixelsEndsTheProgram()
        {
            // Application.Exit closes the open windows, as it closes the screensaver's.
            var form = new Form();
            form.Show();
            var handler = new MouseMoveHandler();
            // The second point is exactly 10 px from the first on each axis and must not exit. The
            // third is 11 px from the first on x.
            handler.MouseMove(new Point(100, 100));
            handler.MouseMove(new Point(110, 110));
            Assert.False(form.IsDisposed);

            handler.MouseMove(new Point(111, 100));
            Assert.True(form.IsDisposed);
        }
    }
}
