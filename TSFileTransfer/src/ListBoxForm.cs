using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Borderless drop-down window that lists the entries under one bread crumb arrow. A click on
    /// an entry raises ItemClicked. A mouse press outside the drop-down, or its deactivation,
    /// raises LostFocusHandler, except when the press was on the arrow itself
    /// (IgnoreClickRectangle), whose click closes the drop-down on its own.
    /// </summary>
    public class ListBoxForm : Form
    {
        public delegate void ItemClickedEventHandler(object sender, ListBoxFormItemClickedEventArgs e);
        public delegate void LostFocusEventHandler(object sender);

        public event ItemClickedEventHandler ItemClicked;
        public event LostFocusEventHandler LostFocusHandler;

        // At most this many entries are shown at once; longer lists scroll.
        private const int MaxVisibleItems = 20;

        private ListBox listBox;

        // Set once an entry is picked, the lost focus is reported or the window closes, so that
        // LostFocusHandler is raised at most once and never after a pick.
        private bool done = false;

        /// <summary>
        /// Screen rectangle of the arrow that opened the drop-down.
        /// </summary>
        public Rectangle IgnoreClickRectangle { get; set; }

        /// <summary>
        /// itemNumber is kept in Tag for the owner to read back.
        /// </summary>
        public ListBoxForm(List<string> items, int itemNumber)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Tag = itemNumber;

            listBox = new ListBox();
            listBox.IntegralHeight = false;
            listBox.Dock = DockStyle.Fill;
            listBox.Items.AddRange(items.ToArray());
            listBox.MouseClick += new MouseEventHandler(listBox_MouseClick);
            this.Controls.Add(listBox);

            // Wide enough for the longest entry, and tall enough for all entries up to
            // MaxVisibleItems.
            int width = 100;
            foreach (string item in items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(item, listBox.Font).Width + 10);
            }
            if (items.Count > MaxVisibleItems)
            {
                width += SystemInformation.VerticalScrollBarWidth;
            }
            int visibleItems = Math.Max(1, Math.Min(items.Count, MaxVisibleItems));
            int border = listBox.Height - listBox.ClientSize.Height;
            ClientSize = new Size(width + border, listBox.ItemHeight * visibleItems + border);
        }

        private void listBox_MouseClick(object sender, MouseEventArgs e)
        {
            int index = listBox.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches && !done)
            {
                done = true;
                if (ItemClicked != null)
                {
                    ItemClicked(this, new ListBoxFormItemClickedEventArgs((string)listBox.Items[index]));
                }
            }
        }

        /// <summary>
        /// Reports the lost focus once, unless the mouse is on the arrow.
        /// </summary>
        private void CheckLostFocus()
        {
            if (!done && !IgnoreClickRectangle.Contains(Control.MousePosition))
            {
                done = true;
                if (LostFocusHandler != null)
                {
                    LostFocusHandler(this);
                }
            }
        }

        /// <summary>
        /// Sees every mouse press of this program. Without a window manager (Mono under Xvfb)
        /// the drop-down is never deactivated, so a press elsewhere counts as losing the focus.
        /// </summary>
        private void MouseHook_MouseAction(object sender, EventArgs e)
        {
            if (!Bounds.Contains(Control.MousePosition))
            {
                CheckLostFocus();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MouseHook.Start();
            MouseHook.MouseAction += MouseHook_MouseAction;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            CheckLostFocus();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            done = true;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            MouseHook.MouseAction -= MouseHook_MouseAction;
            base.OnFormClosed(e);
        }
    }

    /// <summary>
    /// The entry picked in a ListBoxForm.
    /// </summary>
    public class ListBoxFormItemClickedEventArgs : EventArgs
    {
        public string ItemText { get; private set; }

        public ListBoxFormItemClickedEventArgs(string itemText)
        {
            ItemText = itemText;
        }
    }
}
