/*
 * Lets the user edit a chart owned by another window. On Load it takes the Chart from ChartForm
 * into CHART, fills the combo boxes with enum and colour names, and selects defaults. After that,
 * changes in the legend and border-skin controls are written straight onto CHART by their change
 * handlers. Those handlers act on the first legend and the first chart area, so CHART must have at
 * least one of each. Selecting defaults during Load already runs the legend handlers, while the
 * initialising flag keeps the border-skin handlers idle until their defaults are in place. The
 * View tab mirrors the border skin onto a small preview chart, and the Advanced tab exposes the
 * first chart area in a property grid.
 */
using System.Windows.Forms;
namespace NORRARIO
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.Windows.Forms.DataVisualization;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// CHART refers to the same Chart object as ChartForm.CHART, so every handler below changes the
    /// owner's chart directly rather than a copy.
    /// </summary>
    public class ChartSettings : System.Windows.Forms.Form
    {

        #region Properties
        #region Chart type
        private TabControl Pages;
        private TabPage tabData;
        private TabPage tabType;
        private TabControl tabSubChartTypess;
        private TabPage tab2DCharts;
        private TabPage tsb3DCharts;
        private IContainer components;
        private ToolTip toolTip1;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private TabControl tabControl1;
        private TabPage tabHydro;
        private ListView listHydro;
        private ImageList imageList2D;
        private TabPage tabArea;
        private ListView listArea;
        private ListView listBarCol;
        private TabPage tabBar;
        private ListView listLines;
        private TabPage tabLines;
        private ListView listPIs;
        private TabPage tabPI;
        private ListView listPoints;
        private TabPage tabPoints;
        private Label label44;
        private ListView listOthers;
        private TabPage tabOthers;
        private ImageList imageGroups;
        private DataPoint selectedDataPoint = null;
        /// <summary>
        /// Must be assigned by the caller before the form loads, because Form1_Load reads its CHART
        /// without a null check.
        /// </summary>
        public Plotter ChartForm;
        /// <summary>
        /// Negated offset of the mouse press inside the panel, recorded on MouseDown and added to
        /// the screen cursor position while dragging, so the form keeps the same grab point.
        /// </summary>
        public Point mouseLocation;
        private bool ActivPaning;
        #endregion
        #region view
        private TabPage tabView;
        private GroupBox groupBox2;
        private ComboBox BorderDashStyle;
        private Label label5;
        private ComboBox Gradient;
        private Label label6;
        private Label label4;
        private ComboBox HatchStyle;
        private Label label7;
        private Label label3;
        private Label label2;
        private Label label8;
        private ComboBox BorderSize;
        private ComboBox ChartBackColor;
        private ComboBox ChartForeColor;
        private ComboBox BorderColor;
        private ComboBox SkinStyle;
        private Label label1;
        private Panel panel2;
        /// <summary>
        /// Preview chart on the View tab; it is handed the edited border skin after each skin
        /// change.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        #endregion
        #region legend
        /// <summary>
        /// The chart being edited. Handlers index Legends[0] and ChartAreas[0] without checking
        /// that they exist.
        /// </summary>
        public Chart CHART;
        private TabPage tabLegend;
        private GroupBox groupBox5;
        private CheckBox Lenged_cb_Reversed;
        private Label label20;
        private ComboBox LengedTableStyle;
        private CheckBox LengedDisableCheck;
        private CheckBox LengedInsideCheck;
        private Label label21;
        private ComboBox LengedStylePos;
        private Label label22;
        private Label label23;
        private ComboBox LengedDocking;
        private ComboBox LengedAlignment;
        private GroupBox groupBox4;
        private CheckBox LegendStrikeoutCheck;
        private CheckBox LegendUnderlineCheck;
        private CheckBox LegendBoldCheck;
        private CheckBox LegendItalicCheck;
        private Label label17;
        private ComboBox LegendFonts;
        private Label label18;
        private Label label19;
        private ComboBox LegendFontSize;
        private ComboBox LegendFontColor;
        private GroupBox groupBox3;
        private ComboBox LegendBorderDashStyle;
        private Label label9;
        private ComboBox LegendGradient;
        private Label label10;
        private Label label11;
        private ComboBox LegendHatchStyle;
        private Label label12;
        private Label label13;
        private ComboBox LegendShadowOffset;
        private Label label14;
        private Label label15;
        private Label label16;
        private ComboBox LegendBorderSize;
        private ComboBox LegendBackColor;
        private ComboBox LegendChartForeColor;
        private ComboBox LegendBorderColor;
        #endregion
        #region Title legend
        private GroupBox groupBox6;
        private ComboBox legTitcb_SeparatorColor;
        private Label label25;
        private ComboBox legTitcb_Separator;
        private ComboBox legTitcb_Color;
        private Label label26;
        private Label label27;
        private Label label28;
        private TextBox legTittb_Text;
        #endregion
        #region Asxis
        private GroupBox groupBox7;
        private Panel panel3;
        private CheckBox check2LeginSepLegends;
        private GroupBox groupBox11;
        private Label label40;
        private CheckBox checkBox9;
        private CheckBox checkBox10;
        private CheckBox checkBox11;
        private TextBox textBox3;
        private CheckBox checkBox12;
        private Label label41;
        private ComboBox comboBox7;
        private Label label42;
        private Label label43;
        private ComboBox comboBox8;
        private ComboBox comboBox9;
        private GroupBox groupBox10;
        private Label label36;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private TextBox textBox2;
        private CheckBox checkBox8;
        private Label label37;
        private ComboBox comboBox4;
        private Label label38;
        private Label label39;
        private ComboBox comboBox5;
        private ComboBox comboBox6;
        private GroupBox groupBox9;
        private Label label30;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private TextBox textBox1;
        private CheckBox checkBox4;
        private Label label33;
        private ComboBox comboBox1;
        private Label label34;
        private Label label35;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private TabPage tabAsxes;
        private GroupBox groupBox8;
        private Label label24;
        private CheckBox AxisStrikeoutCheck;
        private CheckBox AxisUnderlineCheck;
        private CheckBox AxisBoldCheck;
        private TextBox Title;
        private CheckBox ItalicCheck;
        private Label label29;
        private ComboBox AxisFont;
        private Label label31;
        private Label label32;
        private ComboBox AxisFontSize;
        private ComboBox AxisFontColorCombo;
        #endregion

        private TabPage tabAdvanced;
        private PropertyGrid propertyGrid1;
        #endregion
        /// <summary>
        /// True until Form1_Load has selected the border-skin defaults.
        /// SkinStyle_SelectedIndexChanged and SkinItems_Changed return at once while it is set, so
        /// those default selections do not overwrite the chart's existing border skin.
        /// </summary>
        private bool initialising = true;
        public ChartSettings()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer's components container, which owns the two image lists and the
        /// tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nothing is applied on close, because every handler has already written its change to the
        /// chart.
        /// </summary>
        private void butClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Moves the form while the left button is held: Location becomes the cursor's screen
        /// position plus the stored negative offset. Example: pressed at (10, 5) inside the panel
        /// with the cursor now at (300, 200) on screen, the form goes to (290, 195).
        /// </summary>
        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                System.Drawing.Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseLocation.X, mouseLocation.Y);
                Location = mousePos;
            }
        }

        /// <summary>
        /// Stored negated so MouseMove can add it to the cursor position instead of subtracting.
        /// </summary>
        void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            mouseLocation = new Point(-e.X, -e.Y);
        }

        /// <summary>
        /// Restores the arrow cursor that MouseMove switched to SizeAll.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Order matters. CHART must be assigned before any SelectedIndex is set, because setting
        /// it raises the handlers wired in InitializeComponent, and the legend handlers write to
        /// CHART.Legends[0] immediately.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {

            #region Get Chart

            CHART = ChartForm.CHART;
            #endregion
            #region Legend
            #region Presetting
            // Names come in enum order, so the index 2 below depends on that order; the assignment
            // runs LegendPosChange.
            foreach (string Pos in Enum.GetNames(typeof(LegendStyle)))
                LengedStylePos.Items.Add(Pos);
            LengedStylePos.SelectedIndex = 2;
            foreach (string doc in Enum.GetNames(typeof(Docking)))
                LengedDocking.Items.Add(doc);
            LengedDocking.SelectedIndex = 1;
            foreach (string align in Enum.GetNames(typeof(StringAlignment)))
                LengedAlignment.Items.Add(align);
            LengedAlignment.SelectedIndex = 0;
            // Uses the fixed Auto/Wide/Tall list from InitializeComponent; those strings must
            // match LegendTableStyle members because LegendPosChange parses them with Enum.Parse.
            LengedTableStyle.SelectedIndex = 0;


            // Font      
            foreach (FontFamily fontFamily in FontFamily.Families)
                LegendFonts.Items.Add(fontFamily.Name);
            // Preselects the family the first legend already uses. If that name is not among the
            // installed families, IndexOf gives -1 and FontLegenChange skips the font until one is
            // chosen.
            LegendFonts.SelectedIndex = LegendFonts.Items.
                IndexOf(CHART.Legends[0].Font.Name);
            foreach (string name in Enum.GetNames(typeof(KnownColor)))
                LegendFontColor.Items.Add(name);
            // Picks a default by position in the KnownColor name list, so it shifts if that enum's
            // order differs.
            LegendFontColor.SelectedIndex = 9;
            // Legend font during load: choosing the family and colour runs FontLegenChange while
            // no size is selected, so only ForeColor is set. Selecting size index 0 ("8") then
            // builds an 8-point Regular font, and checking Bold rebuilds it as 8-point Bold.
            LegendFontSize.SelectedIndex = 0;
            LegendBoldCheck.Checked = true;

            // Appereance
            foreach (string name in
                Enum.GetNames(typeof(ChartHatchStyle)))
                LegendHatchStyle.Items.Add(name);
            // Setting index 0 runs LegendHatchStyle_SelectedIndexChanged, which resets the
            // gradient list only when the chosen hatch is not None.
            LegendHatchStyle.SelectedIndex = 0;

            foreach (string name in
                Enum.GetNames(typeof(GradientStyle)))
                LegendGradient.Items.Add(name);
            LegendGradient.SelectedIndex = 0;

            foreach (string name in
                Enum.GetNames(typeof(ChartDashStyle)))
                LegendBorderDashStyle.Items.Add(name);
            // Looked up by name rather than index, so the default does not depend on enum order.
            LegendBorderDashStyle.SelectedIndex = LegendBorderDashStyle.Items.
                IndexOf("Solid");
            LegendBackColor.SelectedIndex = 0;
            // These legend colour combos hold the short fixed lists from InitializeComponent, not
            // KnownColor names, so the names searched here must exist in those lists.
            LegendChartForeColor.SelectedIndex = LegendChartForeColor.Items.
                IndexOf("Green");
            LegendBorderColor.SelectedIndex = LegendBorderColor.Items.
                IndexOf("Gray");
            LegendBorderSize.SelectedIndex = 0;
            LegendShadowOffset.SelectedIndex = 0;
            #endregion

            #region Border Skin and area

            // These selections reach SkinStyle_SelectedIndexChanged, which returns immediately
            // because initialising is still true.
            foreach (string name in Enum.GetNames(typeof(ChartHatchStyle)))
            {

                HatchStyle.Items.Add(name);
            }
            HatchStyle.SelectedIndex = 0;
            foreach (string name in Enum.GetNames(typeof(GradientStyle)))
            {

                Gradient.Items.Add(name);
            }
            Gradient.SelectedIndex = 0;

            foreach (string name in Enum.GetNames(typeof(BorderSkinStyle)))
            {

                SkinStyle.Items.Add(name);
            }
            SkinStyle.SelectedIndex = 1;
            foreach (string name in Enum.GetNames(typeof(ChartDashStyle)))
            {

                BorderDashStyle.Items.Add(name);
            }
            BorderDashStyle.SelectedIndex = BorderDashStyle.Items.
                IndexOf("Solid");
            // All three colour lists are filled in one loop, so they hold the same names in the
            // same order.
            foreach (string name in Enum.GetNames(typeof(KnownColor)))
            {
                ChartBackColor.Items.Add(name);
                ChartForeColor.Items.Add(name);
                BorderColor.Items.Add(name);
            }
            BorderColor.SelectedIndex = BorderColor.Items.IndexOf("Maroon");
            // The index is looked up in BorderColor's list but applied to ChartBackColor. This
            // works only because the loop above made the three lists identical.
            ChartBackColor.SelectedIndex = BorderColor.Items.IndexOf("PeachPuff");
            ChartForeColor.SelectedIndex = BorderColor.Items.IndexOf("White");

            BorderSize.SelectedIndex = 0;
            // Cleared after the border-skin defaults so that later user changes reach the chart.
            // The legend handlers never check this flag.
            initialising = false;
            // Runs legTitcb_Color_SelectedIndexChanged, which sets the first legend's title
            // colour.
            legTitcb_Color.SelectedIndex = 0;
            // The Advanced tab edits the first chart area directly through the property grid.
            propertyGrid1.SelectedObject = CHART.ChartAreas[0];
            #endregion
            #region Titles and separators

            foreach (string name in Enum.GetNames(typeof(LegendSeparatorStyle)))
            {
                legTitcb_Separator.Items.Add(name);
            }
            // Selecting a separator runs legTitcb_Separator_SelectedIndexChanged, which disables
            // the separator colour list when the chosen name is None.
            legTitcb_Separator.SelectedIndex = 3;
            legTitcb_SeparatorColor.SelectedIndex = 0;
            #endregion
            #endregion
            #region Axes
            #endregion

        }

        private void toolStripMenuSelect_Click(object sender, System.EventArgs e)
        {
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void menuCurvefitting_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Builds the tabbed layout. Each AddStrip of a blank bitmap 16 pixels high and 16×n wide
        /// yields n 16×16 images, which SetKeyName then names, and the group tabs select theirs by
        /// ImageKey. Handlers are attached after a control's items and text are set, so design-time
        /// values raise no events; the title text "Legend" is therefore not written to the chart
        /// until the user edits it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ChartSettings));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend Legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.Pages = new System.Windows.Forms.TabControl();
            this.tabType = new System.Windows.Forms.TabPage();
            this.tabSubChartTypess = new System.Windows.Forms.TabControl();
            this.tab2DCharts = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabHydro = new System.Windows.Forms.TabPage();
            this.listHydro = new System.Windows.Forms.ListView();
            this.imageList2D = new System.Windows.Forms.ImageList(this.components);
            this.tabArea = new System.Windows.Forms.TabPage();
            this.listArea = new System.Windows.Forms.ListView();
            this.tabBar = new System.Windows.Forms.TabPage();
            this.listBarCol = new System.Windows.Forms.ListView();
            this.tabLines = new System.Windows.Forms.TabPage();
            this.listLines = new System.Windows.Forms.ListView();
            this.tabPI = new System.Windows.Forms.TabPage();
            this.listPIs = new System.Windows.Forms.ListView();
            this.tabPoints = new System.Windows.Forms.TabPage();
            this.listPoints = new System.Windows.Forms.ListView();
            this.tabOthers = new System.Windows.Forms.TabPage();
            this.listOthers = new System.Windows.Forms.ListView();
            this.imageGroups = new System.Windows.Forms.ImageList(this.components);
            this.tsb3DCharts = new System.Windows.Forms.TabPage();
            this.label44 = new System.Windows.Forms.Label();
            this.tabData = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabAsxes = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.comboBox9 = new System.Windows.Forms.ComboBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.AxisStrikeoutCheck = new System.Windows.Forms.CheckBox();
            this.AxisUnderlineCheck = new System.Windows.Forms.CheckBox();
            this.AxisBoldCheck = new System.Windows.Forms.CheckBox();
            this.Title = new System.Windows.Forms.TextBox();
            this.ItalicCheck = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.AxisFont = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.AxisFontSize = new System.Windows.Forms.ComboBox();
            this.AxisFontColorCombo = new System.Windows.Forms.ComboBox();
            this.tabView = new System.Windows.Forms.TabPage();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BorderDashStyle = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Gradient = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.HatchStyle = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.BorderSize = new System.Windows.Forms.ComboBox();
            this.ChartBackColor = new System.Windows.Forms.ComboBox();
            this.ChartForeColor = new System.Windows.Forms.ComboBox();
            this.BorderColor = new System.Windows.Forms.ComboBox();
            this.SkinStyle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabLegend = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.check2LeginSepLegends = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.legTitcb_SeparatorColor = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.legTitcb_Separator = new System.Windows.Forms.ComboBox();
            this.legTitcb_Color = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.legTittb_Text = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.Lenged_cb_Reversed = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.LengedTableStyle = new System.Windows.Forms.ComboBox();
            this.LengedDisableCheck = new System.Windows.Forms.CheckBox();
            this.LengedInsideCheck = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.LengedStylePos = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.LengedDocking = new System.Windows.Forms.ComboBox();
            this.LengedAlignment = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.LegendStrikeoutCheck = new System.Windows.Forms.CheckBox();
            this.LegendUnderlineCheck = new System.Windows.Forms.CheckBox();
            this.LegendBoldCheck = new System.Windows.Forms.CheckBox();
            this.LegendItalicCheck = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.LegendFonts = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.LegendFontSize = new System.Windows.Forms.ComboBox();
            this.LegendFontColor = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LegendBorderDashStyle = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.LegendGradient = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.LegendHatchStyle = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.LegendShadowOffset = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.LegendBorderSize = new System.Windows.Forms.ComboBox();
            this.LegendBackColor = new System.Windows.Forms.ComboBox();
            this.LegendChartForeColor = new System.Windows.Forms.ComboBox();
            this.LegendBorderColor = new System.Windows.Forms.ComboBox();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Pages.SuspendLayout();
            this.tabType.SuspendLayout();
            this.tabSubChartTypess.SuspendLayout();
            this.tab2DCharts.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabHydro.SuspendLayout();
            this.tabArea.SuspendLayout();
            this.tabBar.SuspendLayout();
            this.tabLines.SuspendLayout();
            this.tabPI.SuspendLayout();
            this.tabPoints.SuspendLayout();
            this.tabOthers.SuspendLayout();
            this.tsb3DCharts.SuspendLayout();
            this.tabData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabAsxes.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabLegend.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pages
            // 
            this.Pages.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.Pages.Controls.Add(this.tabType);
            this.Pages.Controls.Add(this.tabData);
            this.Pages.Controls.Add(this.tabAsxes);
            this.Pages.Controls.Add(this.tabView);
            this.Pages.Controls.Add(this.tabLegend);
            this.Pages.Controls.Add(this.tabAdvanced);
            this.Pages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pages.Location = new System.Drawing.Point(0, 0);
            this.Pages.Margin = new System.Windows.Forms.Padding(0);
            this.Pages.Name = "Pages";
            this.Pages.SelectedIndex = 0;
            this.Pages.ShowToolTips = true;
            this.Pages.Size = new System.Drawing.Size(875, 542);
            this.Pages.TabIndex = 1;
            // 
            // tabType
            // 
            this.tabType.Controls.Add(this.tabSubChartTypess);
            this.tabType.Location = new System.Drawing.Point(4, 4);
            this.tabType.Name = "tabType";
            this.tabType.Size = new System.Drawing.Size(867, 516);
            this.tabType.TabIndex = 2;
            this.tabType.Text = "Chart Type";
            this.tabType.UseVisualStyleBackColor = true;
            // 
            // tabSubChartTypess
            // 
            this.tabSubChartTypess.Controls.Add(this.tab2DCharts);
            this.tabSubChartTypess.Controls.Add(this.tsb3DCharts);
            this.tabSubChartTypess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSubChartTypess.Location = new System.Drawing.Point(0, 0);
            this.tabSubChartTypess.Name = "tabSubChartTypess";
            this.tabSubChartTypess.SelectedIndex = 0;
            this.tabSubChartTypess.Size = new System.Drawing.Size(867, 516);
            this.tabSubChartTypess.TabIndex = 0;
            // 
            // tab2DCharts
            // 
            this.tab2DCharts.Controls.Add(this.tabControl1);
            this.tab2DCharts.Location = new System.Drawing.Point(4, 22);
            this.tab2DCharts.Name = "tab2DCharts";
            this.tab2DCharts.Padding = new System.Windows.Forms.Padding(3);
            this.tab2DCharts.Size = new System.Drawing.Size(859, 490);
            this.tab2DCharts.TabIndex = 0;
            this.tab2DCharts.Text = "2D Charts";
            this.tab2DCharts.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabHydro);
            this.tabControl1.Controls.Add(this.tabArea);
            this.tabControl1.Controls.Add(this.tabBar);
            this.tabControl1.Controls.Add(this.tabLines);
            this.tabControl1.Controls.Add(this.tabPI);
            this.tabControl1.Controls.Add(this.tabPoints);
            this.tabControl1.Controls.Add(this.tabOthers);
            this.tabControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl1.HotTrack = true;
            this.tabControl1.ImageList = this.imageGroups;
            this.tabControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabControl1.ItemSize = new System.Drawing.Size(49, 46);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(386, 484);
            this.tabControl1.TabIndex = 3;
            // 
            // tabHydro
            // 
            this.tabHydro.Controls.Add(this.listHydro);
            this.tabHydro.ImageKey = "Hydro.png";
            this.tabHydro.Location = new System.Drawing.Point(4, 50);
            this.tabHydro.Name = "tabHydro";
            this.tabHydro.Padding = new System.Windows.Forms.Padding(3);
            this.tabHydro.Size = new System.Drawing.Size(378, 430);
            this.tabHydro.TabIndex = 0;
            this.tabHydro.Text = "Hydrology";
            this.tabHydro.ToolTipText = "Hydrology and Hydraulics graphs";
            this.tabHydro.UseVisualStyleBackColor = true;
            // 
            // listHydro
            // 
            this.listHydro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listHydro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listHydro.LargeImageList = this.imageList2D;
            this.listHydro.Location = new System.Drawing.Point(3, 3);
            this.listHydro.Name = "listHydro";
            this.listHydro.Size = new System.Drawing.Size(372, 424);
            this.listHydro.SmallImageList = this.imageList2D;
            this.listHydro.TabIndex = 0;
            this.listHydro.UseCompatibleStateImageBehavior = false;
            // 
            // imageList2D
            // 
            this.imageList2D.Images.AddStrip(new System.Drawing.Bitmap(16 * 43, 16));
            this.imageList2D.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2D.Images.SetKeyName(0, "2DArea.png");
            this.imageList2D.Images.SetKeyName(1, "2DBar.png");
            this.imageList2D.Images.SetKeyName(2, "2DBeltPieChart.png");
            this.imageList2D.Images.SetKeyName(3, "2DBubble.png");
            this.imageList2D.Images.SetKeyName(4, "2DColumn.png");
            this.imageList2D.Images.SetKeyName(5, "2DDoughnut.png");
            this.imageList2D.Images.SetKeyName(6, "2DDoughnut2.png");
            this.imageList2D.Images.SetKeyName(7, "2DFastLine.png");
            this.imageList2D.Images.SetKeyName(8, "2DKagi.png");
            this.imageList2D.Images.SetKeyName(9, "2DLine.png");
            this.imageList2D.Images.SetKeyName(10, "2DLineMarkers.png");
            this.imageList2D.Images.SetKeyName(11, "2DPoint.png");
            this.imageList2D.Images.SetKeyName(12, "2DPointCustom.png");
            this.imageList2D.Images.SetKeyName(13, "2DPointFigure.png");
            this.imageList2D.Images.SetKeyName(14, "2DPointLabels.png");
            this.imageList2D.Images.SetKeyName(15, "2DPointShapes.png");
            this.imageList2D.Images.SetKeyName(16, "2DPolar.png");
            this.imageList2D.Images.SetKeyName(17, "2DPolarMarker.png");
            this.imageList2D.Images.SetKeyName(18, "2DPyramid.png");
            this.imageList2D.Images.SetKeyName(19, "2DRadarArea.png");
            this.imageList2D.Images.SetKeyName(20, "2DRadarMarker.png");
            this.imageList2D.Images.SetKeyName(21, "2DRange.png");
            this.imageList2D.Images.SetKeyName(22, "2DRangeBar.png");
            this.imageList2D.Images.SetKeyName(23, "2DRangeColumn.png");
            this.imageList2D.Images.SetKeyName(24, "2DRenko.png");
            this.imageList2D.Images.SetKeyName(25, "2DSpline.png");
            this.imageList2D.Images.SetKeyName(26, "2DSplineArea.png");
            this.imageList2D.Images.SetKeyName(27, "2DSplineRange.png");
            this.imageList2D.Images.SetKeyName(28, "2DStackedArea.png");
            this.imageList2D.Images.SetKeyName(29, "2DStepLine.png");
            this.imageList2D.Images.SetKeyName(30, "2DSupplementalPie.png");
            this.imageList2D.Images.SetKeyName(31, "2DThreeLine.png");
            this.imageList2D.Images.SetKeyName(32, "3DThreeLine.png");
            this.imageList2D.Images.SetKeyName(33, "Bollinger1.png");
            this.imageList2D.Images.SetKeyName(34, "Bollinger2.png");
            this.imageList2D.Images.SetKeyName(35, "CandleStick.png");
            this.imageList2D.Images.SetKeyName(36, "FastPoint.png");
            this.imageList2D.Images.SetKeyName(37, "Forecasting.png");
            this.imageList2D.Images.SetKeyName(38, "LineArea.png");
            this.imageList2D.Images.SetKeyName(39, "Pareto.png");
            this.imageList2D.Images.SetKeyName(40, "PriceIndicators.png");
            this.imageList2D.Images.SetKeyName(41, "Stock.png");
            this.imageList2D.Images.SetKeyName(42, "StockArea.png");
            // 
            // tabArea
            // 
            this.tabArea.Controls.Add(this.listArea);
            this.tabArea.ImageKey = "Area.png";
            this.tabArea.Location = new System.Drawing.Point(4, 50);
            this.tabArea.Name = "tabArea";
            this.tabArea.Size = new System.Drawing.Size(378, 430);
            this.tabArea.TabIndex = 1;
            this.tabArea.Text = "Area";
            this.tabArea.ToolTipText = "Select this group to show the relationship of the parts to a whole or change of " +
                "values over time";
            this.tabArea.UseVisualStyleBackColor = true;
            // 
            // listArea
            // 
            this.listArea.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listArea.LargeImageList = this.imageList2D;
            this.listArea.Location = new System.Drawing.Point(0, 0);
            this.listArea.Name = "listArea";
            this.listArea.Size = new System.Drawing.Size(378, 430);
            this.listArea.SmallImageList = this.imageList2D;
            this.listArea.TabIndex = 1;
            this.listArea.UseCompatibleStateImageBehavior = false;
            // 
            // tabBar
            // 
            this.tabBar.Controls.Add(this.listBarCol);
            this.tabBar.ImageKey = "Bar.png";
            this.tabBar.Location = new System.Drawing.Point(4, 50);
            this.tabBar.Name = "tabBar";
            this.tabBar.Size = new System.Drawing.Size(378, 430);
            this.tabBar.TabIndex = 2;
            this.tabBar.Text = "Bar-Col.";
            this.tabBar.ToolTipText = "Select this group to display the series of data as bar or columns.";
            this.tabBar.UseVisualStyleBackColor = true;
            // 
            // listBarCol
            // 
            this.listBarCol.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBarCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBarCol.LargeImageList = this.imageList2D;
            this.listBarCol.Location = new System.Drawing.Point(0, 0);
            this.listBarCol.Name = "listBarCol";
            this.listBarCol.Size = new System.Drawing.Size(378, 430);
            this.listBarCol.SmallImageList = this.imageList2D;
            this.listBarCol.TabIndex = 1;
            this.listBarCol.UseCompatibleStateImageBehavior = false;
            // 
            // tabLines
            // 
            this.tabLines.Controls.Add(this.listLines);
            this.tabLines.ImageKey = "Line.png";
            this.tabLines.Location = new System.Drawing.Point(4, 50);
            this.tabLines.Name = "tabLines";
            this.tabLines.Size = new System.Drawing.Size(378, 430);
            this.tabLines.TabIndex = 3;
            this.tabLines.Text = "Lines";
            this.tabLines.ToolTipText = "Choose this group to show trends in data over the time or distance.";
            this.tabLines.UseVisualStyleBackColor = true;
            // 
            // listLines
            // 
            this.listLines.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLines.LargeImageList = this.imageList2D;
            this.listLines.Location = new System.Drawing.Point(0, 0);
            this.listLines.Name = "listLines";
            this.listLines.Size = new System.Drawing.Size(378, 430);
            this.listLines.SmallImageList = this.imageList2D;
            this.listLines.TabIndex = 1;
            this.listLines.UseCompatibleStateImageBehavior = false;
            // 
            // tabPI
            // 
            this.tabPI.Controls.Add(this.listPIs);
            this.tabPI.ImageKey = "PI.png";
            this.tabPI.Location = new System.Drawing.Point(4, 50);
            this.tabPI.Name = "tabPI";
            this.tabPI.Size = new System.Drawing.Size(378, 430);
            this.tabPI.TabIndex = 4;
            this.tabPI.Text = "PI";
            this.tabPI.ToolTipText = "Select this grooup to display  proportions of data and total";
            this.tabPI.UseVisualStyleBackColor = true;
            // 
            // listPIs
            // 
            this.listPIs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listPIs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPIs.LargeImageList = this.imageList2D;
            this.listPIs.Location = new System.Drawing.Point(0, 0);
            this.listPIs.Name = "listPIs";
            this.listPIs.Size = new System.Drawing.Size(378, 430);
            this.listPIs.SmallImageList = this.imageList2D;
            this.listPIs.TabIndex = 1;
            this.listPIs.UseCompatibleStateImageBehavior = false;

            // tabPoints
            // 
            this.tabPoints.Controls.Add(this.listPoints);
            this.tabPoints.ImageKey = "Point.png";
            this.tabPoints.Location = new System.Drawing.Point(4, 50);
            this.tabPoints.Name = "tabPoints";
            this.tabPoints.Size = new System.Drawing.Size(378, 430);
            this.tabPoints.TabIndex = 5;
            this.tabPoints.Text = "Points";
            this.tabPoints.ToolTipText = "Choose this group to illustate variation of two variables or data points.";
            this.tabPoints.UseVisualStyleBackColor = true;
            // 
            // listPoints
            // 
            this.listPoints.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPoints.LargeImageList = this.imageList2D;
            this.listPoints.Location = new System.Drawing.Point(0, 0);
            this.listPoints.Name = "listPoints";
            this.listPoints.Size = new System.Drawing.Size(378, 430);
            this.listPoints.SmallImageList = this.imageList2D;
            this.listPoints.TabIndex = 1;
            this.listPoints.UseCompatibleStateImageBehavior = false;
            // 
            // tabOthers
            // 
            this.tabOthers.Controls.Add(this.listOthers);
            this.tabOthers.ImageKey = "Others.png";
            this.tabOthers.Location = new System.Drawing.Point(4, 50);
            this.tabOthers.Name = "tabOthers";
            this.tabOthers.Size = new System.Drawing.Size(378, 430);
            this.tabOthers.TabIndex = 6;
            this.tabOthers.Text = "Others";
            this.tabOthers.UseVisualStyleBackColor = true;
            // 
            // listOthers
            // 
            this.listOthers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listOthers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOthers.LargeImageList = this.imageList2D;
            this.listOthers.Location = new System.Drawing.Point(0, 0);
            this.listOthers.Name = "listOthers";
            this.listOthers.Size = new System.Drawing.Size(378, 430);
            this.listOthers.SmallImageList = this.imageList2D;
            this.listOthers.TabIndex = 1;
            this.listOthers.UseCompatibleStateImageBehavior = false;
            // 
            // imageGroups
            // 
            this.imageGroups.Images.AddStrip(new System.Drawing.Bitmap(16 * 7, 16));
            this.imageGroups.TransparentColor = System.Drawing.Color.Transparent;
            this.imageGroups.Images.SetKeyName(0, "Area.png");
            this.imageGroups.Images.SetKeyName(1, "Bar.png");
            this.imageGroups.Images.SetKeyName(2, "Hydro.png");
            this.imageGroups.Images.SetKeyName(3, "Line.png");
            this.imageGroups.Images.SetKeyName(4, "PI.png");
            this.imageGroups.Images.SetKeyName(5, "Point.png");
            this.imageGroups.Images.SetKeyName(6, "Others.png");
            // 
            // tsb3DCharts
            // 
            this.tsb3DCharts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tsb3DCharts.Controls.Add(this.label44);
            this.tsb3DCharts.Location = new System.Drawing.Point(4, 22);
            this.tsb3DCharts.Name = "tsb3DCharts";
            this.tsb3DCharts.Padding = new System.Windows.Forms.Padding(3);
            this.tsb3DCharts.Size = new System.Drawing.Size(859, 490);
            this.tsb3DCharts.TabIndex = 1;
            this.tsb3DCharts.Text = "3D Charts";
            this.tsb3DCharts.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(271, 190);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(175, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "3D chartsv has  not implimented yet";
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.dataGridView1);
            this.tabData.Controls.Add(this.groupBox1);
            this.tabData.Location = new System.Drawing.Point(4, 4);
            this.tabData.Name = "tabData";
            this.tabData.Padding = new System.Windows.Forms.Padding(3);
            this.tabData.Size = new System.Drawing.Size(867, 516);
            this.tabData.TabIndex = 1;
            this.tabData.Text = "Data";
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 95);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(861, 418);
            this.dataGridView1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(861, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // tabAsxes
            // 
            this.tabAsxes.Controls.Add(this.groupBox11);
            this.tabAsxes.Controls.Add(this.groupBox10);
            this.tabAsxes.Controls.Add(this.groupBox9);
            this.tabAsxes.Controls.Add(this.groupBox8);
            this.tabAsxes.Location = new System.Drawing.Point(4, 4);
            this.tabAsxes.Name = "tabAsxes";
            this.tabAsxes.Size = new System.Drawing.Size(867, 516);
            this.tabAsxes.TabIndex = 4;
            this.tabAsxes.Text = "Asxes";
            this.tabAsxes.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label40);
            this.groupBox11.Controls.Add(this.checkBox9);
            this.groupBox11.Controls.Add(this.checkBox10);
            this.groupBox11.Controls.Add(this.checkBox11);
            this.groupBox11.Controls.Add(this.textBox3);
            this.groupBox11.Controls.Add(this.checkBox12);
            this.groupBox11.Controls.Add(this.label41);
            this.groupBox11.Controls.Add(this.comboBox7);
            this.groupBox11.Controls.Add(this.label42);
            this.groupBox11.Controls.Add(this.label43);
            this.groupBox11.Controls.Add(this.comboBox8);
            this.groupBox11.Controls.Add(this.comboBox9);
            this.groupBox11.Location = new System.Drawing.Point(633, 8);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(204, 240);
            this.groupBox11.TabIndex = 3;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "groupBox11";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(5, 19);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(69, 17);
            this.label40.TabIndex = 14;
            this.label40.Text = "Title &Text:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox9
            // 
            this.checkBox9.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox9.Location = new System.Drawing.Point(91, 207);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(80, 24);
            this.checkBox9.TabIndex = 27;
            this.checkBox9.Text = "&Strikeout:";
            this.checkBox9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox10
            // 
            this.checkBox10.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox10.Location = new System.Drawing.Point(91, 177);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(80, 24);
            this.checkBox10.TabIndex = 26;
            this.checkBox10.Text = "&Underline:";
            this.checkBox10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox11
            // 
            this.checkBox11.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox11.Location = new System.Drawing.Point(0, 207);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(64, 24);
            this.checkBox11.TabIndex = 25;
            this.checkBox11.Text = "&Bold:";
            this.checkBox11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(75, 19);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(120, 20);
            this.textBox3.TabIndex = 15;
            this.textBox3.Text = "Axis Title";
            // 
            // checkBox12
            // 
            this.checkBox12.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox12.Location = new System.Drawing.Point(0, 177);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(64, 24);
            this.checkBox12.TabIndex = 24;
            this.checkBox12.Text = "&Italic:";
            this.checkBox12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(0, 53);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(69, 24);
            this.label41.TabIndex = 18;
            this.label41.Text = "&Font:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox7
            // 
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.Location = new System.Drawing.Point(75, 56);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(121, 21);
            this.comboBox7.TabIndex = 19;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(5, 135);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(64, 20);
            this.label42.TabIndex = 22;
            this.label42.Text = "Font &Color:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(0, 98);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(68, 21);
            this.label43.TabIndex = 20;
            this.label43.Text = "&Font Size:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox8
            // 
            this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox8.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16"});
            this.comboBox8.Location = new System.Drawing.Point(75, 98);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(121, 21);
            this.comboBox8.TabIndex = 21;
            // 
            // comboBox9
            // 
            this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox9.Location = new System.Drawing.Point(75, 136);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(121, 21);
            this.comboBox9.TabIndex = 23;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label36);
            this.groupBox10.Controls.Add(this.checkBox5);
            this.groupBox10.Controls.Add(this.checkBox6);
            this.groupBox10.Controls.Add(this.checkBox7);
            this.groupBox10.Controls.Add(this.textBox2);
            this.groupBox10.Controls.Add(this.checkBox8);
            this.groupBox10.Controls.Add(this.label37);
            this.groupBox10.Controls.Add(this.comboBox4);
            this.groupBox10.Controls.Add(this.label38);
            this.groupBox10.Controls.Add(this.label39);
            this.groupBox10.Controls.Add(this.comboBox5);
            this.groupBox10.Controls.Add(this.comboBox6);
            this.groupBox10.Location = new System.Drawing.Point(423, 8);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(204, 240);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "groupBox10";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(5, 19);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(69, 17);
            this.label36.TabIndex = 14;
            this.label36.Text = "Title &Text:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox5
            // 
            this.checkBox5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox5.Location = new System.Drawing.Point(91, 207);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(80, 24);
            this.checkBox5.TabIndex = 27;
            this.checkBox5.Text = "&Strikeout:";
            this.checkBox5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox6
            // 
            this.checkBox6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox6.Location = new System.Drawing.Point(91, 177);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(80, 24);
            this.checkBox6.TabIndex = 26;
            this.checkBox6.Text = "&Underline:";
            this.checkBox6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox7
            // 
            this.checkBox7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox7.Location = new System.Drawing.Point(0, 207);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(64, 24);
            this.checkBox7.TabIndex = 25;
            this.checkBox7.Text = "&Bold:";
            this.checkBox7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(75, 19);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(120, 20);
            this.textBox2.TabIndex = 15;
            this.textBox2.Text = "Axis Title";
            // 
            // checkBox8
            // 
            this.checkBox8.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox8.Location = new System.Drawing.Point(0, 177);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(64, 24);
            this.checkBox8.TabIndex = 24;
            this.checkBox8.Text = "&Italic:";
            this.checkBox8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(0, 53);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(69, 24);
            this.label37.TabIndex = 18;
            this.label37.Text = "&Font:";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.Location = new System.Drawing.Point(75, 56);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(121, 21);
            this.comboBox4.TabIndex = 19;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(5, 135);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(64, 20);
            this.label38.TabIndex = 22;
            this.label38.Text = "Font &Color:";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(0, 98);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(68, 21);
            this.label39.TabIndex = 20;
            this.label39.Text = "&Font Size:";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16"});
            this.comboBox5.Location = new System.Drawing.Point(75, 98);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(121, 21);
            this.comboBox5.TabIndex = 21;
            // 
            // comboBox6
            // 
            this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox6.Location = new System.Drawing.Point(75, 136);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(121, 21);
            this.comboBox6.TabIndex = 23;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label30);
            this.groupBox9.Controls.Add(this.checkBox1);
            this.groupBox9.Controls.Add(this.checkBox2);
            this.groupBox9.Controls.Add(this.checkBox3);
            this.groupBox9.Controls.Add(this.textBox1);
            this.groupBox9.Controls.Add(this.checkBox4);
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Controls.Add(this.comboBox1);
            this.groupBox9.Controls.Add(this.label34);
            this.groupBox9.Controls.Add(this.label35);
            this.groupBox9.Controls.Add(this.comboBox2);
            this.groupBox9.Controls.Add(this.comboBox3);
            this.groupBox9.Location = new System.Drawing.Point(213, 3);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(204, 240);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "groupBox9";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(5, 19);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(69, 17);
            this.label30.TabIndex = 14;
            this.label30.Text = "Title &Text:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox1
            // 
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.Location = new System.Drawing.Point(91, 207);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 24);
            this.checkBox1.TabIndex = 27;
            this.checkBox1.Text = "&Strikeout:";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox2
            // 
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox2.Location = new System.Drawing.Point(91, 177);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 24);
            this.checkBox2.TabIndex = 26;
            this.checkBox2.Text = "&Underline:";
            this.checkBox2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox3
            // 
            this.checkBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox3.Location = new System.Drawing.Point(0, 207);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(64, 24);
            this.checkBox3.TabIndex = 25;
            this.checkBox3.Text = "&Bold:";
            this.checkBox3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(75, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 20);
            this.textBox1.TabIndex = 15;
            this.textBox1.Text = "Axis Title";
            // 
            // checkBox4
            // 
            this.checkBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox4.Location = new System.Drawing.Point(0, 177);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(64, 24);
            this.checkBox4.TabIndex = 24;
            this.checkBox4.Text = "&Italic:";
            this.checkBox4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(0, 53);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(69, 24);
            this.label33.TabIndex = 18;
            this.label33.Text = "&Font:";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(75, 56);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 19;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(5, 135);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(64, 20);
            this.label34.TabIndex = 22;
            this.label34.Text = "Font &Color:";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(0, 98);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(68, 21);
            this.label35.TabIndex = 20;
            this.label35.Text = "&Font Size:";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16"});
            this.comboBox2.Location = new System.Drawing.Point(75, 98);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(121, 21);
            this.comboBox2.TabIndex = 21;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.Location = new System.Drawing.Point(75, 136);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(121, 21);
            this.comboBox3.TabIndex = 23;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Controls.Add(this.AxisStrikeoutCheck);
            this.groupBox8.Controls.Add(this.AxisUnderlineCheck);
            this.groupBox8.Controls.Add(this.AxisBoldCheck);
            this.groupBox8.Controls.Add(this.Title);
            this.groupBox8.Controls.Add(this.ItalicCheck);
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.AxisFont);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.Controls.Add(this.label32);
            this.groupBox8.Controls.Add(this.AxisFontSize);
            this.groupBox8.Controls.Add(this.AxisFontColorCombo);
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(204, 240);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "groupBox8";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(5, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(69, 17);
            this.label24.TabIndex = 14;
            this.label24.Text = "Title &Text:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxisStrikeoutCheck
            // 
            this.AxisStrikeoutCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AxisStrikeoutCheck.Location = new System.Drawing.Point(91, 207);
            this.AxisStrikeoutCheck.Name = "AxisStrikeoutCheck";
            this.AxisStrikeoutCheck.Size = new System.Drawing.Size(80, 24);
            this.AxisStrikeoutCheck.TabIndex = 27;
            this.AxisStrikeoutCheck.Text = "&Strikeout:";
            this.AxisStrikeoutCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxisUnderlineCheck
            // 
            this.AxisUnderlineCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AxisUnderlineCheck.Location = new System.Drawing.Point(91, 177);
            this.AxisUnderlineCheck.Name = "AxisUnderlineCheck";
            this.AxisUnderlineCheck.Size = new System.Drawing.Size(80, 24);
            this.AxisUnderlineCheck.TabIndex = 26;
            this.AxisUnderlineCheck.Text = "&Underline:";
            this.AxisUnderlineCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxisBoldCheck
            // 
            this.AxisBoldCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AxisBoldCheck.Location = new System.Drawing.Point(0, 207);
            this.AxisBoldCheck.Name = "AxisBoldCheck";
            this.AxisBoldCheck.Size = new System.Drawing.Size(64, 24);
            this.AxisBoldCheck.TabIndex = 25;
            this.AxisBoldCheck.Text = "&Bold:";
            this.AxisBoldCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Title
            // 
            this.Title.Location = new System.Drawing.Point(75, 19);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(120, 20);
            this.Title.TabIndex = 15;
            this.Title.Text = "Axis Title";
            // 
            // ItalicCheck
            // 
            this.ItalicCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ItalicCheck.Location = new System.Drawing.Point(0, 177);
            this.ItalicCheck.Name = "ItalicCheck";
            this.ItalicCheck.Size = new System.Drawing.Size(64, 24);
            this.ItalicCheck.TabIndex = 24;
            this.ItalicCheck.Text = "&Italic:";
            this.ItalicCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(0, 53);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(69, 24);
            this.label29.TabIndex = 18;
            this.label29.Text = "&Font:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxisFont
            // 
            this.AxisFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AxisFont.Location = new System.Drawing.Point(75, 56);
            this.AxisFont.Name = "AxisFont";
            this.AxisFont.Size = new System.Drawing.Size(121, 21);
            this.AxisFont.TabIndex = 19;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(5, 135);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(64, 20);
            this.label31.TabIndex = 22;
            this.label31.Text = "Font &Color:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(0, 98);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(68, 21);
            this.label32.TabIndex = 20;
            this.label32.Text = "&Font Size:";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AxisFontSize
            // 
            this.AxisFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AxisFontSize.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16"});
            this.AxisFontSize.Location = new System.Drawing.Point(75, 98);
            this.AxisFontSize.Name = "AxisFontSize";
            this.AxisFontSize.Size = new System.Drawing.Size(121, 21);
            this.AxisFontSize.TabIndex = 21;
            // 
            // AxisFontColorCombo
            // 
            this.AxisFontColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AxisFontColorCombo.Location = new System.Drawing.Point(75, 136);
            this.AxisFontColorCombo.Name = "AxisFontColorCombo";
            this.AxisFontColorCombo.Size = new System.Drawing.Size(121, 21);
            this.AxisFontColorCombo.TabIndex = 23;
            // 
            // tabView
            // 
            this.tabView.Controls.Add(this.chart1);
            this.tabView.Controls.Add(this.groupBox2);
            this.tabView.Controls.Add(this.panel2);
            this.tabView.Location = new System.Drawing.Point(4, 4);
            this.tabView.Name = "tabView";
            this.tabView.Size = new System.Drawing.Size(867, 516);
            this.tabView.TabIndex = 3;
            this.tabView.Text = "View";
            this.tabView.UseVisualStyleBackColor = true;
            // 
            // chart1
            // 
            chartArea2.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea2);
            Legend3.Name = "Legend1";
            this.chart1.Legends.Add(Legend3);
            this.chart1.Location = new System.Drawing.Point(25, 337);
            this.chart1.Name = "chart1";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chart1.Series.Add(series3);
            this.chart1.Size = new System.Drawing.Size(318, 164);
            this.chart1.TabIndex = 32;
            this.chart1.Text = "chart1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BorderDashStyle);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.Gradient);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.HatchStyle);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.BorderSize);
            this.groupBox2.Controls.Add(this.ChartBackColor);
            this.groupBox2.Controls.Add(this.ChartForeColor);
            this.groupBox2.Controls.Add(this.BorderColor);
            this.groupBox2.Controls.Add(this.SkinStyle);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(25, 22);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(299, 300);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Chart\'s\u00A0border skin";
            // 
            // BorderDashStyle
            // 
            this.BorderDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BorderDashStyle.Location = new System.Drawing.Point(148, 29);
            this.BorderDashStyle.Name = "BorderDashStyle";
            this.BorderDashStyle.Size = new System.Drawing.Size(121, 21);
            this.BorderDashStyle.TabIndex = 21;
            this.BorderDashStyle.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 16);
            this.label5.TabIndex = 27;
            this.label5.Text = "&Hatch Style:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Gradient
            // 
            this.Gradient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Gradient.Location = new System.Drawing.Point(148, 212);
            this.Gradient.Name = "Gradient";
            this.Gradient.Size = new System.Drawing.Size(121, 21);
            this.Gradient.TabIndex = 19;
            this.Gradient.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 16);
            this.label6.TabIndex = 28;
            this.label6.Text = "B&order Style:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 215);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 16);
            this.label4.TabIndex = 26;
            this.label4.Text = "&Gradient:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HatchStyle
            // 
            this.HatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HatchStyle.Location = new System.Drawing.Point(148, 244);
            this.HatchStyle.Name = "HatchStyle";
            this.HatchStyle.Size = new System.Drawing.Size(121, 21);
            this.HatchStyle.TabIndex = 20;
            this.HatchStyle.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(136, 16);
            this.label7.TabIndex = 29;
            this.label7.Text = "Bo&rder Color:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 183);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 16);
            this.label3.TabIndex = 25;
            this.label3.Text = "&Back Color:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 16);
            this.label2.TabIndex = 24;
            this.label2.Text = "&Fore Color:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(136, 16);
            this.label8.TabIndex = 30;
            this.label8.Text = "Bor&der Size:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BorderSize
            // 
            this.BorderSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BorderSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.BorderSize.Location = new System.Drawing.Point(148, 93);
            this.BorderSize.Name = "BorderSize";
            this.BorderSize.Size = new System.Drawing.Size(121, 21);
            this.BorderSize.TabIndex = 23;
            this.BorderSize.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // ChartBackColor
            // 
            this.ChartBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChartBackColor.Location = new System.Drawing.Point(148, 180);
            this.ChartBackColor.Name = "ChartBackColor";
            this.ChartBackColor.Size = new System.Drawing.Size(121, 21);
            this.ChartBackColor.TabIndex = 18;
            this.ChartBackColor.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // ChartForeColor
            // 
            this.ChartForeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChartForeColor.Location = new System.Drawing.Point(148, 148);
            this.ChartForeColor.Name = "ChartForeColor";
            this.ChartForeColor.Size = new System.Drawing.Size(121, 21);
            this.ChartForeColor.TabIndex = 17;
            this.ChartForeColor.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // BorderColor
            // 
            this.BorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BorderColor.Location = new System.Drawing.Point(148, 61);
            this.BorderColor.Name = "BorderColor";
            this.BorderColor.Size = new System.Drawing.Size(121, 21);
            this.BorderColor.TabIndex = 22;
            this.BorderColor.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // SkinStyle
            // 
            this.SkinStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SkinStyle.Location = new System.Drawing.Point(148, 121);
            this.SkinStyle.Name = "SkinStyle";
            this.SkinStyle.Size = new System.Drawing.Size(121, 21);
            this.SkinStyle.TabIndex = 10;
            this.SkinStyle.SelectedIndexChanged += new System.EventHandler(this.SkinStyle_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "&Skin Style:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(369, 22);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(292, 288);
            this.panel2.TabIndex = 1;
            // 
            // tabLegend
            // 
            this.tabLegend.Controls.Add(this.groupBox7);
            this.tabLegend.Controls.Add(this.panel3);
            this.tabLegend.Controls.Add(this.groupBox6);
            this.tabLegend.Controls.Add(this.groupBox5);
            this.tabLegend.Controls.Add(this.groupBox4);
            this.tabLegend.Controls.Add(this.groupBox3);
            this.tabLegend.Location = new System.Drawing.Point(4, 4);
            this.tabLegend.Name = "tabLegend";
            this.tabLegend.Size = new System.Drawing.Size(867, 516);
            this.tabLegend.TabIndex = 6;
            this.tabLegend.Text = "Legend";
            this.tabLegend.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(351, 333);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(503, 172);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "groupBox7";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.check2LeginSepLegends);
            this.panel3.Location = new System.Drawing.Point(351, 277);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(496, 50);
            this.panel3.TabIndex = 8;
            // 
            // check2LeginSepLegends
            // 
            this.check2LeginSepLegends.Location = new System.Drawing.Point(93, 8);
            this.check2LeginSepLegends.Name = "check2LeginSepLegends";
            this.check2LeginSepLegends.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.check2LeginSepLegends.Size = new System.Drawing.Size(372, 16);
            this.check2LeginSepLegends.TabIndex = 0;
            this.check2LeginSepLegends.Text = "Seperate the legend into two seperate legends.";
            this.check2LeginSepLegends.CheckedChanged += new System.EventHandler(this.check2LeginSepLegends_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.legTitcb_SeparatorColor);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.legTitcb_Separator);
            this.groupBox6.Controls.Add(this.legTitcb_Color);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.legTittb_Text);
            this.groupBox6.Location = new System.Drawing.Point(8, 333);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(328, 180);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = " Legend\'s title sttings";
            // 
            // legTitcb_SeparatorColor
            // 
            this.legTitcb_SeparatorColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.legTitcb_SeparatorColor.Items.AddRange(new object[] {
            "Black",
            "Blue",
            "Orange",
            "Gray"});
            this.legTitcb_SeparatorColor.Location = new System.Drawing.Point(116, 148);
            this.legTitcb_SeparatorColor.Name = "legTitcb_SeparatorColor";
            this.legTitcb_SeparatorColor.Size = new System.Drawing.Size(142, 21);
            this.legTitcb_SeparatorColor.TabIndex = 16;
            this.legTitcb_SeparatorColor.SelectedIndexChanged += new System.EventHandler(this.legTitcb_SeparatorColor_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(-7, 148);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(112, 24);
            this.label25.TabIndex = 17;
            this.label25.Text = "Separator Color:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // legTitcb_Separator
            // 
            this.legTitcb_Separator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.legTitcb_Separator.Location = new System.Drawing.Point(116, 104);
            this.legTitcb_Separator.Name = "legTitcb_Separator";
            this.legTitcb_Separator.Size = new System.Drawing.Size(142, 21);
            this.legTitcb_Separator.TabIndex = 15;
            this.legTitcb_Separator.SelectedIndexChanged += new System.EventHandler(this.legTitcb_Separator_SelectedIndexChanged);
            // 
            // legTitcb_Color
            // 
            this.legTitcb_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.legTitcb_Color.Items.AddRange(new object[] {
            "Black",
            "Blue",
            "Orange",
            "Gray"});
            this.legTitcb_Color.Location = new System.Drawing.Point(116, 66);
            this.legTitcb_Color.Name = "legTitcb_Color";
            this.legTitcb_Color.Size = new System.Drawing.Size(142, 21);
            this.legTitcb_Color.TabIndex = 10;
            this.legTitcb_Color.SelectedIndexChanged += new System.EventHandler(this.legTitcb_Color_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(25, 66);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 23);
            this.label26.TabIndex = 14;
            this.label26.Text = "Title Color:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(6, 104);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(104, 23);
            this.label27.TabIndex = 12;
            this.label27.Text = "Title Separator:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(25, 28);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 23);
            this.label28.TabIndex = 11;
            this.label28.Text = "Title Text:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // legTittb_Text
            // 
            this.legTittb_Text.Location = new System.Drawing.Point(116, 28);
            this.legTittb_Text.MaxLength = 25;
            this.legTittb_Text.Name = "legTittb_Text";
            this.legTittb_Text.Size = new System.Drawing.Size(142, 20);
            this.legTittb_Text.TabIndex = 9;
            this.legTittb_Text.Text = "Legend";
            this.legTittb_Text.TextChanged += new System.EventHandler(this.legTittb_Text_TextChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.Lenged_cb_Reversed);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.LengedTableStyle);
            this.groupBox5.Controls.Add(this.LengedDisableCheck);
            this.groupBox5.Controls.Add(this.LengedInsideCheck);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.LengedStylePos);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.LengedDocking);
            this.groupBox5.Controls.Add(this.LengedAlignment);
            this.groupBox5.Location = new System.Drawing.Point(602, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(252, 244);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Position";
            // 
            // Lenged_cb_Reversed
            // 
            this.Lenged_cb_Reversed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Lenged_cb_Reversed.Location = new System.Drawing.Point(17, 205);
            this.Lenged_cb_Reversed.Name = "Lenged_cb_Reversed";
            this.Lenged_cb_Reversed.Size = new System.Drawing.Size(113, 16);
            this.Lenged_cb_Reversed.TabIndex = 22;
            this.Lenged_cb_Reversed.Text = "&Reversed:";
            this.Lenged_cb_Reversed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Lenged_cb_Reversed.CheckedChanged += new System.EventHandler(this.LegendPosChange);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(14, 42);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 20);
            this.label20.TabIndex = 21;
            this.label20.Text = "&Table Style:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LengedTableStyle
            // 
            this.LengedTableStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LengedTableStyle.Enabled = false;
            this.LengedTableStyle.Items.AddRange(new object[] {
            "Auto",
            "Wide",
            "Tall"});
            this.LengedTableStyle.Location = new System.Drawing.Point(101, 46);
            this.LengedTableStyle.Name = "LengedTableStyle";
            this.LengedTableStyle.Size = new System.Drawing.Size(121, 21);
            this.LengedTableStyle.TabIndex = 14;
            this.LengedTableStyle.SelectedIndexChanged += new System.EventHandler(this.LegendPosChange);
            // 
            // LengedDisableCheck
            // 
            this.LengedDisableCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LengedDisableCheck.Location = new System.Drawing.Point(17, 175);
            this.LengedDisableCheck.Name = "LengedDisableCheck";
            this.LengedDisableCheck.Size = new System.Drawing.Size(113, 24);
            this.LengedDisableCheck.TabIndex = 20;
            this.LengedDisableCheck.Text = "&Disable Legend:";
            this.LengedDisableCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LengedDisableCheck.CheckedChanged += new System.EventHandler(this.LengedDisableCheck_CheckedChanged);
            // 
            // LengedInsideCheck
            // 
            this.LengedInsideCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LengedInsideCheck.Location = new System.Drawing.Point(0, 145);
            this.LengedInsideCheck.Name = "LengedInsideCheck";
            this.LengedInsideCheck.Size = new System.Drawing.Size(132, 24);
            this.LengedInsideCheck.TabIndex = 19;
            this.LengedInsideCheck.Text = "&Inside Chart Area:";
            this.LengedInsideCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LengedInsideCheck.CheckedChanged += new System.EventHandler(this.LegendPosChange);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(6, 23);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(89, 18);
            this.label21.TabIndex = 12;
            this.label21.Text = "&Style:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LengedStylePos
            // 
            this.LengedStylePos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LengedStylePos.Location = new System.Drawing.Point(101, 19);
            this.LengedStylePos.Name = "LengedStylePos";
            this.LengedStylePos.Size = new System.Drawing.Size(121, 21);
            this.LengedStylePos.TabIndex = 13;
            this.LengedStylePos.SelectedIndexChanged += new System.EventHandler(this.LegendPosChange);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 111);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(78, 21);
            this.label22.TabIndex = 17;
            this.label22.Text = "&Alignment:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(14, 84);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 18);
            this.label23.TabIndex = 15;
            this.label23.Text = "&Docking:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LengedDocking
            // 
            this.LengedDocking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LengedDocking.Location = new System.Drawing.Point(101, 84);
            this.LengedDocking.Name = "LengedDocking";
            this.LengedDocking.Size = new System.Drawing.Size(121, 21);
            this.LengedDocking.TabIndex = 16;
            this.LengedDocking.SelectedIndexChanged += new System.EventHandler(this.LegendPosChange);
            // 
            // LengedAlignment
            // 
            this.LengedAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LengedAlignment.Location = new System.Drawing.Point(101, 111);
            this.LengedAlignment.Name = "LengedAlignment";
            this.LengedAlignment.Size = new System.Drawing.Size(121, 21);
            this.LengedAlignment.TabIndex = 18;
            this.LengedAlignment.SelectedIndexChanged += new System.EventHandler(this.LegendPosChange);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.LegendStrikeoutCheck);
            this.groupBox4.Controls.Add(this.LegendUnderlineCheck);
            this.groupBox4.Controls.Add(this.LegendBoldCheck);
            this.groupBox4.Controls.Add(this.LegendItalicCheck);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.LegendFonts);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.LegendFontSize);
            this.groupBox4.Controls.Add(this.LegendFontColor);
            this.groupBox4.Location = new System.Drawing.Point(351, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(245, 244);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Font";
            // 
            // LegendStrikeoutCheck
            // 
            this.LegendStrikeoutCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendStrikeoutCheck.Location = new System.Drawing.Point(17, 219);
            this.LegendStrikeoutCheck.Name = "LegendStrikeoutCheck";
            this.LegendStrikeoutCheck.Size = new System.Drawing.Size(89, 17);
            this.LegendStrikeoutCheck.TabIndex = 19;
            this.LegendStrikeoutCheck.Text = "&Strikeout:";
            this.LegendStrikeoutCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendStrikeoutCheck.CheckedChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // LegendUnderlineCheck
            // 
            this.LegendUnderlineCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendUnderlineCheck.Location = new System.Drawing.Point(4, 187);
            this.LegendUnderlineCheck.Name = "LegendUnderlineCheck";
            this.LegendUnderlineCheck.Size = new System.Drawing.Size(102, 26);
            this.LegendUnderlineCheck.TabIndex = 18;
            this.LegendUnderlineCheck.Text = "&Underline:";
            this.LegendUnderlineCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendUnderlineCheck.CheckedChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // LegendBoldCheck
            // 
            this.LegendBoldCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendBoldCheck.Location = new System.Drawing.Point(20, 155);
            this.LegendBoldCheck.Name = "LegendBoldCheck";
            this.LegendBoldCheck.Size = new System.Drawing.Size(86, 26);
            this.LegendBoldCheck.TabIndex = 17;
            this.LegendBoldCheck.Text = "&Bold:";
            this.LegendBoldCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendBoldCheck.CheckedChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // LegendItalicCheck
            // 
            this.LegendItalicCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendItalicCheck.Location = new System.Drawing.Point(17, 123);
            this.LegendItalicCheck.Name = "LegendItalicCheck";
            this.LegendItalicCheck.Size = new System.Drawing.Size(89, 26);
            this.LegendItalicCheck.TabIndex = 16;
            this.LegendItalicCheck.Text = "&Italic:";
            this.LegendItalicCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LegendItalicCheck.CheckedChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(14, 26);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(75, 18);
            this.label17.TabIndex = 10;
            this.label17.Text = "&Font:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LegendFonts
            // 
            this.LegendFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendFonts.Location = new System.Drawing.Point(93, 23);
            this.LegendFonts.Name = "LegendFonts";
            this.LegendFonts.Size = new System.Drawing.Size(121, 21);
            this.LegendFonts.TabIndex = 11;
            this.LegendFonts.SelectedIndexChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(17, 91);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 21);
            this.label18.TabIndex = 14;
            this.label18.Text = "Font &Color:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(17, 59);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 21);
            this.label19.TabIndex = 12;
            this.label19.Text = "Font &Size:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LegendFontSize
            // 
            this.LegendFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendFontSize.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "16"});
            this.LegendFontSize.Location = new System.Drawing.Point(93, 59);
            this.LegendFontSize.Name = "LegendFontSize";
            this.LegendFontSize.Size = new System.Drawing.Size(121, 21);
            this.LegendFontSize.TabIndex = 13;
            this.LegendFontSize.SelectedIndexChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // LegendFontColor
            // 
            this.LegendFontColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendFontColor.Location = new System.Drawing.Point(93, 91);
            this.LegendFontColor.Name = "LegendFontColor";
            this.LegendFontColor.Size = new System.Drawing.Size(121, 21);
            this.LegendFontColor.TabIndex = 15;
            this.LegendFontColor.SelectedIndexChanged += new System.EventHandler(this.FontLegenChange);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.LegendBorderDashStyle);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.LegendGradient);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.LegendHatchStyle);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.LegendShadowOffset);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.LegendBorderSize);
            this.groupBox3.Controls.Add(this.LegendBackColor);
            this.groupBox3.Controls.Add(this.LegendChartForeColor);
            this.groupBox3.Controls.Add(this.LegendBorderColor);
            this.groupBox3.Location = new System.Drawing.Point(8, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(328, 307);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Aappearance of the legend.";
            // 
            // LegendBorderDashStyle
            // 
            this.LegendBorderDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendBorderDashStyle.Location = new System.Drawing.Point(182, 191);
            this.LegendBorderDashStyle.Name = "LegendBorderDashStyle";
            this.LegendBorderDashStyle.Size = new System.Drawing.Size(121, 21);
            this.LegendBorderDashStyle.TabIndex = 25;
            this.LegendBorderDashStyle.SelectedIndexChanged += new System.EventHandler(this.LegendBorderDashStyle_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(26, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(156, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "&Hatch Style:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LegendGradient
            // 
            this.LegendGradient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendGradient.Location = new System.Drawing.Point(182, 55);
            this.LegendGradient.Name = "LegendGradient";
            this.LegendGradient.Size = new System.Drawing.Size(121, 21);
            this.LegendGradient.TabIndex = 21;
            this.LegendGradient.SelectedIndexChanged += new System.EventHandler(this.LegendGradient_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(26, 199);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(156, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "&Border Style:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(26, 63);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(156, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "&Gradient:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LegendHatchStyle
            // 
            this.LegendHatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendHatchStyle.Location = new System.Drawing.Point(182, 87);
            this.LegendHatchStyle.Name = "LegendHatchStyle";
            this.LegendHatchStyle.Size = new System.Drawing.Size(121, 21);
            this.LegendHatchStyle.TabIndex = 23;
            this.LegendHatchStyle.SelectedIndexChanged += new System.EventHandler(this.LegendHatchStyle_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(26, 167);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(156, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "B&order Color:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(25, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(156, 19);
            this.label13.TabIndex = 18;
            this.label13.Text = "&Back Color:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LegendShadowOffset
            // 
            this.LegendShadowOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendShadowOffset.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.LegendShadowOffset.Location = new System.Drawing.Point(182, 263);
            this.LegendShadowOffset.Name = "LegendShadowOffset";
            this.LegendShadowOffset.Size = new System.Drawing.Size(121, 21);
            this.LegendShadowOffset.TabIndex = 31;
            this.LegendShadowOffset.SelectedIndexChanged += new System.EventHandler(this.LegendShadowOffset_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(26, 268);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(156, 13);
            this.label14.TabIndex = 30;
            this.label14.Text = "Shadow &Offset:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(26, 119);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(156, 19);
            this.label15.TabIndex = 16;
            this.label15.Text = "&Secondary Back Color:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(26, 231);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(156, 13);
            this.label16.TabIndex = 28;
            this.label16.Text = "Bo&rder Size:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LegendBorderSize
            // 
            this.LegendBorderSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendBorderSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.LegendBorderSize.Location = new System.Drawing.Point(182, 223);
            this.LegendBorderSize.Name = "LegendBorderSize";
            this.LegendBorderSize.Size = new System.Drawing.Size(121, 21);
            this.LegendBorderSize.TabIndex = 29;
            this.LegendBorderSize.SelectedIndexChanged += new System.EventHandler(this.LegendBorderSize_SelectedIndexChanged);
            // 
            // LegendBackColor
            // 
            this.LegendBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendBackColor.Items.AddRange(new object[] {
            "Transparent",
            "White",
            "Blue",
            "Red",
            "Green",
            "Yellow",
            "Maroon",
            "Gray",
            "Gainsboro"});
            this.LegendBackColor.Location = new System.Drawing.Point(182, 23);
            this.LegendBackColor.Name = "LegendBackColor";
            this.LegendBackColor.Size = new System.Drawing.Size(121, 21);
            this.LegendBackColor.TabIndex = 19;
            this.LegendBackColor.SelectedIndexChanged += new System.EventHandler(this.LegendBackColor_SelectedIndexChanged);
            // 
            // LegendChartForeColor
            // 
            this.LegendChartForeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendChartForeColor.Items.AddRange(new object[] {
            "Transparent",
            "White",
            "Blue",
            "Red",
            "Green",
            "Yellow",
            "Maroon",
            "Gray",
            "Gainsboro"});
            this.LegendChartForeColor.Location = new System.Drawing.Point(182, 119);
            this.LegendChartForeColor.Name = "LegendChartForeColor";
            this.LegendChartForeColor.Size = new System.Drawing.Size(121, 21);
            this.LegendChartForeColor.TabIndex = 17;
            this.LegendChartForeColor.SelectedIndexChanged += new System.EventHandler(this.LegendChartForeColor_SelectedIndexChanged);
            // 
            // LegendBorderColor
            // 
            this.LegendBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendBorderColor.Items.AddRange(new object[] {
            "Transparent",
            "Black",
            "White",
            "Blue",
            "Red",
            "Green",
            "Yellow",
            "Maroon",
            "Gray",
            "Gainsboro"});
            this.LegendBorderColor.Location = new System.Drawing.Point(182, 159);
            this.LegendBorderColor.Name = "LegendBorderColor";
            this.LegendBorderColor.Size = new System.Drawing.Size(121, 21);
            this.LegendBorderColor.TabIndex = 27;
            this.LegendBorderColor.SelectedIndexChanged += new System.EventHandler(this.LegendBorderColor_SelectedIndexChanged);
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.propertyGrid1);
            this.tabAdvanced.Location = new System.Drawing.Point(4, 4);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Size = new System.Drawing.Size(867, 516);
            this.tabAdvanced.TabIndex = 5;
            this.tabAdvanced.Text = "Advanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(867, 516);
            this.propertyGrid1.TabIndex = 4;
            // 
            // ChartSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 542);
            this.Controls.Add(this.Pages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ChartSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chart";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Pages.ResumeLayout(false);
            this.tabType.ResumeLayout(false);
            this.tabSubChartTypess.ResumeLayout(false);
            this.tab2DCharts.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabHydro.ResumeLayout(false);
            this.tabArea.ResumeLayout(false);
            this.tabBar.ResumeLayout(false);
            this.tabLines.ResumeLayout(false);
            this.tabPI.ResumeLayout(false);
            this.tabPoints.ResumeLayout(false);
            this.tabOthers.ResumeLayout(false);
            this.tsb3DCharts.ResumeLayout(false);
            this.tsb3DCharts.PerformLayout();
            this.tabData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabAsxes.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabLegend.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// True when the current skin style's name contains "Frame". It decides whether the fill
        /// options apply and whether the border goes on the skin or on the chart's own borderline.
        /// </summary>
        bool IsFrameStyle()
        {
            bool result = CHART.BorderSkin.SkinStyle.ToString().
                IndexOf("Frame") != -1;
            return result;
        }

        /// <summary>
        /// Shared handler for all eight border-group combos (style, dash style, border colour,
        /// size, fore colour, back colour, gradient, hatch), so a change in any of them reapplies
        /// the whole group.
        /// </summary>
        private void SkinStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initialising == true)
                return;

            CHART.BorderSkin.SkinStyle = (BorderSkinStyle)Enum.Parse(typeof(BorderSkinStyle), SkinStyle.SelectedItem.ToString());
            // Hands the edited skin object to the preview chart.
            chart1.BorderSkin = CHART.BorderSkin;
            // Fill options only matter for Frame styles, so they are disabled for the others.
            ChartForeColor.Enabled = IsFrameStyle();
            ChartBackColor.Enabled = IsFrameStyle();
            Gradient.Enabled = IsFrameStyle();
            HatchStyle.Enabled = IsFrameStyle();
            // Fill settings are applied first, then border settings, which depend on IsFrameStyle
            // for the style just assigned.
            SkinItems_Changed(sender, e);
            Border_Changed(sender, e);
        }

        /// <summary>
        /// Copies the fill selections onto the border skin. The Fore Color combo feeds
        /// BackSecondaryColor, the colour a gradient blends toward.
        /// </summary>
        private void SkinItems_Changed(object sender, System.EventArgs e)
        {
            if (initialising == true)
                return;

            CHART.BorderSkin.BackSecondaryColor =
                System.Drawing.Color.FromName(ChartForeColor.SelectedItem.
                ToString());
            CHART.BorderSkin.BackColor =
                System.Drawing.Color.FromName(ChartBackColor.SelectedItem.
                ToString());
            CHART.BorderSkin.BackGradientStyle = (GradientStyle)Enum.Parse(typeof(GradientStyle), Gradient.SelectedItem.ToString());
            // Gradient and hatch are kept mutually exclusive: a gradient other than None forces
            // the hatch list to index 0, and a hatch other than None forces the gradient list
            // back. Both combos are wired to SkinStyle_SelectedIndexChanged, so changing the index
            // re-enters it once, and the nested pass sets the same index again, which raises no
            // further event.
            if (CHART.BorderSkin.BackGradientStyle != GradientStyle.None)
                HatchStyle.SelectedIndex = 0;
            CHART.BorderSkin.BackHatchStyle = (ChartHatchStyle)Enum.Parse(typeof(ChartHatchStyle), HatchStyle.SelectedItem.ToString());
            if (CHART.BorderSkin.BackHatchStyle != ChartHatchStyle.None)
                Gradient.SelectedIndex = 0;
        }

        /// <summary>
        /// Puts dash style, colour and width in one of two places: the border skin for Frame
        /// styles, the chart's borderline otherwise. Both are reset first so switching between
        /// kinds leaves no old border behind. Example: size "3" with a Frame style gives
        /// BorderSkin.BorderWidth 3 and BorderlineWidth 1.
        /// </summary>
        private void Border_Changed(object sender, System.EventArgs e)
        {

            // Parsed before the reset, so an unknown name makes Enum.Parse throw before the chart
            // is touched.
            ChartDashStyle edt = (ChartDashStyle)Enum.Parse(typeof(ChartDashStyle), BorderDashStyle.SelectedItem.ToString());
            // First reset the previous values
            CHART.BorderSkin.BorderDashStyle = ChartDashStyle.NotSet;
            CHART.BorderSkin.BorderColor = Color.Empty;
            CHART.BorderSkin.BorderWidth = 1;

            CHART.BorderlineDashStyle = ChartDashStyle.NotSet;
            CHART.BorderlineColor = Color.Empty;
            CHART.BorderlineWidth = 1;

            if (IsFrameStyle() == true)
            {
                CHART.BorderSkin.BorderDashStyle = edt;
                CHART.BorderSkin.BorderColor =
                    Color.FromName(BorderColor.SelectedItem.ToString());
                CHART.BorderSkin.BorderWidth =
                    int.Parse(BorderSize.SelectedItem.ToString());
            }
            else
            {
                CHART.BorderlineDashStyle = edt;
                CHART.BorderlineColor =
                    Color.FromName(BorderColor.SelectedItem.ToString());
                CHART.BorderlineWidth =
                    int.Parse(BorderSize.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// Each legend handler applies one control to CHART.Legends[0] only; a legend added by
        /// check2LeginSepLegends is not updated by them.
        /// </summary>
        private void LegendBackColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LegendBackColor.SelectedItem != null)
                (CHART.Legends)[0].BackColor = Color.FromName(LegendBackColor.SelectedItem.ToString());
        }

        private void LegendGradient_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LegendGradient.SelectedItem != null)
                (CHART.Legends)[0].BackGradientStyle =
                    (GradientStyle)Enum.Parse(typeof(GradientStyle), LegendGradient.SelectedItem.ToString());
        }

        /// <summary>
        /// A hatch other than None resets the gradient list to index 0, which runs
        /// LegendGradient_SelectedIndexChanged and writes that value to the legend.
        /// </summary>
        private void LegendHatchStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LegendHatchStyle.SelectedItem == null)
                return;

            (CHART.Legends)[0].BackHatchStyle =
                (ChartHatchStyle)Enum.Parse(
                typeof(ChartHatchStyle), LegendHatchStyle.
                SelectedItem.ToString());
            if ((CHART.Legends)[0].BackHatchStyle != ChartHatchStyle.None)
                LegendGradient.SelectedIndex = 0;
        }

        /// <summary>
        /// The selection becomes the legend's BackSecondaryColor, matching the "Secondary Back
        /// Color" label beside it.
        /// </summary>
        private void LegendChartForeColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LegendChartForeColor.SelectedItem == null)
                return;

            (CHART.Legends)[0].BackSecondaryColor =
                Color.FromName(LegendChartForeColor.SelectedItem.
                ToString());
        }

        private void LegendBorderColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            (CHART.Legends)[0].BorderColor =
                Color.FromName(LegendBorderColor.SelectedItem.ToString());
        }

        private void LegendBorderDashStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LegendBorderDashStyle.SelectedItem == null)
                return;

            (CHART.Legends)[0].BorderDashStyle =
                (ChartDashStyle)Enum.Parse(typeof(ChartDashStyle), LegendBorderDashStyle.SelectedItem.ToString());
        }

        /// <summary>
        /// Items run from "1" to "5" and are parsed straight into the border width.
        /// </summary>
        private void LegendBorderSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            (CHART.Legends)[0].BorderWidth =
                int.Parse(LegendBorderSize.SelectedItem.ToString());
        }

        /// <summary>
        /// Items run from "0" to "5"; an offset of 0 draws no shadow.
        /// </summary>
        private void LegendShadowOffset_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LegendShadowOffset.SelectedItem == null)
                return;
            (CHART.Legends)[0].ShadowOffset =
                int.Parse(LegendShadowOffset.SelectedItem.ToString());
        }

        /// <summary>
        /// Font is immutable, so every font control rebuilds the whole legend font. Italic starts
        /// the flag set and the other styles are OR-ed in; for example, Italic plus Underline gives
        /// Italic | Underline.
        /// </summary>
        private void FontLegenChange(object sender, System.EventArgs e)
        {
            System.Drawing.FontStyle edt = System.Drawing.FontStyle.Regular;
            if (LegendItalicCheck.Checked == true)
                edt = System.Drawing.FontStyle.Italic;

            if (LegendBoldCheck.Checked == true)
                edt |= System.Drawing.FontStyle.Bold;

            if (LegendUnderlineCheck.Checked == true)
                edt |= System.Drawing.FontStyle.Underline;

            if (LegendStrikeoutCheck.Checked == true)
                edt |= System.Drawing.FontStyle.Strikeout;
            // Needs both a family and a size; without them only the colour below is applied.
            if (LegendFonts.SelectedIndex >= 0 & LegendFontSize.SelectedIndex >= 0)
            {
                string FontStyle = LegendFonts.SelectedItem.ToString();
                float FontSize = float.Parse(LegendFontSize.SelectedItem.ToString());
                // The Font constructor throws when a family cannot be used with the requested
                // style. The fallback keeps the size and style but uses Arial.
                try
                {
                    (CHART.Legends)[0].Font = new Font(FontStyle, FontSize, edt);
                }
                catch
                {
                    (CHART.Legends)[0].Font = new Font("Arial", FontSize, edt);
                }
            }
            if (LegendFontColor.SelectedIndex >= 0)
            {
                (CHART.Legends)[0].ForeColor = Color.FromName(LegendFontColor.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Shared by the style, docking, alignment, table-style, inside-area and reversed controls.
        /// Each call reapplies all of them to the first legend.
        /// </summary>
        private void LegendPosChange(object sender, System.EventArgs e)
        {
            // Skips calls made before Form1_Load has bound CHART.
            if (CHART == null)
                return;

            // Inside means placed in the first chart area by name; an empty string moves the
            // legend back outside.
            if (LengedInsideCheck.Checked == true)
                (CHART.Legends)[0].InsideChartArea = (CHART.ChartAreas)[0].Name;
            else
                (CHART.Legends)[0].InsideChartArea = "";

            (CHART.Legends)[0].Enabled = !LengedDisableCheck.Checked;

            // Table style only applies to the Table legend style; LengedStylePos must have a
            // selection here.
            if (LengedStylePos.SelectedItem.ToString() == "Table" && LengedDisableCheck.Checked == false)
                LengedTableStyle.Enabled = true;
            else
                LengedTableStyle.Enabled = false;

            if (LengedTableStyle.SelectedIndex >= 0)
                (CHART.Legends)[0].TableStyle =
                    (LegendTableStyle)Enum.Parse(typeof(LegendTableStyle), LengedTableStyle.SelectedItem.ToString());

            if (LengedStylePos.SelectedIndex >= 0)
                (CHART.Legends)[0].LegendStyle =
                    (LegendStyle)Enum.Parse(typeof(LegendStyle), LengedStylePos.SelectedItem.ToString());

            if (LengedDocking.SelectedIndex >= 0)
                (CHART.Legends)[0].Docking =
                    (Docking)Enum.Parse(typeof(Docking), LengedDocking.SelectedItem.ToString());

            if (LengedAlignment.SelectedIndex >= 0)
                (CHART.Legends)[0].Alignment =
                    (StringAlignment)Enum.Parse(typeof(StringAlignment),
                    LengedAlignment.SelectedItem.ToString());

            // Reversed lists legend items in reverse series order.
            if (Lenged_cb_Reversed.Checked == true)
                (CHART.Legends)[0].LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
            else
                (CHART.Legends)[0].LegendItemOrder = LegendItemOrder.SameAsSeriesOrder;


        }

        /// <summary>
        /// Enables or disables all position controls, including the table-style list.
        /// LegendPosChange then runs last and disables the table-style list again unless the style
        /// is Table, so that call must stay after the toggling.
        /// </summary>
        private void LengedDisableCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if (LengedDisableCheck.Checked == false)
            {
                LengedAlignment.Enabled = true;
                LengedDocking.Enabled = true;
                LengedTableStyle.Enabled = true;
                LengedStylePos.Enabled = true;
                LengedInsideCheck.Enabled = true;
                Lenged_cb_Reversed.Enabled = true;
            }
            else
            {
                LengedAlignment.Enabled = false;
                LengedDocking.Enabled = false;
                LengedTableStyle.Enabled = false;
                LengedStylePos.Enabled = false;
                LengedInsideCheck.Enabled = false;
                Lenged_cb_Reversed.Enabled = false;
            }
            LegendPosChange(sender, e);
        }

        /// <summary>
        /// An empty title disables the title colour and separator controls; the text box accepts at
        /// most 25 characters.
        /// </summary>
        private void legTittb_Text_TextChanged(object sender, System.EventArgs e)
        {
            string title = legTittb_Text.Text;
            (CHART.Legends)[0].Title = title;
            if (title == string.Empty)
            {
                legTitcb_Separator.Enabled = false;
                legTitcb_SeparatorColor.Enabled = false;
                legTitcb_Color.Enabled = false;
            }
            else
            {
                legTitcb_Separator.Enabled = true;
                legTitcb_SeparatorColor.Enabled = true;
                legTitcb_Color.Enabled = true;
            }
        }

        private void legTitcb_Color_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            (CHART.Legends)[0].TitleForeColor =
                Color.FromName(legTitcb_Color.SelectedItem.ToString());
        }

        private void legTitcb_SeparatorColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            (CHART.Legends)[0].TitleSeparatorColor =
                Color.FromName(legTitcb_SeparatorColor.SelectedItem.
                ToString());
        }

        private void legTitcb_Separator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            (CHART.Legends)[0].TitleSeparator =
                (LegendSeparatorStyle)Enum.Parse(typeof(LegendSeparatorStyle), legTitcb_Separator.SelectedItem.ToString());

            // A separator colour means nothing with None, so its list is disabled.
            if (legTitcb_Separator.SelectedItem.ToString() == "None")
            {
                legTitcb_SeparatorColor.Enabled = false;
            }
            else
                legTitcb_SeparatorColor.Enabled = true;
        }

        /// <summary>
        /// Checking adds a legend named "Second" with a white background at alpha 220 and the first
        /// legend's font. When there are at least two series, it moves Series[1] onto that legend
        /// and docks both legends inside the first chart area. Unchecking removes it and returns
        /// Series[1] to the first legend.
        /// </summary>
        private void check2LeginSepLegends_CheckedChanged(object sender, System.EventArgs e)
        {
            if (check2LeginSepLegends.Checked == true)
            {
                Legend seconLegend = new Legend("Second");
                seconLegend.BackColor = Color.FromArgb(220, 255, 255, 255);
                seconLegend.BorderColor = Color.Gray;
                seconLegend.Font = (CHART.Legends)[0].Font;
                CHART.Legends.Add(seconLegend);
                // With a single series the new legend is still added but receives no series.
                if (CHART.Series.Count > 1)
                {
                    CHART.Series[1].Legend = "Second";
                    (CHART.Legends)[0].IsDockedInsideChartArea = true;
                    (CHART.Legends)[0].DockedToChartArea = (CHART.ChartAreas)[0].Name;
                    seconLegend.IsDockedInsideChartArea = true;
                    seconLegend.DockedToChartArea = (CHART.ChartAreas)[0].Name;
                }
            }
            else
            {
                // Found by the same name "Second" used when it was added.
                Legend seconLegend = CHART.Legends["Second"];
                CHART.Legends.Remove(seconLegend);
                if (CHART.Series.Count > 1)
                {
                    CHART.Series[1].Legend = (CHART.Legends)[0].Name;
                    (CHART.Legends)[0].IsDockedInsideChartArea = false;
                    (CHART.Legends)[0].DockedToChartArea = "";
                }
            }
        }

    }
}
