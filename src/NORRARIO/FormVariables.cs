/*
 * Pressing Enter in the box and the interpreter's UpdatVarValues event both end in
 * RefreshVariables, which clears and rebuilds the whole list from the interpreter's variable
 * tables. The interpreter is kept in a field, so the ref parameter is read only once, at
 * construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NORRARIO
{
    /// <summary>
    /// The variables window: lists the interpreter's variables (name, type, value), refreshed when
    /// the interpreter raises UpdatVarValues, and evaluates a line typed into its box. Closing it
    /// only hides it.
    /// </summary>
    public class FormVariables : Form
    {
        private readonly Interpreter calc;
        private readonly ListView listVars = new ListView();
        private readonly TextBox textLine = new TextBox();
        private readonly Label labelResult = new Label();

        public FormVariables(ref Interpreter calc)
        {
            this.calc = calc;
            Name = "formVars2012";
            Tag = "1385";
            Text = "Variables";
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 360);
            listVars.View = View.Details;
            listVars.FullRowSelect = true;
            listVars.Dock = DockStyle.Fill;
            listVars.Columns.Add("Name", 90);
            listVars.Columns.Add("Type", 70);
            listVars.Columns.Add("Value", 150);
            textLine.Dock = DockStyle.Bottom;
            textLine.KeyDown += textLine_KeyDown;
            labelResult.Dock = DockStyle.Bottom;
            labelResult.Height = 20;
            Controls.Add(listVars);
            Controls.Add(labelResult);
            Controls.Add(textLine);
            calc.UpdatVarValues += calc_UpdatVarValues;
            FormClosing += FormVariables_FormClosing;
            RefreshVariables();
        }

        /// <summary>
        /// Evaluates the typed line on Enter and shows its value, or the error's message.
        /// </summary>
        private void textLine_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // Stops the handled Enter key from going on to the text box.
            e.SuppressKeyPress = true;
            try
            {
                // A new list is made for each evaluation and is not kept afterwards.
                List<string> tempVariables = new List<string>();
                labelResult.Text = calc.Eval(textLine.Text, ref tempVariables).value;
            }
            catch (Exception ex)
            {
                labelResult.Text = ex.Message;
            }
            // Refreshes after an error as well, showing whatever state Eval left behind.
            RefreshVariables();
        }

        private void calc_UpdatVarValues(object sender, EventArgs e)
        {
            // The subscription is not removed when the form is disposed, so any later events are
            // dropped here.
            if (IsDisposed)
                return;
            // If the event is raised on another thread, BeginInvoke queues the refresh on the UI
            // thread without waiting for it.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(RefreshVariables));
            else
                RefreshVariables();
        }

        private void RefreshVariables()
        {
            // BeginUpdate and EndUpdate hold back redraws while the list is rebuilt. Rows are
            // grouped by type in the order below, with vectors last.
            listVars.BeginUpdate();
            listVars.Items.Clear();
            AddVariables("Bool", calc.Bools);
            AddVariables("Integer", calc.Integers);
            AddVariables("Double", calc.Doubles);
            AddVariables("Constant", calc.Constants);
            AddVariables("String", calc.Strings);
            AddVariables("Raster", calc.Rasters);
            foreach (KeyValuePair<string, List<double>> vector in calc.Vectors)
                listVars.Items.Add(new ListViewItem(new[] { vector.Key, "Vector", "{" + string.Join(",", vector.Value) + "}" }));
            listVars.EndUpdate();
        }

        private void AddVariables(string type, IDictionary table)
        {
            foreach (DictionaryEntry entry in table)
                listVars.Items.Add(new ListViewItem(new[] { entry.Key.ToString(), type, Convert.ToString(entry.Value) }));
        }

        private void FormVariables_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into hiding; closes for other reasons, such as
            // application exit, dispose the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
