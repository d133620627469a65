using System;
using System.IO;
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

    // Fills a file dialog's name box with path and presses its Open/Save button, as a user would.
    internal static void ChooseFile(Form dialog, string path)
    {
        Find(dialog, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        ((Button)dialog.AcceptButton).PerformClick();
    }
}
