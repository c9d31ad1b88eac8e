/*
 * Helpers for Windows Forms controls. They switch native redrawing off and on, run an action on
 * the control's UI thread, and find the nearest ancestor of a given type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JalvaVio.UI
{
    public static class Util
    {
        private const int WM_SETREDRAW = 0x00B;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        public static void SuspendDrawing(Control control)
        {
            if (control.IsDisposed)
                return;

            // WM_SETREDRAW with false stops the window from repainting. Reading Handle creates the
            // native window if it does not exist yet.
            SendMessage(control.Handle, WM_SETREDRAW, false, 0);
        }

        public static void ResumeDrawing(Control control)
        {
            if (control.IsDisposed)
                return;

            SendMessage(control.Handle, WM_SETREDRAW, true, 0);
            // Turning redraw back on does not repaint by itself, so Refresh forces the paint.
            control.Refresh();
        }

        public static void ControlCrossThreadInvoke(this Control control, Action action)
        {
            try
            {
                // Invoke runs the action on the control's thread and waits for it to finish. Any
                // exception from Invoke or from the action is caught and dropped, so callers get
                // no error back.
                if (control.InvokeRequired)
                    control.Invoke(action);
                else
                    action.Invoke();
            }
            catch
            {

            }
        }

        public static T FindInAncestor<T>(this Control beginningControl, int maxDepth = 30) where T : Control
        {
            // The search starts at the parent, so the control itself never matches. At most
            // maxDepth ancestors are checked, 30 by default, and null is returned if none matches.
            Control target = beginningControl.Parent;
            for (int i = 0; target != null && i < maxDepth; i++, target = target.Parent)
            {
                if (target is T t)
                    return t;
            }
            return null;
        }
    }
}
