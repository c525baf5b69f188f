/*
 * Shows a folder path as a horizontal row of clickable segments, each followed by an arrow button
 * that opens a popup list of that segment's subfolders. SetFolderPath clears the old row and
 * splits the path on backslashes, putting a root "\" segment in front. It then builds a link and
 * an arrow for each segment through AddBreadCrumbLink, and ShowBar lays them out, adding left and
 * right scroll buttons when the row is wider than the control. Each segment's 1-based number is
 * stored in the Tag of both its link and its arrow; that shared number ties a click back to its
 * subfolder list and to the path prefix reported through ItemClicked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;

namespace TSFileTransfer
{
    public class BreadCrumb : UserControl
    {
        /// <summary>
        /// Count of segments added so far, which is also the Tag given to the newest link and
        /// arrow. RemoveLaterMenuItems lowers it once for every two controls it removes.
        /// </summary>
        private int iItemCount = 0;
        /// <summary>
        /// Running sum of the widths of all segment links and arrows. It gives the Left of the next
        /// control added, and ShowBar compares it with Width to decide whether scrolling is needed.
        /// </summary>
        private int iIncreasingLength = 0;

        private ListBoxForm listBoxForm;

        private List<string> listLinks = new List<string>();
        /// <summary>
        /// Subfolder names per segment, indexed by segment number minus 1. The segment whose number
        /// equals the count of these lists is treated as the current folder.
        /// </summary>
        private List<List<string>> listSubLinks = new List<List<string>>();
        /// <summary>
        /// Segment links and arrows in creation order. GetLinksToItem reads segment texts from this
        /// list, so the root comes first.
        /// </summary>
        private List<Control> listControls = new List<Control>();

        /// <summary>
        /// Link/arrow pairs used for layout; firstVisibleLink and lastVisibleLink are indices into
        /// this list.
        /// </summary>
        private List<BreadcrumbLink> listBreadcrumbLinks = new List<BreadcrumbLink>();

        private int firstVisibleLink = 0;
        private int lastVisibleLink = 0;

        private ListBox listBoxSubLinks;

        private Button ScrollLeftButton;
        private Button ScrollRightButton;

        public BreadCrumb()
            : base()
        {
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs e);
        private ItemClickedEventHandler itemClickedHandler;
        /// <summary>
        /// Raised with the clicked segment's text and the path from the root down to it.
        /// Synchronized makes add and remove lock on the instance.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { itemClickedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { itemClickedHandler -= value; }
        }

        /// <summary>
        /// Click handler of a segment link. The sender's Tag holds its segment number, so the
        /// reported list holds every segment text from the root through the clicked one.
        /// </summary>
        protected virtual void OnItemClicked(Object sender, EventArgs e)
        {
            if (itemClickedHandler != null) {
                Label linkLabel = (Label)sender;
                itemClickedHandler(this, new ItemClickedEventArgs(linkLabel.Name, GetLinksToItem((Int32)(linkLabel.Tag))));
            }
        }

        public void AddBreadCrumbLink(string strNewLinkLabel)
        {
            // Incremented first so the root gets number 1. The new link and its arrow both carry
            // this number in Tag.
            iItemCount++;
            LinkLabel newLinkLabel = new LinkLabel();
            newLinkLabel.Top = 0;
            newLinkLabel.Name = strNewLinkLabel;
            newLinkLabel.Left = this.iIncreasingLength;
            newLinkLabel.Text = strNewLinkLabel;
            newLinkLabel.Tag = this.iItemCount;
            newLinkLabel.TabIndex = this.iItemCount;
            newLinkLabel.AutoSize = true;
            // Stays hidden until ShowBar decides which segments fit.
            newLinkLabel.Visible = false;
            this.Controls.Add(newLinkLabel);
            this.listControls.Add(newLinkLabel);

            //add on click functionality
            newLinkLabel.Click += OnItemClicked;

            // True only when this segment's number equals the number of subfolder lists. For \a\b
            // with three lists, "b" (number 3) is the current folder and gets no click handler.
            // With no lists, no segment matches.
            if ((this.iItemCount - 1) < listSubLinks.Count &&
                (this.iItemCount - 1) == listSubLinks.Count - 1)
            {
                newLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
                newLinkLabel.Enabled = false;
                newLinkLabel.Click -= OnItemClicked;
            }
            newLinkLabel.Update();

            // arrow link
            this.iIncreasingLength += newLinkLabel.Width;
            // The arrow sits at the label's right edge, because the running width was advanced
            // past the label just before.
            Button arrow = new Button();
            arrow.Top = 0;
            arrow.Left = this.iIncreasingLength;
            arrow.Name = strNewLinkLabel;
            arrow.Tag = this.iItemCount;
            arrow.TabIndex = this.iItemCount;
            arrow.FlatStyle = FlatStyle.Flat;
            arrow.FlatAppearance.BorderSize = 0;
            arrow.ImageAlign = ContentAlignment.MiddleCenter;

            arrow.Image = new Bitmap(Properties.Resources.BuilderDialog_add);
            arrow.Size = new Size(arrow.Image.Size.Width + 4, 16);
            arrow.Visible = false;
            this.Controls.Add(arrow);
            this.listControls.Add(arrow);
            arrow.Update();
            //arrow end
            
            // add click handler
            arrow.Click += new EventHandler(button_Click);

            // initially disable the arrow if it has no children
            if (((this.iItemCount - 1) < listSubLinks.Count) &&
                (this.iItemCount - 1) == listSubLinks.Count - 1 &&
                listSubLinks[listSubLinks.Count - 1].Count == 0)
            {
                // Detaching the handler is what keeps this arrow inert, since
                // BreadcrumbLink.Visible sets Enabled back to true when ShowBar shows it.
                arrow.Enabled = false;
                arrow.Click -= button_Click;
            }
                
            this.iIncreasingLength += arrow.Width;

            // add links to property keep track of them
            this.listLinks.Add(strNewLinkLabel);

            // The pair shares the segment number, so layout and click handling refer to the same
            // segment.
            BreadcrumbLink bcLink = new BreadcrumbLink();
            bcLink.link = newLinkLabel;
            bcLink.button = arrow;
            bcLink.Tag = this.iItemCount;
            this.listBreadcrumbLinks.Add(bcLink);
        }

        private void ShowBar(bool bInit)
        {
            ScrollLeftButton.Enabled = false;
            ScrollLeftButton.Visible = false;
            ScrollRightButton.Enabled = false;
            ScrollRightButton.Visible = false;

            // When everything fits, each segment is shown at the Left it got in AddBreadCrumbLink.
            if (iIncreasingLength <= this.Width)
            {
                // show all links
                firstVisibleLink = 0;
                lastVisibleLink = (this.listBreadcrumbLinks.Count - 1);
                for (int i = 0; i < this.listBreadcrumbLinks.Count; i++)
                {
                    this.listBreadcrumbLinks[i].Visible = true;
                }
            }
            else
            {
                // calculate how to to show scrollbar and scroll buttons
                int bWidth = this.Width;
                // Only a new path recomputes the window from the end. Scroll clicks keep the
                // firstVisibleLink they just changed.
                if (bInit)
                {
                    lastVisibleLink = (this.listBreadcrumbLinks.Count - 1);
                    // The last item is first even when it alone does not fit.
                    this.firstVisibleLink = lastVisibleLink;
                    // Walks back from the last segment while the width left over stays above the
                    // left scroll button's width. With Width 300, a 20-pixel scroll button and
                    // five 100-pixel segments, the remainder goes 200, 100, 0, so firstVisibleLink
                    // ends at 3.
                    for (int i = this.listBreadcrumbLinks.Count - 1; i >= 0; i--)
                    {
                        bWidth -= this.listBreadcrumbLinks[i].Width;
                        if (bWidth <= ScrollLeftButton.Width)
                            break;
                        this.firstVisibleLink = i;
                    }
                }

                // The left button appears whenever any segment is hidden before the window.
                bool leftArrowVisible = this.firstVisibleLink > 0;
                ScrollLeftButton.Enabled = leftArrowVisible;
                ScrollLeftButton.Visible = leftArrowVisible;

                // This uses lastVisibleLink from the previous layout. The loop below recomputes
                // it, and the check after the loop shows the button when segments remain hidden on
                // the right.
                bool rightArrowVisible = this.lastVisibleLink < (this.listBreadcrumbLinks.Count - 1);
                ScrollRightButton.Enabled = rightArrowVisible;
                ScrollRightButton.Visible = rightArrowVisible;

                // Layout starts after the left scroll button when that button is shown.
                int curLeft = leftArrowVisible ? ScrollLeftButton.Width : 0;

                // visible stuff from leftmost link
                bWidth = curLeft;
                // Every segment is hidden first, so only the ones the next loop places end up
                // shown.
                for (int i = 0; i < this.listBreadcrumbLinks.Count; i++)
                {
                    this.listBreadcrumbLinks[i].Visible = false;
                }
                for (int i = this.firstVisibleLink; i < this.listBreadcrumbLinks.Count; i++)
                {
                    // The >= test hides an item that would end exactly at the right edge. Every item
                    // but the last leaves room for the right scroll button.
                    if (bWidth + this.listBreadcrumbLinks[i].Width >= this.Width -
                        (i < this.listBreadcrumbLinks.Count - 1 ? ScrollRightButton.Width : 0))
                        break;
                    
                    // Setting Left also moves the arrow to the link's right edge. Continuing the
                    // example, segment 3 goes at 20 and segment 4 at 120. Since 220 is under 300,
                    // both show and lastVisibleLink becomes 4.
                    this.listBreadcrumbLinks[i].Left = bWidth;
                    this.listBreadcrumbLinks[i].Visible = true;

                    bWidth += this.listBreadcrumbLinks[i].Width;
                    this.lastVisibleLink = i;
                }

                // The right scroll button is needed whenever segments after the window stayed
                // hidden.
                if (this.lastVisibleLink < (this.listBreadcrumbLinks.Count - 1))
                {
                    ScrollRightButton.Enabled = true;
                    ScrollRightButton.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shifts the window one segment left and lays it out again without recomputing from the
        /// end. The button is visible only while firstVisibleLink is above 0.
        /// </summary>
        private void ScrollLeftButton_Click(object sender, EventArgs e)
        {
            this.firstVisibleLink--;
            ShowBar(false);
        }

        /// <summary>
        /// Shifts the window start one segment right. The button is shown only while segments after
        /// lastVisibleLink are hidden.
        /// </summary>
        private void ScrollRightButton_Click(object sender, EventArgs e)
        {
            this.firstVisibleLink++;
            ShowBar(false);
        }

        /// <summary>
        /// Couples a segment's link with its arrow so layout can measure, move and show them as one
        /// unit.
        /// </summary>
        private class BreadcrumbLink
        {
            public LinkLabel link = new LinkLabel();
            public Button button = new Button();

            public int Width
            {
                get { return this.link.Width + this.button.Width; }
            }

            public bool Visible
            {
                get
                {
                    return link.Visible;
                }

                // Showing also enables both controls and hiding disables them, so hidden segments
                // take no clicks or focus.
                set
                {
                    link.Visible = value;
                    link.Enabled = value;
                    button.Visible = value;
                    button.Enabled = value;
                }
            }

            public int Left
            {
                get { return link.Left; }
                set
                {
                    link.Left = value;
                    // The arrow follows directly after the link's current width.
                    button.Left = link.Left + link.Width;
                }
            }

            public int Tag
            {
                // Segment number, the same value as the Tag of the link and the arrow.
                get;
                set;
            }
        }

        // Shows the submenu with all visible siblings
        private void button_Click(object sender, EventArgs e)
        {
            // Acts as a toggle. If any popup is open, it is closed and nothing new opens;
            // otherwise a popup lists the subfolders of this arrow's segment. Arrows whose segment
            // has no entry in listSubLinks do nothing.
            Button t = (Button)sender;
            int id = (int) t.Tag - 1; // The ID of the arrow corresponds to the link/menu ID, minus 1 because index starts at 0.
            if (id < listSubLinks.Count())
            {
                if (listBoxForm != null)
                {
                    listBoxForm.Close();
                    listBoxForm.Dispose();
                    listBoxForm = null;
                }
                else
                {
                    listBoxForm = new ListBoxForm(listSubLinks[id], (Int32)t.Tag);
                    listBoxForm.IgnoreClickRectangle = t.RectangleToScreen(t.ClientRectangle);

                    //positioning from caller
                    var locationOnForm = this.PointToScreen(t.Location);
                    // The arrow's Location is in this control's coordinates, so PointToScreen
                    // gives its screen position, and the popup opens just below the arrow.
                    listBoxForm.Location = new Point(locationOnForm.X, locationOnForm.Y + t.Height);

                    listBoxForm.ItemClicked += new ListBoxForm.ItemClickedEventHandler(listBoxForm_ItemClicked);
                    listBoxForm.LostFocusHandler += new ListBoxForm.LostFocusEventHandler(listBoxForm_LostFocusHandler);

                    // Manual makes Show keep the Location set above.
                    listBoxForm.StartPosition = FormStartPosition.Manual;
                    listBoxForm.Show();
                }
            }
        }

        /// <summary>
        /// Closes the popup before reporting. The reported path is the segments up to the popup's
        /// Tag, followed by the picked name; picking "x" under segment 2 of \a\b gives "\", "a",
        /// "x".
        /// </summary>
        private void listBoxForm_ItemClicked(object sender, ListBoxFormItemClickedEventArgs e)
        {
            listBoxForm.Close();
            listBoxForm.Dispose();
            listBoxForm = null;

            if (itemClickedHandler != null)
            {
                ListBoxForm sourceListBoxForm = (ListBoxForm)sender;
                itemClickedHandler(this, new ItemClickedEventArgs(sourceListBoxForm.Name, GetLinksToItem((Int32)(sourceListBoxForm.Tag), e.ItemText)));
            }
        }

        private void listBoxForm_LostFocusHandler(object sender)
        {
            // The null check makes this do nothing when the popup was already closed by an item
            // click or by the arrow toggle.
            if (listBoxForm != null)
            {
                listBoxForm.Close();
                listBoxForm.Dispose();
                listBoxForm = null;
            }
        }

        private void listBoxSubLinks_SelectedIndexChanged(object sender, EventArgs e)
        {
            MessageBox.Show("You picked " + ((ListBox)sender).SelectedIndex.ToString());
        }

        /// <summary>
        /// Entries are added in list order, so the first one gets number 1.
        /// </summary>
        public void AddBreadCrumbLinks(List<string> links)
        {
            foreach (var link in links)
            {
                this.AddBreadCrumbLink(link);
            }
        }

        /// <summary>
        /// Rebuilds the whole row. Empty parts from leading, doubled or trailing backslashes are
        /// dropped and "\" is put in front as the root, so C:\Temp\ becomes "\", "C:", "Temp". The
        /// scroll buttons are created on the first call and kept afterwards.
        /// </summary>
        public void SetFolderPath(string path)
        {
            this.Clear();
            var paths = path.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> items = new List<string>(paths);
            items.Insert(0, @"\");

            if (ScrollLeftButton == null)
            {
                ScrollLeftButton = new Button();
                ScrollLeftButton.Top = 0;
                ScrollLeftButton.Left = 0;
                ScrollLeftButton.Name = "Scroll Left";
                // Tag 0 keeps the scroll buttons out of removal, which takes only Tags above 0.
                ScrollLeftButton.Tag = 0;
                ScrollLeftButton.FlatStyle = FlatStyle.Flat;
                ScrollLeftButton.FlatAppearance.BorderSize = 0;
                ScrollLeftButton.ImageAlign = ContentAlignment.MiddleCenter;

                ScrollLeftButton.Image = new Bitmap(Properties.Resources.ScrollLeft);
                ScrollLeftButton.Size = new Size(ScrollLeftButton.Image.Size.Width + 4, 16);
                ScrollLeftButton.TabIndex = 0;
                ScrollLeftButton.Enabled = false;
                ScrollLeftButton.Visible = false;
                this.Controls.Add(ScrollLeftButton);
                ScrollLeftButton.Update();
                ScrollLeftButton.Click += new EventHandler(ScrollLeftButton_Click);
            }

            if (ScrollRightButton == null)
            {
                ScrollRightButton = new Button();
                ScrollRightButton.Top = 0;
                ScrollRightButton.Left = 0;
                ScrollRightButton.Name = "Scroll Right";
                ScrollRightButton.Tag = 0;
                ScrollRightButton.FlatStyle = FlatStyle.Flat;
                ScrollRightButton.FlatAppearance.BorderSize = 0;
                ScrollRightButton.ImageAlign = ContentAlignment.MiddleCenter;

                ScrollRightButton.Image = new Bitmap(Properties.Resources.ScrollRight);
                ScrollRightButton.Size = new Size(ScrollRightButton.Image.Size.Width + 4, 16);
                // Pinned to the right edge using the Width the control has at creation.
                ScrollRightButton.Left = this.Width - ScrollRightButton.Width;
                ScrollRightButton.TabIndex = 0;
                ScrollRightButton.Enabled = false;
                ScrollRightButton.Visible = false;
                this.Controls.Add(ScrollRightButton);
                ScrollRightButton.Update();
                ScrollRightButton.Click += new EventHandler(ScrollRightButton_Click);
            }

            this.AddBreadCrumbLinks(items);
            // Passing true recomputes the window so that the last segment is in view.
            this.ShowBar(true);
        }

        /// <summary>
        /// The subfolder lists must be set before building, since AddBreadCrumbLink reads
        /// listSubLinks to find the current segment and to disable its arrow.
        /// </summary>
        public void SetFolderPath(string path, List<List<string>> listOfSubDirs)
        {
            this.listSubLinks.Clear();
            this.listSubLinks.AddRange(listOfSubDirs);

            this.SetFolderPath(path);
        }

        #region remove items

        /// <summary>
        /// Removes every segment link and arrow (Tags 1 and up) while keeping the scroll buttons,
        /// then empties the layout list.
        /// </summary>
        public void Clear()
        {
            RemoveLaterMenuItems(0);
            listBreadcrumbLinks.Clear();
        }

        /// <summary>
        /// Calls ClearMenuItems until it reports that nothing above intValFromMenu remains; each
        /// call removes one control. Clearing 3 segments removes 6 controls and lowers iItemCount
        /// from 3 to 0, leaving it equal to intValFromMenu.
        /// </summary>
        private void RemoveLaterMenuItems(int intValFromMenu)
        {
            int itemCounter = 0;
            while (!ClearMenuItems(intValFromMenu)) // check if all the items are Cleared until the menu position that was selected by the user
            {
                itemCounter++;
                if (itemCounter % 2 == 0) //since we are inserting one object as a seperator we thus need to divide by 2
                    iItemCount--;
            }
        }

        private void RemoveLaterMenuItems(string strTagIdentifierForMenuDeletion)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for null,
            // and 0 removes every segment.
            Int32 intValFromMenu = Convert.ToInt32(strTagIdentifierForMenuDeletion);
            RemoveLaterMenuItems(intValFromMenu);
        }

        /// <summary>
        /// Drops the first matching entry from listControls only; the control stays in Controls.
        /// </summary>
        private void RemoveControl(Control ctrl)
        {
            for (int i = 0; i < listControls.Count; i++)
            {
                if (listControls[i] == ctrl)
                {
                    listControls.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes at most one control per call: the first child whose Tag is above intValFromMenu,
        /// and then it returns false. True means none remain. Returning right after a removal keeps
        /// the foreach from continuing over the collection it just changed. The cast needs every
        /// child, scroll buttons included, to hold an Int32 Tag, or it throws.
        /// </summary>
        private bool ClearMenuItems(int intValFromMenu)
        {
            int itemCounter = 0;
            // Since on clicking a menu item all later items are to be removed 
            //the strategy used is to check the Tag property of the index label for the parent menu item
            foreach (var item in this.Controls)
            {
                itemCounter = (Int32)(((Control)item).Tag);
                if (itemCounter > intValFromMenu)
                {
                    // Keeps the running width equal to the total width of the segment controls
                    // still present.
                    this.iIncreasingLength -= ((Control)item).Width;
                    this.Controls.Remove((Control)item);
                    this.listControls.Remove((Control)item);
                    // A removed label or arrow is not used again. Each arrow's image is its own
                    // copy, which disposing the button does not free. The control is disposed
                    // once the current message is handled, since a clicked link removes itself.
                    if (item is Button)
                        ((Button)item).Image.Dispose();
                    if (IsHandleCreated)
                        BeginInvoke(new MethodInvoker(((Control)item).Dispose));
                    else
                        ((Control)item).Dispose();

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Collects the texts of the links numbered up to nItemVal, in creation order. For \a\b,
        /// nItemVal 2 gives "\", "a".
        /// </summary>
        private List<string> GetLinksToItem(int nItemVal)
        {
            List<string> listVisibleElements = new List<string>();

            foreach (Control c in listControls)
            {
                if (c is LinkLabel && (Int32)c.Tag <= nItemVal)
                    listVisibleElements.Add(c.Text);
            }

            return listVisibleElements;
        }

        /// <summary>
        /// Appends the name picked in a popup after the prefix that ends at that popup's segment.
        /// </summary>
        private List<string> GetLinksToItem(int nItemVal, string szAdditional)
        {
            List<string> retVal = GetLinksToItem(nItemVal);
            retVal.Add(szAdditional);
            return retVal;
        }

        #endregion
    }
}
