namespace Editortoolbox
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using NORRARIO;

     /// <summary>
     /// Tabbed editor for Python scripts, the same design as NORRARIO.TableEDITOR: each tab holds
     /// one Editor as Controls[0], and the tab's Tag holds the full file path. The Tools menu
     /// lists the commands given to the constructor by Name; choosing one runs its Execute with
     /// the current tab's text.
     /// </summary>
     public class TableEditor : Form
    {
        private const string filter = "Python files (*.py)|*.py|All files (*.*)|*.*";
        private TabControl mainTab = new TabControl();
        private StatusBar mainStatusBar = new StatusBar();
        private StatusBarPanel encodingPanel = new StatusBarPanel();
        private StatusBarPanel positionPanel = new StatusBarPanel();
        private MainMenu mainMenu = new MainMenu();

        public TableEditor()
        {
            this.mainMenu.MenuItems.Add(new MenuItem("&File", new MenuItem[] {
                new MenuItem("Open ...", this.openMenuItem_Click, Shortcut.CtrlO),
                new MenuItem("-"),
                this.EditorItem("&Save", ed => ed.Save(this.mainTab.SelectedTab.Tag.ToString()), Shortcut.CtrlS),
                this.EditorItem("Save &as ...", this.SaveAs),
                new MenuItem("-"),
                this.EditorItem("Close", ed => TableEDITOR.CloseSelectedTab(this.mainTab), Shortcut.CtrlW),
                new MenuItem("-"),
                new MenuItem("Exit Editor", delegate { this.Close(); })}));
            this.mainMenu.MenuItems.Add(new MenuItem("&Edit", new MenuItem[] {
                this.EditorItem("Undo", ed => ed.Undo()),
                this.EditorItem("Redo", ed => ed.Redo()),
                new MenuItem("-"),
                this.EditorItem("Cut", ed => ed.Cut()),
                this.EditorItem("Copy", ed => ed.Copy()),
                this.EditorItem("Paste", ed => ed.Paste()),
                new MenuItem("-"),
                this.EditorItem("Select all", ed => ed.SelectAll())}));
            this.mainTab.Dock = DockStyle.Fill;
            this.mainTab.SelectedIndexChanged += delegate { this.UpdateStatus(); };
            this.mainStatusBar.Panels.AddRange(new StatusBarPanel[] { this.encodingPanel, this.positionPanel });
            this.mainStatusBar.ShowPanels = true;
            this.mainStatusBar.SizingGrip = false;
            this.encodingPanel.Width = 160;
            this.positionPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            this.ClientSize = new Size(668, 317);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.mainStatusBar);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Menu = this.mainMenu;
            this.Text = "Python Editor";
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Adds a Tools menu with one item per command.
        /// </summary>
        public TableEditor(IEnumerable<code> tools) : this()
        {
            MenuItem toolsMenuItem = this.mainMenu.MenuItems.Add("&Tools");
            foreach (code tool in tools)
                toolsMenuItem.MenuItems.Add(this.EditorItem(tool.Name, ed => tool.Execute(ed.Text)));
        }

        /// <summary>
        /// The Editor of the selected tab, or null when no tab is selected.
        /// </summary>
        private Editor CurrentEditor
        {
            get { return this.mainTab.SelectedTab == null ? null : (Editor)this.mainTab.SelectedTab.Controls[0]; }
        }

        /// <summary>
        /// A menu item that runs action on the current Editor, and does nothing without one.
        /// </summary>
        private MenuItem EditorItem(string text, Action<Editor> action, Shortcut shortcut = Shortcut.None)
        {
            return new MenuItem(text, delegate { if (this.CurrentEditor != null) action(this.CurrentEditor); }, shortcut);
        }

        /// <summary>
        /// Opens the file in a new tab and selects it; may be called before the form is shown.
        /// </summary>
        public void open(string path)
        {
            Editor ed = new Editor();
            TabPage newTab = new TabPage(Path.GetFileName(path));
            newTab.Tag = path;
            newTab.Controls.Add(ed);
            ed.Dock = DockStyle.Fill;
            ed.LineNumbers = true;
            ed.SetHighlightStyle(Styles.PYTHON);
            ed.OnModifiedChanged += delegate { TableEDITOR.HandleTabTitle(newTab, ed.Modified); };
            ed.OnPositionChanged += delegate { this.UpdateStatus(); };
            this.mainTab.TabPages.Add(newTab);
            this.mainTab.SelectedTab = newTab;
            ed.LoadFile(path);
            this.UpdateStatus();
        }

        private void UpdateStatus()
        {
            Editor ed = this.CurrentEditor;
            if (ed != null)
            {
                this.encodingPanel.Text = ed.Encoding.EncodingName;
                this.positionPanel.Text = "Line " + ed.Line + ", Col " + ed.Column;
            }
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = filter;
            if (DialogResult.OK == dialog.ShowDialog(this))
                this.open(dialog.FileName);
        }

        private void SaveAs(Editor ed)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = filter;
            if (DialogResult.OK == dialog.ShowDialog(this))
            {
                this.mainTab.SelectedTab.Tag = dialog.FileName;
                ed.Save(dialog.FileName);
                TableEDITOR.HandleTabTitle(this.mainTab.SelectedTab, false);
            }
        }
    }
}
