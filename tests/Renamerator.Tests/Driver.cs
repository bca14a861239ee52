using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Renamerator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts mainForm as Program.Main does, in a folder (the test host's command line names none, so the
// form falls back to the current directory), and works its controls.
internal sealed class Driver : IDisposable
{
    public const string SettingsKey = @"Software\Valmeren\Renamerator";

    public readonly string Folder;
    public readonly mainForm Form;

    public Driver(string folder, bool keepSettings = false)
    {
        if (!keepSettings)
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
        Folder = folder;
        // must come before the form is made, since the form takes its folder from the current
        // directory
        Directory.SetCurrentDirectory(folder);
        Form = new mainForm();
        Form.Show();
        Application.DoEvents();
    }

    public T Find<T>(string name) where T : Control
    {
        // searches child controls too, and throws unless exactly one control has the name
        return (T)Form.Controls.Find(name, true).Single();
    }

    public TextBox Pattern
    {
        get { return Find<TextBox>("textRegexPattern"); }
    }

    public TextBox Replacement
    {
        get { return Find<TextBox>("textRegexReplace"); }
    }

    public DataGridView Source
    {
        get { return Find<DataGridView>("dataGridViewSource"); }
    }

    // the menu item at the path of menu texts, without their '&'
    public ToolStripMenuItem Menu(params string[] path)
    {
        ToolStripItemCollection items = Form.MainMenuStrip.Items;
        ToolStripMenuItem item = null;
        foreach (string text in path)
        {
            item = items.OfType<ToolStripMenuItem>().Single(o => o.Text.Replace("&", "") == text);
            items = item.DropDownItems;
        }
        return item;
    }

    public string[] FilesOnDisk
    {
        get { return Directory.GetFiles(Folder).Select(Path.GetFileName).OrderBy(o => o).ToArray(); }
    }

    public string[] SourceNames
    {
        get { return Names(Source); }
    }

    public string[] PreviewNames
    {
        get { return Names(Find<DataGridView>("dataGridViewPreview")); }
    }

    private static string[] Names(DataGridView grid)
    {
        return grid.Rows.Cast<DataGridViewRow>().Select(o => (o.Cells[0].Value ?? "").ToString()).ToArray();
    }

    // source name -> preview name
    public Dictionary<string, string> Preview(string pattern, string replacement)
    {
        Pattern.Text = pattern;
        Replacement.Text = replacement;
        Find<Button>("buttonPreview").PerformClick();
        // pairs the rows by index; a source name listed twice throws
        return SourceNames.Zip(PreviewNames, (source, preview) => new { source, preview }).ToDictionary(o => o.source, o => o.preview);
    }

    // runs the action, answering each modal dialog that comes up with the next answer (closing it when
    // there is none left); gives the dialogs' captions
    public static List<string> Answering(Action action, params Action<Form>[] answers)
    {
        List<string> captions = new List<string>();
        // a Windows Forms timer ticks on this thread, so it answers only while the action pumps
        // messages, as a modal dialog's loop does
        Timer timer = new Timer { Interval = 20 };
        timer.Tick += (sender, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal);
            if (dialog == null)
                return;
            // the n-th dialog seen gets the n-th answer
            Action<Form> answer = captions.Count < answers.Length ? answers[captions.Count] : o => o.Close();
            captions.Add(dialog.Text);
            answer(dialog);
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
        }
        return captions;
    }

    public static Action<Form> Click(string button)
    {
        return dialog => dialog.Controls.OfType<Button>().Single(o => o.Text == button).PerformClick();
    }

    // raises a protected event method of a control, as Windows would
    public static void Raise(Control control, string method, EventArgs e)
    {
        // the method is looked up by e's runtime type, so e must be of the exact type the method
        // takes
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    // pumps messages until the condition holds or five seconds pass
    public static bool WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!condition() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        // checked once more so that a condition met at the deadline still counts
        return condition();
    }

    public void Dispose()
    {
        Form.Close();
        Form.Dispose();
    }
}
