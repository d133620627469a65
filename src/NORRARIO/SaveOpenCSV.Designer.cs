using System.Windows.Forms;
namespace norrario
{
    partial class SaveOpenCSV
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbHeader = new System.Windows.Forms.Label();
            this.chkFirstRowColumnNames = new System.Windows.Forms.CheckBox();
            this.btnSaveAsCSV = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.radioUnicode = new System.Windows.Forms.RadioButton();
            this.radioASCII = new System.Windows.Forms.RadioButton();
            this.radioUTF7 = new System.Windows.Forms.RadioButton();
            this.radioUTF8 = new System.Windows.Forms.RadioButton();
            this.gpbEncoding = new System.Windows.Forms.GroupBox();
            this.radioSemicolon = new System.Windows.Forms.RadioButton();
            this.radioTab = new System.Windows.Forms.RadioButton();
            this.radioOther = new System.Windows.Forms.RadioButton();
            this.txtSeparatorOtherChar = new System.Windows.Forms.TextBox();
            this.radioComma = new System.Windows.Forms.RadioButton();
            this.gpbSeparator = new System.Windows.Forms.GroupBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btOpenCSV = new System.Windows.Forms.Button();
            this.gpbEncoding.SuspendLayout();
            this.gpbSeparator.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbHeader
            // 
            this.lbHeader.Location = new System.Drawing.Point(8, 14);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(76, 13);
            this.lbHeader.TabIndex = 0;
            this.lbHeader.Text = "Save Settings:";
            // 
            // chkFirstRowColumnNames
            // 
            this.chkFirstRowColumnNames.AutoSize = true;
            this.chkFirstRowColumnNames.Location = new System.Drawing.Point(17, 147);
            this.chkFirstRowColumnNames.Name = "chkFirstRowColumnNames";
            this.chkFirstRowColumnNames.Size = new System.Drawing.Size(156, 17);
            this.chkFirstRowColumnNames.TabIndex = 8;
            this.chkFirstRowColumnNames.Text = "First row has column names";
            this.chkFirstRowColumnNames.UseVisualStyleBackColor = true;
            this.chkFirstRowColumnNames.CheckedChanged += new System.EventHandler(this.chkFirstRowColumnNames_CheckedChanged);
            // 
            // btnSaveAsCSV
            // 
            this.btnSaveAsCSV.Location = new System.Drawing.Point(10, 226);
            this.btnSaveAsCSV.Name = "btnSaveAsCSV";
            this.btnSaveAsCSV.Size = new System.Drawing.Size(339, 32);
            this.btnSaveAsCSV.TabIndex = 10;
            this.btnSaveAsCSV.Text = "Save";
            this.btnSaveAsCSV.UseVisualStyleBackColor = true;
            this.btnSaveAsCSV.Click += new System.EventHandler(this.btnExportToCSV_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(17, 170);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(98, 17);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "Save Selection";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // radioUnicode
            // 
            this.radioUnicode.AutoSize = true;
            this.radioUnicode.Checked = true;
            this.radioUnicode.Location = new System.Drawing.Point(6, 19);
            this.radioUnicode.Name = "radioUnicode";
            this.radioUnicode.Size = new System.Drawing.Size(65, 17);
            this.radioUnicode.TabIndex = 1;
            this.radioUnicode.TabStop = true;
            this.radioUnicode.Text = "Unicode";
            this.radioUnicode.UseVisualStyleBackColor = true;
            // 
            // radioASCII
            // 
            this.radioASCII.AutoSize = true;
            this.radioASCII.Location = new System.Drawing.Point(6, 42);
            this.radioASCII.Name = "radioASCII";
            this.radioASCII.Size = new System.Drawing.Size(52, 17);
            this.radioASCII.TabIndex = 2;
            this.radioASCII.Text = "ASCII";
            this.radioASCII.UseVisualStyleBackColor = true;
            // 
            // radioUTF7
            // 
            this.radioUTF7.AutoSize = true;
            this.radioUTF7.Location = new System.Drawing.Point(6, 65);
            this.radioUTF7.Name = "radioUTF7";
            this.radioUTF7.Size = new System.Drawing.Size(52, 17);
            this.radioUTF7.TabIndex = 3;
            this.radioUTF7.Text = "UTF7";
            this.radioUTF7.UseVisualStyleBackColor = true;
            // 
            // radioUTF8
            // 
            this.radioUTF8.AutoSize = true;
            this.radioUTF8.Location = new System.Drawing.Point(6, 88);
            this.radioUTF8.Name = "radioUTF8";
            this.radioUTF8.Size = new System.Drawing.Size(52, 17);
            this.radioUTF8.TabIndex = 4;
            this.radioUTF8.Text = "UTF8";
            this.radioUTF8.UseVisualStyleBackColor = true;
            // 
            // gpbEncoding
            // 
            this.gpbEncoding.Controls.Add(this.radioUTF8);
            this.gpbEncoding.Controls.Add(this.radioUTF7);
            this.gpbEncoding.Controls.Add(this.radioASCII);
            this.gpbEncoding.Controls.Add(this.radioUnicode);
            this.gpbEncoding.Location = new System.Drawing.Point(173, 30);
            this.gpbEncoding.Name = "gpbEncoding";
            this.gpbEncoding.Size = new System.Drawing.Size(156, 111);
            this.gpbEncoding.TabIndex = 9;
            this.gpbEncoding.TabStop = false;
            this.gpbEncoding.Text = "Encoding";
            // 
            // radioSemicolon
            // 
            this.radioSemicolon.AutoSize = true;
            this.radioSemicolon.Location = new System.Drawing.Point(6, 19);
            this.radioSemicolon.Name = "radioSemicolon";
            this.radioSemicolon.Size = new System.Drawing.Size(74, 17);
            this.radioSemicolon.TabIndex = 0;
            this.radioSemicolon.Text = "Semicolon";
            this.radioSemicolon.UseVisualStyleBackColor = true;
            this.radioSemicolon.CheckedChanged += new System.EventHandler(this.radioSemicolon_CheckedChanged);
            // 
            // radioTab
            // 
            this.radioTab.AutoSize = true;
            this.radioTab.Checked = true;
            this.radioTab.Location = new System.Drawing.Point(6, 42);
            this.radioTab.Name = "radioTab";
            this.radioTab.Size = new System.Drawing.Size(46, 17);
            this.radioTab.TabIndex = 1;
            this.radioTab.TabStop = true;
            this.radioTab.Text = "TAB";
            this.radioTab.UseVisualStyleBackColor = true;
            this.radioTab.CheckedChanged += new System.EventHandler(this.radioTab_CheckedChanged);
            // 
            // radioOther
            // 
            this.radioOther.AutoSize = true;
            this.radioOther.Location = new System.Drawing.Point(6, 88);
            this.radioOther.Name = "radioOther";
            this.radioOther.Size = new System.Drawing.Size(54, 17);
            this.radioOther.TabIndex = 2;
            this.radioOther.Text = "Other:";
            this.radioOther.UseVisualStyleBackColor = true;
            this.radioOther.CheckedChanged += new System.EventHandler(this.radioOther_CheckedChanged);
            // 
            // txtSeparatorOtherChar
            // 
            this.txtSeparatorOtherChar.Location = new System.Drawing.Point(76, 85);
            this.txtSeparatorOtherChar.MaxLength = 1;
            this.txtSeparatorOtherChar.Name = "txtSeparatorOtherChar";
            this.txtSeparatorOtherChar.Size = new System.Drawing.Size(24, 20);
            this.txtSeparatorOtherChar.TabIndex = 3;
            this.txtSeparatorOtherChar.TextChanged += new System.EventHandler(this.txtSeparatorOtherChar_TextChanged);
            // 
            // radioComma
            // 
            this.radioComma.AutoSize = true;
            this.radioComma.Location = new System.Drawing.Point(6, 65);
            this.radioComma.Name = "radioComma";
            this.radioComma.Size = new System.Drawing.Size(60, 17);
            this.radioComma.TabIndex = 4;
            this.radioComma.Text = "Comma";
            this.radioComma.UseVisualStyleBackColor = true;
            this.radioComma.CheckedChanged += new System.EventHandler(this.radioComma_CheckedChanged);
            // 
            // gpbSeparator
            // 
            this.gpbSeparator.Controls.Add(this.radioComma);
            this.gpbSeparator.Controls.Add(this.txtSeparatorOtherChar);
            this.gpbSeparator.Controls.Add(this.radioOther);
            this.gpbSeparator.Controls.Add(this.radioTab);
            this.gpbSeparator.Controls.Add(this.radioSemicolon);
            this.gpbSeparator.Location = new System.Drawing.Point(11, 30);
            this.gpbSeparator.Name = "gpbSeparator";
            this.gpbSeparator.Size = new System.Drawing.Size(156, 111);
            this.gpbSeparator.TabIndex = 6;
            this.gpbSeparator.TabStop = false;
            this.gpbSeparator.Text = "Separator";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btOpenCSV
            // 
            this.btOpenCSV.Location = new System.Drawing.Point(11, 202);
            this.btOpenCSV.Name = "btOpenCSV";
            this.btOpenCSV.Size = new System.Drawing.Size(339, 32);
            this.btOpenCSV.TabIndex = 12;
            this.btOpenCSV.Text = "Open";
            this.btOpenCSV.UseVisualStyleBackColor = true;
            this.btOpenCSV.Click += new System.EventHandler(this.btOpenCSV_Click);
            // 
            // SaveOpenCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(361, 255);
            this.Controls.Add(this.btOpenCSV);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnSaveAsCSV);
            this.Controls.Add(this.gpbEncoding);
            this.Controls.Add(this.chkFirstRowColumnNames);
            this.Controls.Add(this.gpbSeparator);
            this.Controls.Add(this.lbHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveOpenCSV";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CSV File";
            this.Load += new System.EventHandler(this.frmExport_Load);
            this.gpbEncoding.ResumeLayout(false);
            this.gpbEncoding.PerformLayout();
            this.gpbSeparator.ResumeLayout(false);
            this.gpbSeparator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
       

        #endregion

        private Label lbHeader;
        private CheckBox chkFirstRowColumnNames;
        private Button btnSaveAsCSV;
        private CheckBox checkBox1;
        private RadioButton radioUnicode;
        private RadioButton radioASCII;
        private RadioButton radioUTF7;
        private RadioButton radioUTF8;
        private GroupBox gpbEncoding;
        private RadioButton radioSemicolon;
        private RadioButton radioTab;
        private RadioButton radioOther;
        private TextBox txtSeparatorOtherChar;
        private RadioButton radioComma;
        private GroupBox gpbSeparator;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Button btOpenCSV;
    }
}
