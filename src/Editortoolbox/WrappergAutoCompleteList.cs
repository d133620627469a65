/*
 * Provides a named command base class and an owner-drawn list box that shows a filtered view of
 * autocomplete entries. Assigning Content replaces the entries, clears the filter and rebuilds the
 * visible items. Assigning Filter only rebuilds them. Rows are drawn with an optional image from
 * the assigned ImageList. Selecting a row sets the list's tooltip, and double-clicking a selected
 * row hands acceptance to the parent EditBox, so the list must sit directly inside one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Editortoolbox
{
    /// <summary>
    /// The name is set once in the constructor and has no setter. Execute does nothing unless a
    /// subclass overrides it.
    /// </summary>
    public class code
    {
        private string _name;

        /// <summary>
        /// Name of Editor
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// constructor for initializing
        /// </summary>
        /// <param name="name"></param>
        public code(string name)
        {
            // initializings
            this._name = name;
        }

        /// <summary>
        /// Execute command given in textbox
        /// </summary>
        /// <param name="textbox"></param>
        public virtual void Execute(string textbox)
        {
        }
    }

    // -----------------------------------------------------------------------------------
    // AutoComplete CommandList Implementation
    // -----------------------------------------------------------------------------------
    internal class AutoCompleteList : ListBox
    {
        public AutoCompleteList()
        {
            this.Size = new System.Drawing.Size(200, 100);
            this.Location = new System.Drawing.Point(50, 50);
            this.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.BorderStyle = BorderStyle.FixedSingle;
            // OwnerDrawVariable makes the list call OnMeasureItem and OnDrawItem for each row
            // instead of drawing the items itself.
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Cursor = Cursors.Default;

            // create tooltip component
            this.toolTip = new ToolTip();

            // Register some bindings required for the right working of <control> and <doubleclick>
            this.MouseDown += new MouseEventHandler(this_MouseDown);
            // Keeps the tooltip text in step with whichever entry is selected.
            this.SelectedIndexChanged += new EventHandler(AutoCompleteList_SelectedIndexChanged);
        }

        public System.Windows.Forms.ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        /// <summary>
        /// Each assignment rebuilds the visible items immediately.
        /// </summary>
        public string Filter
        {
            get { return filterString; }
            set
            {
                filterString = value;
                this.UpdateView();
            }
        }

        /// <summary>
        /// The filter is cleared so that the whole new list is shown. The value must not be null,
        /// because UpdateView enumerates it.
        /// </summary>
        public System.Collections.ArrayList Content
        {
            get { return content; }
            set
            {
                content = value;
                filterString = string.Empty;
                this.UpdateView();
            }
        }

        /// <summary>
        /// Items is rebuilt from scratch each time, so a row selected earlier does not survive a
        /// call. Every element of content must be an AutoCompleteItem, or the cast throws. For
        /// example, filter "st" keeps "String" and "Stack" but drops "Test".
        /// </summary>
        internal void UpdateView()
        {
            // Clear View
            this.Items.Clear();

            // Create new View according to filter string
            foreach (object o in content)
            {
                // A null or empty filter means no filtering, so every entry is added.
                if ((this.filterString != null) && (this.filterString != string.Empty))
                {
                    // Upper-casing both sides makes the prefix match case-insensitive.
                    if (((AutoCompleteItem)o).Label.ToUpper().StartsWith(filterString.ToUpper()))
                    {
                        this.Items.Add(o);
                    }
                }
                else
                {
                    this.Items.Add(o);
                }
            }
            // Refresh listview
            this.Refresh();
        }

        // Implementation: Overriding methods
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The list can ask to draw with index -1 when it has no items, and there is nothing to
            // paint then.
            if (e.Index < 0) return;

            AutoCompleteItem item = this.Items[e.Index] as AutoCompleteItem;
            if (this.imageList != null)
            {
                // With the 16-pixel rows from OnMeasureItem and Left 0, the image fills 1..15 and
                // the text begins at x = 16 + 2 = 18, with width Width − 18.
                Rectangle imageRect = new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + 1, 14, 14);
                Rectangle r = new Rectangle(e.Bounds.Left + e.Bounds.Height + 2, e.Bounds.Top, e.Bounds.Width - e.Bounds.Height - 2, e.Bounds.Height);

                // if the item is selected, highlight it
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);

                    // An ImageIndex that is negative or beyond the list's images skips only the
                    // image; the label is still drawn.
                    if ((item.ImageIndex >= 0) && (item.ImageIndex < this.imageList.Images.Count))
                        e.Graphics.DrawImage(this.imageList.Images[item.ImageIndex], imageRect);

                    StringFormat format = new StringFormat();
                    // This centres the label vertically in its rectangle; horizontally it stays
                    // left-aligned.
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(item.Label, e.Font, SystemBrushes.HighlightText, r, format);
                }
                else
                {
                    // Unselected rows get the window background and black text.
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);

                    if ((item.ImageIndex >= 0) && (item.ImageIndex < this.imageList.Images.Count))
                        e.Graphics.DrawImage(this.imageList.Images[item.ImageIndex], imageRect);

                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(item.Label, e.Font, Brushes.Black, r, format);
                }
            }
            else
            {
                // if the item is selected, highlight it
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // Without an ImageList, the label uses the full row bounds with no left
                    // offset.
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);

                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(item.Label, e.Font, SystemBrushes.HighlightText, (RectangleF)e.Bounds, format);
                }
                else
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);

                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(item.Label, e.Font, Brushes.Black, (RectangleF)e.Bounds, format);
                }
            }

        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Every row is a fixed 16 pixels high, which fits the 14-pixel image with a 1-pixel
            // margin on each side.
            e.ItemHeight = 16;
            e.ItemWidth = this.Width;
        }


        // Implementation: <control> and <doubleclick> mouse behaviour
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
        }

        private void this_MouseDown(object sender, MouseEventArgs e)
        {
            // A Clicks count of 2 on MouseDown is how the double-click is detected. With no
            // selection, nothing is accepted. The cast throws if the parent is not an EditBox.
            if ((SelectedIndices.Count > 0) && (e.Clicks == 2))
            {
                // Accept the currently selectd AutoCompleteListItem by <double-click>
                ((Editortoolbox.EditBox)this.Parent).AcceptAutoCompleteItem();
            }
        }

        private void AutoCompleteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // show tooltip
            if (this.SelectedIndex >= 0)
            {
                AutoCompleteItem item = this.SelectedItem as AutoCompleteItem;
                // The tooltip is attached to the whole list control, so its text changes with the
                // selection rather than per row under the mouse.
                this.toolTip.SetToolTip(this, item.Tooltip);

            }
        }

        /// <summary>
        /// Starting empty means the first UpdateView shows all content.
        /// </summary>
        private string filterString = string.Empty;
        /// <summary>
        /// Starting with an empty list lets UpdateView run before Content is ever assigned.
        /// </summary>
        private System.Collections.ArrayList content = new System.Collections.ArrayList();
        private System.Windows.Forms.ImageList imageList;

        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components;
    }
}
