/*
 * Shows a borderless, topmost popup list of completion strings for an EditBox. The strings live in
 * Items, and setting Filter rebuilds the list with only the strings that start with the filter,
 * ignoring case. Every show or hide re-sorts Items. Keys are passed to the editor first, and
 * double-clicking a selected entry asks the editor to accept it, so the popup itself inserts
 * nothing.
 */
namespace Editortoolbox
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class AutoCompleteForm : Form
    {
        private ListView lstCompleteItems;
        /// <summary>
        /// Source strings for the list. Each visibility change replaces this with a new sorted
        /// collection, so a reference taken earlier from Items is no longer the one UpdateView
        /// reads.
        /// </summary>
        private StringCollection mItems = new StringCollection();
        private ColumnHeader columnHeader1;
        private string filterString = string.Empty;
        private Container components;
        private EditBox editor;

        public StringCollection Items
        {
            get
            {
                return this.mItems;
            }
        }

        public ListView.ListViewItemCollection ListItems
        {
            get
            {
                return this.lstCompleteItems.Items;
            }
        }

        /// <summary>
        /// Setting any value, even the current one, clears and refills the list at once. Null and
        /// empty both show every item.
        /// </summary>
        public string Filter
        {
            get
            {
                return this.filterString;
            }
            set
            {
                this.filterString = value;
                this.UpdateView();
            }
        }

        internal int ItemHeight
        {
            get
            {
                return 0x12;
            }
        }
        #region constructors and private methods
        /// <summary>
        /// KeyPreview lets ProcessCmdKey see keys before the list view handles them.
        /// </summary>
        private AutoCompleteForm()
        {
            this.InitializeComponent();
            base.KeyPreview = true;
            this.lstCompleteItems.MouseDown += new MouseEventHandler(this.lstCompleteItems_MouseDown);
        }

        /// <summary>
        /// ProcessCmdKey and the double-click handler both dereference the editor stored here.
        /// </summary>
        internal AutoCompleteForm(EditBox parent)
            : this()
        {
            this.editor = parent;
        }
        #endregion

        public string SelectedItem
        {
   
            get
            {
                if (this.lstCompleteItems.SelectedItems.Count == 0)
                {
                    return null;
                }
                return this.lstCompleteItems.SelectedItems[0].Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the popup to 300 by 136 pixels, with room to grow to 176 high. It has no border
        /// and no taskbar entry, stays on top, and the caller places it because StartPosition is
        /// Manual.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstCompleteItems = new ListView();
            this.columnHeader1 = new ColumnHeader();
            base.SuspendLayout();
            this.lstCompleteItems.BorderStyle = BorderStyle.FixedSingle;
            this.lstCompleteItems.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.lstCompleteItems.Dock = DockStyle.Fill;

            this.lstCompleteItems.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lstCompleteItems.FullRowSelect = true;
            this.lstCompleteItems.HeaderStyle = ColumnHeaderStyle.None;
            this.lstCompleteItems.HideSelection = false;
            this.lstCompleteItems.LabelWrap = false;
            this.lstCompleteItems.Location = new Point(0, 0);
            this.lstCompleteItems.MultiSelect = false;
            this.lstCompleteItems.Name = "lstCompleteItems";
            this.lstCompleteItems.Size = new Size(300, 0x88);
            this.lstCompleteItems.Sorting = SortOrder.Ascending;
            this.lstCompleteItems.TabIndex = 1;
            this.lstCompleteItems.View = View.Details;
            this.columnHeader1.Width = 180;
            base.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(300, 0x88);
            base.ControlBox = false;
            base.Controls.Add(this.lstCompleteItems);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            this.MaximumSize = new Size(300, 0xb0);
            base.MinimizeBox = false;
            base.Name = "AutoCompleteForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "AutoCompleteForm";
            base.TopMost = true;
            base.Resize += new EventHandler(this.AutoCompleteForm_Resize);
            base.VisibleChanged += new EventHandler(this.AutoCompleteForm_VisibleChanged);
            base.ResumeLayout(false);
        }

        internal int SelectedIndex
        {
            get
            {
                if (this.lstCompleteItems.SelectedIndices.Count == 0)
                {
                    return -1;
                }
                return this.lstCompleteItems.SelectedIndices[0];
            }
            set
            {
                // The value indexes the filtered list that is shown, not Items, and an index past
                // its end throws.
                this.lstCompleteItems.Items[value].Selected = true;
            }
        }

        private void AutoCompleteForm_Resize(object sender, EventArgs e)
        {
        }

        internal void UpdateView()
        {
            this.lstCompleteItems.Items.Clear();
            foreach (string str in this.mItems)
            {
                if ((this.filterString != null) && (this.filterString != string.Empty))
                {
                    // Prefix test on upper-cased copies: the filter "st" keeps "String" and
                    // "STATIC" but drops "System".
                    if (str.ToUpper().StartsWith(this.filterString.ToUpper()))
                    {
                        this.lstCompleteItems.Items.Add(str);
                    }
                }
                else
                {
                    this.lstCompleteItems.Items.Add(str);
                }
            }
        }

        private void AutoCompleteForm_VisibleChanged(object sender, EventArgs e)
        {
            // Copies into an ArrayList because StringCollection cannot sort.
            // CaseInsensitiveComparer puts "apple" before "Banana".
            ArrayList list = new ArrayList(this.mItems);
            list.Sort(new CaseInsensitiveComparer());
            this.mItems = new StringCollection();
            this.mItems.AddRange((string[])list.ToArray(typeof(string)));
            // Sizes the single column from the list width, so a width of 300 gives 280.
            this.columnHeader1.Width = this.lstCompleteItems.Width - 20;
        }

        public void EnsureVisible(int index)
        {
            this.lstCompleteItems.EnsureVisible(index);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Forwards each command key to the editor, then still lets the form process it
            // normally.
            this.editor.SendKeyMessage(ref msg, keyData);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void lstCompleteItems_MouseDown(object sender, MouseEventArgs e)
        {
            // Accepts only on a double click, and only when an entry is already selected.
            if ((this.lstCompleteItems.SelectedIndices.Count > 0) && (e.Clicks==2))
            {
                this.editor.AcceptAutoCompleteItem();
            }
        }


    }
}
