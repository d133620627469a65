namespace Editortoolbox {
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    using System.Xml;

    using System.Drawing.Printing;

    /// <summary>
    /// User interface for showing/editing text.
    /// </summary>
    public sealed class Editor : System.Windows.Forms.UserControl {

       public enum MenuStyles {
            Classic,
            Office
        }

        #region Events
        /// <summary>
        /// Raised when caret position within the user control is changed.
        /// </summary>
        public event System.EventHandler OnPositionChanged;
        
        /// <summary>
        /// Raised when Modified property's value has changed.
        /// </summary>
        public event System.EventHandler OnModifiedChanged;

        /// <summary>
        /// Occurs when the required key are pressed.
        /// </summary>
        public new event System.Windows.Forms.KeyPressEventHandler KeyPress;

        /// <summary>
        /// Raised when the value of Text property has changed.
        /// </summary>
        public new event System.EventHandler TextChanged;

        /// <summary>
        /// Raised when the user presses any key.
        /// </summary>
        public new event System.Windows.Forms.KeyEventHandler KeyDown;

        /// <summary>
        /// Raised when the AutoComplete menu is opened.
        /// </summary>
        public event System.EventHandler AutoCompleteOpen;

        /// <summary>
        /// Raised when the AutoComplete menu is closed.
        /// </summary>
        public event System.EventHandler AutoCompleteClosed;
        #endregion Events

        #region Custom Fields
        /// <summary>
        /// Holds the vertical scroll bar.
        /// </summary>
        private System.Windows.Forms.VScrollBar verticalScroll;

        /// <summary>
        /// Holds the horizontal scroll bar.
        /// </summary>
        private System.Windows.Forms.HScrollBar horizontalScroll;

        /// <summary>
        /// Host control for other controls.
        /// </summary>
        private System.Windows.Forms.Panel mainPanel;

        /// <summary>
        /// The path to the file that is currently beign editted.
        /// </summary>
        private string filename;

        /// <summary>
        /// If user control is in demo mode.
        /// </summary>
        private bool demo;

        /// <summary>
        /// Holds internally wheater text has been changed.
        /// </summary>
        private bool modified;


        /// <summary>
        /// Container for the editBox.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// EditBox from editor.
        /// </summary>
        private Editortoolbox.EditBox editBox;


        /// <summary>
        /// Custom Ruler
        /// </summary>
        private Editortoolbox.RulerControl Ruler;


        #endregion Custom Fields
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.verticalScroll = new System.Windows.Forms.VScrollBar();
            this.horizontalScroll = new System.Windows.Forms.HScrollBar();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.editBox = new Editortoolbox.EditBox();
            this.Ruler = new Editortoolbox.RulerControl();
            this.mainPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // verticalScroll
            // 
            this.verticalScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.verticalScroll.Location = new System.Drawing.Point(592, 20);
            this.verticalScroll.Name = "verticalScroll";
            this.verticalScroll.Size = new System.Drawing.Size(16, 312);
            this.verticalScroll.TabIndex = 1;
            this.verticalScroll.ValueChanged += new System.EventHandler(this.verticalScroll_ValueChanged);
            this.verticalScroll.StyleChanged += new EventHandler(this.verticalScroll_ValueChanged);
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalScroll.LargeChange = 50;
            this.horizontalScroll.Location = new System.Drawing.Point(0, 332);
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.Size = new System.Drawing.Size(608, 16);
            this.horizontalScroll.TabIndex = 2;
            this.horizontalScroll.Scroll += new ScrollEventHandler(horizontalScroll_Scroll);
            this.horizontalScroll.ValueChanged += new System.EventHandler(this.horizontalScroll_ValueChanged);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.Controls.Add(this.verticalScroll);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Controls.Add(this.Ruler);
            this.mainPanel.Controls.Add(this.horizontalScroll);	
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(1, 1);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(610, 350);
            this.mainPanel.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.editBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 312);
            this.panel1.TabIndex = 32;
            // 
            // editBox
            // 
            this.editBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.editBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editBox.Location = new System.Drawing.Point(0, 0);
            this.editBox.Name = "editBox";
            this.editBox.Size = new System.Drawing.Size(608, 312);
            this.editBox.TabIndex = 1;
            // 
            // Ruler
            // 
            this.Ruler.ActualSize = true;
            this.Ruler.BackColor = System.Drawing.SystemColors.Control;
            this.Ruler.DivisionMarkFactor = 5;
            this.Ruler.Divisions = 10;
            this.Ruler.Dock = System.Windows.Forms.DockStyle.Top;
            this.Ruler.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ruler.ForeColor = System.Drawing.Color.Teal;
            this.Ruler.Location = new System.Drawing.Point(0, 0);
            this.Ruler.MajorInterval = 20;
            this.Ruler.MiddleMarkFactor = 10;
            this.Ruler.MouseTrackingOn = true;
            this.Ruler.Name = "Ruler";
            this.Ruler.Orientation = Editortoolbox.enumOrientation.orHorizontal;
            this.Ruler.RulerAlignment = Editortoolbox.enumRulerAlignment.raMiddle;
            this.Ruler.ScaleMode = Editortoolbox.enumScaleMode.smMillimetres;
            this.Ruler.Size = new System.Drawing.Size(608, 20);
            this.Ruler.StartValue = 0;
            this.Ruler.TabIndex = 31;
            this.Ruler.VerticalNumbers = false;
            this.Ruler.ZoomFactor = 1;

            // 
            // Editor
            // 
            this.Controls.Add(this.mainPanel);
            this.Name = "Editor";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(612, 352);
            this.Load += new System.EventHandler(this.Editor_Load);
            this.mainPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Editor() {
            // Lets the user control itself receive focus; OnGotFocus then passes that focus on to
            // the editBox.
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.ContainerControl, true);

            InitializeComponent();

            // validate the license unless the control is in demo mode
			if (demo) 
			{
				editBox.demo = true;
				
			} 
			else 
			{
				editBox.demo = false;
				// Throws a LicenseException when no valid license is found, so the constructor
				// fails and no control is created. demo is never set before this point, so it is
				// still false here and this branch always runs.
				LicenseManager.Validate(typeof(Editor), this);
			}

            // add event handlers
            editBox.OnPositionChanged += new EventHandler(this.editBox_OnPositionChanged);
            editBox.TextModified += new EventHandler(this.editBox_OnTextChanged);
            editBox.OnScroll += new EventHandler(this.editBox_OnScroll);
            editBox.OnLineSizeChanged += new EventHandler(this.editBox_OnLineSizeChanged);

            editBox.AutoCompleteClosed += new EventHandler(editBox_AutoCompleteClosed);
            editBox.AutoCompleteOpen += new EventHandler(editBox_AutoCompleteOpen);
            editBox.KeyDown +=new KeyEventHandler(editBox_KeyDown);
            editBox.KeyPress +=new KeyPressEventHandler(editBox_KeyPress);

            // set default highlight style
            this.SetHighlightStyle(Styles.NONE);


        }// Constructor

      



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }//Dispose

        
        // ******************************  COMMANDS SECTION    ***********************
        /// Handling KeyUp/KeyDown behavior.
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg,  
        Keys keyData) 
        { 	
            // Strips Shift, Ctrl and Alt so, for example, Shift+Tab is matched as Tab.
            System.Windows.Forms.Keys KeyCode = keyData & System.Windows.Forms.Keys.KeyCode;

            // Returning true marks the arrow keys as handled here, which stops the form from using
            // them to move focus to another control. The key is not passed on to base processing.
            if ((KeyCode == Keys.Down) | (KeyCode == Keys.Up) |  (KeyCode == Keys.Left) | (KeyCode == Keys.Right) )
            {
                return  true;
            }
            else if (KeyCode== Keys.Tab)
            {
                // Tab is taken the same way so focus stays in the editor instead of going to the
                // next control.
                return true;
            }

            return base.ProcessCmdKey(ref msg,keyData);

        } 
        #region Overidden Methods (OnXXX)
        /// <summary>
        /// Arranges controls on resize.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            this.HandleVerticalScrollBar();
            this.HandleHorizontalScrollBar();

        }//OnResize

        /// <summary>
        /// Focuses the control on entering.
        /// This is to prevent situation where the control is focused 
        /// but there's no carret, and you don't know what are you writing.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            // The editBox is focused before the base handler raises GotFocus, so listeners already
            // see the caret in the text.
            this.editBox.Focus();
            base.OnGotFocus(e);
        }




        #endregion Overidden Methods (OnXXX)
        #region Public Properties

        /// <summary>
        /// Gets an array of separators.
        /// </summary>
        [Browsable(false)]
        public char[] Separators {
            get {
                return this.editBox.Separators.GetAsCharArray();
            }
        }//Separators

        /// <summary>
        /// Gets the total number of lines including lines that are block wrapped.
        /// </summary>
        [Browsable(false)]
        public int TotalLines {
            get {
                return this.editBox.TotalLines;
            }
        }//TotalLines

   

        /// <summary>
        /// Gets a value indicating whether the user can undo.
        /// (i.e. whether there is an edit history to undo).
        /// If the previous operation has bben undo the result will be true.
        /// </summary>
        [Browsable(false)]
        public bool CanUndo {
            get {
                return this.editBox.CanUndo;
            }
        }//CanUndo

        /// <summary>
        /// Gets number of characters in the current text.
        /// </summary>
        [Browsable(false)]
        public int TextLength {
            get {
                return this.editBox.Text.Length;
            }
        }//TextLength

        /// <summary>
        /// Clears the text from the control.
        /// </summary>
        public void Clear() {
            this.editBox.Text="";
        }//Clear

        /// <summary>
        /// Turns the ruler on and off
        /// </summary>
        public bool ShowRuler
        {
            get { return Ruler.Visible; }
            set { Ruler.Visible = value; }
        }


        /// <summary>
        /// Gets or sets whether the line numbers will be displayed.
        /// </summary>
        [	Category("Appearance"),
        Description("Gets or sets whether line numbers will be displayed.")]
        public bool LineNumbers {
            get {
                return this.editBox.ShowLineNumbers;
            }
            set {
                this.editBox.ShowLineNumbers = value;
            }
        }//LineNumbers

        [Browsable(false)]
        public string SelectedText {
            get {
                return editBox.SelectedText;
            }
        }//SelectedText


        
        /// <summary>
        /// Gets whether the text has been modified since it was loaded or saved.
        /// </summary>
        [Browsable(false)]
        public bool Modified {
            get {
                return this.modified;
            }
        }//Modified

        /// <summary>
        /// Gets the current line number depending to caret position.
        /// </summary>
        [Browsable(false)]
        public int Line {
            get {
                // CaretLine is zero-based; one is added so the first line reports as 1.
                return this.editBox.CaretLine+1;
            }
        }//Line

        /// <summary>
        /// Gets the current column number depending to caret position.
        /// </summary>
        [Browsable(false)]
        public int Column {
            get {
                // CaretColumn is zero-based; one is added so the first column reports as 1.
                return this.editBox.CaretColumn+1;
            }
        }//Column

        /// <summary>
        /// Gets the character encoding of the current file.
        /// If no file has been open it returns default encoding (UTF8).
        /// </summary>
        [Browsable(false)]
        public System.Text.Encoding Encoding {
            get {
                return this.editBox.Encoding;
            }
        }//Encoding

        /// <summary>
        /// Gets or sets indentation behavior.
        /// Indentation is on tabulation mark size and the type of text which is inserted is white space.
        /// Preserve indentation when creating new line. 
        /// Appropriate for code editors.
        /// </summary>
        [Category("Behavior"),
        Description("Preserve indentation when creating new line. Appropriate for code editors.")]
        public bool AutoIndent {
            get {
                return this.editBox.AutoIndent;
            }
            set {
                this.editBox.AutoIndent = value;
            }
        }//AutoIndent

        /// <summary>
        /// Gets or sets the color of a selection of text.
        /// </summary>
        [	Category("Appearance"),
        Description("Selected text background color.")]
        public Color SelectionColor {
            get {
                return this.editBox.SelectionColor;
            }
            set {
                this.editBox.SelectionColor = value;
            }
        }//SelectionColor

        
        [
        Category("Appearance"),
        Description("Gets or sets the color for displaying line numbers")
        ]
        public Color LineNumbersColor {
            get {
                return this.editBox.LineNumbersColor;
            }
            set {
                this.editBox.LineNumbersColor = value;
            }
        }//LineNumbersColor
        

        public override Color BackColor {
            get {
                return this.editBox.BackColor;
            }
            set {
                this.editBox.BackColor = value;
            }
        }//BackColor

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        public override Color ForeColor {
            get {
                return this.editBox.ForeColor;
            }
            set {
                this.editBox.ForeColor = value;
            }
        }//ForeColor

        [Browsable(false)]
        public Image BackgroundImage {
            get {
                return base.BackgroundImage;
            }
        }//BackgroundImage

        [Browsable(false)]
        public Cursor Cursor {
            get {
                return editBox.Cursor;
            }
        }//Cursor


        public override Font Font {
            get {
                return this.editBox.Font;
            }
            set {
                this.editBox.Font = value;
            }
        }//Font


        /// <summary>
        /// Gets the path for the current file.
        /// If no file is loaded it returns null.
        /// </summary>
        [Browsable(false)]
        public string Filename {
            get {
                return filename;
            }
        }//Filename

        /// <summary>
        /// Gets or sets the number of spaces with which to expand a tab character.
        /// </summary>
        [	Category("Behavior"),
        Description("The equivalent width of TAB key.")]
        public int TabLength {
            get {
                return this.editBox.TabLength;
            }
            set {
                this.editBox.TabLength = value;
            }
        }//TabLength

        /// <summary>
        /// Gets or sets indication whether the text is be read-only.
        /// </summary>
        [	Category("Behavior"),
        Description("Is text in read-only mode.")]
        public bool ReadOnly {
            get {
                return this.editBox.ReadOnly;
            }
            set {
                this.editBox.ReadOnly = value;
            }
        }//ReadOnly

        /// <summary>
        /// Gets or sets whether blanks (spaces and tabs) are visually displayed.
        /// </summary>
        [	Category("Behavior"),
        Description("Show blanks with special marks.")]
        public bool ShowSpacesAndTabs {
            get {
                return this.editBox.ShowSpacesAndTabs;
            }
            set {
                this.editBox.ShowSpacesAndTabs = value;
            }
        }//ShowSpacesAndTabs

        /// <summary>
        /// Gets or sets the written text.
        /// </summary>
        [
        Category(	"Behavior"),
        Description("Set/get the text content of editor.")
        ]
        public override string Text {
            get {
                return this.editBox.Text;
            }
            set {
                this.editBox.Text = value;
            }
        }//Text

        #endregion Public Properties

        #region Private Method Handlers

        private void editBox_OnScroll(object sender, EventArgs e) {
            // Value is clamped to the current Maximum before Maximum is widened, so assigning it
            // never throws for being out of range; a StartLine past the old Maximum is cut to it
            // until the next scroll event.
            this.verticalScroll.Value = Math.Min(this.verticalScroll.Maximum,this.editBox.StartLine);
            this.verticalScroll.Maximum=Math.Max(verticalScroll.Maximum,this.editBox.TotalLines);
          
           // Same order as the vertical bar: clamp Value to the existing Maximum first, then grow
           // Maximum so later offsets fit.
           this.horizontalScroll.Value=Math.Min(this.editBox.HorizontalOffset,this.horizontalScroll.Maximum);
           this.horizontalScroll.Maximum=Math.Max(this.horizontalScroll.Maximum,this.editBox.HorizontalOffset);

           Graphics gra = this.CreateGraphics();
           float dpix = gra.DpiX;
		   gra.Dispose(); 

           // RulerOffset returns the horizontal offset unchanged, so the ruler's start value
           // tracks the text's pixel offset one to one; for example an offset of 120 gives a
           // StartValue of 120.
           this.Ruler.StartValue = RulerOffset(this.editBox.HorizontalOffset);
		   this.Ruler.Refresh();			

        }

        /// <summary>
        /// Moves the editBox vertaically to the desired position.
        /// </summary>
        private void verticalScroll_ValueChanged(object sender, EventArgs e) {
            // Only assigns when the values differ, so a scroll started by the editBox itself does
            // not write back the same line and loop through its scroll event.
            if (this.editBox.StartLine != this.verticalScroll.Value) {
                this.editBox.StartLine=verticalScroll.Value;
            }

            // Changing the first visible line changes which lines are shown, so the horizontal
            // range is worked out again from the longest line.
            HandleHorizontalScrollBar();
        }//verticalScroll_ValueChanged

        /// <summary>
        /// Moves the editBox horizantally to desired position.
        /// </summary>
        private void horizontalScroll_ValueChanged(object sender, EventArgs e) {
            if (this.editBox.HorizontalOffset!=this.horizontalScroll.Value)
                this.editBox.HorizontalOffset=horizontalScroll.Value;
        }//horizontalScroll_ValueChanged

        private void editBox_OnTextChanged(object sender, EventArgs e) {
            this.HandleVerticalScrollBar();
            this.HandleHorizontalScrollBar();

            if (TextChanged!=null) TextChanged(this,e);
            if (OnPositionChanged!=null) OnPositionChanged(this,e);

            // OnModifiedChanged is raised only on the first change after a load or save, not on
            // every edit.
            if (!modified) {
                modified=true;
                if (OnModifiedChanged!=null) OnModifiedChanged(this,e);
            }
        }

        

        private void editBox_MouseWheel(object sender, MouseEventArgs e) {
            // Delta comes in multiples of 120 per wheel notch; with three scroll lines per notch,
            // one notch up (Delta 120) gives 3 lines and one notch down (Delta -120) gives -3.
            int lines = e.Delta*SystemInformation.MouseWheelScrollLines/120;

            // A positive count scrolls up, toward line 0, and is floored at 0 so Value never goes
            // negative.
            if (lines >0) {
                this.verticalScroll.Value = Math.Max(0,this.verticalScroll.Value-lines);
            } else {
                // Scrolling down is capped at Maximum minus half of LargeChange, so the last page
                // is never scrolled past; with Maximum 50 and LargeChange 10 the value stops at
                // 45.
                this.verticalScroll.Value = Math.Max(0,
                    Math.Min(this.verticalScroll.Maximum-this.verticalScroll.LargeChange/2,this.verticalScroll.Value-lines));
            }	
        }//editBox_MouseWheel

        /// <summary>
        /// Raises the OnPositionChanged event.
        /// This method provides a way to detect change of position in text.
        /// </summary>
        private void editBox_OnPositionChanged(object sender, EventArgs e) {
            if (this.OnPositionChanged!=null) OnPositionChanged(this,e);
        }//OnPositionChanged

        /// <summary>
        /// Change appearance of vertical scroll bar depeding on size of the control
        /// or the number of lines written.
        /// </summary>
        private void HandleVerticalScrollBar() {

            // When there are more lines than fit, Maximum is sized so the last line can reach the
            // view; with 100 total lines, 30 visible and LargeChange 10, Maximum is 100 - 30 + 10
            // + 1 = 81.
            if (this.editBox.TotalLines>=this.editBox.VisibleLines) {
                this.verticalScroll.LargeChange = Math.Min(10,this.editBox.VisibleLines);
                this.verticalScroll.Maximum=(this.editBox.TotalLines - this.editBox.VisibleLines +Math.Min(10,this.editBox.VisibleLines))+1;
            } else {
                // Setting Value to 0 raises ValueChanged, which moves the editBox back to line 0
                // before the bar is collapsed; it has to come before Maximum is set to 0, or Value
                // would be out of range.
                this.verticalScroll.Value=0; // to update textbox too
                this.verticalScroll.LargeChange = 10;
                this.verticalScroll.Maximum = 0;
            }	
        }//HandleVerticalScrollBar

        /// <summary>
        /// Change appearance of horizantal scroll bar depending on size of the control.
        /// </summary>
        private void HandleHorizontalScrollBar(){
            // LargeChange is added because a scroll bar only reaches Maximum - LargeChange + 1;
            // with a longest line of 900 px, a box 600 px wide and LargeChange 50, Maximum is 350,
            // so the last 300 px can be scrolled into view. When every line fits, Maximum equals
            // LargeChange and the bar cannot move.
            this.horizontalScroll.Maximum = Math.Max(this.editBox.GetMaximumLineLength() - this.editBox.Width,0) + this.horizontalScroll.LargeChange;
        }//HandleHorizontalScrollBar

        private void editBox_KeyDown(object sender, KeyEventArgs e) {
            if (this.KeyDown!=null)KeyDown(this,e);
        }//editBox_KeyDown

        private void editBox_KeyPress(object sender, KeyPressEventArgs e) {
            if (this.KeyPress!=null) KeyPress(this,e);
        }//editBox_KeyPress

        private void editBox_AutoCompleteClosed(object sender, EventArgs e) {
            if (this.AutoCompleteClosed!=null) AutoCompleteClosed(this,e);
        }//editBox_AutoCompleteClosed

        private void editBox_AutoCompleteOpen(object sender, EventArgs e) {
            if (this.AutoCompleteOpen!=null) AutoCompleteOpen(this,e);
        }//editBox_AutoCompleteOpen

        private void editBox_OnLineSizeChanged(object sender, EventArgs e) {
            HandleVerticalScrollBar();
            HandleHorizontalScrollBar();
        }//OnLineSizeChanged

        #endregion Private Method Handlers
        #region Public Methods
        /// <summary>
        /// Loads file into this instance of Editor control.
        /// </summary>
        /// <param name="path">Path of the file being opened.</param>
        public void LoadFile(string path) {
            // Marked modified while loading, so the load's own text change raises no
            // OnModifiedChanged.
            this.modified=true;
            this.editBox.LoadFile(path);
            this.filename=path;
            // The newly loaded text counts as unmodified; OnModifiedChanged is not raised here.
            this.modified=false;

            // Maximum is set from the line count first; HandleVerticalScrollBar then recalculates
            // it from the visible lines.
            this.verticalScroll.Maximum = this.editBox.TotalLines;
            

            HandleVerticalScrollBar();
        }//LoadFile


        /// <summary>
        /// Saves content of this editor into current file in encoding which 
        /// is used to load that file or default encoding if none.
        /// Does not do anything if the file has not been loaded yet.
        /// </summary>
        public void Save() {
            // Without a file name nothing is written and Modified keeps its value.
            if (filename!=null) Save(filename, this.Encoding);
        }//Save

        /// <summary>
        /// Saves content of editor to path using encoding of editor's current 
        /// file encoding or default if none is loaded yet.
        /// </summary>
        /// <param name="path">Destination path where to save the content of this editor.</param>
        public void Save(string path) {
            Save(path, this.Encoding);
        }//Save

        /// <summary>
        /// Saves the current text to path using specified encoding.
        /// </summary>
        /// <param name="path">Destination path where to save the content of this editor.</param>
        /// <param name="enc">Encodig to use to use for writing.</param>
        public void Save(string path, Encoding enc) {
            // Passing false overwrites any existing file at path rather than appending to it. If
            // writing throws, the writer is not closed and Modified stays set.
            StreamWriter wr = new StreamWriter(path, false, enc);

            // Writes line breaks as CR LF; text that already holds CR LF would end up with an
            // extra CR before each break.
            wr.Write(editBox.Text.Replace("\n", "\r\n"));
            wr.Close();

            // Modified is cleared, and the event raised, only when there were unsaved changes.
            if (modified) {
                modified=false;
                if (this.OnModifiedChanged!=null) OnModifiedChanged(this,new EventArgs());
            }

        }//Save

 
        /// <summary>
        /// Selects the entire text
        /// </summary>
        public void SelectAll() {
            this.editBox.SelectAll();
        }//SelectAll

        /// <summary>
        /// Moves text from the clipboard to the control current position in the text.
        /// </summary>
        public void Paste() {
            this.editBox.Paste();
        }//Paste

        /// <summary>
        /// Removes teh selected text from the control and puts it in the clipboard.
        /// </summary>
        public void Cut() {
            this.editBox.Cut();
        }//Cut

        /// <summary>
        /// Copies the currently selected text in the control to the Clipboard.
        /// </summary>
        public void Copy() {
            this.editBox.Copy();
        }//Copy

        /// <summary>
        /// Undos the previous operation (i.e. writes teh previously removed text).
        /// </summary>
        public void Undo() {
            this.editBox.Undo();
        }//Undo

        /// <summary>
        /// Redos the previously undone operation.
        /// </summary>
        public void Redo() {
            this.editBox.Redo();
        }//Redo

         
         /// <summary>
         /// Function makes line as a comment
         /// </summary>
         public void MakeComment(int lin)
         {
             editBox.MakeComment(lin);
         }


        /// <summary>
        /// Scrolls the editor on the current caret position.
        /// </summary>
        public void ScrollToCaret() {
            this.editBox.ScrollToCaret();
            // Focus is given back to the editBox so typing goes on at the caret after the scroll.
            this.editBox.Focus();
        }//ScrollToCaret

        /// <summary>
        /// Sets the current caret position to specified line and column.
        /// </summary>
        public void SetCaretLocation(int line, int column) {
            this.editBox.SetCaretLocation(line, column);
            ScrollToCaret();
        }//SetCaretLocation

        /// <summary>
        /// Calculate the Ruler Location to be like the offset
        /// </summary>
        public int RulerOffset(int offx)
        {
            Graphics gra = this.CreateGraphics();
            float dpix = gra.DpiX;
            double prevStartValue;
            prevStartValue = 0;
            prevStartValue = prevStartValue + offx;
            gra.Dispose(); 
            return (int)(prevStartValue);
        }

        #endregion Public Methods

        #region	Highlighting Methods

        /// <summary>
        /// Sets the style by wich to highlight words and define separators.
        /// </summary>
        /// <param name="style">Default editor values to use (XML, CPP, PAS, SQL, NONE, etc.)</param>
        public void SetHighlightStyle(Editortoolbox.Styles style) {
            this.editBox.LanguageStyle = style;

            this.editBox.Separators=HighlightStyles.GetSeparators(style);
            this.editBox.HighlightDescriptors=HighlightStyles.GetHighlightDescriptors(style);
            this.editBox.CaseSensitive=HighlightStyles.GetCaseSensitive(style);
        }//SetHighlightStyle

        /// <summary>
        /// Sets the style by wich to highlight words and define separators.
        /// </summary>
        /// <param name="filename">Path of XML file that describes highlight.</param>
        public void SetHighlightStyle(string filename) {
      

            XmlDocument document = new XmlDocument();
            try {
                document.Load(filename);
                SetHighlightStyle(document);
            } catch (Exception ex) {
                // Any load or parse failure turns highlighting off and shows the message; no
                // exception reaches the caller.
                SetHighlightStyle(Styles.NONE); //Efekt OFF
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }	
        }//SetHighlightStyle

        /// <summary>
        /// Sets the style by wich to highlight words and define separators.
        /// </summary>
        /// <param name="document">XML XmlDocument that describes highlight.</param>
        public void SetHighlightStyle(XmlDocument document) {
            try {
                // The root element must be <highlightDefinition>; an XML declaration may precede it.
                if (document.DocumentElement.Name!="highlightDefinition")
                    throw new Exception("Syntax document is not in a correct format.");

                this.editBox.Separators=HighlightStyles.ReadSeparators(document);
                this.editBox.HighlightDescriptors=HighlightStyles.ReadDescriptors(document);
                this.editBox.CaseSensitive=HighlightStyles.ReadCaseSensitive(document);


            } catch(Exception ex) {
                // A bad document turns highlighting off instead of keeping the previous style.
                SetHighlightStyle(Styles.NONE);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }//SetHighlightStyle

        #endregion Highlighting Methods

        #region AutoComplete Methods

        /// <summary>
        /// Sets the AutoComplete element for the editor.
        /// </summary>
        public void SetAutoCompleteItems(StringCollection words) {
            editBox.SetAutoCompleteItems(words);
        }//SetAutoCompleteItems

        /// <summary>
        /// Sets the AutoCompleteItems
        /// </summary>
        /// <param name="items">The value that will be inserted</param>
        /// <param name="imageList">The image nect to the inserted value (ambience).</param>
        public void SetAutoCompleteItems(AutoCompleteItem[] items, ImageList imageList) {
            editBox.SetAutoCompleteItems(items, imageList);
        }

        /// <summary>
        /// Opens AutoComplete menu.
        /// </summary>
        public void ShowAutoComplete() {
            this.editBox.ShowAutoComplete();
        }//ShowAutoComplete

        #endregion AutoComplete Methods

        #region Find Token
        /// <summary>
        /// Finds the last complete word in text before the caret.
        /// A word begins after a space or a line break.
        /// </summary>
        /// <returns>Last complete word in text.</returns>
        public string FindLastWord() {
            string txtbuff=editBox.Lines[editBox.CaretLine];
            string finalstring="";
            // i starts at the caret, or at the end of the line when the caret is at or past it. A
            // line of 0 or 1 characters gives i below 2, so an empty string is returned.
            int i = txtbuff.Length > editBox.CaretColumn ?  editBox.CaretColumn : txtbuff.Length;

            if (i > 1 ) {
                string notOk=""; char temp= (char)0;

                // Walks backwards and collects characters up to and including the first space;
                // that space is taken out by Trim at the end. The character at index 0 is read but
                // never passed, so a word at the start of the line is collected whole.
                while ((temp != ' ') && (temp != '\n') && i>0) {
						
                    i--;
                    notOk=txtbuff.Substring(i,1);
                    temp=notOk[0];
                    finalstring+=temp;

                }//while
                // Characters were collected in reverse order, so the array is reversed to give the
                // word in reading order.
                char []arr=finalstring.ToCharArray();
                System.Array.Reverse(arr);
                finalstring=new string(arr);
            }//if

            return finalstring.Trim();
        }//FindLastWord
        
        /// <summary>
        /// Finds the last token from caret position using ignore chars.
        /// </summary>
        public string FindLastToken(int offset) {
            return FindLastToken(offset, null);
        }//FindLastToken


        public string FindLastToken(int offset, char []ignoreChars) {
            // A caret on the line after the last one has no text to read, so an empty token is
            // returned.
            if (editBox.CaretLine==editBox.Lines.Length) return String.Empty;
            // Returns empty when the read position caret - 1 - offset falls before the start of
            // the line or past its end.
            if ((editBox.CaretColumn-1-offset)<0 || 
                (editBox.CaretColumn-1-offset)>editBox.Lines[editBox.CaretLine].Length ) return String.Empty;

            ArrayList ignore;
            if (ignoreChars==null) ignore = new ArrayList();
            else ignore = new ArrayList(ignoreChars);

            string txtbuff=editBox.Lines[editBox.CaretLine];
            string finalstring="";
            int i = editBox.CaretColumn - offset;

            if (i > 1 ) {
                // With the caret at column 5 and offset 0, reading starts at index 4, the
                // character just left of the caret.
                string notOk=""; char temp= txtbuff.Substring(--i,1)[0];

                // Reading goes on while the character is not a separator; characters in
                // ignoreChars are kept even when they are separators, so "a.b" can come back whole
                // when '.' is ignored.
                while ((ignore.Contains(temp) || !editBox.Separators.Contains(temp)) && i > -1) {	
                    finalstring+=temp;
                    --i;
                    // Stops at the start of the line before i would index out of range.
                    if (i < 0) break;
                    notOk=txtbuff.Substring(i,1);
                    temp=notOk[0];
                }//while

                char []arr=finalstring.ToCharArray();
                System.Array.Reverse(arr);
                finalstring=new string(arr);
            }//if

            return finalstring.Trim();
        }//FindLastToken
        #endregion Find Token

        #region FindReplace

        /// <summary>
        /// Replace all matches in text with given text.
        /// </summary>
        /// <returns>Number of replacements.</returns>
        public int Replace(string oldText, string newText) {
            return this.editBox.Replace(oldText, newText);
        }//Replace

        /// <summary>
        /// Search for given text.
        /// </summary>
        /// <returns>Position od the next match.</returns>
        public int Find(string searchText, int position) {
            return this.editBox.Find(searchText, position);
        }//Find

  

        #endregion FindReplace
 
        #region	Ruler methods

        /// <summary>
        /// Manages the Horizontal Scrollbar of the editor
        /// </summary>
        private void horizontalScroll_Scroll(object sender, ScrollEventArgs e)
        {
            Graphics gra = this.CreateGraphics();
            float dpix = gra.DpiX;
            gra.Dispose(); 
            this.Ruler.StartValue = RulerOffset(this.editBox.HorizontalOffset);
            this.Ruler.Refresh();
        }//horizontalScroll_Scroll

        #endregion Ruler methods	
        #region Form Events

        private void Editor_Load(object sender, System.EventArgs e)
        {
            // Python is set after the constructor's NONE default, so a newly loaded control shows
            // Python highlighting and replaces any style set between construction and load.
            this.editBox.LanguageStyle = Editortoolbox.Styles.PYTHON;
            this.SetHighlightStyle(Editortoolbox.Styles.PYTHON);

        }//Editor_Load

        #endregion Form Events
        
    }
}
