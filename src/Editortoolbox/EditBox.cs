/*
 * Implements a self-drawn text editor control with token highlighting, a caret, mouse and keyboard
 * selection, clipboard, snapshot undo/redo and an auto-complete list. The text lives in a
 * FileAgent; edits go to it through SetLine, InsertLine or RemoveLine, and `lines` is refreshed
 * either by LoadLines or by assigning the same string in place. After each change, OnTextModified
 * reparses the visible lines on the UI thread and starts a background thread that reparses every
 * line into `segments`. Painting, hit testing and caret placement all read those segments. The
 * caret, the selection, `startLine` and `horizontalOffset` are shared by every input path, and
 * changes are reported through events stored in private delegate fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.IO;
using System.Collections.Specialized;


namespace Editortoolbox
{
    /// <summary>
    /// Summary description for EditBox.
    /// </summary>
    internal class EditBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The document as one string per line, without line terminators. The caret may sit on
        /// index lines.Length, a virtual empty row below the last line, and several methods treat
        /// that row specially. Some edits assign lines[i] directly at the same time as
        /// fileAgent.SetLine so the two agree without a reload.
        /// </summary>
        private string[]				lines=new string[0];//это файл
        /// <summary>
        /// Start and end of the highlighted range. CreateSelection keeps start before end.
        /// Clear(line, column) makes it an empty range at that point, which later shift-moves use
        /// as their anchor.
        /// </summary>
        private Selection				selection=new Selection();//выделение
        /// <summary>
        /// Range highlighted by Find, drawn as a translucent overlay. It is cleared on every text
        /// change and every mouse press, because its columns would no longer match the text.
        /// </summary>
        private Selection				marker=new Selection();
        /// <summary>
        /// Holds the document text. A default instance is made in the constructor so editing works
        /// before any file is loaded, and LoadFile replaces it.
        /// </summary>
        private FileAgent				fileAgent;
        /// <summary>
        /// Number of characters a tab is drawn and measured as. The TabLength setter keeps
        /// tabString and tabStringSigned in step with it.
        /// </summary>
        private int						tabLength=6;// количество пробелов в табе
        /// <summary>
        /// Spaces drawn and measured in place of each tab, one per tabLength.
        /// </summary>
        private string					tabString="      ";
        /// <summary>
        /// Same length as tabString but with a marker character first. It is used when spaces and
        /// tabs are shown, so turning that on does not change any widths.
        /// </summary>
        private string					tabStringSigned="      ";

        /// <summary>
        /// A clone of the shared typographic format, because this code changes FormatFlags and the
        /// measurable character ranges on it. Drawing and CalculateStringWidth both use this one
        /// instance.
        /// </summary>
        private StringFormat			textPaintingFormat=(StringFormat)StringFormat.GenericTypographic.Clone();

        /// <summary>
        /// Backs the TextModified event, raised at the end of OnTextModified.
        /// </summary>
        private EventHandler			mv;
        /// <summary>
        /// Whether highlight words and tokens must match in case. When false, Parse upper-cases
        /// both sides before comparing.
        /// </summary>
        private bool					caseSensitive=true;
        /// <summary>
        /// Very large layout box for MeasureCharacterRanges so measured text is never wrapped or
        /// clipped.
        /// </summary>
        private RectangleF				formatRectangle=new RectangleF(0,0,100000,100000);
        /// <summary>
        /// When true, ProcessNewLine copies the leading tabs and spaces of the current line onto
        /// the new one.
        /// </summary>
        private bool					autoIndent;
        /// <summary>
        /// Per-line lists of Segment objects built by Parse, indexed like `lines`. It is null until
        /// the first parse, and an entry can be null when `lines` has grown since the last full
        /// parse.
        /// </summary>
        private ArrayList[]				segments;
        /// <summary>
        /// Blocks typing, Backspace, Delete, Return, Tab, Cut and Paste when true. Cut then only
        /// copies.
        /// </summary>
        private bool					readOnly;
        /// <summary>
        /// When true, spaces and tabs are drawn with visible marker characters.
        /// </summary>
        private bool					showSpacesAndTabs;
		
        /// <summary>
        /// Set to false when a background parse starts or is stopped, and to true when a full pass
        /// reaches the end. ParseAll repaints only when it is true.
        /// </summary>
        private bool					parsingCompleted=true;
        /// <summary>
        /// Delegate for ParseAll. A new Thread is built from it on each text change.
        /// </summary>
        private ThreadStart				parsingThreadStart;
        /// <summary>
        /// The background parse thread of the latest edit. OnTextModified and Dispose join it
        /// before going on.
        /// </summary>
        private Thread					parsingThread;
        /// <summary>
        /// Asks the background parse to stop. Parse checks it once per line when it runs in full
        /// mode.
        /// </summary>
        private bool					stopParsing;
        /// <summary>
        /// Direction of drag auto-scroll used by scrollTimer_Tick: 1 moves up, 2 moves down.
        /// </summary>
        private int						scrollDirection = 1;
        /// <summary>
        /// Fires every 100 ms while the mouse is dragged above or below the control, and extends
        /// the selection one line per tick.
        /// </summary>
        private System.Windows.Forms.Timer	scrollTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Backs OnLineSizeChanged, raised when the font or highlight descriptors may have changed
        /// lineHeight.
        /// </summary>
        private EventHandler			mw;
        /// <summary>
        /// Backs OnScroll, raised when startLine or horizontalOffset changes through a scroll path.
        /// </summary>
        private EventHandler			mx;
        /// <summary>
        /// Backs OnPositionChanged, raised after the caret moves.
        /// </summary>
        private EventHandler			my;
        /// <summary>
        /// Index of the top visible line. Every row is drawn at (line - startLine) * lineHeight.
        /// </summary>
        private int						startLine;

        /// <summary>
        /// Font for plain text, for the gutter numbers and for every measurement that has no
        /// highlight descriptor.
        /// </summary>
        private Font					defaultFont=new Font("Courier New",10);
        private Color					foregroundColor=Color.Black;
        private Brush					fontBrush=Brushes.Black;
        private Color					backgroundColor=Color.White;
        private Brush					backgroundBrush=Brushes.White;
        private Color					selectionColor=SystemColors.Highlight;
        private Brush					selectionBrush=SystemBrushes.Highlight;
        /// <summary>
        /// Alpha 128 out of 255 makes the find marker half transparent, so the matched text stays
        /// readable under it.
        /// </summary>
        private Brush					markerBrush=new SolidBrush(Color.FromArgb(128,255,0,0));
        /// <summary>
        /// Brush and font used only by PaintLicenseNote.
        /// </summary>
        private Brush					licenseBrush=Brushes.LightGray;
        private Font					licenseFont=new Font("Courier New",8);
        /// <summary>
        /// Only Styles.PYTHON changes behaviour, in ProcessNewLine, where it adds extra indent
        /// after block-starting lines.
        /// </summary>
        private Styles					languageStyle;
    
        /// <summary>
        /// Words and tokens that get their own font and colour. The setter recomputes font metrics
        /// and reparses.
        /// </summary>
        private HighlightDescriptorCollection	highlightDescriptors=new HighlightDescriptorCollection();
        /// <summary>
        /// Characters that split a line into words in Parse. FindLastToken also uses them to find
        /// where the word before the caret begins.
        /// </summary>
        private SeparatorCollection		separators=new SeparatorCollection();
        /// <summary>
        /// Pixel height of each row. CalculateLineHeight sets it to the tallest of the default and
        /// highlight fonts.
        /// </summary>
        private int						lineHeight=20;
        /// <summary>
        /// X position where text starts. It is 4 without the numbered gutter and at least 30 with
        /// it, as set in OnTextModified. Segment Left values already include it.
        /// </summary>
        private int						leftOffset=4;
        private Color					lineNumbersColor=Color.LightGray;
        private Brush					lineNumbersBrush=Brushes.DarkCyan;
        /// <summary>
        /// Rows that fit, plus one for a partly visible row. For example, Height 150 and lineHeight
        /// 20 give 150/20+1 = 8.
        /// </summary>
        private int						numberOfVisibleLines;
        /// <summary>
        /// Pixels the view is scrolled to the right. It is subtracted from every x when drawing and
        /// added back in FindPosition.
        /// </summary>
        private int						horizontalOffset;
        /// <summary>
        /// While true, OnPaint returns at once. Edit methods set it during changes, so a paint
        /// cannot run while `lines` and `segments` disagree.
        /// </summary>
        private bool					suspendPainting;
        /// <summary>
        /// One Graphics kept for measuring text from both the UI thread and the parse thread.
        /// CalculateStringWidth locks on it.
        /// </summary>
        private Graphics				controlGraphics;
        private bool					showLineNumbers;
        /// <summary>
        /// True only when the default font measures as fixed-pitch and no highlight descriptor uses
        /// another font. Widths are then computed from character counts instead of by GDI+
        /// measuring.
        /// </summary>
        private bool					monospaced=true;
        /// <summary>
        /// Pixel width of one character, used when monospaced is true.
        /// </summary>
        private float					characterWidth;

        /// <summary>
        /// Toggles the caret every 500 ms through Blink.
        /// </summary>
        private System.Windows.Forms.Timer blinkTimer;
        /// <summary>
        /// Whether the caret is drawn in the next paint. Blink flips it.
        /// </summary>
        private bool					paintCaret=false;
        private Caret					caret=new Caret();


        /// <summary>
        /// True between mouse down and mouse up. OnMouseMove extends the selection only while it is
        /// set.
        /// </summary>
        private bool					isMouseDown=false;
        /// <summary>
        /// Line (in X) and column (in Y) where the mouse was pressed. It is the fixed end of a drag
        /// selection.
        /// </summary>
        private Point					mouseStartPoint=new Point(0,0);
        /// <summary>
        /// Anchor of keyboard shift-selection, stored as line in X and column in Y like every Point
        /// passed to CreateSelection.
        /// </summary>
        private Point					selectionStart = new Point(0,0);
        /// <summary>
        /// Child list control for auto-completion. It is created hidden in the constructor.
        /// </summary>
        private AutoCompleteList		autoCompleteList;
        /// <summary>
        /// While true, ProcessCmdKey routes Return, Tab, Space, Escape and the arrow keys to the
        /// list instead of editing.
        /// </summary>
        private bool					autoCompleteShown = false;
        /// <summary>
        /// Backs AutoCompleteClosed, raised by HideAutoCompleteForm.
        /// </summary>
        private EventHandler			mz;
        /// <summary>
        /// Backs AutoCompleteOpen, raised by ShowAutoComplete.
        /// </summary>
        private EventHandler			na;

        /// <summary>
        /// Strip of four 16x16 images that GetMenuImage picks from by menu text.
        /// </summary>
        private ImageList menuImages;
        /// <summary>
        /// Brushes used by MenuItem_DrawItem for the menu background, the left sidebar, the text
        /// and the highlighted item.
        /// </summary>
        private Brush					menuBackgroundBrush=Brushes.White;
        private Brush					menuSideBrush=Brushes.LightGray;
        private Brush					menuActiveFontBrush=Brushes.Black;
        private Brush					menuSelectedBrush=Brushes.LightSteelBlue;

        /// <summary>
        /// Cap applied to both the undo and the redo stack. Past it, the oldest entry is dropped.
        /// </summary>
        private int						undoStackSize=100;
        /// <summary>
        /// UndoInfo entries, each a full copy of `lines` plus a caret. The newest entry is last.
        /// </summary>
        private ArrayList				undoStack=new ArrayList();
        /// <summary>
        /// Entries that Undo moved away from, restored by Redo. A new edit clears it through
        /// PrepareUndo.
        /// </summary>
        private ArrayList				redoStack=new ArrayList();

        /// <summary>
        /// When true, OnPaint draws the note from PaintLicenseNote over the text.
        /// </summary>
        internal bool demo;
        private ContextMenuStrip contextMenu1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem makeToolStripMenuItem;
        private ToolStripMenuItem gotoStartColToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This event is fired when the text of the editor has been modified and reparsed.
        /// </summary>
        public event EventHandler TextModified
        {
            add
            {
                this.mv += value; 
            }
            remove
            {
                this.mv -= value; 
            }
        }

        /// <summary>
        /// Raised by the Font and HighlightDescriptors setters after lineHeight and
        /// numberOfVisibleLines were recomputed.
        /// </summary>
        internal event EventHandler OnLineSizeChanged
        {
            add
            {
                this.mw += value; 
            }
            remove
            {
                this.mw -= value; 
            }
        }

        /// <summary>
        /// Raised whenever the view scrolls, whether by the wheel, caret keys, paging, dragging or
        /// ScrollToCaret.
        /// </summary>
        internal event EventHandler OnScroll
        {
            add
            {
                this.mx += value; 
            }
            remove
            {
                this.mx -= value; 
            }
        }

        /// <summary>
        /// Raised after the caret moves, whether by mouse, keys, undo, SetCaretLocation or a new
        /// text.
        /// </summary>
        internal event EventHandler OnPositionChanged
        {
            add
            {
                this.my += value; 
            }
            remove
            {
                this.my -= value; 
            }
        }

        /// <summary>
        /// Raised after the auto-complete list is hidden.
        /// </summary>
        internal event EventHandler AutoCompleteClosed
        {
            add
            {
                this.mz += value; 
            }
            remove
            {
                this.mz -= value; 
            }
        }

        /// <summary>
        /// Raised after the auto-complete list is shown.
        /// </summary>
        internal event EventHandler AutoCompleteOpen
        {
            add
            {
                this.na += value; 
            }
            remove
            {
                this.na -= value; 
            }
        }



        /// <summary>
        /// DoubleBuffer, AllPaintingInWmPaint and Opaque make OnPaint the only painter, since the
        /// background erase step is skipped, which avoids flicker. ResizeRedraw repaints the whole
        /// control on every size change.
        /// </summary>
        public EditBox()
        {
            this.SetStyle(ControlStyles.DoubleBuffer,true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            this.SetStyle(ControlStyles.ResizeRedraw,true);
            this.SetStyle(ControlStyles.Selectable,true);
            this.SetStyle(ControlStyles.Opaque,true);

            // Created before InitializeComponent, because setting the designer Size can already
            // raise OnResize and later edits need an agent.
            fileAgent = new FileAgent();

            InitializeComponent();

            // lineHeight must be set before any resize divides by it.
            CalculateLineHeight();
            CreateContextMenu();

            // The same delegate is reused each time OnTextModified builds a new parse thread.
            parsingThreadStart = new ThreadStart(this.ParseAll);
            scrollTimer.Enabled = false;
            scrollTimer.Interval = 100;
            scrollTimer.Tick += new EventHandler(this.scrollTimer_Tick);


            this.Cursor=Cursors.IBeam;

            // Builds the marked tab string: one marker character plus tabLength-1 spaces. With the
            // default tabLength of 6 it is one marker and five spaces, the same length as
            // tabString.
            StringBuilder sb=new StringBuilder();
            sb.Append((char)182);
            for (int i=0;i<tabLength-1;i++)
            {
                sb.Append(" ");
            }
            tabStringSigned=sb.ToString();


            // The list is a hidden child of the editor. Its key presses are forwarded to
            // OnKeyPress, so typing while it has focus still edits the text and refilters it.
            autoCompleteList=new AutoCompleteList();
            autoCompleteList.Visible=false;
            autoCompleteList.KeyPress+=new KeyPressEventHandler(autoCompleteForm_KeyPress);
            this.Controls.Add(autoCompleteList);

            // Trailing spaces must count in measured widths. Otherwise "a " would measure like
            // "a", and a caret placed after a space would be drawn too far left.
            textPaintingFormat.FormatFlags=StringFormatFlags.MeasureTrailingSpaces;
            controlGraphics=this.CreateGraphics();
            // Needs controlGraphics, so it must come after the line that creates it.
            characterWidth=CalculateCharacterWidth();
        }


        /// <summary>
        /// Measures five wide glyphs and divides by five to get one character's width. For example,
        /// 40 pixels for "mmmmm" gives 8 per character.
        /// </summary>
        private float CalculateCharacterWidth()
        {
            SizeF sizeF=controlGraphics.MeasureString("mmmmm",defaultFont,1000000,textPaintingFormat);
            return sizeF.Width/5;
        }


        /// <summary>
        /// Sets monospaced to false as soon as the default font fails IsMonospaced or any
        /// descriptor font differs from it. Only when both checks pass does the fast width path in
        /// CalculateStringWidth get used.
        /// </summary>
        private void AnalyzeFonts()
        {
            if (!IsMonospaced(defaultFont))
            {
                monospaced=false;
                return;
            }

            foreach (HighlightDescriptor highlightDescriptor in highlightDescriptors)
            {
                if (!highlightDescriptor.Font.Equals(defaultFont))
                {
                    monospaced=false;
                    return;
                }
            }

            monospaced=true;
        }


        /// <summary>
        /// Treats a font as fixed-pitch when five wide glyphs and five narrow glyphs measure the
        /// same width in defaultFont.
        /// </summary>
        private bool IsMonospaced(Font font)
        {
            SizeF sizeF=controlGraphics.MeasureString("mmmmm",defaultFont,1000000,textPaintingFormat);
            float m=sizeF.Width;
            float n=controlGraphics.MeasureString("iiiii",defaultFont,1000000,textPaintingFormat).Width;
            return n==m;
        }


        private void CreateContextMenu()
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The parse thread is ended first, so it posts nothing to a destroyed handle.
                stopParsing=true;
                if (parsingThread!=null)
                {
                    parsingThread.Join();
                }
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Editortoolbox.EditBox));
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);
            this.menuImages = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.makeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.gotoStartColToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu1.SuspendLayout();
            this.SuspendLayout();
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 500;
            this.blinkTimer.Tick += new System.EventHandler(this.Blink);
            // 
            // menuImages
            // 
            this.menuImages.Images.AddStrip(new System.Drawing.Bitmap(16 * 4, 16));
            this.menuImages.TransparentColor = System.Drawing.Color.Transparent;
            this.menuImages.Images.SetKeyName(0, "");
            this.menuImages.Images.SetKeyName(1, "");
            this.menuImages.Images.SetKeyName(2, "");
            this.menuImages.Images.SetKeyName(3, "selectNew.png");
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.makeToolStripMenuItem,
            this.toolStripSeparator3,
            this.gotoStartColToolStripMenuItem});
            this.contextMenu1.Name = "contextMenuStrip1";
            this.contextMenu1.Size = new System.Drawing.Size(165, 154);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.SelAllMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // makeToolStripMenuItem
            // 
            this.makeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.makeToolStripMenuItem.Name = "makeToolStripMenuItem";
            this.makeToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.makeToolStripMenuItem.Text = "Make Comment";
            this.makeToolStripMenuItem.Click += new System.EventHandler(this.makeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
            // 
            // gotoStartColToolStripMenuItem
            // 
            this.gotoStartColToolStripMenuItem.Name = "gotoStartColToolStripMenuItem";
            this.gotoStartColToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.gotoStartColToolStripMenuItem.Text = "Goto Start Col";
            this.gotoStartColToolStripMenuItem.Click += new System.EventHandler(this.gotoStartColToolStripMenuItem_Click);
            // 
            // EditBox
            // 
            this.ContextMenuStrip = this.contextMenu1;
            this.Name = "EditBox";
            this.Size = new System.Drawing.Size(202, 150);
            this.contextMenu1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Draws in this order: background, numbered gutter, note, selection fill, text segments,
        /// find marker, caret. The selection goes under the text, the marker over it as a
        /// translucent layer, and the caret on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (suspendPainting)
            {
                return;
            }

            Graphics g=e.Graphics;
            g.FillRectangle(backgroundBrush,e.ClipRectangle);//закрасим прямоугольник фоном
            //перерисовка области

            if (showLineNumbers)
            {
                //стоклько линий
                g.DrawLine(new Pen(lineNumbersColor),leftOffset-2,0,leftOffset-2,Height);

                // Numbers rows from startLine up to and including startLine+numberOfVisibleLines,
                // capped at lines.Length, so the virtual row below the text also gets a number.
                // Numbers are 1-based. Each is drawn at the bottom of its row minus the font
                // height. For example, with startLine 10, lineHeight 20 and font height 16, the
                // label "11" is drawn at y 4.
                for (int i=startLine;i<=Math.Min(startLine+numberOfVisibleLines,lines.Length);i++)
                {
                    g.DrawString(string.Format("{0}",i+1),defaultFont,lineNumbersBrush,0,(i-startLine+1)*lineHeight-defaultFont.Height);
                }
                // Once the gutter is drawn it is excluded from the clip, so horizontally scrolled
                // text cannot paint over it.
                g.ExcludeClip(new Rectangle(0,0,leftOffset-2,Height));
            }

            if (demo)
            {
                PaintLicenseNote(e);//пишим в окне надпись демоверсиия
            }

            // Selected text is later redrawn over this fill by PaintSegments in the highlight text
            // colour.
            PaintSelection(e);
            PaintSegments(e);
            PaintMarker(e);
            if (paintCaret)
            {
                PaintCaret(e);
            }
            g.ResetClip();
        }


        /// <summary>
        /// Runs after every edit. It refreshes the auto-complete filter from the word before the
        /// caret, hiding the list when nothing matches. It stops and joins any running parse,
        /// recomputes the gutter width, drops the find marker, and parses the visible rows at once.
        /// Then it starts a new background pass for the whole text and raises TextModified.
        /// </summary>
        protected void OnTextModified()
        {            
            if (autoCompleteShown)
            {
                string filter=FindLastToken();
                if (filter!=autoCompleteList.Filter)
                {
                    autoCompleteList.Filter=filter;
                }
                if (autoCompleteList.Items.Count==0)
                {
                    HideAutoCompleteForm();
                }
                else
                {
                    autoCompleteList.SelectedIndex=0;
                }
            }
            // The background pass checks stopParsing once per line, so Join returns soon. Without
            // the join, two passes could assign `segments` at the same time.
            stopParsing=true;
            if (parsingThread!=null)
            {
                parsingThread.Join();
            }

            // The gutter is sized to fit the highest line number plus 10 pixels, but never less
            // than 30. Segment positions start at leftOffset, so it must be set before parsing.
            leftOffset=showLineNumbers?Math.Max(30,(int)CalculateStringWidth(lines.Length.ToString(),defaultFont)+10):4;
        
            marker.Clear();
            // Gives correct highlighting for the visible rows straight away, before the slower
            // full pass ends.
            ParseVisible();

            stopParsing=false;
            // Set before the thread starts so ParseAll does not repaint for a pass that was
            // stopped.
            parsingCompleted=false;
            parsingThread=new Thread(parsingThreadStart);
            // A background thread does not keep the process alive. Below-normal priority leaves
            // the UI responsive while long files parse.
            parsingThread.IsBackground=true;
            parsingThread.ApartmentState=System.Threading.ApartmentState.MTA;
            parsingThread.Priority=System.Threading.ThreadPriority.BelowNormal;
            parsingThread.Start();

            if (mv!=null) 
            {
                mv(this,new EventArgs());
            }
        }


        /// <summary>
        /// Recomputes rows that fit after every size change.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            CalculateLineHeight();
            numberOfVisibleLines=this.Height/lineHeight+1;
            base.OnResize (e);
        }


        /// <summary>
        /// Selects the word of letters and digits around the caret, which the preceding mouse press
        /// has already placed. For example, in "int count=5;" with the caret at column 6, the left
        /// scan stops at the space (column 3) and moves one past it to 4, and the right scan stops
        /// at '=' (column 9). The selection is columns 4 to 9, which is "count".
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (caret.Line < lines.Length)
            {
                Rectangle updateRectangle = this.Bounds;

                // lastCol defaults to the line length, so a word running to the end of the line is
                // selected to its end.
                int col = caret.Column, firstCol = 0, lastCol;
                String txt = lines[caret.Line];
                lastCol = txt.Length;

                if (txt.Length == 0)
                    return;

                // Scans left from the character before the caret. Index 0 is never tested here, so
                // firstCol stays 0 when the word starts the line.
                for (int i = (col -1); i > 0; i--)
                {
                    bool isAlpha = Char.IsLetterOrDigit(txt[i]);
                    if (!isAlpha || i == 0 || Char.IsWhiteSpace(txt[i]))
                    {
                        firstCol = i ;
                        break;
                    }
                }
                // The boundary character found above is not part of the word, so the selection
                // starts one past it. Without this step a space or mark would be selected with it.
                if(!Char.IsLetterOrDigit(txt[firstCol])
                    && (firstCol + 1) < txt.Length)
                    firstCol++;


                // Scans right from the caret to the first character that is not a letter or digit.
                for (int i = col; i < txt.Length; i++)
                {
                    bool isAlpha = Char.IsLetterOrDigit(txt[i]);
                    if (!isAlpha || Char.IsWhiteSpace(txt[i]))
                    {
                        lastCol = i ;
                        break;
                    }
                }

                // The empty range fixes the start line before CreateSelection spans to the end
                // column on the same line.
                selection.Clear(caret.Line, firstCol);
                selectionStart = new Point(selection.StartLine, firstCol);
                CreateSelection(selectionStart, new Point(caret.Line, lastCol));

                // Repaints in place when the caret is on screen, otherwise scrolls to it.
                if (IsCaretVisible())
                {
                    Invalidate(updateRectangle);
                }
                else
                {
                    ScrollToCaret();
                }
            }

            base.OnDoubleClick (e);
        }


        /// <summary>
        /// Only the sign of Delta is used. One notch up scrolls 10 lines, and one notch down
        /// scrolls 20.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta >0)
            {
                // A wheel-up scrolls 10 lines, stopping at the first line.
                if (startLine>0)
                {
                    startLine=Math.Max(0,startLine-10);
                    Invalidate();
                    mx(this,new EventArgs());
                }
            }
            else if (e.Delta < 0)
            {
                // Scrolls down only when at least 20 more lines lie below the current top, so near
                // the end of the text the wheel does nothing.
                if (startLine + 20 < lines.Length)
                {
                    startLine += 20;
                    Invalidate();
                    mx(this,new EventArgs());
                }
            }
            
            base.OnMouseWheel (e);
        }


        /// <summary>
        /// Hides auto-completion, stops the caret blink until mouse up, and maps the point to a
        /// line and column. A right click on any row from the selection's start line to its end
        /// line keeps the caret and selection, so the context menu's Cut and Copy act on them. The
        /// test compares rows only.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (autoCompleteShown)
            {
                HideAutoCompleteForm();
            }

            blinkTimer.Enabled=false;
            paintCaret=false;

            isMouseDown=true;
            int line=0;
            int column=0;
            // mouseStartPoint becomes the fixed end for any drag selection that follows.
            FindPosition(e.X,e.Y,ref line,ref column);
            mouseStartPoint=new Point(line,column);

            bool caretMove = true;

            if(e.Button == MouseButtons.Right)
            {
                if (line >= selection.StartLine && line <= selection.EndLine)
                    caretMove = false;
            }

            if (caretMove)
            {
                caret.Line=line;
                caret.Column=column;
                selection.Clear(caret.Line,caret.Column);
                if (my!=null) 
                {
                    my(this,new EventArgs());
                }
            }

            // Any find marker disappears on the next paint.
            marker.Clear();
            Invalidate();
            base.OnMouseDown (e);
        }


        /// <summary>
        /// Ends the drag, stops auto-scroll and restarts the caret blink with the caret shown.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            isMouseDown=false;
            scrollTimer.Enabled = false;
            blinkTimer.Enabled=true;
            paintCaret=true;
            Invalidate();

            base.OnMouseUp(e);            
        }


        /// <summary>
        /// Extends the selection while the button is held. Leaving above or below starts the
        /// auto-scroll timer. Leaving to the right scrolls so the longest visible line's end shows.
        /// Leaving to the left scrolls back to 0. Inside the control, the timer stops and the
        /// selection follows the pointer. Vertical exits are tested first, so a corner drag scrolls
        /// vertically.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isMouseDown)
            {
                if( e.Y < 0 )
                {
                    scrollDirection = 1;
                    DoScroll();
                }
                else if( e.Y > this.Height )
                {
                    scrollDirection = 2;
                    DoScroll();
                }
                else if( e.X > this.Width )
                {
                    // Scrolls by just enough to show the end of the widest visible line, as
                    // measured by GetMaximumLineLength.
                    horizontalOffset=Math.Max(0,GetMaximumLineLength()-Width);
                    Invalidate();
                    mx(this,EventArgs.Empty);
                    int currline=0;
                    int curcol=0;
                    // The x is clamped to the right edge and y to the bottom, so the end point is
                    // the last visible position on the pointer's row.
                    FindPosition(Width,Math.Min(e.Y,Height),ref currline,ref curcol);
                    CreateSelection(mouseStartPoint,new Point(currline,curcol));
                    caret.Line=currline;
                    caret.Column=curcol;
                    my(this,new EventArgs());
                }
                else if( e.X < 0 )
                {
                    horizontalOffset=0;
                    Invalidate();
                    mx(this,EventArgs.Empty);
                    int currline=0;
                    int curcol=0;
                    FindPosition(0,Math.Min(e.Y,Height),ref currline,ref curcol);
                    CreateSelection(mouseStartPoint,new Point(currline,curcol));
                    caret.Line=currline;
                    caret.Column=curcol;
                    my(this,new EventArgs());
                }
                else
                {
                    EndScroll();
                    int currline=0;
                    int curcol=0;
                    FindPosition(e.X,e.Y,ref currline,ref curcol);
                    CreateSelection(mouseStartPoint,new Point(currline,curcol));
                    caret.Line=currline;
                    caret.Column=curcol;
                    my(this,new EventArgs());
                    Invalidate();
                }
            }
            
            base.OnMouseMove (e);
        }


        /// <summary>
        /// The base call runs first so KeyPress subscribers see the key before it is inserted.
        /// Control characters other than tab are ignored because ProcessCmdKey handles Backspace,
        /// Return and Escape. Tab arrives here from ProcessTab.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress (e);
            
            if (Char.IsControl(e.KeyChar)) 
            {
                if (e.KeyChar == '\t') 
                {
                    ProcessKeyPress(e);
                }
            } 
            else 
            {
                ProcessKeyPress(e);
            }
        }


        protected override void OnGotFocus(EventArgs e)
        {
            blinkTimer.Enabled=true;
            base.OnGotFocus (e);
        }


        /// <summary>
        /// While the auto-complete list is shown the caret keeps blinking. Otherwise the timer
        /// stops, and if the caret is currently drawn, one more Blink erases it so a hidden caret
        /// is not left on screen.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (!autoCompleteShown)
            {
                blinkTimer.Enabled=false;
                if (paintCaret)
                {
                    Blink(this,new EventArgs());
                }
            }

            base.OnLostFocus (e);
        }


        /// <summary>
        /// Left empty because OnPaint fills the background itself. Erasing first would make the
        /// control flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }


        /// <summary>
        /// Handles editing and navigation keys before normal key processing, and returns true so
        /// they do not also arrive as KeyPress characters. Each handled key first raises OnKeyDown
        /// so KeyDown subscribers still see it. Editing keys take an undo snapshot first and are
        /// blocked by readOnly. While the list is shown, Return, Tab and Space accept an item, Up
        /// and Down move in the list, Escape hides it, and Left, Right, Home, End, PageUp and
        /// PageDown hide it and then move the caret.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData combines the key with modifier flags. Masking keeps only the key, so
            // Ctrl+Shift+Left gives Left with both flag tests true.
            Keys keyCode=(keyData & Keys.KeyCode);
            bool shiftDown=(keyData & Keys.Shift)==Keys.Shift;
            bool ctrlDown=(keyData & Keys.Control)==Keys.Control;

            if (keyCode==Keys.Back)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                if (!readOnly)
                {
                    PrepareUndo();
                    ProcessBackspace();
                }
                return true;
            }
            if (keyCode==Keys.Delete)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                if (!readOnly)
                {
                    PrepareUndo();
                    ProcessDelete();
                }
                return true;
            }
            if (keyCode==Keys.Return)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                if (autoCompleteShown)
                {
                    AcceptAutoCompleteItem();
                }
                else if (!readOnly)
                {
                    PrepareUndo();
                    ProcessNewLine();
                }

                return true;
            }
            // Without the list, Space goes to the base handler so it arrives in OnKeyPress as an
            // ordinary typed character.
            if (keyCode==Keys.Space)
            {
                if (autoCompleteShown)
                {
                    OnKeyDown(new KeyEventArgs(keyData));
                    AcceptAutoCompleteItem();
                    return true;
                }
                else 
                {
                    return base.ProcessCmdKey (ref msg,keyData);
                }
            }
            if (keyCode==Keys.Escape)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                if (autoCompleteShown)
                {
                    HideAutoCompleteForm();
                }

                return true;
            }
            if (keyCode==Keys.Tab)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                if (autoCompleteShown)
                {
                    AcceptAutoCompleteItem();
                }
                else if (!readOnly)
                {
                    PrepareUndo();
                    ProcessTab(shiftDown,ctrlDown);
                }

                return true;
            }
            if (keyCode==Keys.Down)
            {   
                OnKeyDown(new KeyEventArgs(keyData));
                
                if (autoCompleteShown)
                {
                    if (autoCompleteList.Items.Count!=0)
                    {
                        // The list selection stops at the last item instead of wrapping.
                        if (autoCompleteList.SelectedIndex<autoCompleteList.Items.Count-1)
                        {
                            autoCompleteList.SelectedIndex++;                            
                        }
                    }
                }
                else
                {
                    ProcessCaretPosition(keyCode,shiftDown,ctrlDown);
                }

                return true;
            }
            if (keyCode==Keys.Up)
            {

                OnKeyDown(new KeyEventArgs(keyData));
                
                if (autoCompleteShown)
                {
                    if (autoCompleteList.Items.Count!=0)
                    {
                        if (autoCompleteList.SelectedIndex>0)
                        {
                            autoCompleteList.SelectedIndex--;
                        }
                    }
                }
                else
                {
                    ProcessCaretPosition(keyCode,shiftDown,ctrlDown);
                }
                
                return true;
            }
            if ((keyCode==Keys.Left) || (keyCode==Keys.Right) || (keyCode==Keys.Home) || (keyCode==Keys.End) || (keyCode==Keys.PageDown) || (keyCode==Keys.PageUp))
            {

                OnKeyDown(new KeyEventArgs(keyData));
  
                if (autoCompleteShown)
                {
                    HideAutoCompleteForm();
                }

                ProcessCaretPosition(keyCode,shiftDown,ctrlDown);
                return true;
            }
            if ((keyCode==Keys.A)&&(ctrlDown))
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                SelectAll();
                return true;
            }
            if ((keyCode==Keys.C)&&(ctrlDown))
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                Copy();
                return true;
            }
            if ((keyCode==Keys.X)&&(ctrlDown))
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                Cut();
                return true;
            }
            if ((keyCode==Keys.V)&&(ctrlDown))
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                Paste();
                return true;
            }
            if ((keyCode==Keys.Z)&&(ctrlDown))
            {
                OnKeyDown(new KeyEventArgs(keyData));
                
                Undo();
                return true;
            }
            return base.ProcessCmdKey (ref msg,keyData);
        }


        /// <summary>
        /// Grows the paint area by one pixel on every side and reports whether a word's rectangle
        /// overlaps it at all.
        /// </summary>
        private bool IsForPaint(RectangleF areaRectangle,RectangleF wordRectangle)
        {
            areaRectangle.Inflate(1,1);
            return areaRectangle.Contains(wordRectangle) || areaRectangle.IntersectsWith(wordRectangle);
        }


        /// <summary>
        /// Draws a caret 2 pixels wide over the full row height. Rows outside
        /// startLine..startLine+numberOfVisibleLines are skipped. On the virtual row past the end,
        /// the caret sits at the text's left edge.
        /// </summary>
        private void PaintCaret(PaintEventArgs e)
        {
            if (caret.Line<startLine || caret.Line>startLine+numberOfVisibleLines)
            {
                return;
            }
            float left=leftOffset-horizontalOffset;
            if (caret.Line<lines.Length)
            {
                left=GetPhysicalPosition(caret.Line,caret.Column)-horizontalOffset;
            }
            e.Graphics.FillRectangle(fontBrush,left,lineHeight*(caret.Line-startLine),2,lineHeight);
        }


        /// <summary>
        /// Draws the note right-aligned, inset 4 pixels horizontally and 2 vertically from the
        /// control's bounds.
        /// </summary>
        private void PaintLicenseNote(PaintEventArgs e)
        {
            StringFormat sf=new StringFormat();
            sf.Alignment=StringAlignment.Far;
            Rectangle rectangle=Bounds;
            rectangle.Inflate(-4,-2);
            e.Graphics.DrawString("Code Editor 1.6.0 :: Demo\r\nhttp://www.code-editor.example",licenseFont,licenseBrush,rectangle,sf);
        }


        /// <summary>
        /// Find sets the marker on one line only, so a single rectangle from the start column to
        /// the end column covers it. A zero-width match is widened to 3 pixels so it stays visible.
        /// </summary>
        private void PaintMarker(PaintEventArgs e)
        {
            if (marker.IsEmpty)
            {
                return;
            }
            float start=GetPhysicalPosition(marker.StartLine,marker.StartColumn);
            float width=GetPhysicalPosition(marker.EndLine,marker.EndColumn)-start;
            RectangleF updateRectangle=new RectangleF(start,lineHeight*(marker.StartLine-startLine),width,lineHeight);
            updateRectangle.Offset(-horizontalOffset,0);
            if (updateRectangle.Width==0)
            {
                updateRectangle.Width+=3;
            }
            e.Graphics.FillRectangle(markerBrush,updateRectangle);
        }


        /// <summary>
        /// Fills the selection background. A single-line selection gets one rectangle. A multi-line
        /// selection gets the first row from its start column to the line end, full middle rows,
        /// and the last row up to EndColumn. Any zero-width piece, such as an empty line inside the
        /// range, is widened to 3 pixels so it shows.
        /// </summary>
        private void PaintSelection(PaintEventArgs e)
        {
            if (selection.IsEmpty)
            {
                return;
            }

            RectangleF updateRectangle;
            Graphics g=e.Graphics;
            float start;
            float width;

            if (selection.StartLine==selection.EndLine)
            {
                start=GetPhysicalPosition(selection.StartLine,selection.StartColumn);
                width=GetPhysicalPosition(selection.EndLine,selection.EndColumn)-start;
                updateRectangle=new RectangleF(start,lineHeight*(selection.StartLine-startLine),width,lineHeight);
                updateRectangle.Offset(-horizontalOffset,0);
                if (updateRectangle.Width==0)
                {
                    updateRectangle.Width+=3;
                }
                g.FillRectangle(selectionBrush,updateRectangle);
            }
            else
            {
                start=GetPhysicalPosition(selection.StartLine,selection.StartColumn);
                width=GetPhysicalPosition(selection.StartLine,lines[selection.StartLine].Length)-start;
                updateRectangle=new RectangleF(start,lineHeight*(selection.StartLine-startLine),width,lineHeight);
                updateRectangle.Offset(-horizontalOffset,0);
                if (updateRectangle.Width==0)
                {
                    updateRectangle.Width+=3;
                }
                g.FillRectangle(selectionBrush,updateRectangle);
                
                for (int line=selection.StartLine+1;line<selection.EndLine;line++)
                {
                    start=GetPhysicalPosition(line,0);
                    width=GetPhysicalPosition(line,lines[line].Length)-start;
                    updateRectangle=new RectangleF(start,lineHeight*(line-startLine),width,lineHeight);
                    updateRectangle.Offset(-horizontalOffset,0);
                    if (updateRectangle.Width==0)
                    {
                        updateRectangle.Width+=3;
                    }
                    g.FillRectangle(selectionBrush,updateRectangle);
                }
                
                // When the selection ends on the virtual row below the text, that row gets only
                // the 3-pixel stub at the left edge.
                if (selection.EndLine==lines.Length)
                {
                    start=GetPhysicalPosition(lines.Length,0);
                    updateRectangle=new RectangleF(start,lineHeight*(selection.EndLine-startLine),0,lineHeight);
                }
                else
                {
                    start=GetPhysicalPosition(selection.EndLine,0);
                    width=GetPhysicalPosition(selection.EndLine,selection.EndColumn)-start;
                    updateRectangle=new RectangleF(start,lineHeight*(selection.EndLine-startLine),width,lineHeight);
                }
                updateRectangle.Offset(-horizontalOffset,0);
                if (updateRectangle.Width==0)
                {
                    updateRectangle.Width+=3;
                }
                g.FillRectangle(selectionBrush,updateRectangle);
            }

        }


        /// <summary>
        /// Draws each visible line's segments at their stored Left, in the descriptor's font and
        /// colour. If the selection covers part of a segment, that part is filled with the
        /// selection colour and redrawn in the highlight text colour over the first drawing.
        /// Drawing stops at the first line that has no segment list yet.
        /// </summary>
        private void PaintSegments(PaintEventArgs e)
        {
            for (int lineIndex=startLine;lineIndex<Math.Min(startLine+numberOfVisibleLines,lines.Length);lineIndex++)
            {
                ArrayList lineSegments=segments[lineIndex];

                if (lineSegments==null)
                {
                    return;
                }

                int startPosition=0;
                for (int segmentIndex=0;segmentIndex<lineSegments.Count;segmentIndex++)
                {
                    Segment segment=lineSegments[segmentIndex] as Segment;
                    // Segments without a descriptor are plain text in the default font and
                    // foreground brush.
                    Font font=segment.HighlightDescriptor==null?defaultFont:segment.HighlightDescriptor.Font;
                    float height=font.Height;
                    Brush brush=segment.HighlightDescriptor==null?fontBrush:new SolidBrush(segment.HighlightDescriptor.Color);
                    
                    string text=segment.Text;
                    // Spaces are marked before tabs are expanded, so the padding that stands for a
                    // tab is not shown as marked spaces.
                    if (showSpacesAndTabs)
                    {
                        text=ReplaceSpaces(segment.Text);
                    }
                    // The y is the bottom of the row minus the font height, so mixed fonts share a
                    // bottom edge. For example, lineHeight 20, font height 16 and the third row
                    // below startLine give (3+1)*20-16 = 64.
                    e.Graphics.DrawString(ReplaceTabs(text),font,brush,segment.Left-horizontalOffset,(segment.Line-startLine+1)*lineHeight-height,textPaintingFormat);
                    
                    // Width is the offset of the selected part inside the segment, in characters,
                    // and Height is its length. A Width of -1 means the segment is not selected.
                    Size size=CheckSelection(segment,startPosition);
                    if (size.Width>-1)
                    {
                        try
                        {
                            string notSelected1=segment.Text.Substring(0,size.Width);
                            string selected=segment.Text.Substring(size.Width,size.Height);
                            string notSelected2=segment.Text.Substring(size.Width+size.Height);
                            // A segment that only touches the selection edge gives an empty
                            // selected part and is left as drawn.
                            if (selected!=string.Empty)
                            {
                                // Both widths are measured in the segment's own font, so the
                                // overlay lines up with the glyphs drawn in the first pass.
                                float notSelected1Width=CalculateStringWidth(notSelected1,font);
                                float selectedWidth=CalculateStringWidth(selected,font);

                                text=selected;
                                if (showSpacesAndTabs)
                                {
                                    text=ReplaceSpaces(selected);
                                }
                                // Two extra pixels keep the right edge of the last selected glyph
                                // inside the fill.
                                RectangleF rectangleF=new RectangleF(segment.Left+notSelected1Width,lineHeight*(segment.Line-startLine),selectedWidth+2,lineHeight);
                                rectangleF.Offset(-horizontalOffset,0);
                                e.Graphics.FillRectangle(selectionBrush,rectangleF);
                                // Moves the text box down to the same bottom-aligned position the
                                // first pass used.
                                rectangleF.Offset(0,lineHeight-font.Height);
                                e.Graphics.DrawString(ReplaceTabs(text),font,SystemBrushes.HighlightText,rectangleF,textPaintingFormat);
                            }
                        }
                        catch (Exception boom)
                        {
                            MessageBox.Show(boom.StackTrace);
                        }
                    }

                    // Accumulates the segment's column count, so the next segment's selection test
                    // starts at the right column.
                    startPosition+=segment.TextWidth;
                }
            }
        }


        /// <summary>
        /// Returns the part of a segment covered by the selection as Size(offset within the
        /// segment, length), both in columns, or (-1,-1) when none is covered. For example, with a
        /// one-line selection of columns 3 to 7 and a segment covering columns 5 to 8 (start 5,
        /// width 4), start is max(5,3) = 5 and end is min(9,7) = 7, giving Size(0,2). On the first
        /// line of a multi-line selection the part runs to the segment's end, on the last line from
        /// its start, and middle lines are covered whole.
        /// </summary>
        private Size CheckSelection(Segment segment,int startPosition)
        {
            if (selection.StartLine==selection.EndLine)
            {
                if (segment.Line==selection.StartLine)
                {
                    if (startPosition>=selection.StartColumn && startPosition+segment.TextWidth<=selection.EndColumn)
                    {
                        return new Size(0,segment.TextWidth);
                    }
                    else
                    {
                        int start=Math.Max(startPosition,selection.StartColumn);
                        int end=Math.Min(startPosition+segment.TextWidth,selection.EndColumn);
                        if (start>startPosition+segment.TextWidth || end<startPosition)
                        {
                            return new Size(-1,-1);
                        }
                        return new Size(start-startPosition,Math.Max(0,end-start));
                    }
                }
                return new Size(-1,-1);
            }

            if (segment.Line<selection.StartLine || segment.Line>selection.EndLine)
            {
                return new Size(-1,-1);
            }

            if (segment.Line==selection.StartLine)
            {
                int start=Math.Max(startPosition,selection.StartColumn);
                int end=startPosition+segment.TextWidth;
                if (start>startPosition+segment.TextWidth || end<startPosition)
                {
                    return new Size(-1,-1);
                }

                return new Size(start-startPosition,Math.Max(0,end-start));
            }
            
            if (segment.Line==selection.EndLine)
            {
                int start=startPosition;
                int end=Math.Min(startPosition+segment.TextWidth,selection.EndColumn);
                if (start>startPosition+segment.TextWidth || end<startPosition)
                {
                    return new Size(-1,-1);
                }

                return new Size(start-startPosition,Math.Max(0,end-start));
            }

            if (segment.Line>selection.StartLine && segment.Line<selection.EndLine)
            {
                return new Size(0,segment.TextWidth);
            }
            return new Size(-1,-1);
        }


        /// <summary>
        /// Runs a full parse. It is the entry point of the background thread, and the
        /// HighlightDescriptors setter also calls it directly on the UI thread. Thread aborts are
        /// swallowed. Other errors are shown on the UI thread, and a completed pass repaints there.
        /// </summary>
        private void ParseAll()
        {
            try
            {
                Parse(false);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception boom)
            {
               OnUiThread(delegate { MessageBox.Show(boom.StackTrace); });
            }

            if (parsingCompleted)
            {
                OnUiThread(Invalidate);
            }
        }


        /// <summary>
        /// Runs action here on the UI thread; from the parse thread it is posted to the UI thread.
        /// </summary>
        private void OnUiThread(MethodInvoker action)
        {
            // On the UI thread the action runs at once. From the worker it is posted with
            // BeginInvoke, which does not wait. A waiting Invoke could block forever, because
            // OnTextModified may be holding the UI thread in Join on this same worker. Without a
            // window handle the action is dropped.
            if (!InvokeRequired)
            {
                action();
            }
            else if (IsHandleCreated)
            {
                BeginInvoke(action);
            }
        }


        /// <summary>
        /// Parses only the visible rows on the calling thread, and repaints when Parse reports that
        /// a multi-line token ran past a row. Callers normally invalidate for their own change
        /// anyway.
        /// </summary>
        private void ParseVisible()
        {
            try
            {
                if (Parse(true))
                {
                    Invalidate();
                }
            }
            catch (Exception boom)
            {                
                MessageBox.Show(boom.StackTrace);
            }
        }


        /// <summary>
        /// Cuts each line into segments: plain runs with no descriptor, whole-word matches, ToEOL
        /// runs from a token to the end of the line, and ToCloseToken runs that may span lines
        /// until an unescaped close token. In reduced mode only the visible rows are rebuilt and
        /// the others keep their old lists, and the first visible row is prefixed with an open
        /// token still unclosed above it. In full mode it returns early when stopParsing is set.
        /// The result replaces `segments` as a whole array.
        /// </summary>
        private bool Parse(bool reduced)
        {
            // The pass reads one array of lines throughout, so an edit that replaces lines while
            // the background pass runs cannot change the count under it.
            string[] lines=this.lines;
            bool reparseNextLine=false;

            // Built separately and assigned only at the end, so readers see either the old array
            // or the complete new one.
            ArrayList[] newSegments=new ArrayList[lines.Length];
            char[] chars=separators.GetAsCharArray();

            bool highlightToToken = false;
            string highlightToTokenToken = string.Empty;

            // Looks back in the previous segments for a block opened above the first visible row,
            // so a string or comment begun off screen stays highlighted.
            if (reduced)
            {
                HighlightDescriptor hlDesc=FindOpenToCloseTokenInReverse();
                if (hlDesc!=null)
                {
                    highlightToToken = true;
                    highlightToTokenToken = hlDesc.Token;
                }
            }

            for (int lineIndex=0;lineIndex<lines.Length;lineIndex++)
            {
                // The stop request is honoured only by full passes. A reduced pass always
                // finishes, since it runs on the UI thread.
                if (!reduced && stopParsing)
                {
                    parsingCompleted=false;
                    return false;
                }

                if (reduced)
                {
                    // Rows outside startLine..startLine+numberOfVisibleLines keep their old
                    // segments. Rows added since the last pass have no old list and stay null
                    // until the full pass reaches them.
                    if (lineIndex<startLine || lineIndex>Math.Min(startLine+numberOfVisibleLines,lines.Length))
                    {
                        if (lineIndex<segments.Length)
                        {
                            newSegments[lineIndex]=segments[lineIndex];
                        }
                        continue;
                    }
                }

                // Return the string of the current line, all separators are stored in chars
                // line stores current text of the document (string it identifies)
                string line=lineIndex==startLine && highlightToToken!=false?highlightToTokenToken+lines[lineIndex]:lines[lineIndex];

                // Represents the space taken by the current line (our line actually)
                float width=leftOffset;
                ArrayList lineSegments=new ArrayList();
                // Split returns one more entry than there are separator characters, and the walk
                // below uses one entry per separator it appends plus the first one. For "a==b"
                // with '=' as a separator, the entries are "a", "" and "b". The 'a' takes "a", the
                // first '=' takes "", which is skipped, and the second '=' takes "b", which is
                // then placed at column 3.
                string[] words=line.Split(chars);
                
                if (words.Length==0)
                {
                    // The lineVariable is the actual line with the text, lineIndex is the index of the current line
                    // width is the space taken by the current line, we calculate the text of the current line (line)
                    Segment segment=new Segment(line,0,lineIndex,width,CalculateStringWidth(line,defaultFont),null);
                    lineSegments.Add(segment);
                    newSegments[lineIndex]=lineSegments;
                    continue;
                }

                // Holds the number of words
                int wordNumber=0;
                // A containter that holds the current characters on work
                StringBuilder currentText=new StringBuilder();
                // The beggining of the current open token
                int startOfCurrent = 0;
                // The last segment
                Segment prevSegment=null;
                // temp
                float segWidth;
                // Contains the current separators
                string currentSeparators=string.Empty;


                // Walks the line by column. Separators are handled first, then the next word (or a
                // matched separator token) is highlighted or appended as plain text.
                int column=0;
                while (column<line.Length)
                {
                    bool replaceWordWithSeparator=false;
                    char currentChar=line[column];
                    string word=string.Empty;

                    // Non regular character (not a letter or digit), contains a separator, aggregates the current separator
                    if (separators.Contains(currentChar))
                    {   
                        // Aggregate the current separator
                        if (currentChar!=' ' && currentChar!='\t')
                        {
                            // Non-blank separators gather in a run so tokens of several characters
                            // can be matched. A space or tab ends the run.
                            currentSeparators+=currentChar.ToString();
                        }
                        else
                        {
                            // clear the container holds the aggregations
                            currentSeparators=string.Empty;
                        }
                        bool wordFound=false;
                        // Checks the run's endings, shortest first. For example, with "//" as a
                        // token and a second '/' just read, k=0 tests "/" and k=1 tests "//". On a
                        // match, the first '/' is taken back out of currentText and the column
                        // moves back 1 to where the token starts.
                        for (int k=0;k<currentSeparators.Length;k++)
                        {
                            string sep=currentSeparators.Substring(currentSeparators.Length-1-(k));
                            if (highlightDescriptors.ContainsToken(sep))
                            {
                                // Set the replaceWordWithSeparator in true so it will replace the word with the separator
                                replaceWordWithSeparator=true;
                                // Holds the word
                                word=sep;
                                // Remove the last word from the container
                                // e.g instr = "flagArb=\"....."", the consumer has reached \, we must remove the last word
                                // so the text isn't repeated twice
                                currentText.Remove(currentText.Length-sep.Length+1,sep.Length-1);
                                // Correct the column because the separator is used instead of the word
                                column -= sep.Length - 1;
                                currentSeparators=string.Empty;
                                wordFound=true;
                                break;
                            }
                        }

                        // No separator was found
                        if (!wordFound)
                        {
                            // append the character to the current text
                            currentText.Append(currentChar); 

                            // The column advances only for a separator that did not complete a
                            // token. On a match it already points at the token's start.
                            column++;
                        }
                    }
                    else
                    {
                        // If the current character isn't a separator, there is no point in saving it, so we clear the container
                        currentSeparators=string.Empty;
                    }

                    // Takes the next word from the Split result, unless a separator token stands
                    // in for it.
                    if (!replaceWordWithSeparator)
                    {
                        word=words[wordNumber];
                        wordNumber++;
                    }

                    // An empty word comes from two adjacent separators and produces no segment.
                    if (word.Length==0)
                    {
                        continue;
                    }

                    // An exact word descriptor wins. Otherwise the first non-word descriptor whose
                    // token starts or is contained in the word is used, in the collection's order.
                    // When case is ignored, both sides are upper-cased.
                    HighlightDescriptor highlightDescriptor=null;
                    bool highlightDescFound=false;
                    if (highlightDescriptors.ContainsWord(word,caseSensitive))
                    {
                        highlightDescriptor=highlightDescriptors.GetWordDescriptor(word,caseSensitive);
                        highlightDescFound=true;
                    }
                    else
                    {
                        bool found=false;
                        foreach(HighlightDescriptor desc in highlightDescriptors.GetNonWordDescriptors())
                        {
                            string hlDesc=caseSensitive?desc.Token:desc.Token.ToUpper();
                            string hlWord=caseSensitive?word:word.ToUpper();
                            switch (desc.DescriptorRecognition)
                            {
                                case DescriptorRecognition.StartsWith:
                                    if (hlWord.StartsWith(hlDesc))
                                    {
                                        highlightDescriptor=desc;
                                        found=true;
                                    }
                                    break;
                                case DescriptorRecognition.Contains:
                                    if (hlWord.IndexOf(hlDesc)!=-1)
                                    {
                                        highlightDescriptor=desc;
                                        found=true;
                                    }
                                    break;
                            }
                            if (found)
                            {
                                break;
                            }
                        }
                        if (found)
                        {
                            highlightDescFound=true;
                        }
                    }

                    // Plain text gathered so far becomes its own segment before the highlighted
                    // one, so Left positions keep increasing along the line.
                    if (highlightDescFound)
                    {
                        // A highlight descriptor was found, flush the pending plain text first
                        if (currentText.Length>0)
                        {
                            segWidth=CalculateStringWidth(currentText.ToString(),defaultFont);
                            Segment segment=new Segment(currentText.ToString(),startOfCurrent,lineIndex,width,segWidth,null);
                            lineSegments.Add(segment);
                            width+=segWidth;
                            currentText.Remove(0,currentText.Length);
                        }
												
                        switch(highlightDescriptor.DescriptorType)
                        {
                            // A whole-word match becomes one segment and the walk continues right
                            // after it.
                            case DescriptorType.Word:
                                segWidth=CalculateStringWidth(word,highlightDescriptor.Font);
                                prevSegment=new Segment(word,column,lineIndex,width,segWidth,highlightDescriptor);
                                
                                lineSegments.Add(prevSegment);
                                width+=segWidth;
                                column+=word.Length;
                                startOfCurrent=column;
                            break;

                            // Get the point from the open token to the end of the line
                            case DescriptorType.ToEOL:
                                // Everything from the token to the end of the line becomes one
                                // segment, and the walk of this line ends.
                                segWidth=CalculateStringWidth(line.Substring(column),highlightDescriptor.Font);
                                // Retrieve the characters from the open token unntil the end of the line, the descriptor is added
                                prevSegment=new Segment(line.Substring(column),column,lineIndex,width,segWidth,highlightDescriptor);

                                lineSegments.Add(prevSegment);
                                width+=segWidth;
                                // move column to the end of the line
                                column=line.Length;
                                startOfCurrent=column;
                            break;

                            // Looks for the close token, on the opening line only after the open
                            // token itself. While it is missing, the rest of each line becomes one
                            // highlighted segment and the walk moves to the next line. In reduced
                            // mode the search ends at the last visible row. Running out of lines
                            // stores the segments and returns from Parse at once.
                            case DescriptorType.ToCloseToken:
                                int maxLine=lineIndex;
                                // maxLine keeps the opening line, so the open token is skipped
                                // only there. On later lines the search starts at column 0.
                                int checkUntil=reduced?Math.Min(lines.Length,startLine+numberOfVisibleLines):lines.Length;
                                // Determine a valid close token
                                while (EscapedIndexOf(line,highlightDescriptor.CloseToken,highlightDescriptor.EscapeToken,maxLine==lineIndex?Math.Min(column+highlightDescriptor.Token.Length,line.Length):column)==-1 && lineIndex<checkUntil)
                                {
                                    // Reports to ParseVisible that highlighting spilled into
                                    // following rows and a repaint is needed.
                                    reparseNextLine=true;
                                    // The close token was not found on this line
                                    string tmp=lineIndex==startLine && highlightToToken!=false?line.Substring(column).Substring(highlightToTokenToken.Length):line.Substring(column);
                                    // tmp is the aggregation of the characters from open token to the end of the current line
                                    segWidth=CalculateStringWidth(tmp,highlightDescriptor.Font);
                                    // Equivelent to prevSegment but holds the string from open to the end of the line
                                    Segment prev2Segment=new Segment(tmp,column,lineIndex,width,segWidth,highlightDescriptor);
                                    
                                    // Add it to the currnet line
                                    lineSegments.Add(prev2Segment);
                                    // The unfinished line's segments are stored now, because
                                    // lineIndex moves to the next line below.
                                    newSegments[lineIndex]=lineSegments;
                                    
                                    // Increase the current line
                                    lineIndex++;
                                    if (lineIndex<checkUntil)
                                    {
                                        if (!reduced && stopParsing)
                                        {
                                            parsingCompleted=false;
                                            return false;
                                        }

                                        // We have got a new line, lets re-initialize everything and repeat the entire process
                                        lineSegments=new ArrayList();
                                        // Each continued line starts again at the left text edge
                                        // and column 0.
                                        width=leftOffset;
                                        line=lines[lineIndex];
                                        column=0;
                                    }
                                    else
                                    {
                                        // Lines after the last one reached keep no segments from
                                        // this pass.
                                        segments=newSegments;
                                        parsingCompleted=true;
                                        return true;
                                    }
                                }

                                // For example, in x = "ab" + y with '"' as both open and close
                                // token, the open token is at column 4. The search starts at 5 and
                                // finds column 7, so the segment is the four characters "ab" in
                                // quotes, and the walk resumes at column 8.
                                int closeWordIndex=EscapedIndexOf(line,highlightDescriptor.CloseToken,highlightDescriptor.EscapeToken,maxLine==lineIndex?Math.Min(column+highlightDescriptor.Token.Length,line.Length):column);
                                
                                // Valid close token found
                                if (closeWordIndex!=-1)
                                {
                                    // Look for a valid closeword
                                    string tmp=line.Substring(column,closeWordIndex+highlightDescriptor.CloseToken.Length-column);
                                    // On the first visible row, the open token added in front of
                                    // the line is cut off again so it is not drawn.
                                    if (lineIndex==startLine)
                                    {
                                        if (highlightToToken)// true when file was scrolled up
                                        {
                                            tmp=tmp.Substring(highlightToTokenToken.Length);
                                        }
                                    }
                                    segWidth=CalculateStringWidth(tmp,highlightDescriptor.Font);
                                    // Current string representing an aggregation of the desc
                                    prevSegment=new Segment(tmp,column,lineIndex,width,segWidth,highlightDescriptor);
                                    lineSegments.Add(prevSegment);
                                    width+=segWidth;
                                    // We have found a valid close token, delete its representation from the current line (currentText)
                                    currentText.Remove(0,currentText.Length);
                                    // Skips past the whole highlighted run.
                                    column+=tmp.Length;
                                    startOfCurrent=column;
                                    
                                    // Split the rest of the current line
                                    words=line.Substring(column).Split(chars);
                                    // The rest of the line was split again just above, and the
                                    // word count restarts. The old Split result would be out of
                                    // step after a run that swallowed separators.
                                    wordNumber=0;
                                }
                            break;
                        }
                    }
                    else
                    {
                        // No token identifiers was found, aggregate the same token
                        currentText.Append(word);
                        column+=word.Length;
                    }
                }
                // Any plain text left at the end of the line becomes its last segment.
                if (currentText.Length>0)
                {
                    Segment segment;
                    segWidth=CalculateStringWidth(currentText.ToString(),defaultFont);
                    segment=new Segment(currentText.ToString(),startOfCurrent,lineIndex,width,segWidth,null);
                    lineSegments.Add(segment);
                    width+=segWidth;
                }

                newSegments[lineIndex]=lineSegments;
            }
            segments=newSegments;

            // A full pass reports success. A reduced pass reports whether a multi-line token ran
            // past a row.
            if (!reduced)
            {
                parsingCompleted=true;
                return true;
            }
            else
            {
                return reparseNextLine;
            }
        }

        /// <summary>
        /// Finds the close token at or after index, skipping occurrences directly preceded by the
        /// escape token. For example, with '"' closing, '\' escaping and the text a\"b" from index
        /// 0, the quote at 2 is escaped. The search continues in the rest b" and finds 1 there, so
        /// the result is 2+1+1 = 4.
        /// </summary>
        private int EscapedIndexOf(string text,string closeToken,string escapeToken,int index)
        {
            int result=text.IndexOf(closeToken,index);
            if (result>-1)
            {
                if (escapeToken!=null && escapeToken!=string.Empty)
                {
                    // The escape counts only when it ends exactly where the close token begins.
                    int isEscaped = text.IndexOf(escapeToken,Math.Max(0,result-escapeToken.Length));
                    if (isEscaped>-1)
                    {
                        if (isEscaped==result-escapeToken.Length)
                        {
                            int newStart=EscapedIndexOf(text.Substring(result+closeToken.Length),closeToken,escapeToken,0);
                            if (newStart==-1)
                            {
                                return -1;
                            }
                            else
                            {
                                return result+closeToken.Length+newStart;
                            }
                        }
                        else 
                            return result;
                    }
                    else
                        return result;
                }
                else 
                    return result;
            }
            return -1;
        }


        /// <summary>
        /// Moves up from the row above startLine, past rows with no segments, to the first row that
        /// has any. If that row's last segment belongs to a ToCloseToken descriptor and is not just
        /// the close token, the block is still open and its descriptor is returned. Otherwise it
        /// returns null. It reads the previous pass's segments.
        /// </summary>
        private HighlightDescriptor FindOpenToCloseTokenInReverse()
        {
            if (startLine>0)
            {
                for (int lineIndex=startLine-1,segCount=0;lineIndex>=0 && segCount==0;lineIndex--)
                {
                    ArrayList lineSegs=segments[lineIndex];
                    segCount=lineSegs.Count;
                    if (segCount>0)
                    {
                        Segment seg=lineSegs[segCount-1] as Segment;
                        if (seg.HighlightDescriptor==null || seg.HighlightDescriptor.DescriptorType!=DescriptorType.ToCloseToken)
                        {
                            break;
                        }
                        else if (seg.Text==seg.HighlightDescriptor.CloseToken)
                        {
                            return null;
                        }
                        else
                        {
                            return seg.HighlightDescriptor;
                        }
                    }
                }
                return null;
            }
            return null;
        }


        /// <summary>
        /// Ctrl+Left. The first pass finds the nearest non-blank character before the caret, going
        /// back across lines if needed. The second pass moves left from there to the start of that
        /// run of letters and digits. For example, in "foo  bar" with the caret at 8, the first
        /// pass stops at 'r' (7) and the second at the space at 4, so the caret lands on 5.
        /// </summary>
        private void PreviousWord(bool shiftDown)
        {
            if (caret.Line<lines.Length)
            {
                Rectangle updateRectangle=this.Bounds;
                Caret newCaret=new Caret();
                int caretLine=caret.Line;
                bool found=false;
                bool lastLine=false;

                while (caretLine<lines.Length && (caretLine)>=0 && !found)
                {
                    string line=lines[caretLine];
                    // On the caret's line the scan starts just left of the caret. On earlier lines
                    // it starts at their last character.
                    int startPos=lastLine?line.Length-1:caret.Column-1;
                    for (int column=startPos;column>=0;column--)
                    {
                        bool isAlpha=char.IsWhiteSpace(line[column]);
                        if (!isAlpha)
                        {
                            newCaret.Line=caretLine;
                            newCaret.Column=column;
                            found=true;
                            break;
                        }
                    }
                    caretLine--;
                    lastLine=true;
                }
                
                caretLine=newCaret.Line;
                found=false;
                lastLine=false;
                
                while (caretLine<lines.Length && (caretLine)>=0 && !found)
                {
                    string line=lines[caretLine];
                    int startPos=lastLine?line.Length-1:newCaret.Column-1;
                    for (int column=startPos;column>=0;column--)
                    {
                        bool isAlpha=char.IsLetterOrDigit(line[column]);
                        if (!isAlpha)
                        {
                            newCaret.Line=caretLine;
                            // The caret goes just after the non-alphanumeric character, which is
                            // the start of the word.
                            newCaret.Column=Math.Min(line.Length,column+1);
                            found=true;
                            break;
                        }
                        else if (!found && column==0)
                        {
                            newCaret.Line=caretLine;
                            newCaret.Column=0;
                            found=true;
                            break;
                        }
                    }
                    caretLine--;
                    lastLine=true;
                }
               
                caret.Line=newCaret.Line;
                caret.Column=newCaret.Column;
                

                // An empty selection always lies at the point where the caret was last cleared to,
                // so its start is used as the anchor of the new shift selection.
                if (shiftDown)
                {
                    if (selection.IsEmpty)
                    {
                        selectionStart=new Point(selection.StartLine,selection.StartColumn);
                    }
                    CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                }
                else
                {

                    if (!selection.IsEmpty)
                    {
                        // Covers every row from the old selection to the caret, so the cleared
                        // highlight is erased.
                        updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                    }

                    selection.Clear(caret.Line,caret.Column);
                }
                if (IsCaretVisible())
                {
                    Invalidate(updateRectangle);
                }
                else
                {
                    ScrollToCaret();
                }
            }
        }


        /// <summary>
        /// Ctrl+Right. The first pass leaves the current word (then, on later lines, the
        /// whitespace), and the second pass finds the next non-whitespace character. When nothing
        /// is found, the caret goes to the end of the text.
        /// </summary>
        private void NextWord(bool shiftDown)
        {
            if (caret.Line<lines.Length)
            {
                Rectangle updateRectangle=this.Bounds;
                Caret newCaret=new Caret();
                // If neither pass finds a target, the caret goes to the end of the last line.
                newCaret.Line=lines.Length-1;
                newCaret.Column=lines[lines.Length-1].Length;
                int caretLine=caret.Line;
                int lineStart=caret.Column;
                bool found=false;
                bool afterWord=false;
                while (caretLine<lines.Length && !found)
                {
                    string text=lines[caretLine];
                    for (int column=lineStart;column<text.Length;column++)
                    {
                        // On the caret's line the first pass leaves the current letters and
                        // digits. On later lines it passes over blanks.
                        bool charType=afterWord?Char.IsWhiteSpace(text[column]):Char.IsLetterOrDigit(text[column]);
                        if (!charType)
                        {
                            newCaret.Line=caretLine;
                            newCaret.Column=column;
                            found=true;
                            break;
                        }
                    }
                    lineStart=0;
                    caretLine++;
                    afterWord=true;
                }
                caretLine=newCaret.Line;
                // When the first pass found the caret's own position (the caret was on a non-word
                // character), the second pass starts one column further so the caret still moves.
                // For example, in "foo bar" with the caret at 0, the first pass stops at the space
                // (3) and the second at 'b' (4).
                lineStart=newCaret.Line==caret.Line && newCaret.Column==caret.Column?newCaret.Column+1:newCaret.Column;
                bool wordFound=false;
                while (caretLine<lines.Length && !wordFound)
                {
                    string text=lines[caretLine];
                    for (int column=lineStart;column<text.Length;column++)
                    {
                        bool charType=!Char.IsWhiteSpace(text[column]);
                        if (charType)
                        {
                            newCaret.Line=caretLine;
                            newCaret.Column=column;
                            wordFound=true;
                            break;
                        }
                    }
                    lineStart=0;
                    caretLine++;                    
                }
                caret.Line=newCaret.Line;
                caret.Column=newCaret.Column;

                if (shiftDown)
                {
                    if (selection.IsEmpty)
                    {
                        selectionStart=new Point(selection.StartLine,selection.StartColumn);
                    }
                    CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                }
                else
                {
                    if (!selection.IsEmpty)
                    {
                        updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                    }
                    selection.Clear(caret.Line,caret.Column);
                }
                if (IsCaretVisible())
                {
                    Invalidate(updateRectangle);
                }
                else
                {
                    ScrollToCaret();
                }
            }
        }


        /// <summary>
        /// Moves the caret for an arrow, Home, End or paging key. The blink is stopped and the
        /// caret forced visible during the move, then the timer restarts and OnPositionChanged is
        /// raised. With Shift the selection grows from the anchor, otherwise it collapses at the
        /// caret. Then either the affected rows repaint or the view scrolls to the caret.
        /// </summary>
        private void ProcessCaretPosition(Keys keyData,bool shiftDown,bool ctrlDown)
        {
            blinkTimer.Enabled=false;
            paintCaret=true;
            Rectangle updateRectangle=this.Bounds;
            switch (keyData)
            {
                case Keys.Right:
                    if (ctrlDown)
                    {
                        NextWord(shiftDown);
                    }
                    else if (caret.Line==lines.Length)
                    {
                        caret.Column=0;
                        ProcessCaretPosition(Keys.Down,shiftDown,ctrlDown);
                    }
                    else if (caret.Line<lines.Length && caret.Column==lines[caret.Line].Length) // smo na kraju reda i u sledeci
                    {
                        caret.Column=0;
                        ProcessCaretPosition(Keys.Down,shiftDown,ctrlDown);
                    }
                    else if (caret.Column<lines[caret.Line].Length)
                    {
                        caret.Column++;
                        updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,lineHeight);
                        if (shiftDown)
                        {
                            if (selection.IsEmpty)
                            {
                                selectionStart=new Point(selection.StartLine,selection.StartColumn);
                            }
                            CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                        }
                        else
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            selection.Clear(caret.Line,caret.Column);
                        }
                        if (IsCaretVisible())
                        {
                            Invalidate(updateRectangle);
                        }
                        else
                        {
                            ScrollToCaret();
                        }
                    }
                    break;
                
                case Keys.Left:
                    if (ctrlDown)
                    {
                        PreviousWord(shiftDown);
                    }
                    else if (caret.Column > 0)
                    {
                        caret.Column--;
                        updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,lineHeight);
                        if (shiftDown)
                        {
                            if (selection.IsEmpty)
                            {
                                selectionStart=new Point(selection.StartLine,selection.StartColumn);
                            }
                            CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                        }
                        else
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            selection.Clear(caret.Line,caret.Column);
                        }
                        if (IsCaretVisible())
                        {
                            Invalidate(updateRectangle);
                        }
                        else
                        {
                            ScrollToCaret();
                        }
                    }
                    else if (caret.Column==0 && caret.Line>0)
                    {
                        caret.Column=lines[caret.Line-1].Length;
                        ProcessCaretPosition(Keys.Up,shiftDown,ctrlDown);
                    }
                    break;
                
                // Scrolls one line once the caret is within two rows of the bottom, so the next
                // row is already visible when the caret arrives.
                case Keys.Down:       
                    // Scrolls the view, incrementing the startPosition of the visible lines
                    if (caret.Line>=startLine+numberOfVisibleLines-2)
                    {
                        startLine++;
                        Invalidate();
                        mx(this,new EventArgs());
                    }

                    if (caret.Line<lines.Length) 
                    {
                        caret.Line++;
                        // Moving onto the virtual row below the text always puts the caret at
                        // column 0. Otherwise the column is clamped to the new line's length.
                        if (caret.Line==lines.Length)
                        {
                            caret.Column=0;
                        }
                        else
                        {
                            caret.Column=Math.Min(lines[caret.Line].Length,caret.Column);
                        }
                        // Repaints the old and the new caret rows.
                        updateRectangle=new Rectangle(0,(caret.Line-startLine-1)*lineHeight,Width,2*lineHeight);
                        if (shiftDown)
                        {
                            if (selection.IsEmpty)
                            {
                                selectionStart=new Point(selection.StartLine,selection.StartColumn);
                            }
                            CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                        }
                        else
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            selection.Clear(caret.Line,caret.Column);
                        }
                        if (IsCaretVisible())
                        {
                            Invalidate(updateRectangle);
                        }
                        else
                        {
                            ScrollToCaret();
                        }
                    }
                    break;

                case Keys.Up:
                    // Scrolls up one line when the caret is on the top row, before it moves.
                    if (caret.Line==startLine && caret.Line>0)
                    {
                        startLine--;
                        Invalidate();
                        mx(this,new EventArgs());
                    }

                    if (caret.Line>0)
                    {
                        caret.Line--;
                        caret.Column=Math.Min(lines[caret.Line].Length,caret.Column);
                        updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,2*lineHeight);
                        if (shiftDown)
                        {
                            if (selection.IsEmpty)
                            {
                                selectionStart=new Point(selection.StartLine,selection.StartColumn);
                            }
                            CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                        }
                        else
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+2)*lineHeight);
                            }
                            selection.Clear(caret.Line,caret.Column);
                        }
                        if (IsCaretVisible())
                        {
                            Invalidate(updateRectangle);
                        }
                        else
                        {
                            ScrollToCaret();
                        }
                    }
                    break;
                
                // Home first jumps past leading tabs, and pressing it again goes to column 0. Only
                // tabs count, not spaces. For example, with "\t\tx" and the caret at 3, Home goes
                // to 2, then to 0. Ctrl+Home goes to the first line's column 0 and drops the
                // selection, whether or not Shift is held.
                case Keys.Home:
                    if (caret.Line<lines.Length && caret.Column>=0)
                    {
                        int tabCountStart=0;
                        string line=lines[caret.Line];
                        for (int i=0;i<line.Length;i++)
                        {
                            if (line[i]=='\t')
                            {
                                tabCountStart++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        if (tabCountStart==caret.Column)
                        {
                            caret.Column=0;
                        }
                        else
                        {
                            caret.Column=tabCountStart;
                        }
                        updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,lineHeight);
                        if (ctrlDown)
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            caret.Column=0;
                            caret.Line=0;
                            selection.Clear(caret.Line,caret.Column);
                        }
                        else if (shiftDown)
                        {
                            if (selection.IsEmpty)
                            {
                                selectionStart=new Point(selection.StartLine,selection.StartColumn);
                            }
                            CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                        }
                        else
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            selection.Clear(caret.Line,caret.Column);
                        }
                        if (IsCaretVisible())
                        {
                            Invalidate(updateRectangle);
                        }
                        else
                        {
                            ScrollToCaret();
                        }
                    }
                    break;
                
                // End goes to the end of the line. Ctrl+End moves to column 0 of the last line and
                // drops the selection.
                case Keys.End:
                    if (caret.Line<lines.Length && caret.Column<=lines[caret.Line].Length)
                    {
                        caret.Column=lines[caret.Line].Length;
                        updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,lineHeight);
                        if (ctrlDown)
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            caret.Column=0;
                            caret.Line=lines.Length-1;
                            selection.Clear(caret.Line,caret.Column);
                        }
                        else if (shiftDown)
                        {
                            if (selection.IsEmpty)
                            {
                                selectionStart=new Point(selection.StartLine,selection.StartColumn);
                            }
                            CreateSelection(selectionStart,new Point(caret.Line,caret.Column));
                        }
                        else
                        {
                            if (!selection.IsEmpty)
                            {
                                updateRectangle=new Rectangle(0,(Math.Min(caret.Line,selection.StartLine)-startLine)*lineHeight,Width,(Math.Max(caret.Line,selection.EndLine)-selection.StartLine+1)*lineHeight);
                            }
                            selection.Clear(caret.Line,caret.Column);
                        }
                        if (IsCaretVisible())
                        {
                            Invalidate(updateRectangle);
                        }
                        else
                        {
                            ScrollToCaret();
                        }
                    }
                    break;
                
                // PageDown and PageUp set the caret, selection and startLine themselves, so here
                // only the repaint or scroll is left.
                case Keys.PageDown:
                    ProcessPageDown(shiftDown);
                    if (IsCaretVisible())
                    {
                        Invalidate(updateRectangle);
                    }
                    else
                    {
                        ScrollToCaret();
                    }
                    break;

                case Keys.PageUp:
                    ProcessPageUp(shiftDown);
                    if (IsCaretVisible())
                    {
                        Invalidate(updateRectangle);
                    }
                    else
                    {
                        ScrollToCaret();
                    }
                    break;
            }
            blinkTimer.Enabled=true;
            my(this,new EventArgs());
        }


        /// <summary>
        /// Inserts a typed character at the caret. The undo snapshot comes first. A selection is
        /// deleted and replaced. On the virtual row an empty line is created to type into. The line
        /// is rebuilt as the text before the caret, the character, and the text after, then written
        /// to both `lines` and the file agent.
        /// </summary>
        private void ProcessKeyPress(KeyPressEventArgs e)
        {
            if (readOnly)
            {
                return;
            }
            PrepareUndo();
            suspendPainting=true;
             
            if (!selection.IsEmpty)
            {
                DeleteSelection();
                caret.Line=selection.StartLine;
                caret.Column=selection.StartColumn;
            }
            // Typing on the row below the text first turns that row into a real empty line.
            if (caret.Line==lines.Length)
            {
                fileAgent.InsertLine(caret.Line,"");
                LoadLines();
            }

            StringBuilder stringBuilder=new StringBuilder();
            stringBuilder.Append(lines[caret.Line].Substring(0,caret.Column));
            stringBuilder.Append(e.KeyChar);
            stringBuilder.Append(lines[caret.Line].Substring(caret.Column));
            lines[caret.Line]=stringBuilder.ToString();
            fileAgent.SetLine(caret.Line,stringBuilder.ToString());

            // The caret moves past the inserted character, and the empty selection follows it as
            // the new anchor.
            caret.Column++;
            selection.Clear(caret.Line,caret.Column);
            suspendPainting=false;
            OnTextModified();
            if (IsCaretVisible())
            {
                Invalidate();
            }
            else
            {
                ScrollToCaret();
            }
        }


        /// <summary>
        /// Splits the line at the caret. The left part stays, and the right part goes to a new line
        /// below, after the copied indent when autoIndent is on. The caret goes to the new line
        /// just after that indent. On the virtual row a plain empty line is added instead. Errors
        /// are shown in a message box.
        /// </summary>
        private void ProcessNewLine()
        {
            try
            {
                int tabCount=0;
                int spaceCount=0;
                if (!selection.IsEmpty)
                {
                    DeleteSelection();
                    caret.Line=selection.StartLine;
                    caret.Column=selection.StartColumn;
                }
                if (caret.Line==lines.Length)
                {
                    fileAgent.InsertLine(caret.Line,"");
                }
                else
                {
                    StringBuilder stringBuilder=new StringBuilder();
                    if (autoIndent)
                    {
                        string line=lines[caret.Line];
                        // Counts the leading tabs and spaces before the caret. A mixed indent is
                        // rebuilt as all the tabs first, then all the spaces.
                        for (int i=0;i<Math.Min(line.Length,caret.Column);i++)
                        {
                            if (line[i]=='\t')
                            {
                                tabCount++;
                            }
                            else if (line[i]==' ')
                            {
                                spaceCount++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        for (int i=0;i<tabCount;i++)
                        {
                            stringBuilder.Append("\t");
                        }
                        for (int i=0;i<spaceCount;i++)
                        {
                            stringBuilder.Append(' ');
                        }
                        if (languageStyle==Styles.PYTHON)
                        {
                            // Adds more indent to the line (following line) if a special string begins the current line
                            line=line.TrimStart(new char[]{}).ToLower();
                            // The keywords are tested on the line with leading blanks removed and
                            // lowercased. For example, with "    if x:" the new line gets 4 copied
                            // spaces plus 4 more, and the caret column is 8.
                            if (line.StartsWith("for ")
                                || line.StartsWith("def ")
                                || line.StartsWith("class ")
                                || line.StartsWith("else:")
                                || line.StartsWith("elif ")
                                || line.StartsWith("while ")
                                || line.StartsWith("if ")
                                || line.StartsWith("finally ")
                                || line.StartsWith("finally:")
                                || line.StartsWith("try ")
                                || line.StartsWith("try:")
                                || line.StartsWith("while ")
                                )
                            {
                                for (int i=0;i<4;i++)
                                {
                                    stringBuilder.Append(' ');
                                }
                                spaceCount+=4;
                            }
                        }
                    }
                    stringBuilder.Append(lines[caret.Line].Substring(caret.Column));
                    // The left part is written first. The right part is then inserted after it, so
                    // the line count grows by one before LoadLines.
                    fileAgent.SetLine(caret.Line,lines[caret.Line].Substring(0,caret.Column));
                    fileAgent.InsertLine(caret.Line+1,stringBuilder.ToString());
                }
                LoadLines();
                caret.Line++;
                // tabCount and spaceCount count characters, so the caret lands right after the
                // copied indent.
                caret.Column=autoIndent?tabCount+spaceCount:0;
                selection.Clear(caret.Line,caret.Column);
                suspendPainting=false;
                OnTextModified();
                if (IsCaretVisible())
                {
                    Invalidate();
                }
                else
                {
                    ScrollToCaret();
                }
            }
            catch (Exception boom)
            {
                MessageBox.Show(boom.StackTrace);
            }
        }
		
		
        /// <summary>
        /// With no selection or a one-line selection, a tab character is typed through OnKeyPress.
        /// With a multi-line selection, Tab adds a leading tab to every selected line, and
        /// Shift+Tab removes one leading tab from each, but only when every selected line has one.
        /// Selection columns shift by one to follow the text.
        /// </summary>
        private void ProcessTab(bool shiftDown,bool ctrlDown)
        {
            if(selection.IsEmpty == true)
            {
                OnKeyPress(new KeyPressEventArgs((char)9));
            }
            else
            {
                if(!(selection.StartLine != selection.EndLine))
                {
                    OnKeyPress(new KeyPressEventArgs ((char)9));
                }
                else 
                {
                    if (shiftDown)
                    {
                        bool firstTabMissing=true;
                        // The line range is capped at the last real line, because the selection
                        // may end on the virtual row.
                        for (int line=selection.StartLine;line<=Math.Min(lines.Length-1,selection.EndLine);line++) 
                        {
                            if (!lines[line].StartsWith("\t"))
                            {
                                firstTabMissing=false;
                                break;
                            }
                        }
                        if (firstTabMissing)
                        {
                            for (int line=selection.StartLine;line<=Math.Min(lines.Length-1,selection.EndLine);line++) 
                            {
                                StringBuilder stringBuilder=new StringBuilder();
                                if (lines[line].StartsWith("\t"))
                                {
                                    stringBuilder.Append(lines[line].Substring(1));
                                    fileAgent.SetLine(line,stringBuilder.ToString());
                                    lines[line]=stringBuilder.ToString();	
                                }
                            }
                            // Columns never go below 0, even for a selection that started before
                            // the removed tab.
                            selection.StartColumn=Math.Max(0,selection.StartColumn-1);
                            selection.EndColumn=Math.Max(0,selection.EndColumn-1);
                            caret.Line=selection.StartLine;
                            caret.Column=selection.StartColumn;
                        }
                    }
                    else
                    {
                        for (int line=selection.StartLine;line<=Math.Min(lines.Length-1,selection.EndLine);line++) 
                        {
                            StringBuilder stringBuilder=new StringBuilder();                            
                            stringBuilder.Append("\t"+lines[line]);
                            fileAgent.SetLine(line,stringBuilder.ToString());
                            lines[line]=stringBuilder.ToString();					
                        }
                        selection.StartColumn++;
                        selection.EndColumn++;
                        caret.Line=selection.StartLine;
                        caret.Column=selection.StartColumn;
                    }
                    // Only the visible rows are reparsed, and TextChanged is raised instead of
                    // going through OnTextModified.
                    ParseVisible();
                    Invalidate();
                    OnTextChanged(new EventArgs());
                }
            }
        }


        private void DeleteSelection()
        {
            // Singe line selection
            if (selection.StartLine == selection.EndLine)
            {
                StringBuilder line = new StringBuilder();
                line.Append(lines[selection.StartLine].Substring(0, selection.StartColumn));
                line.Append(lines[selection.StartLine].Substring(selection.EndColumn));
                fileAgent.SetLine(selection.StartLine, line.ToString());
                lines[selection.StartLine] = line.ToString();
            }
            else
            {
                StringBuilder firstLine=new StringBuilder();
                firstLine.Append(lines[selection.StartLine].Substring(0,selection.StartColumn));
                // When the selection ends on the virtual row there is no tail to keep.
                if (selection.EndLine<lines.Length)
                {
                    firstLine.Append(lines[selection.EndLine].Substring(selection.EndColumn));
                }
                fileAgent.SetLine(selection.StartLine,firstLine.ToString());
                for (int line=selection.StartLine+1;line<=Math.Min(lines.Length-1,selection.EndLine);line++)
                {
                    fileAgent.RemoveLine(selection.StartLine+1);
                }
                // The multi-line path changes the line count, so `lines` is reloaded. The one-line
                // path updates it in place.
                LoadLines();
            }
            selection.Clear();
        }


        /// <summary>
        /// Deletes the selection or the character before the caret. At the start of a line the line
        /// is joined onto the previous one and the caret goes to the join point. At the very start
        /// of the text nothing happens. Errors are shown in a message box.
        /// </summary>
        private void ProcessBackspace()
        {
            try
            {
                suspendPainting=true;
                if (!selection.IsEmpty)
                {
                    DeleteSelection();
                    caret.Line=selection.StartLine;
                    caret.Column=selection.StartColumn;
                }
                else
                {
                    if (caret.Line==0 && caret.Column==0)
                    {
                        suspendPainting=false;
                        return;
                    }
                    if (caret.Column==0)
                    {
                        if (caret.Line>0)
                        {
                            StringBuilder newLine=new StringBuilder();
                            newLine.Append(lines[caret.Line-1]);
                            // On the virtual row there is no line to remove, so the caret just
                            // moves to the end of the previous line.
                            if (caret.Line<lines.Length)
                            {
                                newLine.Append(lines[caret.Line]);
                                fileAgent.RemoveLine(caret.Line);
                            }
                            // Read before the reload, because it becomes the caret column at the
                            // join point.
                            int oldLength=lines[caret.Line-1].Length;
                            fileAgent.SetLine(caret.Line-1,newLine.ToString());
                            LoadLines();
                            caret.Line--;
                            caret.Column=oldLength;
                            selection.Clear(caret.Line,caret.Column);
                        }
                    }
                    else
                    {
                        StringBuilder stringBuilder=new StringBuilder();
                        stringBuilder.Append(lines[caret.Line].Substring(0,caret.Column-1));
                        stringBuilder.Append(lines[caret.Line].Substring(caret.Column));
                        lines[caret.Line]=stringBuilder.ToString();
                        fileAgent.SetLine(caret.Line,stringBuilder.ToString());
                        caret.Column--;
                        selection.Clear(caret.Line,caret.Column);
                    }
                }
                suspendPainting=false;
                OnTextModified();
                if (IsCaretVisible())
                {
                    Invalidate();
                }
                else
                {
                    ScrollToCaret();
                }
            }
            catch (Exception boom)
            {
                MessageBox.Show(boom.StackTrace);
            }
        }


        private void ProcessPageDown(bool shiftDown)
        {
            caret.Line = Math.Min(caret.Line + numberOfVisibleLines, lines.Length);
            caret.Column=0;
            if (shiftDown)
            {
                if (caret.Line >= selection.EndLine)
                {
                    selection.EndLine = caret.Line;
                    selection.EndColumn=caret.Column;
                }
                else
                {
                    selection.StartLine= caret.Line;
                    selection.StartColumn=caret.Column;
                }
            }
            else
            {
                selection.Clear(caret.Line,caret.Column);
            }
            startLine=Math.Max(0,caret.Line-numberOfVisibleLines);
            mx(this,new EventArgs());
        }


        /// <summary>
        /// Moves the caret one page up, not above the first line, and to column 0. The caret
        /// becomes the top row of the view. With Shift, whichever end of the selection lies on the
        /// caret's side moves to it.
        /// </summary>
        private void ProcessPageUp(bool shiftDown)
        {
            caret.Line=Math.Max(caret.Line-numberOfVisibleLines,0);
            caret.Column=0;
            if (shiftDown)
            {
                if (caret.Line > selection.StartLine)
                {
                    selection.EndLine=caret.Line;
                    selection.EndColumn=caret.Column;
                }
                else
                {
                    selection.StartLine=caret.Line;
                    selection.StartColumn=caret.Column;
                }
            }
            else
            {
                selection.Clear(caret.Line,caret.Column);
            }
            startLine=caret.Line;
            mx(this,new EventArgs());
        }


        /// <summary>
        /// Deletes the selection, or the character at the caret. At the end of a line the next line
        /// is joined on. Nothing happens on the virtual row or at the end of the last line.
        /// </summary>
        private void ProcessDelete()
        {
            suspendPainting=true;
            if (!selection.IsEmpty)
            {
                DeleteSelection();
                caret.Line=selection.StartLine;
                caret.Column=selection.StartColumn;
            }
            else
            {
                if (caret.Line==lines.Length)
                {
                    suspendPainting=false;
                    return;
                }
                if (caret.Line==lines.Length-1 && caret.Column==lines[caret.Line].Length)
                {
                    suspendPainting=false;
                    return;
                }
                
                if (caret.Column==lines[caret.Line].Length)
                {
                    StringBuilder stringBuilder=new StringBuilder();
                    stringBuilder.Append(lines[caret.Line]);
                    stringBuilder.Append(lines[caret.Line+1]);
                    fileAgent.RemoveLine(caret.Line+1);
                    fileAgent.SetLine(caret.Line,stringBuilder.ToString());
                    LoadLines();
                }
                else
                {
                    StringBuilder stringBuilder=new StringBuilder();
                    stringBuilder.Append(lines[caret.Line].Substring(0,caret.Column));
                    stringBuilder.Append(lines[caret.Line].Substring(caret.Column+1));
                    lines[caret.Line]=stringBuilder.ToString();
                    fileAgent.SetLine(caret.Line,stringBuilder.ToString());
                }
            }
            suspendPainting=false;
            OnTextModified();
            if (IsCaretVisible())
            {
                Invalidate();
            }
            else
            {
                ScrollToCaret();
            }
        }


        /// <summary>
        /// Lines are joined with "\r\n" by SelectedText. The true argument keeps the data on the
        /// clipboard after the application exits.
        /// </summary>
        internal void Copy()
        {
            Clipboard.SetDataObject(SelectedText,true);
        }


        /// <summary>
        /// Does nothing without a selection. In read-only mode it only copies.
        /// </summary>
        internal void Cut()
        {
            if (!selection.IsEmpty)
            {
                if (readOnly)
                {
                    Copy();
                    return;
                }
                PrepareUndo();
                Copy();
                DeleteSelection();
                caret.Line=selection.StartLine;
                caret.Column=selection.StartColumn;
                OnTextModified();
                Invalidate();
            }
        }


        /// <summary>
        /// Inserts clipboard text at the caret and replaces any selection. StringReader.ReadLine
        /// splits on "\n", "\r\n" or "\r", and a final line break adds no empty line. A single line
        /// is inserted in place, with the caret after it.
        /// </summary>
        internal void Paste()
        {
            if (readOnly)
            {
                return;
            }
            IDataObject data=Clipboard.GetDataObject();
            if (data.GetDataPresent(DataFormats.Text))
            {
                PrepareUndo();
                if (!selection.IsEmpty)
                {
                    DeleteSelection();
                    caret.Line=selection.StartLine;
                    caret.Column=selection.StartColumn;
                }
                string clipboardContent=(string)data.GetData(DataFormats.Text);
                if (clipboardContent.Length == 0)
                {
                    return;
                }
                
                ArrayList pastedLines=new ArrayList();
                StringReader clipboardReader=new StringReader(clipboardContent);
                string line=null;
                while ((line=clipboardReader.ReadLine())!=null)
                {
                    pastedLines.Add(line);
                }
                Rectangle updateRectangle=ClientRectangle;
                // Pasting onto the virtual row first creates a real empty line there.
                if (caret.Line==lines.Length)
                {
                    fileAgent.InsertLine(caret.Line,"");
                    LoadLines();
                }
                if (pastedLines.Count==1)
                {
                    StringBuilder stringBuilder=new StringBuilder();
                    stringBuilder.Append(lines[caret.Line].Substring(0,Math.Min(caret.Column,lines[caret.Line].Length)));
                    stringBuilder.Append((string) pastedLines[0]);
                    stringBuilder.Append(lines[caret.Line].Substring(caret.Column));
                    fileAgent.SetLine(caret.Line,stringBuilder.ToString());
                    lines[caret.Line]=stringBuilder.ToString();
                    caret.Column+=(pastedLines[0].ToString()).Length;
                    selection.Clear(caret.Line,caret.Column);
                    updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,lineHeight);    
                }
                else
                {
                    // With several lines, the first pasted line is joined to the head of the caret
                    // line, the others are inserted below, and the old tail becomes its own line
                    // after them if it is not empty. For example, pasting "1" and "2" into "abXYZ"
                    // at column 2 gives "ab1", "2" and "XYZ", with the caret after "2".
                    StringBuilder stringBuilder=new StringBuilder();
                    stringBuilder.Append(lines[caret.Line].Substring(0,Math.Min(caret.Column,lines[caret.Line].Length)));
                    stringBuilder.Append((string) pastedLines[0]);
                    string endString=lines[caret.Line].Substring(Math.Min(caret.Column,lines[caret.Line].Length));
                    fileAgent.SetLine(caret.Line,stringBuilder.ToString());
                    for (int i=1;i<pastedLines.Count;i++)
                    {
                        fileAgent.InsertLine(caret.Line+i,(string) pastedLines[i]);
                    }
                    if (endString!=string.Empty)
                    {
                        fileAgent.InsertLine(caret.Line+pastedLines.Count,endString);
                    }
                    LoadLines();
                    caret.Line+=pastedLines.Count-1;
                    caret.Column=((string) pastedLines[pastedLines.Count-1]).Length;
                    selection.Clear(caret.Line,caret.Column);
                }
                OnTextModified();
                if (IsCaretVisible())
                {
                    Invalidate(updateRectangle);
                }
                else
                {
                    ScrollToCaret();
                }
            }
        }

		
        /// <summary>
        /// Saves a full copy of all lines plus the caret, dropping the oldest entry beyond
        /// undoStackSize (100). The memory cost grows with document size times stack depth. A new
        /// edit also drops the redo steps; Redo passes false to keep them.
        /// </summary>
        internal void PrepareUndo(bool newEdit = true)
        {
            try
            {
                if (newEdit)
                    redoStack.Clear();
                Caret undoCaret = new Caret();
                undoCaret.Line   = caret.Line;
                undoCaret.Column = caret.Column;

                // Copies the array of references. Later edits assign new strings into `lines`
                // instead of changing them, so the snapshot keeps the old text.
                string[] acopy = new string[lines.Length];
                lines.CopyTo(acopy, 0);
                undoStack.Add(new UndoInfo(acopy, undoCaret));
                
                if (undoStack.Count > undoStackSize)
                {
                    undoStack.RemoveAt(0);
                }
            }
            catch (Exception boom)
            {
                MessageBox.Show(boom.StackTrace);
            }
        }


        /// <summary>
        /// Mirror of PrepareUndo for the redo stack, capped at the same size.
        /// </summary>
        internal void PrepareRedo()
        {
            try
            {
                Caret redoCaret = new Caret();
                redoCaret.Line   = caret.Line;
                redoCaret.Column = caret.Column;

                string[] acopy = new string[lines.Length];
                lines.CopyTo(acopy, 0);

                redoStack.Add(new UndoInfo(acopy, redoCaret));

                if (redoStack.Count > undoStackSize)
                {
                    redoStack.RemoveAt(0);
                }
            }
            catch (Exception boom)
            {
                MessageBox.Show(boom.StackTrace);
            }
        }


        /// <summary>
        /// Takes the newest redo entry. An ordinary entry saves the current state to the undo stack
        /// without clearing redo, restores the saved lines and caret, reparses, and then pops. An
        /// entry whose caret line is -1000 holds two strings: it moves to the undo stack, and the
        /// whole Text has Text[1] replaced by Text[0].
        /// </summary>
        internal void Redo()
        {
            if (redoStack.Count > 0)
            {
                UndoInfo undoInfo = redoStack[redoStack.Count - 1] as UndoInfo;
                
                if (undoInfo.Caret.Line != -1000)
                {
                    this.PrepareUndo(false);
                    
                    fileAgent.SetLines(undoInfo.Text);
                    LoadLines();
                    SetCaretLocation(undoInfo.Caret.Line, undoInfo.Caret.Column);

                    Invalidate();

                    OnTextModified();

                    if (my != null)
                        my(this, new EventArgs());
                    
                    // The entry is removed only after it was applied; the state it replaced is on
                    // the undo stack.
                    redoStack.RemoveAt(redoStack.Count - 1);
                }
                else if (undoInfo.Caret.Line == -1000)
                {   
                    undoStack.Add(undoInfo);

                    String original = this.Text;

                    // Setting Text also resets the caret to the top and runs OnTextModified.
                    this.Text = original.Replace(undoInfo.Text[1], undoInfo.Text[0]);

                    if (undoStack.Count > undoStackSize)
                    {
                        undoStack.RemoveAt(0);
                    }
                    redoStack.RemoveAt(redoStack.Count - 1);
                    LoadLines();
                    Invalidate();
                }
            }
            
        }


        /// <summary>
        /// Takes the newest undo entry. An ordinary entry first saves the current state for redo,
        /// then restores the saved lines and caret through the file agent, reparses, and pops the
        /// entry last. An entry whose caret line is -1000 is moved to the redo stack, and the whole
        /// Text has Text[1] replaced by Text[0].
        /// </summary>
        internal void Undo()
        {
            if (undoStack.Count > 0)
            {
                UndoInfo undoInfo = undoStack[undoStack.Count - 1] as UndoInfo;

                if (undoInfo.Caret.Line != -1000)
                {
                    this.PrepareRedo();

                    fileAgent.SetLines(undoInfo.Text);
                    LoadLines();
                    // SetCaretLocation clamps the saved caret to the restored text.
                    SetCaretLocation(undoInfo.Caret.Line, undoInfo.Caret.Column);

                    Invalidate();

                    OnTextModified();

                    if (my!=null) 
                    {
                        my(this,new EventArgs());
                    }
                    undoStack.RemoveAt(undoStack.Count-1);
                }
                else if (undoInfo.Caret.Line == -1000)
                {
                    redoStack.Add(undoInfo);

                    String original = this.Text;
                    
                    this.Text = original.Replace(undoInfo.Text[1], undoInfo.Text[0]);

                    if (redoStack.Count > undoStackSize)
                    {
                        redoStack.RemoveAt(0);
                    }
                    undoStack.RemoveAt(undoStack.Count-1);
                    LoadLines();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opens a file through a new FileAgent, reloads the lines, reparses, and raises
        /// OnPositionChanged. Then it repaints or scrolls to the caret.
        /// </summary>
        internal void LoadFile(string path)
        {
            fileAgent=new FileAgent(path);
            LoadLines();
            OnTextModified();
            if (my!=null) 
            {
                my(this,new EventArgs());
            }
            if (IsCaretVisible())
            {
                Invalidate();
            }
            else
            {
                ScrollToCaret();
            }
        }

        internal bool CaseSensitive
        {
            get
            {
                return caseSensitive;
            }
            set
            {
                caseSensitive=value;
            }
        }


        /// <summary>
        /// One pixel left of where text starts, next to the numbered gutter's dividing line.
        /// </summary>
        internal int RulerOffset
        {
            get
            {
                return leftOffset-1;
            }
        }


        internal int TotalLines
        {
            get
            {
                return fileAgent == null ? 0 : fileAgent.TotalLines;
            }
        }


        internal int VisibleLines
        {
            get
            {
                return numberOfVisibleLines;
            }
        }


        /// <summary>
        /// Sets the top row without clamping or reparsing. Rows shown this way use the segments of
        /// the last parse.
        /// </summary>
        internal int StartLine
        {
            get
            {
                return startLine;
            }
            set
            {
                startLine=value;
                Invalidate();
            }
        }


        internal Styles LanguageStyle
        {
            get
            {
                return languageStyle;
            }
            set
            {
                languageStyle=value;
            }
        }


        /// <summary>
        /// Changing the gutter changes leftOffset, and segment positions include it, so the whole
        /// text is reparsed.
        /// </summary>
        internal bool ShowLineNumbers
        {
            get
            {
                return showLineNumbers;
            }
            set
            {
                showLineNumbers=value;
                OnTextModified();
            }
        }


        /// <summary>
        /// Values below 1 become 1. Both tab strings are rebuilt to tabLength characters. For
        /// example, 4 gives four spaces and a marker plus three spaces. Segment widths already
        /// stored keep the old tab width until the next parse.
        /// </summary>
        internal int TabLength
        {
            get
            {
                return tabLength;
            }
            set
            {
                tabLength=Math.Max(1,value);
                StringBuilder strBuild=new StringBuilder(" ");
                StringBuilder sb=new StringBuilder();
                sb.Append((char)182);
                for (int i=0;i<tabLength-1;i++)
                {
                    strBuild.Append(" ");
                    sb.Append(" ");
                }
                tabString=strBuild.ToString();
                tabStringSigned=sb.ToString();
                Invalidate();
            }
        }


        internal Encoding Encoding
        {
            get
            {
                return fileAgent==null? Encoding.UTF8 : fileAgent.GetEncoding();
            }
        }


        /// <summary>
        /// Every line is followed by "\n", so the result always ends with one. Find counts offsets
        /// in this string, one character per line break.
        /// </summary>
        public override string Text
        {
            get
            {
                StringBuilder sb=new StringBuilder();
                foreach (string line in lines)
                {
                    sb.Append(line+"\n");
                }
                return sb.ToString();
            }
            set
            {
                // Splits only on '\n', so a "\r" before it stays at the end of each line. The
                // caret and selection go back to the start.
                string[] lines=value.Split(new char[]{'\n'});
                fileAgent.SetLines(lines);
                LoadLines();
				
                caret.Line=0;
                caret.Column=0;
                selection.Clear(caret.Line,caret.Column);
                OnTextModified();
                if (my!=null) 
                {
                    my(this,new EventArgs());
                }
            }
        }


        internal string[] Lines
        {
            get
            {
                return lines;
            }
        }


        internal string SelectedText
        {
            get
            {
                if (selection.IsEmpty)
                {
                    return string.Empty;
                }
                else
                {
                    StringBuilder strbuild=new StringBuilder();
                    // same line
                    if (selection.StartLine==selection.EndLine)
                    {
                        // The end column is capped at the line length.
                        strbuild.Append(lines[selection.StartLine].Substring(selection.StartColumn,Math.Min(lines[selection.StartLine].Length,selection.EndColumn)-selection.StartColumn));
                    }
                    else
                    {
                        strbuild.Append(lines[selection.StartLine].Substring(selection.StartColumn)+"\r\n");
                        for (int i=selection.StartLine+1;i<selection.EndLine;i++)
                        {
                            strbuild.Append(lines[i]+"\r\n");
                        }
                        if (selection.EndLine<lines.Length)
                        {
                            strbuild.Append(lines[selection.EndLine].Substring(0,Math.Min(lines[selection.EndLine].Length,selection.EndColumn)));
                        }
                    }
                    return strbuild.ToString();
                }
            }
        }


        /// <summary>
        /// Setting a new collection recomputes fixed-pitch detection, line height and visible rows,
        /// raises OnLineSizeChanged, and then parses every line on the calling thread.
        /// </summary>
        internal HighlightDescriptorCollection HighlightDescriptors
        {
            get
            {
                return highlightDescriptors;
            }
            set
            {
                highlightDescriptors=value;
                AnalyzeFonts();
                CalculateLineHeight();
                numberOfVisibleLines=Height/lineHeight+1;
                if (mw!=null)
                {
                    mw(this,EventArgs.Empty);
                }
                ParseAll();
            }
        }


        internal SeparatorCollection Separators
        {
            get
            {
                return separators;
            }
            set
            {
                separators=value;
            }
        }


        /// <summary>
        /// Applies a new default font. Fixed-pitch detection comes before the character width, line
        /// height and visible rows are recomputed. The visible rows are then reparsed so segment
        /// widths use the new font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return defaultFont;
            }
            set
            {
                defaultFont=value;
                AnalyzeFonts();
                characterWidth=CalculateCharacterWidth();
                CalculateLineHeight();
                numberOfVisibleLines=Height/lineHeight+1;
                ParseVisible();
                Invalidate();
                
                if (mw != null)
                {
                    mw(this,EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Sets the scroll position without clamping it to the text width.
        /// </summary>
        internal int HorizontalOffset
        {
            get
            {
                return horizontalOffset;
            }
            set
            {
                horizontalOffset=value;
                Invalidate();
            }
        }


        internal int CaretColumn
        {
            get
            {
                return caret.Column;
            }
        }


        internal int CaretLine
        {
            get
            {
                return caret.Line;
            }
        }
        

        internal bool AutoIndent
        {
            get
            {
                return autoIndent;
            }
            set
            {
                autoIndent=value;
            }
        }


        /// <summary>
        /// A new brush is made from the colour. The control repaints only if a selection is
        /// showing.
        /// </summary>
        internal Color SelectionColor
        {
            get
            {
                return selectionColor;
            }
            set
            {
                selectionColor=value;
                selectionBrush=new SolidBrush(selectionColor);
                if (!selection.IsEmpty)
                {
                    Invalidate();
                }
            }
        }


        internal Color LineNumbersColor
        {
            get
            {
                return lineNumbersColor;
            }
            set
            {
                lineNumbersColor=value;
                lineNumbersBrush=new SolidBrush(lineNumbersColor);
                if (showLineNumbers)
                {
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// The colour is kept in this control's own field and brush, which OnPaint uses to fill the
        /// background.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor=value;
                backgroundBrush=new SolidBrush(backgroundColor);
                Invalidate();
            }
        }


        public override Color ForeColor
        {
            get
            {
                return foregroundColor;
            }
            set
            {
                foregroundColor=value;
                fontBrush=new SolidBrush(foregroundColor);
                Invalidate();
            }
        }


        /// <summary>
        /// Checked by the editing keys in ProcessCmdKey, by ProcessKeyPress, Cut and Paste.
        /// </summary>
        internal bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly=value;
            }
        }


        internal bool ShowSpacesAndTabs
        {
            get
            {
                return showSpacesAndTabs;
            }
            set
            {
                showSpacesAndTabs=value;
                Invalidate();
            }
        }

        internal bool CanUndo
        {
            get
            {
                return undoStack.Count>0;
            }
        }




        internal int Find(string searchText,int position)
        {
            if (searchText==string.Empty)
            {
                return -1;
            }
            string tmpText=Text;
            int index=tmpText.IndexOf(searchText,position);
            if (index>-1)
            {
                int line=0;
                int column=0;
                FindPosition(index,ref line,ref column);
                marker.StartLine=marker.EndLine=line;
                marker.StartColumn=column;
                marker.EndColumn=column+searchText.Length;
                caret.Line=marker.StartLine;
                caret.Column=marker.StartColumn;

                Invalidate();
                ScrollToCaret();
            }
            else
            {
                marker.Clear();
                Invalidate();
            }

            return index;
        }


        /// <summary>
        /// Counts the occurrences, then replaces them all through the Text setter, so the caret
        /// returns to the top. It returns the count, 0 for an empty search text, or -1 if an
        /// exception is thrown.
        /// </summary>
        internal int Replace(string oldText,string newText)
        {
            try
            {
                if (oldText==string.Empty)
                {
                    return 0;
                }
                string text=Text;
                int noOfReplaces=Count(text,oldText);
                if (noOfReplaces>0)
                {
                    // Replacing via Text resets the caret to the top and rebuilds everything. The
                    // text is joined without the getter's final "\n", which would add a line.
                    Text=String.Join("\n",lines).Replace(oldText,newText);
                }
                return noOfReplaces;
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// Counts matches by restarting one character after each hit. For example, "ab" occurs in
        /// "abab" at 0 and 2, giving 2. The Math.Min keeps the start index at most the string
        /// length, which IndexOf accepts.
        /// </summary>
        private int Count(string content,string text)
        {
            int count=0;
            int index=0;
            while ((index=content.IndexOf(text,index))>-1)
            {
                count++;
                
                // Perform increment only to prevent endless loops
                index=Math.Min(content.Length,index+1);
            }
            
            return count;
        }



        /// <summary>
        /// Negative values are ignored. The line is clamped to the virtual row and the column to
        /// that line's length, and the selection collapses there. The view is not scrolled.
        /// </summary>
        internal void SetCaretLocation(int line,int col) 
        {
            if (line<0 || col<0)
                return;

            caret.Line = Math.Min(line,lines.Length);
            if (caret.Line < lines.Length)
            {
                caret.Column = Math.Min(lines[caret.Line].Length,col);                   
            } 
            else 
            {
                caret.Column = 0;
            }
            selection.Clear(caret.Line,caret.Column);
            if (my!=null)
            {
                my(this,new EventArgs());
            }
        }


        internal void ScrollToCaret()
        {
            Graphics graphics=this.CreateGraphics();

            bool scrollVertical=false;
            bool scrollHorizontal=false;
            if (caret.Line<startLine || caret.Line>startLine+numberOfVisibleLines-1)
            {
                startLine=Math.Max(0,Math.Min(caret.Line,lines.Length+2-numberOfVisibleLines));
                scrollVertical=true;
            }
            int maxLineLength=GetMaximumLineLength();
            float width=0;
            if (caret.Line < lines.Length) {
                width  = graphics.MeasureString(lines[caret.Line].Substring(0,caret.Column),this.defaultFont).Width;               
            }
            if (width <= horizontalOffset || width >= horizontalOffset+Width)
            {
                if (width >= maxLineLength-Width)
                {
                    horizontalOffset=Math.Max(0,maxLineLength-Width);
                }
                else if (width < Width)
                {
                    horizontalOffset=0;
                }
                else
                {
                    // For example, with Width 200, the caret at 450 pixels and the widest line at
                    // 1000, the offset becomes 450-100 = 350.
                    horizontalOffset=(int)width-Width/2;
                }
                scrollHorizontal=true;
            }
            if (scrollVertical || scrollHorizontal)
            {
                Invalidate();
                mx(this,new EventArgs());
            }
        }


        /// <summary>
        /// Pixel x of the end of the widest visible line, plus 10. Only rows on screen are checked.
        /// It is 0 before any parse.
        /// </summary>
        internal int GetMaximumLineLength()
        {
            if (lines.Length<1)
            {
                return 0;
            }
            if (segments==null)
            {
                return 0;
            }
            Graphics graphics=this.CreateGraphics();
            float maxWidth=0;
            for (int i=startLine;i<=Math.Min(lines.Length-1,startLine+numberOfVisibleLines-1);i++)
            {
                maxWidth=Math.Max(maxWidth,GetPhysicalPosition(i, lines[i].Length));
            }
            return (int)maxWidth+10;
        }


        /// <summary>
        /// Puts '#' in front of the given line, or the caret line when called with no argument,
        /// unless it already starts with one. The undo snapshot is taken in both cases, and the
        /// caret column goes to 0.
        /// </summary>
        internal void MakeComment(int lin = -1) {
            if (lin == -1) {
                lin = caret.Line;
            }
            if (TotalLines > 0 && TotalLines > lin) {
                PrepareUndo();
                if (!lines[lin].StartsWith("#"))
                    lines[lin] = "#" + lines[lin];
                fileAgent.SetLine(lin, lines[lin]);
                caret.Column = 0;
                OnTextModified();
                Invalidate();
            }
        }


        /// <summary>
        /// Selects from the start of the text to the virtual row below it, so PaintSelection and
        /// SelectedText treat the range as running through every real line. The caret goes to that
        /// row, column 0.
        /// </summary>
        internal void SelectAll()
        {
            if (TotalLines > 0)
            {
                selection.StartLine=0;
                selection.StartColumn=0;
                selection.EndLine=TotalLines;
                selection.EndColumn = lines[TotalLines-1].Length;
                caret.Line = selection.EndLine;
                caret.Column = 0;
                if (my!=null) 
                {
                    my(this,new EventArgs());
                }
                if (IsCaretVisible())
                {
                    Invalidate();
                }
                else
                {
                    ScrollToCaret();
                }
            }
        }


        /// <summary>
        /// Lets outside code feed a key through the same handling as real key presses.
        /// </summary>
        internal void SendKeyMessage(ref Message msg, Keys keyData)
        {
            ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Returning false means no character is used as a mnemonic for another control on the
        /// form, so every character reaches this editor.
        /// </summary>
        protected override bool ProcessDialogChar(char charCode)
        {
            return false;
        }


        /// <summary>
        /// True only when the caret row is between startLine and startLine+numberOfVisibleLines-1
        /// and its pixel x is within the scrolled width. On the virtual row x counts as 0.
        /// </summary>
        private bool IsCaretVisible()
        {
            Graphics graphics=this.CreateGraphics();
            bool result1=true;
            bool result2=true;
            if (caret.Line<startLine || caret.Line>startLine+numberOfVisibleLines-1)
            {
                result1=false;
            }
            float left=caret.Line==lines.Length?0:GetPhysicalPosition(caret.Line,caret.Column);
            if (left<horizontalOffset || left>horizontalOffset+Width)
            {
                result2=false;
            }
            if (result1)
            {
                return result2;
            }
            return false;
        }


        /// <summary>
        /// Replaces `lines` with a fresh copy from the file agent. `segments` is not touched, so
        /// the two can differ in length until the next parse, which GetPhysicalPosition guards
        /// against.
        /// </summary>
        private void LoadLines()
        {
            if (fileAgent!=null)
            {
                lines=fileAgent.GetLines(0,fileAgent.TotalLines);
            }
        }
        /// <summary>
        /// Flips caret visibility and repaints only the caret's row.
        /// </summary>
        private void Blink(object sender,EventArgs e)
        {
            paintCaret=!paintCaret;
            Rectangle updateRectangle=new Rectangle(0,(caret.Line-startLine)*lineHeight,Width,lineHeight);
            this.Invalidate(updateRectangle);
        }


        /// <summary>
        /// Maps a point to a line and column. The row is startLine + y / lineHeight, clamped to
        /// 0..lines.Length, and the virtual row always gives column 0. Segments wholly left of the
        /// point add their column count. Inside a segment, one column is added for each prefix that
        /// ends left of the point. For example, with "hello" at Left 4, 8-pixel characters and x
        /// 25, prefixes ending at 4, 12 and 20 pass, giving column 3.
        /// </summary>
        private void FindPosition(int x,int y, ref int line, ref int column)
        {
            line=startLine+y/lineHeight;
            line=Math.Max(0,Math.Min(line,lines.Length));
            Graphics g=this.CreateGraphics();
            if (line==lines.Length)
            {
                column=0;
                return;
            }

            ArrayList lineSegments=segments[line];
            column=0;

            foreach (Segment seg in lineSegments)
            {
                if (x+horizontalOffset>seg.Left+seg.Width)
                {
                    column+=seg.TextWidth;
                }
                else if (x+horizontalOffset>seg.Left)
                {
                    // The mouse left button pressed in the current segment
                    for (int i=0;i<=seg.Text.Length;i++)
                    {
                        if (x+horizontalOffset>seg.Left+CalculateStringWidth(seg.Text.Substring(0,i),seg.HighlightDescriptor==null?defaultFont:seg.HighlightDescriptor.Font))
                        {
                            column+=1;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }


        private void FindPosition(int index,ref int line,ref int column)
        {
            int total=0;
            for (int i=0;i<Lines.Length;i++)
            {
                if (index>=total && index<total+Lines[i].Length+1)
                {
                    line=i;
                    column=index-total;
                }
                total+=Lines[i].Length+1;
            }
        }

        /// <summary>
        /// Selects from the position under a rectangle's top-left corner to the one under its
        /// bottom-right corner.
        /// </summary>
        private void CreateMouseSelection(Rectangle r)
        {
            int l1=0,l2=0;
            int c1=0;
            int c2=0;
            FindPosition(r.Left, r.Top, ref l1,ref c1);
            FindPosition(r.Right, r.Bottom,ref l2,ref c2);
            selection.StartLine=l1;
            selection.StartColumn=c1;
            selection.EndLine=l2;
            selection.EndColumn=c2;
        }


        /// <summary>
        /// Points carry the line in X and the column in Y. Ends are ordered by line, and on the
        /// same line by column, so start never comes after end.
        /// </summary>
        private void CreateSelection(Point firstPoint,Point secondPoint)
        {
            selection.StartLine=Math.Min(firstPoint.X,secondPoint.X);
            selection.EndLine=Math.Max(firstPoint.X,secondPoint.X);
            if (firstPoint.X<secondPoint.X)
            {
                selection.StartColumn=firstPoint.Y;
                selection.EndColumn=secondPoint.Y;
            }
            else if (firstPoint.X>secondPoint.X)
            {
                selection.StartColumn=secondPoint.Y;
                selection.EndColumn=firstPoint.Y;
            }
            else
            {
                selection.StartColumn=Math.Min(firstPoint.Y,secondPoint.Y);
                selection.EndColumn=Math.Max(firstPoint.Y,secondPoint.Y);
            }
        }


        /// <summary>
        /// Pixel width of text. In fixed-pitch mode, tabs become tabString and the length is
        /// multiplied by characterWidth. For example, "a\tb" with tabLength 6 and 8-pixel
        /// characters is 8 * 8 = 64. monospaced is true only when every font equals defaultFont, so
        /// the font argument does not change that result. Otherwise, GDI+ measures the text with
        /// tabs expanded.
        /// </summary>
        private float CalculateStringWidth(string text,Font font)
        {
            if (text==null || text.Length==0)
            {
                return 0;
            }

            if (!monospaced)
            {
                float width=0;
                String s=ReplaceTabs(text);
                int strglenght=s.Length;

                bool lockTaken=false;
                try
                {	
                    // Both the UI thread and the parse thread measure through the shared Graphics
                    // and set measurable ranges on the shared format, so the work is done under a
                    // lock.
                    Monitor.Enter(controlGraphics, ref lockTaken);
                    CharacterRange[] ranges=new CharacterRange[]
                    {
                        new CharacterRange(0,strglenght)
                    };
                    
                    textPaintingFormat.SetMeasurableCharacterRanges(ranges);
                    Region[] rs=new Region[1];
                    rs=controlGraphics.MeasureCharacterRanges(s,font,formatRectangle,textPaintingFormat);
                    // The right edge of the measured region is used as the width.
                    width=rs[0].GetBounds(controlGraphics).Right;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(controlGraphics);
                    }
                }

                return width;
            }
            
            string str = text.Replace("\t",tabString);
            return str.Length*characterWidth;
        }


        /// <summary>
        /// Replaces each space with a marker character of the same count, so column positions are
        /// unchanged.
        /// </summary>
        private string ReplaceSpaces(string text)
        {
            StringBuilder sb=new StringBuilder();
            for (int i=0;i<text.Length;i++)
            {
                if (text[i]==' ')
                {
                    sb.Append((char)183);
                }
                else
                {
                    sb.Append(text[i]);
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Replaces each tab with the same fixed string, whatever its column. A tab therefore
        /// always adds tabLength characters, rather than reaching the next tab stop.
        /// </summary>
        private string ReplaceTabs(string text)
        {
            string temp=showSpacesAndTabs?tabStringSigned:tabString;
            StringBuilder sb=new StringBuilder();
            for (int j = 0; j < text.Length; j++)
            {
                if (text[j]=='\t')
                {
                    sb.Append(temp);
                }
                else
                {
                    sb.Append(text[j]);
                }
            }
            
            return sb.ToString();
        }


        /// <summary>
        /// Pixel x of a column on a line, before horizontal scrolling. It starts at leftOffset,
        /// adds the widths of whole segments before the column, and measures the part of the
        /// segment the column falls in. For example, with leftOffset 4 and segments "int" (3
        /// columns, 24 pixels) and " x", column 4 gives 4+24+8 = 36. Lines without segments give
        /// leftOffset, or 0 when their list is null.
        /// </summary>
        private float GetPhysicalPosition(int line,int column)
        {
            float result=leftOffset;
            int textWidth=0;
            if (line>=segments.Length)
            {
                return result;
            }

            ArrayList lineSegments=segments[line];
            if (lineSegments==null)
            {
                return 0;
            }
            foreach(Segment seg in lineSegments)
            {
                if (textWidth+seg.TextWidth<=column)
                {
                    textWidth+=seg.TextWidth;
                    result+=seg.Width;
                }
                else
                {
                    result+=CalculateStringWidth(seg.Text.Substring(0,column-textWidth),seg.HighlightDescriptor==null?defaultFont:seg.HighlightDescriptor.Font);
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Places the list below the caret, selects its first item if there is one, shows it and
        /// raises AutoCompleteOpen.
        /// </summary>
        public void ShowAutoComplete()
        {
            SetAutoCompleteLocation(true);
            autoCompleteShown=true;
            if (autoCompleteList.Items.Count>0)
            {
                autoCompleteList.SelectedIndex=0;
            }
            autoCompleteList.Show();
            if (na != null)
            {
                na(this,new EventArgs());
            }
            autoCompleteList.Refresh();
        }


        private void HideAutoCompleteForm()
        {
            autoCompleteList.Visible=false;
            autoCompleteShown=false;
            if (mz!=null) 
            {
                mz(this,new EventArgs());
            }
        }


        /// <summary>
        /// Wraps each word in an AutoCompleteItem and sorts them with a case-insensitive comparer
        /// before handing them to the list.
        /// </summary>
        public void SetAutoCompleteItems(StringCollection words)
        {
            ArrayList tmp=new ArrayList();
            for (int i=0;i<words.Count;i++)
            {
                tmp.Add(new AutoCompleteItem(words[i],"",-1));
            }
            tmp.Sort(new CaseInsensitiveComparer());
            autoCompleteList.Content=tmp;
        }


        /// <summary>
        /// Sorts the given items the same way and gives the list their image list.
        /// </summary>
        public void SetAutoCompleteItems(AutoCompleteItem[] items,ImageList imageList)
        {
            ArrayList tmp=new ArrayList(items);
            tmp.Sort(new CaseInsensitiveComparer());
            autoCompleteList.ImageList=imageList;
            autoCompleteList.Content=tmp;
        }


        /// <summary>
        /// Puts the list 10 pixels right of the caret and twice the font size plus 2 below the top
        /// of the caret row. It is pushed back inside the control's bounds sideways. If it would
        /// run past the bottom, it is placed above the caret row instead. With moveHorizontly
        /// false, the list keeps its current x.
        /// </summary>
        private void SetAutoCompleteLocation(bool moveHorizontly)
        {
            Point location=new Point((int)GetPhysicalPosition(caret.Line,caret.Column),(caret.Line-startLine)*lineHeight);
            Point newLocation=new Point(location.X+10,(int)(location.Y+defaultFont.Size*2+2));
            Rectangle newBounds=new Rectangle(newLocation,autoCompleteList.Size);
            newBounds.Width=autoCompleteList.Width;
            if (newBounds.Left<Bounds.Left)
            {
                newBounds.X=Bounds.Left;
            }
            if (newBounds.Right>Bounds.Right)
            {
                newBounds.X-=newBounds.Right-Bounds.Right;
            }
            if (newBounds.Bottom>Bounds.Bottom)
            {
                newBounds.Y=location.Y-2-newBounds.Height;
            }
            if (!moveHorizontly)
            {
                newBounds.X=autoCompleteList.Left;
            }
            autoCompleteList.Bounds=newBounds;
        }


        /// <summary>
        /// Replaces the word before the caret with the selected item's label and moves the caret by
        /// the difference in length. For example, with "pri" and the caret at 3, choosing "print"
        /// gives "print" with the caret at 5. On the virtual row the label becomes a new line. The
        /// list is then hidden and the text reparsed.
        /// </summary>
        internal void AcceptAutoCompleteItem()
        {
            suspendPainting=true;
            string token=FindLastToken();
            AutoCompleteItem item=(AutoCompleteItem)autoCompleteList.SelectedItem;
            if (caret.Line<lines.Length)
            {
                StringBuilder stringBuilder=new StringBuilder();
                stringBuilder.Append(lines[caret.Line].Substring(0,caret.Column-token.Length));
                stringBuilder.Append(item.Label);
                stringBuilder.Append(lines[caret.Line].Substring(caret.Column));
                lines[caret.Line]=stringBuilder.ToString();
                fileAgent.SetLine(caret.Line,stringBuilder.ToString());
            }
            else
            {
                StringBuilder stringBuilder=new StringBuilder();
                stringBuilder.Append(item.Label);
                fileAgent.InsertLine(caret.Line,stringBuilder.ToString());
                LoadLines();
            }
            caret.Column+=item.Label.Length-token.Length;
            selection.Clear(caret.Line,caret.Column);
            suspendPainting=false;
            HideAutoCompleteForm();
            Invalidate();
            OnTextModified();
        }


        /// <summary>
        /// Returns the text between the last separator before the caret and the caret. For example,
        /// with "x = fo" and the caret at 6, the last separator at or before column 5 is the space
        /// at 3, so the word is "fo". Right after a separator, or on the virtual row, it is empty.
        /// </summary>
        private string FindLastToken()
        {
            string token=string.Empty;
            if (caret.Line<lines.Length)
            {
                string currentLine=lines[caret.Line];
                int start=Math.Max(0,Math.Min(caret.Column-1,currentLine.Length-1));
                int index=currentLine.LastIndexOfAny(separators.GetAsCharArray(),start);
                if (index==-1)
                {
                    index=0;
                }
                else
                {
                    index++;
                }

                int stop=caret.Column;
                if (stop > index)
                {
                    token=currentLine.Substring(index,stop-index);
                }
            }
            return token;
        }


        /// <summary>
        /// Context menu commands call the same methods as their keyboard shortcuts.
        /// </summary>
        private void cutMenuItem_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void SelAllMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }


        /// <summary>
        /// Key presses typed while the list has focus are handled as if typed into the editor, so
        /// they edit the text and refilter the list.
        /// </summary>
        private void autoCompleteForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }


        /// <summary>
        /// Every row is as tall as the tallest font in use, default or highlight, so mixed fonts
        /// never overlap between rows.
        /// </summary>
        private void CalculateLineHeight()
        {
            float height=defaultFont.Height;
            foreach (HighlightDescriptor hd in highlightDescriptors)
            {
                height=Math.Max(height,hd.Font.Height);
            }
            lineHeight=(int)height;
        }


        /// <summary>
        /// Auto-scroll runs only while the timer is enabled. Each tick moves one line.
        /// </summary>
        private void DoScroll()
        {
            scrollTimer.Enabled = true;
        }

        private void EndScroll()
        {
            scrollTimer.Enabled = false;
        }

        /// <summary>
        /// Each tick scrolls one line in scrollDirection and stretches the selection from the press
        /// point to column 0 of the new edge row. Scrolling up stops at the first line. Scrolling
        /// down continues while startLine+numberOfVisibleLines is at most lines.Length+1. The caret
        /// goes to the second-to-last visible row, capped at the virtual row.
        /// </summary>
        private void scrollTimer_Tick(object sender, EventArgs e)
        {
            if (scrollDirection == 1 && startLine > 0)
            {
                startLine--;
                CreateSelection(mouseStartPoint,new Point(startLine,0));
                caret.Line=startLine;
                caret.Column=0;
                my(this,new EventArgs());
                Invalidate();
                mx(this,EventArgs.Empty);
            }
            else if (scrollDirection == 2 && startLine+numberOfVisibleLines <= (lines.Length+1))
            {
                startLine++;
                CreateSelection(mouseStartPoint,new Point(Math.Min(lines.Length,Math.Max(0,startLine+numberOfVisibleLines-2)),0));
                caret.Line=Math.Min(lines.Length,Math.Max(0,startLine+numberOfVisibleLines-2));
                caret.Column=0;
                my(this,new EventArgs());
                Invalidate();
                mx(this,EventArgs.Empty);
            }
        }


        /// <summary>
        /// Owner-draws a classic menu item beside a 20-pixel sidebar. A "-" item is drawn as a grey
        /// line. A disabled item gets grey text and an image passed through a fixed ColorMatrix. A
        /// selected item gets a filled background with a black border. A normal item is drawn
        /// plain. A shortcut, if any, is right-aligned 6 pixels from the edge.
        /// </summary>
        private void MenuItem_DrawItem(object sender, DrawItemEventArgs e)
        {
            MenuItem mi=sender as MenuItem;
            Brush backBrush=menuBackgroundBrush;
            Brush fontB=menuActiveFontBrush;
            const int sidebarWidth=20;
            Image img=GetMenuImage(mi);
            if (mi.Text == "-")
            {
                fontB = Brushes.LightGray;
                e.Graphics.FillRectangle(menuBackgroundBrush,e.Bounds);
                e.Graphics.FillRectangle(menuSideBrush,e.Bounds.Left,e.Bounds.Top,sidebarWidth,e.Bounds.Height);
                e.Graphics.DrawLine(Pens.DarkGray,sidebarWidth + 4,e.Bounds.Top + e.Bounds.Height/2,e.Bounds.Right,e.Bounds.Top + e.Bounds.Height/2);
                return;
            }
            else if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
            {
                fontB = Brushes.DarkGray;
                e.Graphics.FillRectangle(backBrush,e.Bounds);
                e.Graphics.FillRectangle(menuSideBrush,e.Bounds.Left,e.Bounds.Top,sidebarWidth,e.Bounds.Height);
                e.Graphics.DrawString(mi.Text,e.Font,fontB,sidebarWidth + 4,e.Bounds.Top + (e.Bounds.Height - e.Font.Height)/2);
                if (img != null)
                {
                    System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix(new float[][]{new float[]{0.3f,0.3f,0.3f,1f,1f},new float[]{0.1f,0.1f,0.1f,1f,1f},
                                                                           new float[]{0.1f,0.1f,0.1f,1f,1f},new float[]{0.3f,0.3f,0.3f,1f,1f},new float[]{0.08f,0.08f,0.08f,0f,1f},
                                                                           new float[]{1f,1f,1f,1f,1f}});
                    System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
                    attr.SetColorMatrix(matrix);
                    e.Graphics.DrawImage(img,new Rectangle(e.Bounds.Left + 2,e.Bounds.Top + 2,16,16),0,0,img.Width,img.Height,GraphicsUnit.Pixel,attr);
                }
            }
            else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                backBrush = menuSelectedBrush;
                e.Graphics.FillRectangle(backBrush,e.Bounds);
                Rectangle rect = e.Bounds;
                Rectangle newRect = new Rectangle(rect.X,e.Bounds.Y,e.Bounds.Width - 1,e.Bounds.Height - 1);
                e.Graphics.DrawRectangle(Pens.Black,newRect);
                e.Graphics.DrawString(mi.Text,e.Font,fontB,sidebarWidth + 4,e.Bounds.Top + (e.Bounds.Height - e.Font.Height)/2);
                if (img != null)
                {
                    e.Graphics.DrawImage(img,e.Bounds.Left + 1,e.Bounds.Top + 1);
                }
            }
            else
            {
                e.Graphics.FillRectangle(backBrush,e.Bounds);
                e.Graphics.FillRectangle(menuSideBrush,e.Bounds.Left,e.Bounds.Top,sidebarWidth,e.Bounds.Height);
                if (img != null)
                {
                    e.Graphics.DrawImage(img,e.Bounds.Left + 2,e.Bounds.Top + 2);
                }
                e.Graphics.DrawString(mi.Text,e.Font,fontB,sidebarWidth + 4,e.Bounds.Top + (e.Bounds.Height - e.Font.Height)/2);
            }
            if (mi.Shortcut != Shortcut.None && mi.ShowShortcut)
            {
                string strShortcut = GetShortcutText(mi.Shortcut);
                SizeF size = e.Graphics.MeasureString(strShortcut,e.Font);
                e.Graphics.DrawString(strShortcut,e.Font,fontB,e.Bounds.Right - size.Width - 6,e.Bounds.Top + (e.Bounds.Height - e.Font.Height)/2);
            }
        }


        /// <summary>
        /// Short names for the five common shortcuts. Any other one is shown by its enum name.
        /// </summary>
        private string GetShortcutText(Shortcut shortcut)
        {
            switch(shortcut)
            {
                case Shortcut.CtrlC:
                    return "Ctrl+C";
                case Shortcut.CtrlX:
                    return "Ctrl+X";
                case Shortcut.CtrlV:
                    return "Ctrl+V";
                case Shortcut.CtrlA:
                    return "Ctrl+A";
                case Shortcut.Del:
                    return "Delete";
                default:
                    return shortcut.ToString();
            }
        }


        /// <summary>
        /// Picks the menu image by the item's text, by index into the image strip. Other texts get
        /// no image.
        /// </summary>
        private Image GetMenuImage(MenuItem item)
        {
            if (item.Text == "Cut")
            {
                return menuImages.Images[0];
            }
            else if (item.Text == "Copy")
            {
                return menuImages.Images[1];
            }
            else if (item.Text == "Paste")
            {
                return menuImages.Images[2];
            }
            else if (item.Text == "Select All")
            {
                return menuImages.Images[3];
            }
            return null;
        }


        /// <summary>
        /// Separators are 6 pixels tall and other items 20. Every item is 120 pixels wide.
        /// </summary>
        private void MenuItem_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            MenuItem mi=sender as MenuItem;
            e.ItemHeight=mi.Text == "-" ? 6:20;
            if (mi.ShowShortcut && mi.Shortcut != Shortcut.None)
            {
                e.ItemWidth = 120;
            }
            else
            {
                e.ItemWidth=120;
            }
        }


        /// <summary>
        /// Comments out the caret's line through MakeComment, which takes its own undo snapshot.
        /// </summary>
        private void makeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MakeComment(caret.Line);
        }

        /// <summary>
        /// Sets only the caret column. The selection and the view are left as they are, and the
        /// caret is drawn at its new place on the next repaint.
        /// </summary>
        private void gotoStartColToolStripMenuItem_Click(object sender, EventArgs e)
        {
            caret.Column = 0;
        }


    }

}
