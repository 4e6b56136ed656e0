/*
 * Exits the Windows Forms application once the pointer strays more than 10 pixels on either axis
 * from the first recorded position; for example, (100,100) then (111,100) exits.
 */
using System;
using System.Drawing;

namespace dordaFen
{
    public class MouseMoveHandler
    {
        private Point mouseLocation;

        public void MouseMove(Point newMousePosition)
        {
            // Point.IsEmpty is true at (0,0), so a start at (0,0) isn't recorded and the next
            // position becomes the reference.
            if (mouseLocation.IsEmpty)
            {
                mouseLocation = newMousePosition;
                return;
            }

            if (Math.Abs(newMousePosition.X - mouseLocation.X) > 10 ||
                Math.Abs(newMousePosition.Y - mouseLocation.Y) > 10)
            {
                System.Windows.Forms.Application.Exit();
            }
        }
    }
}
