/*
 * Lets the user scroll a FlowLayoutPanel by dragging with the left mouse button. The constructor
 * attaches the handlers to the panel and to every descendant present at that moment. MouseDown
 * records the cursor's screen position. Each MouseMove then scrolls by the distance the cursor
 * moved since the recorded point and moves the record to the current position. Controls added
 * after construction get no handlers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataModel
{
    public class TouchScroll
    {
        FlowLayoutPanel parentPanel;
        Point mouseDownPoint;

        public TouchScroll(FlowLayoutPanel panel)
        {
            parentPanel = panel;
            //handle control and descendants

            AssignEvents(panel);
        }

        private void AssignEvents(Control control)
        {
            control.MouseDown += new MouseEventHandler(MouseDown);
            control.MouseMove += new MouseEventHandler(MouseMove);
            foreach (Control c in control.Controls)
            {
                AssignEvents(c); //recursively assign
            }
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Screen coordinates from Cursor.Position are used instead of e.Location, so the
                // point means the same thing whichever child control raised the event.
                mouseDownPoint = System.Windows.Forms.Cursor.Position; //get the start position
            }
        }

        private void MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            //work out (absolute) difference from last record
            Point diff = new Point(
                System.Windows.Forms.Cursor.Position.X - mouseDownPoint.X,
                System.Windows.Forms.Cursor.Position.Y - mouseDownPoint.Y);

            if (mouseDownPoint.X == System.Windows.Forms.Cursor.Position.X &&
                mouseDownPoint.Y == System.Windows.Forms.Cursor.Position.Y)
                return;

            Point panelPoint = parentPanel.AutoScrollPosition;

            // The AutoScrollPosition getter returns negative offsets but the setter takes positive
            // ones, hence Math.Abs. For example, if the panel is scrolled 100 down, Y reads -100;
            // dragging down 20 gives diff.Y 20 and sets Y to 80.
            parentPanel.AutoScrollPosition = new Point(Math.Abs(panelPoint.X) - diff.X, Math.Abs(panelPoint.Y) - diff.Y);

            // update mouse point if any successful move
            mouseDownPoint = System.Windows.Forms.Cursor.Position;
        }
    }
}
