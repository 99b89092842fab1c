/*
 * Scales a form's top-level controls in proportion to how much its client area changed since a
 * stored size. A manual resize records the size when it starts and scales when it ends. Maximise,
 * restore and a title-bar double-click scale from the last size seen. The stored sizes and window
 * state are static, so every form that uses these methods shares them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // Scales a form's controls by the change of its client size. The options: move the controls,
    // resize them, scale their fonts, and scale the list views' column widths.
    public static class FormResize
    {
        private static Size beginSize;
        private static Size lastSize;
        private static FormWindowState lastState = FormWindowState.Normal;

        private static void Scale(Form form, Size from, bool move, bool resize, bool fonts, bool columns)
        {
            // Going from 800×600 to 1200×900 gives fx = fy = 1.5, so a control at left 100 with
            // width 200 becomes left 150 with width 300. Dividing doubles by zero does not throw,
            // so the zero test can come after this line.
            double fx = (double)form.ClientSize.Width / from.Width, fy = (double)form.ClientSize.Height / from.Height;
            if (from.Width == 0 || from.Height == 0 || (fx == 1 && fy == 1))
            {
                return;
            }
            // Menu strips are left as they are, and controls nested in other controls are not
            // visited.
            foreach (Control c in form.Controls.Cast<Control>().Where(c => !(c is MenuStrip)))
            {
                c.SetBounds((int)(move ? c.Left * fx : c.Left), (int)(move ? c.Top * fy : c.Top), (int)(resize ? c.Width * fx : c.Width), (int)(resize ? c.Height * fy : c.Height));
                if (fonts)
                {
                    // Fonts use the smaller of the two factors, so text fits in both directions.
                    c.Font = new Font(c.Font.FontFamily, (float)(c.Font.Size * Math.Min(fx, fy)), c.Font.Style);
                }
                if (columns && c is ListView)
                {
                    foreach (ColumnHeader column in ((ListView)c).Columns)
                    {
                        // Column widths follow the width factor only.
                        column.Width = (int)(column.Width * fx);
                    }
                }
            }
        }

        public static void UserManualResizeBegin(Form form)
        {
            beginSize = form.ClientSize;
        }

        public static void UserManualResizeEnd(Form form, bool move, bool resize, bool fonts, bool columns)
        {
            Scale(form, beginSize, move, resize, fonts, columns);
            // The current size becomes the base for the next drag.
            beginSize = form.ClientSize;
        }

        // Scales once when the window is maximised or restored; a drag in progress is left to ResizeEnd.
        public static void FormMaximizeButtonEvent(Form form, MouseButtons mouseButtons, bool move, bool resize, bool fonts)
        {
            // A minimised window is not scaled, and a mouse button held down means a drag is in
            // progress.
            if (form.WindowState == FormWindowState.Minimized || mouseButtons != MouseButtons.None)
            {
                return;
            }
            if (form.WindowState != lastState)
            {
                lastState = form.WindowState;
                Scale(form, lastSize, move, resize, fonts, true);
            }
            // Stored on every call, so the next change of state scales from the size just before
            // it.
            lastSize = form.ClientSize;
        }

        public static void FormDoubleClickEvent(Form form, bool fonts)
        {
            Size from = form.ClientSize;
            // lastState is set before the window state changes, so a later FormMaximizeButtonEvent
            // call sees no change of state and does not scale a second time.
            lastState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            form.WindowState = lastState;
            Scale(form, from, true, true, fonts, true);
            lastSize = form.ClientSize;
        }

        public static void PositionControlOnControlVerticalOffset(Control control, Control anchor, int offset, bool center)
        {
            // With an anchor at top 100 and height 30, a control of height 20, offset 0 and
            // centring on, the control's top becomes 105.
            control.Top = anchor.Top + offset + (center ? (anchor.Height - control.Height) / 2 : 0);
        }

        public static void ScaleDownFontToControlSize(MenuStrip menuStrip)
        {
            menuStrip.PerformLayout();
            // The font shrinks by half a point at a time until the items fit the strip or the size
            // reaches 6 or less.
            while (menuStrip.Items.Cast<ToolStripItem>().Sum(i => i.Width) > menuStrip.Width && menuStrip.Font.Size > 6)
            {
                menuStrip.Font = new Font(menuStrip.Font.FontFamily, menuStrip.Font.Size - 0.5f);
                menuStrip.PerformLayout();
            }
        }
    }
}
