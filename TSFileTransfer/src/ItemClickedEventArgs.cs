using System;
using System.Collections.Generic;

namespace TSFileTransfer
{
    /// <summary>
    /// Raised by BreadCrumb when a link or a drop-down entry is clicked: the links from the root
    /// up to and including the clicked item.
    /// </summary>
    public class ItemClickedEventArgs : EventArgs
    {
        public string itemName;
        public List<string> listLinksToItem;

        public ItemClickedEventArgs(string name, List<string> links)
        {
            itemName = name;
            listLinksToItem = links;
        }
    }
}
