/*
 * Hosts a tabbed table editor. Each tab page holds one DataViewer as its first control and keeps
 * the file's full path in its Tag. Opening a file, from the dialog or through loadfile, builds a
 * new tab and then enables the save and close menu items. The File, Edit and Columns handlers all
 * act on the selected tab by casting its first control to DataViewer. Saving writes back to the
 * path in Tag, so Save as changes Tag before it saves.
 */
namespace NORRARIO
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using norrario;

     public class TableEDITOR : Form
    {
        private DataViewer currentEditor;
        private TabControl mainTab;
        private StatusBar mainStatusBar;
        private StatusBarPanel encodingPanel;
        private StatusBarPanel positionPanel;
        private StatusBarPanel modePanel;
        private MainMenu mainMenu;
        private MenuItem fileMenuItem;
        private MenuItem openMenuItem;
        private MenuItem menuItem2;
        private MenuItem saveMenuItem;
        private MenuItem saveAsMenuItem;
        private MenuItem saveAllMenuItem;
        private MenuItem menuItem5;
        private MenuItem closeMenuItem;
        private MenuItem closeAllMenuItem;
        private MenuItem menuItem7;
        private MenuItem exitMenuItem;
        private MenuItem editMenuItem;
        private MenuItem menuItem11;
        private MenuItem menuItem12;
        private MenuItem menuItem13;
        private FontDialog fontDialog1;
        private MenuItem menuColumns;
        private MenuItem menuAddCol;
        private MenuItem menuViewCols;
        private MenuItem menuCopy;
        private MenuItem menuCut;
        private MenuItem menuPaste;
        private MenuItem menuItem1;
        private MenuItem menuItem8;
        private MenuItem menuItem3;
        private MenuItem menuFindReplace;
        private ImageList imageList;
        private IContainer components;


        private Hashtable openedFiles = new Hashtable();
        private string PythonPath ;

        public TableEDITOR()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableEDITOR));
            this.mainTab = new System.Windows.Forms.TabControl();
            this.mainStatusBar = new System.Windows.Forms.StatusBar();
            this.encodingPanel = new System.Windows.Forms.StatusBarPanel();
            this.positionPanel = new System.Windows.Forms.StatusBarPanel();
            this.modePanel = new System.Windows.Forms.StatusBarPanel();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.fileMenuItem = new System.Windows.Forms.MenuItem();
            this.openMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.saveMenuItem = new System.Windows.Forms.MenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
            this.saveAllMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.closeMenuItem = new System.Windows.Forms.MenuItem();
            this.closeAllMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.editMenuItem = new System.Windows.Forms.MenuItem();
            this.menuCopy = new System.Windows.Forms.MenuItem();
            this.menuCut = new System.Windows.Forms.MenuItem();
            this.menuPaste = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuFindReplace = new System.Windows.Forms.MenuItem();
            this.menuColumns = new System.Windows.Forms.MenuItem();
            this.menuAddCol = new System.Windows.Forms.MenuItem();
            this.menuViewCols = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.encodingPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modePanel)).BeginInit();
            this.SuspendLayout();
            this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTab.Location = new System.Drawing.Point(0, 0);
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            this.mainTab.Size = new System.Drawing.Size(668, 295);
            this.mainTab.TabIndex = 2;
            this.mainStatusBar.Location = new System.Drawing.Point(0, 295);
            this.mainStatusBar.Name = "mainStatusBar";
            this.mainStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.encodingPanel,
            this.positionPanel,
            this.modePanel});
            this.mainStatusBar.ShowPanels = true;
            this.mainStatusBar.Size = new System.Drawing.Size(668, 22);
            this.mainStatusBar.SizingGrip = false;
            this.mainStatusBar.TabIndex = 3;
            this.mainStatusBar.Text = "statusBar1";
            this.encodingPanel.Name = "encodingPanel";
            this.encodingPanel.Width = 160;
            this.positionPanel.Name = "positionPanel";
            this.positionPanel.Width = 160;
            this.modePanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.modePanel.Name = "modePanel";
            this.modePanel.Width = 348;
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.menuColumns,
            this.menuItem11});
            this.fileMenuItem.Index = 0;
            this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.openMenuItem,
            this.menuItem2,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.saveAllMenuItem,
            this.menuItem5,
            this.closeMenuItem,
            this.closeAllMenuItem,
            this.menuItem7,
            this.exitMenuItem});
            this.fileMenuItem.Text = "&File";
            this.fileMenuItem.Popup += new System.EventHandler(this.fileMenuItem_Popup);
            this.openMenuItem.Index = 0;
            this.openMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.openMenuItem.Text = "Open ...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            this.saveMenuItem.Enabled = false;
            this.saveMenuItem.Index = 2;
            this.saveMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            this.saveAsMenuItem.Enabled = false;
            this.saveAsMenuItem.Index = 3;
            this.saveAsMenuItem.Text = "Save &as ...";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            this.saveAllMenuItem.Enabled = false;
            this.saveAllMenuItem.Index = 4;
            this.saveAllMenuItem.Text = "Save all";
            this.saveAllMenuItem.Click += new System.EventHandler(this.saveAllMenuItem_Click);
            this.menuItem5.Index = 5;
            this.menuItem5.Text = "-";
            this.closeMenuItem.Enabled = false;
            this.closeMenuItem.Index = 6;
            this.closeMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
            this.closeMenuItem.Text = "Close";
            this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
            this.closeAllMenuItem.Enabled = false;
            this.closeAllMenuItem.Index = 7;
            this.closeAllMenuItem.Text = "Close a&ll";
            this.closeAllMenuItem.Click += new System.EventHandler(this.closeAllMenuItem_Click);
            this.menuItem7.Index = 8;
            this.menuItem7.Text = "-";
            this.exitMenuItem.Index = 9;
            this.exitMenuItem.Text = "Exit Table Editor";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            this.editMenuItem.Index = 1;
            this.editMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCopy,
            this.menuCut,
            this.menuPaste,
            this.menuItem8,
            this.menuItem1,
            this.menuItem3,
            this.menuFindReplace});
            this.editMenuItem.Text = "&Edit";
            this.menuCopy.Index = 0;
            this.menuCopy.Text = "Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            this.menuCut.Index = 1;
            this.menuCut.Text = "Cut";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            this.menuPaste.Index = 2;
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            this.menuItem8.Index = 3;
            this.menuItem8.Text = "-";
            this.menuItem1.Index = 4;
            this.menuItem1.Text = "Select all";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            this.menuItem3.Index = 5;
            this.menuItem3.Text = "-";
            this.menuFindReplace.Index = 6;
            this.menuFindReplace.Text = "Find and Replace";
            this.menuFindReplace.Click += new System.EventHandler(this.menuFindReplace_Click);
            this.menuColumns.Index = 2;
            this.menuColumns.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuAddCol,
            this.menuViewCols});
            this.menuColumns.Text = "Columns";
            this.menuColumns.Click += new System.EventHandler(this.menuItem4_Click);
            this.menuAddCol.Index = 0;
            this.menuAddCol.Text = "Add Column";
            this.menuAddCol.Click += new System.EventHandler(this.menuAddCol_Click);
            this.menuViewCols.Index = 1;
            this.menuViewCols.Text = "View Columns";
            this.menuViewCols.Click += new System.EventHandler(this.menuItem6_Click);
            this.menuItem11.Index = 3;
            this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem12,
            this.menuItem13});
            this.menuItem11.Text = "Help";
            this.menuItem12.Index = 0;
            this.menuItem12.Text = "Help";
            this.menuItem13.Index = 1;
            this.menuItem13.Text = "About";
            this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
            this.imageList.Images.AddStrip(new System.Drawing.Bitmap(16 * 10, 16));
            this.imageList.TransparentColor = System.Drawing.Color.White;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "save.png");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "Copy161.png");
            this.imageList.Images.SetKeyName(5, "Paste16.png");
            this.imageList.Images.SetKeyName(6, "saveall.png");
            this.imageList.Images.SetKeyName(7, "Icons.16x16.UndoIcon.png");
            this.imageList.Images.SetKeyName(8, "Icons.16x16.RedoIcon.png");
            this.imageList.Images.SetKeyName(9, "Icons.16x16.RunProgramIcon.png");
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(668, 317);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.mainStatusBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Menu = this.mainMenu;
            this.Name = "TableEDITOR";
            this.Text = "Table Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.encodingPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modePanel)).EndInit();
            this.ResumeLayout(false);

        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            this.DoClose();
        }

        /// <summary>
        /// Disposes the form directly rather than closing it, so every tab and its DataViewer are
        /// disposed with it.
        /// </summary>
        private void DoClose()
        {
                base.Dispose();
        }

        private void Open()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // A cancelled dialog changes nothing. The dialog has no filter, so any file can be
            // picked.
            if (DialogResult.OK == dialog.ShowDialog(this))
            {
                string item = dialog.FileName;
                    this.OpenNewEditor(item);
                // These menu items start disabled and are turned on after an open, and closing
                // tabs leaves them enabled.
                this.saveMenuItem.Enabled = true;
                this.saveAsMenuItem.Enabled = true;
                this.saveAllMenuItem.Enabled = true;
                this.closeMenuItem.Enabled = true;
                this.closeAllMenuItem.Enabled = true;
            }
        }

        public void Open(string filename)
        {
         
            // Names of four characters or fewer are skipped without notice, and a null name throws
            // here.
            if (filename.Length > 4)
            {
                    this.OpenNewEditor(filename);
                this.saveMenuItem.Enabled = true;
                this.saveAsMenuItem.Enabled = true;
                this.saveAllMenuItem.Enabled = true;
                this.closeMenuItem.Enabled = true;
                this.closeAllMenuItem.Enabled = true;
 
              }
        }

        private void OpenNewEditor(string filename)
        {
           // Every call builds a new tab, even for a file already open in another tab.
           DataViewer ed = new DataViewer();
            TabPage newTab = new TabPage(System.IO.Path.GetFileName(filename));
            newTab.Tag = filename;
            newTab.Controls.Add(ed);
            ed.Dock = DockStyle.Fill;
            this.mainTab.TabPages.Add(newTab);
            // The tab is added and selected before OpenTBL runs, which is given a tab separator
            // and UTF-8.
            this.mainTab.SelectedTab = newTab;
            ed.OpenTBL(filename, "\t", "UTF-8", true);
        }
        /// <summary>
        /// Rebuilds the caption from Tag. A path ending in items.tbl that is marked modified gives
        /// "items.tbl*", and a tab without a path shows "New document".
        /// </summary>
        internal static void HandleTabTitle(TabPage tab, bool modified)
        {
            if (tab.Tag != null)
            {
                string stripped = System.IO.Path.GetFileName((string)(tab.Tag));
                tab.Text = modified ? stripped + "*" : stripped;
            }
            else
            {
                tab.Text = modified ? "New document*" : "New document";
            }
        }

        private void menuItem13_Click(object sender, EventArgs e)
        {
            using (Editortoolbox.About about = new Editortoolbox.About())
                about.ShowDialog(this);
        }

        /// <summary>
        /// Outside callers open a file through here, so the Open(string) length check applies to
        /// them.
        /// </summary>
        internal void loadfile(string filename)
        {

            this.Open(filename);
        }
        private void openMenuItem_Click(object sender, EventArgs e)
        {
            this.Open();
        }

        private void fileMenuItem_Popup(object sender, EventArgs e)
        {
            // Captions name the selected file without its extension, so items.tbl shows "Save
            // items" and "Close items".
            if (mainTab.TabCount > 0)
            {
                saveMenuItem.Text = "Save " + System.IO.Path.GetFileNameWithoutExtension(mainTab.SelectedTab.Tag.ToString());
                closeMenuItem.Text = "Close " + System.IO.Path.GetFileNameWithoutExtension(mainTab.SelectedTab.Tag.ToString());
            }
  
        }
  
        /// <summary>
        /// Under Mono, taking away the page that holds the focus passes the focus on through the
        /// selected index before that index is brought up to date, so no page is selected while
        /// pages are taken away.
        /// </summary>
        private void closeAllMenuItem_Click(object sender, EventArgs e)
        {
            mainTab.SelectedIndex = -1;
            mainTab.TabPages.Clear();
        }

        private void closeMenuItem_Click(object sender, EventArgs e)
        {
            CloseSelectedTab(mainTab);
        }

        /// <summary>
        /// Needs a selected tab, because RemoveAt(-1) throws. After the removal it selects the page
        /// now at the old index, or else the last page. Closing index 2 of three tabs selects index
        /// 1. Closing the only tab gives Math.Min(0, -1), which is -1, so nothing is selected.
        /// </summary>
        internal static void CloseSelectedTab(TabControl mainTab)
        {
            if (mainTab.TabCount > 0)
            {
                int i = mainTab.SelectedIndex;
                // Deselects before removal for the same Mono focus reason given above Close all.
                mainTab.SelectedIndex = -1;
                mainTab.TabPages.RemoveAt(i);
                mainTab.SelectedIndex = Math.Min(i, mainTab.TabCount - 1);
            }
        }

        /// <summary>
        /// Wired to the Columns heading itself, this passes an empty path to SaveAsTBL for the
        /// selected sheet.
        /// </summary>
        private void menuItem4_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                de.SaveAsTBL("");
            }
 
        }
        private void menuItem6_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                // The cursor position is turned into the Sheet's client coordinates, so ViewCols
                // receives where the mouse is relative to the sheet.
                de.ViewCols(de.Sheet.PointToClient(Cursor.Position));
            }
 
        }

        private void menuAddCol_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                // Names and heads the new column "C" plus one more than the column count, so a
                // sheet of three columns gets "C4".
                de.Sheet.Columns.Add("C" + (de.Sheet.Columns.Count + 1), "C" + (de.Sheet.Columns.Count + 1));
            }

        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                de.Sheet.SelectAll();
            }

        }
 
        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                // Saves to the path kept in Tag, without showing a dialog.
                de.SaveAsTBL(mainTab.SelectedTab.Tag.ToString());
            }

        }

        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Table files (*.tbl)|*.tbl|All files (*.*)|*.*";
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    // Tag must change before the save call, because saveMenuItem_Click writes to
                    // whatever path Tag holds.
                    mainTab.SelectedTab.Tag = dialog.FileName;
                    HandleTabTitle(mainTab.SelectedTab, false);
                    this.saveMenuItem_Click(sender, e);
                }
            }
        }

        private void saveAllMenuItem_Click(object sender, EventArgs e)
        {
            // With no tabs the loop does nothing, and each sheet is saved to its own Tag path.
            foreach (TabPage tp in this.mainTab.TabPages)
                ((DataViewer)tp.Controls[0]).SaveAsTBL(tp.Tag.ToString());
        }

        /// <summary>
        /// Like the other Edit handlers, this does nothing when no tab is open and hands the work
        /// to the selected DataViewer.
        /// </summary>
        private void menuFindReplace_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                de.FindReplace();
            }

        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                de.Copy();
            }

        }

        private void menuCut_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                de.Cut();
            }

        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            if (mainTab.TabCount > 0)
            {
                DataViewer de = (DataViewer)mainTab.SelectedTab.Controls[0];
                de.Paste();
            }

        }

      
    }
}
