using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Helpers of the tests that drive forms and Mono's file dialogs.
static class FormsTestHelpers
{
    // Mono's file dialog starts on the desktop folder and stops on a message box where it is missing.
    internal static void EnsureDesktop()
    {
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
    }

    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    internal static Control Find(Control parent, Func<Control, bool> match)
    {
        if (match(parent)) return parent;
        foreach (Control child in parent.Controls)
        {
            Control found = Find(child, match);
            if (found != null) return found;
        }
        return null;
    }

    // Answers the modal windows a test opens (dialogs, message boxes): every 100 ms each open
    // modal form is handed to answer. Message boxes not otherwise answered are closed, their text
    // noted in said when given.
    internal static Timer Answer(Action<Form> answer, List<string> said = null)
    {
        Timer t = new Timer() { Interval = 100 };
        t.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    said?.Add(Field<string>(f, "msgbox_text"));
                    f.Close();
                }
                else answer(f);
            }
        };
        t.Start();
        return t;
    }

    // Fills a file dialog's name box with path and presses its Open/Save button, as a user would.
    internal static void ChooseFile(Form dialog, string path)
    {
        Find(dialog, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        ((Button)dialog.AcceptButton).PerformClick();
    }
}
