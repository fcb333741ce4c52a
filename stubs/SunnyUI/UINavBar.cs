// Stand-in for the SunnyUI control library (not served by any registry here): only the members this program calls.
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>
    /// A menu strip that reports clicks on its menu entries through one event.
    /// Top-level items are the menus; the items in each menu's drop-down are its pages.
    /// </summary>
    public class UINavBar : MenuStrip
    {
        /// <summary>Handler for <see cref="MenuItemClick"/>.</summary>
        /// <param name="itemText">Text of the clicked item.</param>
        /// <param name="menuIndex">Index of the top-level item in <see cref="ToolStrip.Items"/>.</param>
        /// <param name="pageIndex">Index of the clicked item in its menu's drop-down, 0 for a menu without one.</param>
        public delegate void OnMenuItemClick(string itemText, int menuIndex, int pageIndex);

        /// <summary>Raised when a drop-down item, or a top-level item without drop-down items, is clicked.</summary>
        public event OnMenuItemClick MenuItemClick;

        public UINavBar()
        {
            ItemAdded += TopItemAdded;
            ItemRemoved += TopItemRemoved;
        }

        // Each item's own Click event is used: it fires once for a mouse click and for
        // PerformClick, whether or not the drop-down was ever shown.
        private void TopItemAdded(object sender, ToolStripItemEventArgs e)
        {
            e.Item.Click -= TopItemClick;
            e.Item.Click += TopItemClick;
            if (e.Item is ToolStripDropDownItem top)
            {
                ToolStripDropDown dropDown = top.DropDown;
                dropDown.ItemAdded -= LeafAdded;
                dropDown.ItemAdded += LeafAdded;
                dropDown.ItemRemoved -= LeafRemoved;
                dropDown.ItemRemoved += LeafRemoved;
                // Leaves added before the top item joined this strip.
                foreach (ToolStripItem leaf in dropDown.Items)
                {
                    leaf.Click -= LeafClick;
                    leaf.Click += LeafClick;
                }
            }
        }

        private void TopItemRemoved(object sender, ToolStripItemEventArgs e)
        {
            e.Item.Click -= TopItemClick;
            if (e.Item is ToolStripDropDownItem top)
            {
                ToolStripDropDown dropDown = top.DropDown;
                dropDown.ItemAdded -= LeafAdded;
                dropDown.ItemRemoved -= LeafRemoved;
                foreach (ToolStripItem leaf in dropDown.Items)
                {
                    leaf.Click -= LeafClick;
                }
            }
        }

        private void LeafAdded(object sender, ToolStripItemEventArgs e)
        {
            e.Item.Click -= LeafClick;
            e.Item.Click += LeafClick;
        }

        private void LeafRemoved(object sender, ToolStripItemEventArgs e)
        {
            e.Item.Click -= LeafClick;
        }

        private void TopItemClick(object sender, EventArgs e)
        {
            ToolStripItem top = (ToolStripItem)sender;
            // A menu with pages only opens its drop-down.
            if (top is ToolStripDropDownItem dd && dd.HasDropDownItems)
            {
                return;
            }

            int menuIndex = Items.IndexOf(top);
            if (menuIndex >= 0)
            {
                MenuItemClick?.Invoke(top.Text, menuIndex, 0);
            }
        }

        private void LeafClick(object sender, EventArgs e)
        {
            ToolStripItem leaf = (ToolStripItem)sender;
            if (!(leaf.OwnerItem is ToolStripDropDownItem top))
            {
                return;
            }

            int menuIndex = Items.IndexOf(top);
            int pageIndex = top.DropDownItems.IndexOf(leaf);
            if (menuIndex >= 0 && pageIndex >= 0)
            {
                MenuItemClick?.Invoke(leaf.Text, menuIndex, pageIndex);
            }
        }
    }
}
