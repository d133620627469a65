namespace norrario
{
    partial class DataViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkPasteToSelCells = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FindreplMenue = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.INSERTcOLMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.delColsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showhidMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteOnlyIntoSellsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.openCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Sheet = new System.Windows.Forms.DataGridView();
            this.chkPasteToSelCells.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Sheet)).BeginInit();
            this.SuspendLayout();
            // 
            // chkPasteToSelCells
            // 
            this.chkPasteToSelCells.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator2,
            this.FindreplMenue,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator3,
            this.INSERTcOLMenuItem1,
            this.delColsMenuItem,
            this.deleteRowToolStripMenuItem,
            this.showhidMenuItem,
            this.toolStripSeparator1,
            this.pasteOnlyIntoSellsMenu,
            this.toolStripSeparator4,
            this.openCSVFileToolStripMenuItem,
            this.saveCSVFileToolStripMenuItem});
            this.chkPasteToSelCells.Name = "contextMenuStrip1";
            this.chkPasteToSelCells.Size = new System.Drawing.Size(225, 314);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(221, 6);
            // 
            // FindreplMenue
            // 
            this.FindreplMenue.Name = "FindreplMenue";
            this.FindreplMenue.Size = new System.Drawing.Size(224, 22);
            this.FindreplMenue.Text = "Find/Replace";
            this.FindreplMenue.Click += new System.EventHandler(this.FindreplMenue_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(221, 6);
            // 
            // INSERTcOLMenuItem1
            // 
            this.INSERTcOLMenuItem1.Name = "INSERTcOLMenuItem1";
            this.INSERTcOLMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.INSERTcOLMenuItem1.Text = "Add Column";
            this.INSERTcOLMenuItem1.Click += new System.EventHandler(this.INSERTcOLMenuItem1_Click);
            // 
            // delColsMenuItem
            // 
            this.delColsMenuItem.Name = "delColsMenuItem";
            this.delColsMenuItem.Size = new System.Drawing.Size(224, 22);
            this.delColsMenuItem.Text = "Delete Column";
            this.delColsMenuItem.Click += new System.EventHandler(this.delColsMenuItem_Click);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete Row";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
            // 
            // showhidMenuItem
            // 
            this.showhidMenuItem.Name = "showhidMenuItem";
            this.showhidMenuItem.Size = new System.Drawing.Size(224, 22);
            this.showhidMenuItem.Text = "Show/Hide Column";
            this.showhidMenuItem.Click += new System.EventHandler(this.showhidMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
            // 
            // pasteOnlyIntoSellsMenu
            // 
            this.pasteOnlyIntoSellsMenu.Checked = true;
            this.pasteOnlyIntoSellsMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pasteOnlyIntoSellsMenu.Name = "pasteOnlyIntoSellsMenu";
            this.pasteOnlyIntoSellsMenu.Size = new System.Drawing.Size(224, 22);
            this.pasteOnlyIntoSellsMenu.Text = "Paste only into selected cells";
            this.pasteOnlyIntoSellsMenu.Click += new System.EventHandler(this.pasteOnlyIntoSelCellsMenu_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(221, 6);
            // 
            // openCSVFileToolStripMenuItem
            // 
            this.openCSVFileToolStripMenuItem.Name = "openCSVFileToolStripMenuItem";
            this.openCSVFileToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.openCSVFileToolStripMenuItem.Text = "Open CSV File";
            this.openCSVFileToolStripMenuItem.Click += new System.EventHandler(this.openCSVFileToolStripMenuItem_Click);
            // 
            // saveCSVFileToolStripMenuItem
            // 
            this.saveCSVFileToolStripMenuItem.Name = "saveCSVFileToolStripMenuItem";
            this.saveCSVFileToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.saveCSVFileToolStripMenuItem.Text = "Save CSV File";
            this.saveCSVFileToolStripMenuItem.Click += new System.EventHandler(this.saveCSVFileToolStripMenuItem_Click);
            // 
            // Sheet
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.Sheet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Sheet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.Sheet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Sheet.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.Sheet.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Sheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Sheet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.Format = "N3";
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Sheet.DefaultCellStyle = dataGridViewCellStyle3;
            this.Sheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Sheet.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.Sheet.GridColor = System.Drawing.Color.LightGray;
            this.Sheet.Location = new System.Drawing.Point(0, 0);
            this.Sheet.Name = "Sheet";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Sheet.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.Sheet.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.Sheet.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.Sheet.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.Sheet.RowTemplate.DefaultCellStyle.Format = "N3";
            this.Sheet.RowTemplate.DefaultCellStyle.NullValue = null;
            this.Sheet.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.Sheet.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.Sheet.Size = new System.Drawing.Size(315, 253);
            this.Sheet.StandardTab = true;
            this.Sheet.TabIndex = 0;
            this.Sheet.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.Sheet.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.Sheet.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnAdded);
            this.Sheet.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Sheet_ColumnHeaderMouseClick);
            this.Sheet.ColumnRemoved += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnRemoved);
            this.Sheet.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.Sheet.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            this.Sheet.Sorted += new System.EventHandler(this.Sheet_Sorted);
            this.Sheet.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.Sheet_UserAddedRow);
            this.Sheet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.Sheet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            this.Sheet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            // 
            // DataViewer
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.Sheet);
            this.Name = "DataViewer";
            this.Size = new System.Drawing.Size(315, 253);
            this.AutoSizeChanged += new System.EventHandler(this.DataViewer_AutoSizeChanged);
            this.Load += new System.EventHandler(this.DataViewer_Load);
            this.BackColorChanged += new System.EventHandler(this.DataViewer_BackColorChanged);
            this.BackgroundImageChanged += new System.EventHandler(this.DataViewer_BackgroundImageChanged);
            this.CursorChanged += new System.EventHandler(this.DataViewer_CursorChanged);
            this.EnabledChanged += new System.EventHandler(this.DataViewer_EnabledChanged);
            this.FontChanged += new System.EventHandler(this.DataViewer_FontChanged);
            this.ForeColorChanged += new System.EventHandler(this.DataViewer_ForeColorChanged);
            this.VisibleChanged += new System.EventHandler(this.DataViewer_VisibleChanged);
            this.chkPasteToSelCells.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Sheet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip chkPasteToSelCells;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteOnlyIntoSellsMenu;
        private System.Windows.Forms.ToolStripMenuItem showhidMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem INSERTcOLMenuItem1;
        public System.Windows.Forms.DataGridView Sheet;
        private System.Windows.Forms.ToolStripMenuItem FindreplMenue;
        private System.Windows.Forms.ToolStripMenuItem delColsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem openCSVFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCSVFileToolStripMenuItem;
    }
}
