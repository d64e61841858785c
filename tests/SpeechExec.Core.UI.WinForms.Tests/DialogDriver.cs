using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// Modal dialogs are driven one at a time: Windows Forms runs one message loop here.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a modal dialog and acts on it, as a user would, once it shows.</summary>
internal static class DialogDriver
{
    public static T Run<T>(Func<T> showDialog, Action<Form> act)
    {
        var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new Timer { Interval = 100 };
        Exception failure = null;
        timer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
            if (dialog == null) return;
            timer.Stop();
            try { act(dialog); }
            catch (Exception ex) { failure = ex; dialog.Dispose(); }
        };
        timer.Start();
        try
        {
            T result = showDialog();
            if (failure != null) throw new Exception("Acting on the dialog failed", failure);
            return result;
        }
        finally { timer.Dispose(); }
    }

    public static IEnumerable<Control> All(Control root)
    {
        foreach (Control c in root.Controls)
        {
            yield return c;
            foreach (var d in All(c)) yield return d;
        }
    }

    /// <summary>The text Mono's message box shows (it draws the text itself).</summary>
    public static string MessageBoxText(Form box)
    {
        return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
    }
}
