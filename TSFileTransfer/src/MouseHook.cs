using System;
using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Raises MouseAction on the next mouse button press in any window of this program, between
    /// Start and stop. Windows Forms' own message filter sees the presses, so no system hook is
    /// needed.
    /// </summary>
    public static class MouseHook
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCRBUTTONDOWN = 0x00A4;

        private static readonly PressFilter filter = new PressFilter();

        public static event EventHandler MouseAction;

        public static void Start()
        {
            Application.RemoveMessageFilter(filter);
            Application.AddMessageFilter(filter);
        }

        /// <summary>
        /// Stops listening and drops the handlers, which belong to the window that is closing.
        /// </summary>
        public static void stop()
        {
            Application.RemoveMessageFilter(filter);
            MouseAction = null;
        }

        private class PressFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN ||
                    m.Msg == WM_NCLBUTTONDOWN || m.Msg == WM_NCRBUTTONDOWN)
                {
                    EventHandler handler = MouseAction;
                    if (handler != null)
                    {
                        handler(null, EventArgs.Empty);
                    }
                }
                return false;
            }
        }
    }
}
