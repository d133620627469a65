/*
 * Builds a WinForms tool panel: a header row with an icon, a bold title and a description, above
 * tabs holding an empty Tool Page and an Options page of unit, scale, data-type, storage and
 * output settings. InitializeComponent creates and places every child control and wires the Load,
 * unit-button and header-paint events. On Load, the storage list is filled and the combo defaults
 * are chosen, and the unit button passes the unit text through a UnitPicker dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace NORRARIO.Tools
{
    public class Tool1 : UserControl
    {
        /// <summary>
        /// Public field that nothing in this class assigns or reads.
        /// </summary>
        public ToolBox MainBox;
        private IContainer components;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBoxIcon;
        private TabControl tabControl1;
        private TabPage tabToolPage;
        private TabPage tabOptions;
        private ComboBox comboDisplayUnit;
        private Label lbMapUnits;
        private ComboBox comboDistanceUnits;
        private Label lbDistanceUnits;
        private CheckBox checkCentCorner;
        private Label lbRefScale;
        private ComboBox comboRefrScale;
        private ComboBox comboDataType;
        private Label labelDataType;
        private ComboBox comboVarSave;
        private Label labVarStorage;
        private Button butUnit;
        private TextBox textUnit;
        private Label lbUnit;
        private CheckBox checkZipIt;
        private Panel panel2;
        private Label labDescription;
        private Label Title;
        private CheckBox checkBox1;

        public Tool1()
        {
            // Must run first, because the Load handler and the click handlers use the child
            // controls it creates.
            this.InitializeComponent();
        }
        #region Methods
        protected void OnLinkButtonClick(object sender, EventArgs data)
        {
        }

        #endregion
        private void UserControl1_Load(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// This is the handler wired to Load; the selection must follow the AddRange, since a
        /// drop-down-list combo can select only an item it already holds.
        /// </summary>
        private void UserControl1_Load_1(object sender, EventArgs e)
        {
            // Items are appended, not replaced, so a second run would list each type twice.
            comboVarSave.Items.AddRange(new object[] { "Double", "Float", "Short", "Integer", "Long", "Decimal", "UInt16", "UInt32", "UInt64", "Byte" });

            comboVarSave.Text = "Double";

            comboDataType.Text = "Real Number";

            comboDistanceUnits.Text = "Meters";

            comboDisplayUnit.Text = "Meters";

            Title.Select();
        }

        private void butUnit_Click(object sender, EventArgs e)
        {
            UnitPicker units = new UnitPicker();

            // The picker returns the unit chosen, or the current unit text when it is cancelled.
            textUnit.Text = units.ShowDialog(textUnit.Text);
        }

        internal void butHelp(object sender, EventArgs e)
        {
            MessageBox.Show("Help");
        }

        internal void butDefaults(object sender, EventArgs e)
        {
            MessageBox.Show("Defaults");
        }

        internal void butOK(object sender, EventArgs e)
        {
            MessageBox.Show("OK");
        }

        internal void butCancel(object sender, EventArgs e)
        {
            MessageBox.Show("Cancel");
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never sets components, so this stays null here; base.Dispose
            // still disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows reverse add order, so the 64-pixel top table is laid out before the
        /// filling tab control, which gets 458 − 64 = 394 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabToolPage = new System.Windows.Forms.TabPage();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboDisplayUnit = new System.Windows.Forms.ComboBox();
            this.lbMapUnits = new System.Windows.Forms.Label();
            this.comboDistanceUnits = new System.Windows.Forms.ComboBox();
            this.lbDistanceUnits = new System.Windows.Forms.Label();
            this.checkCentCorner = new System.Windows.Forms.CheckBox();
            this.lbRefScale = new System.Windows.Forms.Label();
            this.comboRefrScale = new System.Windows.Forms.ComboBox();
            this.comboDataType = new System.Windows.Forms.ComboBox();
            this.labelDataType = new System.Windows.Forms.Label();
            this.comboVarSave = new System.Windows.Forms.ComboBox();
            this.labVarStorage = new System.Windows.Forms.Label();
            this.butUnit = new System.Windows.Forms.Button();
            this.textUnit = new System.Windows.Forms.TextBox();
            this.lbUnit = new System.Windows.Forms.Label();
            this.checkZipIt = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labDescription = new System.Windows.Forms.Label();
            this.Title = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(505, 458);
            this.panel1.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabToolPage);
            this.tabControl1.Controls.Add(this.tabOptions);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 64);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(505, 394);
            this.tabControl1.TabIndex = 3;
            // 
            // tabToolPage
            // 
            this.tabToolPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabToolPage.Location = new System.Drawing.Point(4, 22);
            this.tabToolPage.Name = "tabToolPage";
            this.tabToolPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabToolPage.Size = new System.Drawing.Size(497, 368);
            this.tabToolPage.TabIndex = 0;
            this.tabToolPage.Text = "Tool Page";
            // 
            // tabOptions
            // 
            this.tabOptions.BackColor = System.Drawing.SystemColors.Control;
            this.tabOptions.Controls.Add(this.checkBox1);
            this.tabOptions.Controls.Add(this.comboDisplayUnit);
            this.tabOptions.Controls.Add(this.lbMapUnits);
            this.tabOptions.Controls.Add(this.comboDistanceUnits);
            this.tabOptions.Controls.Add(this.lbDistanceUnits);
            this.tabOptions.Controls.Add(this.checkCentCorner);
            this.tabOptions.Controls.Add(this.lbRefScale);
            this.tabOptions.Controls.Add(this.comboRefrScale);
            this.tabOptions.Controls.Add(this.comboDataType);
            this.tabOptions.Controls.Add(this.labelDataType);
            this.tabOptions.Controls.Add(this.comboVarSave);
            this.tabOptions.Controls.Add(this.labVarStorage);
            this.tabOptions.Controls.Add(this.butUnit);
            this.tabOptions.Controls.Add(this.textUnit);
            this.tabOptions.Controls.Add(this.lbUnit);
            this.tabOptions.Controls.Add(this.checkZipIt);
            this.tabOptions.Location = new System.Drawing.Point(4, 22);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabOptions.Size = new System.Drawing.Size(497, 368);
            this.tabOptions.TabIndex = 1;
            this.tabOptions.Text = "Options";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(7, 82);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(183, 20);
            this.checkBox1.TabIndex = 30;
            this.checkBox1.Text = "Create Ascii format as well";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // comboDisplayUnit
            // 
            this.comboDisplayUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDisplayUnit.FormattingEnabled = true;
            this.comboDisplayUnit.Items.AddRange(new object[] {
            "Points",
            "Milimeters",
            "Centimeters",
            "Inches",
            "Feet",
            "Yards",
            "Meters",
            "Kilometers",
            "Miles",
            "Miles(Nautical)",
            "Decimal Degree",
            "Decimeters",
            "Degree Minute Seconds",
            "Degree/Decimal Minutes",
            "UTM"});
            this.comboDisplayUnit.Location = new System.Drawing.Point(144, 356);
            this.comboDisplayUnit.Name = "comboDisplayUnit";
            this.comboDisplayUnit.Size = new System.Drawing.Size(111, 21);
            this.comboDisplayUnit.TabIndex = 28;
            // 
            // lbMapUnits
            // 
            this.lbMapUnits.AutoSize = true;
            this.lbMapUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMapUnits.Location = new System.Drawing.Point(6, 361);
            this.lbMapUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lbMapUnits.Name = "lbMapUnits";
            this.lbMapUnits.Size = new System.Drawing.Size(120, 16);
            this.lbMapUnits.TabIndex = 27;
            this.lbMapUnits.Text = "Display Map Units:";
            // 
            // comboDistanceUnits
            // 
            this.comboDistanceUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDistanceUnits.FormattingEnabled = true;
            this.comboDistanceUnits.Items.AddRange(new object[] {
            "Points",
            "Milimeters",
            "Centimeters",
            "Inches",
            "Feet",
            "Yards",
            "Meters",
            "Kilometers",
            "Miles",
            "Miles(Nautical)",
            "Decimal Degree",
            "Decimeters",
            "Degree Minute Seconds",
            "Degree/Decimal Minutes",
            "UTM"});
            this.comboDistanceUnits.Location = new System.Drawing.Point(144, 319);
            this.comboDistanceUnits.Name = "comboDistanceUnits";
            this.comboDistanceUnits.Size = new System.Drawing.Size(111, 21);
            this.comboDistanceUnits.TabIndex = 26;
            // 
            // lbDistanceUnits
            // 
            this.lbDistanceUnits.AutoSize = true;
            this.lbDistanceUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDistanceUnits.Location = new System.Drawing.Point(6, 324);
            this.lbDistanceUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lbDistanceUnits.Name = "lbDistanceUnits";
            this.lbDistanceUnits.Size = new System.Drawing.Size(132, 16);
            this.lbDistanceUnits.TabIndex = 25;
            this.lbDistanceUnits.Text = "Distance(Map) Units:";
            // 
            // checkCentCorner
            // 
            this.checkCentCorner.AutoSize = true;
            this.checkCentCorner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkCentCorner.Location = new System.Drawing.Point(7, 287);
            this.checkCentCorner.Name = "checkCentCorner";
            this.checkCentCorner.Size = new System.Drawing.Size(362, 20);
            this.checkCentCorner.TabIndex = 24;
            this.checkCentCorner.Text = "Consider the center of corner cell as minimum coordinate";
            this.checkCentCorner.UseVisualStyleBackColor = true;
            // 
            // lbRefScale
            // 
            this.lbRefScale.AutoSize = true;
            this.lbRefScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRefScale.Location = new System.Drawing.Point(6, 251);
            this.lbRefScale.Margin = new System.Windows.Forms.Padding(3);
            this.lbRefScale.Name = "lbRefScale";
            this.lbRefScale.Size = new System.Drawing.Size(81, 16);
            this.lbRefScale.TabIndex = 23;
            this.lbRefScale.Text = "Base Scale:";
            // 
            // comboRefrScale
            // 
            this.comboRefrScale.FormattingEnabled = true;
            this.comboRefrScale.Items.AddRange(new object[] {
            "1:500",
            "1:1000",
            "1:1500",
            "1:2000",
            "1:2500",
            "1:3000",
            "1:4000",
            "1:5000",
            "1:7500",
            "1:10000",
            "1:20000",
            "1:25000",
            "1:50000",
            "1:75000",
            "1:100000",
            "1:200000",
            "1:250000",
            "1:500000",
            "1:750000",
            "1:1000000",
            "1:2000000",
            "1:2500000",
            "1:5000000",
            "1:10000000"});
            this.comboRefrScale.Location = new System.Drawing.Point(144, 250);
            this.comboRefrScale.Name = "comboRefrScale";
            this.comboRefrScale.Size = new System.Drawing.Size(111, 21);
            this.comboRefrScale.TabIndex = 22;
            this.comboRefrScale.Text = "1:50000";
            // 
            // comboDataType
            // 
            this.comboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDataType.FormattingEnabled = true;
            this.comboDataType.Items.AddRange(new object[] {
            "Acceleration",
            "Angle",
            "Area",
            "Capacity",
            "Conductivity",
            "Density  ",
            "Discharge",
            "Distance",
            "Energy",
            "Evaporation",
            "Force",
            "Head",
            "Mass",
            "Permeability",
            "Power",
            "Pressure",
            "Rainfall",
            "Real Number",
            "SpecificVolume",
            "Speed",
            "Temperature",
            "Time",
            "Velocity",
            "Volume",
            "Work"});
            this.comboDataType.Location = new System.Drawing.Point(144, 134);
            this.comboDataType.Name = "comboDataType";
            this.comboDataType.Size = new System.Drawing.Size(111, 21);
            this.comboDataType.TabIndex = 21;
            // 
            // labelDataType
            // 
            this.labelDataType.AutoSize = true;
            this.labelDataType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDataType.Location = new System.Drawing.Point(6, 139);
            this.labelDataType.Margin = new System.Windows.Forms.Padding(3);
            this.labelDataType.Name = "labelDataType";
            this.labelDataType.Size = new System.Drawing.Size(75, 16);
            this.labelDataType.TabIndex = 20;
            this.labelDataType.Text = "Data Type:";
            // 
            // comboVarSave
            // 
            this.comboVarSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVarSave.FormattingEnabled = true;
            this.comboVarSave.Location = new System.Drawing.Point(144, 211);
            this.comboVarSave.Name = "comboVarSave";
            this.comboVarSave.Size = new System.Drawing.Size(111, 21);
            this.comboVarSave.TabIndex = 19;
            // 
            // labVarStorage
            // 
            this.labVarStorage.AutoSize = true;
            this.labVarStorage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labVarStorage.Location = new System.Drawing.Point(3, 211);
            this.labVarStorage.Margin = new System.Windows.Forms.Padding(3);
            this.labVarStorage.Name = "labVarStorage";
            this.labVarStorage.Size = new System.Drawing.Size(113, 16);
            this.labVarStorage.TabIndex = 18;
            this.labVarStorage.Text = "Number  Storage:";
            // 
            // butUnit
            // 
            this.butUnit.Location = new System.Drawing.Point(224, 171);
            this.butUnit.Name = "butUnit";
            this.butUnit.Size = new System.Drawing.Size(31, 24);
            this.butUnit.TabIndex = 17;
            this.butUnit.Text = "...";
            this.butUnit.UseVisualStyleBackColor = true;
            this.butUnit.Click += new System.EventHandler(this.butUnit_Click);
            // 
            // textUnit
            // 
            this.textUnit.Location = new System.Drawing.Point(144, 174);
            this.textUnit.Name = "textUnit";
            this.textUnit.Size = new System.Drawing.Size(74, 20);
            this.textUnit.TabIndex = 16;
            this.textUnit.Text = "Unknown";
            // 
            // lbUnit
            // 
            this.lbUnit.AutoSize = true;
            this.lbUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUnit.Location = new System.Drawing.Point(-1, 175);
            this.lbUnit.Margin = new System.Windows.Forms.Padding(3);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(122, 16);
            this.lbUnit.TabIndex = 15;
            this.lbUnit.Text = " Measurement Unit:";
            // 
            // checkZipIt
            // 
            this.checkZipIt.AutoSize = true;
            this.checkZipIt.Checked = true;
            this.checkZipIt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkZipIt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkZipIt.Location = new System.Drawing.Point(7, 108);
            this.checkZipIt.Name = "checkZipIt";
            this.checkZipIt.Size = new System.Drawing.Size(153, 20);
            this.checkZipIt.TabIndex = 14;
            this.checkZipIt.Text = "Compress result grid ";
            this.checkZipIt.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.66337F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86.33663F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(505, 64);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxIcon.Image = global::NORRARIO.Properties.Resources.Tools;
            this.pictureBoxIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(60, 58);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxIcon.TabIndex = 2;
            this.pictureBoxIcon.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labDescription);
            this.panel2.Controls.Add(this.Title);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(72, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(430, 58);
            this.panel2.TabIndex = 3;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // labDescription
            // 
            this.labDescription.AutoSize = true;
            this.labDescription.Location = new System.Drawing.Point(4, 22);
            this.labDescription.Name = "labDescription";
            this.labDescription.Size = new System.Drawing.Size(60, 13);
            this.labDescription.TabIndex = 5;
            this.labDescription.Text = "Description";
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.Title.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Title.Location = new System.Drawing.Point(0, 0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(40, 18);
            this.Title.TabIndex = 1;
            this.Title.Text = "Calc";
            // 
            // Tool1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "Tool1";
            this.Size = new System.Drawing.Size(505, 458);
            this.Load += new System.EventHandler(this.UserControl1_Load_1);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
