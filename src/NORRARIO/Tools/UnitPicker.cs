/*
 * Lists the catalogue's category names on the left. Selecting one fills the right list with that
 * category's unit keys, and ShowDialog(string) hands back the selected key.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NORRARIO.Tools
{
    /// <summary>
    /// Modal chooser over the UNIT catalogue: a category, then one of its units.
    /// </summary>
    public class UnitPicker : Form
    {
        private ListBox listCategory;
        private ListBox listUnit;
        private Button butOK;
        private Button butCancel;

        public UnitPicker()
        {
            this.InitializeComponent();
            listCategory.Items.AddRange(UNIT.Catalogue.AllUnits.Keys.ToArray());
        }

        private void listCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is cleared first so that units of the previous category do not remain.
            listUnit.Items.Clear();
            listUnit.Items.AddRange(UNIT.Catalogue.AllUnits[(string)listCategory.SelectedItem].Keys.ToArray());
        }

        /// <summary>
        /// Returns the chosen abbreviation, or current when the dialog is cancelled or no unit
        /// is chosen.
        /// </summary>
        public string ShowDialog(string current)
        {
            // OK, whether clicked or given by Enter through AcceptButton, counts only when a unit
            // is also selected.
            if (ShowDialog() == DialogResult.OK && listUnit.SelectedItem != null)
                return (string)listUnit.SelectedItem;
            return current;
        }

        private void InitializeComponent()
        {
            this.listCategory = new System.Windows.Forms.ListBox();
            this.listUnit = new System.Windows.Forms.ListBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listCategory
            // 
            this.listCategory.Location = new System.Drawing.Point(12, 12);
            this.listCategory.Name = "listCategory";
            this.listCategory.Size = new System.Drawing.Size(150, 212);
            this.listCategory.TabIndex = 0;
            this.listCategory.SelectedIndexChanged += new System.EventHandler(this.listCategory_SelectedIndexChanged);
            // 
            // listUnit
            // 
            this.listUnit.Location = new System.Drawing.Point(168, 12);
            this.listUnit.Name = "listUnit";
            this.listUnit.Size = new System.Drawing.Size(120, 212);
            this.listUnit.TabIndex = 1;
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(132, 232);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 2;
            this.butOK.Text = "OK";
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(213, 232);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            // 
            // UnitPicker
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(300, 267);
            this.Controls.Add(this.listCategory);
            this.Controls.Add(this.listUnit);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitPicker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Measurement Unit";
            this.ResumeLayout(false);
        }
    }
}
