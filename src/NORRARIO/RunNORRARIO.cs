/*
 * Shows a small, half-transparent, always-on-top loading bar while an IronPython script runs at
 * startup. The constructor first calls loadpy, which checks that the script folder and file exist
 * and then has PythonCaller do the work: create a Python engine, route the script's standard
 * output and error to PythonStream, load assemblies and execute the script. Only after the script
 * returns does the form build its controls, take its place on the screen and create the
 * interpreter and the variables form. A timer then fills the bar and hides the form.
 */
using System;
using System.Windows.Forms;
using IronPython.Hosting;
using System.IO;
using System.Reflection;
using Microsoft.Scripting.Hosting;

namespace NORRARIO
{
    internal class RunNORRARIO : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ProgressBar progressBar1;
        internal Interpreter calc;
        internal string pageforrun;
        internal FormVariables formVars;
        /// <summary>
        /// loadpy runs before InitializeComponent, so the script has finished before any control of
        /// this form exists.
        /// </summary>
        internal RunNORRARIO()
        {
            this.loadpy();
            InitializeComponent();
            // Places the form at the bottom of the primary screen's working area, centred
            // horizontally. The variables form is then placed 50 pixels to its right.
            this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

            this.calc = new Interpreter();
            this.formVars = new FormVariables(ref calc);
            this.formVars.Name = "formVars2012";

            this.formVars.Location = new System.Drawing.Point(this.Left + this.Width + 50, this.Top);

        }
        private Microsoft.Scripting.Hosting.ScriptEngine _engine;
        private Microsoft.Scripting.Hosting.ScriptRuntime _runtime;
        private string _box;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //Timer1
            this.timer1.Enabled = true;
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //Button1
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(175, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 22);
            this.button1.TabIndex = 2;
            this.button1.Text = "X";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //progressBar1
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(175, 22);
            this.progressBar1.Step = 5;
            this.progressBar1.TabIndex = 3;
            //RunNORRARIO
            this.ClientSize = new System.Drawing.Size(204, 22);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RunNORRARIO";
            this.Opacity = 0.5;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "789123654";
            this.Text = "Loading...";
            this.TopMost = true;
            this.Resize += new System.EventHandler(this.RunNORRARIO_Resize);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each 20 ms tick adds 2, so the bar reaches 96 after 48 ticks, and every tick after that
        /// hides the form.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.progressBar1.Value < 95)
            {
                this.progressBar1.Value += 2;
            }
            else
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Expects a folder beside the executable with the executable's base name, holding a script
        /// of the same name. For example, C:\App\NORRARIO.exe needs C:\App\NORRARIO\NORRARIO.py.
        /// </summary>
        private void loadpy()
        {
            string xexe = System.Windows.Forms.Application.ExecutablePath;
            string textfile = System.IO.Path.GetFileNameWithoutExtension(xexe);
            string curdir = System.IO.Path.GetDirectoryName(xexe);
            string pythondir = System.IO.Path.Combine(curdir, textfile);
            // A missing folder or script shows a message and calls Application.Exit, then returns
            // without running any script.
            if (!System.IO.Directory.Exists(pythondir))
            {
                MessageBox.Show("Missing '" + pythondir + "' directory!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }
            string py_file_path = System.IO.Path.Combine(pythondir, textfile + ".py");
            if (!System.IO.File.Exists(py_file_path))
            {
                MessageBox.Show("Missing '" + py_file_path + "' file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }
            this.PythonCaller(textfile, this.calc);
            Application.DoEvents();
        }


        #region runpython page
        private void RunNORRARIO_Resize(object sender, EventArgs e)
        {
            // Keeps the form at 220 by 60 pixels whatever size it is given.
            this.Height = 60;
            this.Width = 220;
        }

        /// <summary>
        /// Output stream handed to the Python runtime. Write shows the text in a popup instead of
        /// storing it, since base.Write is never called.
        /// </summary>
        internal class PythonStream : System.IO.MemoryStream
        {
            private string pythonoutput;
            private NotificationWindow.PopupNotifier popupNotifier1;
            internal PythonStream(ref string innertext)
            {
                // The log starts as the text passed in, which is the script's base name from
                // SetStreams. Assigning from the ref parameter copies the string reference, so
                // later changes to the log stay inside this stream.
                this.pythonoutput = innertext;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                string innertext = System.Text.Encoding.UTF8.GetString(buffer, offset, count);
                // Before new text is added, a log over 900 characters is cut to its first 900 plus
                // "...". New text goes on top, newest first, so the oldest lines at the end fall
                // away first.
                if (this.pythonoutput.Length > 900)
                {
                    this.pythonoutput = this.pythonoutput.Substring(0, 900) + "...";
                }

                // Whitespace-only writes, such as a print's trailing newline, add nothing to the
                // log but still show the popup again.
                if (innertext.TrimEnd().TrimEnd().Length > 0)
                {
                    this.pythonoutput = ">>>   " + System.Text.Encoding.UTF8.GetString(buffer, offset, count).TrimStart() + '\n' + this.pythonoutput;
                }

                // One popup is created on the first write and reused for every later write.
                if (this.popupNotifier1 == null)
                {
                    this.popupNotifier1 = new NotificationWindow.PopupNotifier();
                }

                this.popupNotifier1.TitleFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
                this.popupNotifier1.TitleText = "Print Window and Notes Boards";
                this.popupNotifier1.ContentText = this.pythonoutput;
                this.popupNotifier1.ShowCloseButton = true;
                this.popupNotifier1.Popup();
            }
        }

        internal void PythonCaller(string innertext, Interpreter calc)
        {
            this._engine = IronPython.Hosting.Python.CreateEngine();
            this._runtime = this._engine.Runtime;
            this._box = innertext;

            this.SetStreams();
            // AddAssemblies needs _runtime set above. It returns the folder of the executing
            // assembly, and the script path is built from that folder.
            string pthpath = AddAssemblies();

            this.LoadSinglegPage(System.IO.Path.Combine(pthpath, innertext, innertext + ".py"));
        }

        internal void LoadSinglegPage(string path)
        {
            try
            {
                Microsoft.Scripting.Hosting.ScriptSource source = this._engine.CreateScriptSourceFromFile(path);
                // Compiling first reports syntax errors as SyntaxErrorException before anything
                // runs. The script then runs in a new, empty scope.
                source.Compile();
                Microsoft.Scripting.Hosting.ScriptScope scope = this._engine.CreateScope();
                source.Execute(scope);
            }
            catch (Microsoft.Scripting.SyntaxErrorException pex)
            {
                string title = "Syntax error in \"{0}\"";
                this.ShowError(title, System.IO.Path.GetFileName(path), pex);
            }
            catch (IronPython.Runtime.Exceptions.SystemExitException sex)
            {
                string title = "SystemExit in \"{0}\"";
                this.ShowError(title, System.IO.Path.GetFileName(path), sex);
            }
            catch (Exception e)
            {
                string title = "Error loading pythonpage \"{0}\"";
                this.ShowError(title, System.IO.Path.GetFileName(path), e);
            }
        }

        internal void ShowError(string title, string name, Exception e)
        {
            string caption = string.Format(title, name);
            Microsoft.Scripting.Hosting.ExceptionOperations eo = this._engine.GetService<ExceptionOperations>();
            // Formats the exception the way Python reports it, including the Python traceback.
            string error = eo.FormatException(e);
            System.Windows.Forms.MessageBox.Show(error, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        internal string AddAssemblies()
        {
            // Current executable
            Assembly rta = System.Reflection.Assembly.GetExecutingAssembly();
            string partpath = System.IO.Directory.GetParent(rta.Location).FullName;

            // Loading this assembly lets scripts import its types; the string and Uri types bring
            // in the two core framework assemblies.
            this._runtime.LoadAssembly(rta);
            this._runtime.LoadAssembly(typeof(string).Assembly);
            this._runtime.LoadAssembly(typeof(Uri).Assembly);
            return partpath;
        }

        internal void SetStreams()
        {
            // Standard output and error share one stream, so both appear in the same popup log.
            PythonStream stream = new PythonStream(ref this._box);
            this._runtime.IO.SetOutput(stream, System.Text.Encoding.UTF8);
            this._runtime.IO.SetErrorOutput(stream, System.Text.Encoding.UTF8);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        #endregion
    }
}
