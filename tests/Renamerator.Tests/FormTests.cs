/*
 * Runs mainForm through Driver, each test in a fresh temporary folder from Samples, and checks the
 * listing, previews, renames, saved settings, menus and dialogs by what the grids, text boxes,
 * disk and registry show afterwards. Driver deletes the settings key unless keepSettings is
 * passed, so a second Driver in the same test sees what the first one left when its form closed.
 * Modal dialogs are answered in order by Driver.Answering, and the captions it returns are
 * asserted. Tests run one at a time, because each Driver changes the process's current directory
 * and all of them share the settings key.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using About_Box;
using Microsoft.Win32;
using Xunit;

// The jobs of the main window, through mainForm as Program.Main builds it.
public class FormTests
{
    [Fact]
    public void StartListsTheFolderAndTheSettingsSavedOnCloseComeBack()
    {
        // sub/c.txt sits in a subdirectory, so it stays out of the first listing and shows up only
        // once Include Subdirectories comes back on after the restart.
        string folder = Samples.NewFolder("b.txt", "a.txt", Path.Combine("sub", "c.txt"));
        using (Driver driver = new Driver(folder))
        {
            // b.txt is created first, yet the listing comes out sorted.
            Assert.Equal(new[] { "a.txt", "b.txt" }, driver.SourceNames);
            driver.Pattern.Text = "^a";
            driver.Replacement.Text = "x";
            driver.Menu("Rename", "Ignore Case").PerformClick();
            driver.Menu("File", "Include Subdirectories").PerformClick();
            driver.Form.Width = 700;
            driver.Find<SplitContainer>("splitContainer1").SplitterDistance = 200;
        }
        // Disposing the first Driver closed its form, and keepSettings leaves the key in place, so
        // this form starts from what was stored then.
        using (Driver driver = new Driver(folder, keepSettings: true))
        {
            Assert.Equal("^a", driver.Pattern.Text);
            Assert.Equal("x", driver.Replacement.Text);
            Assert.True(driver.Menu("Rename", "Ignore Case").Checked);
            Assert.True(driver.Menu("File", "Include Subdirectories").Checked);
            Assert.Equal(700, driver.Form.Width);
            Assert.Equal(200, driver.Find<SplitContainer>("splitContainer1").SplitterDistance);
            // With subdirectories restored, the nested file is listed by its path relative to the
            // folder.
            Assert.Equal(new[] { "a.txt", "b.txt", Path.Combine("sub", "c.txt") }, driver.SourceNames);
        }
    }

    [Fact]
    public void DroppingAFolderOrAFileOpensThatFolder()
    {
        string other = Samples.NewFolder("x.txt");
        string third = Samples.NewFolder("y.txt");
        using (Driver driver = new Driver(Samples.NewFolder("a.txt")))
        {
            Drop(driver, other);
            Assert.Equal(new[] { "x.txt" }, driver.SourceNames);
            // A dropped file path opens the folder that holds it, not the file alone.
            Drop(driver, Path.Combine(third, "y.txt"));
            Assert.Equal(new[] { "y.txt" }, driver.SourceNames);
        }
    }

    private static void Drop(Driver driver, string path)
    {
        DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
        // Only the drop itself is raised, through the form's protected OnDragDrop, with a FileDrop
        // payload of one path; no drag-enter comes before it.
        Driver.Raise(driver.Form, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
    }

    [Fact]
    public void PreviewShowsEachNewNameBesideItsSource()
    {
        using (Driver driver = new Driver(Samples.NewFolder("c.txt", "a.txt", "b.txt")))
        {
            // "^" matches the empty string at the start of each name, so the replacement is
            // prepended, and <ord> follows the sorted listing: c.txt is created first but gets 3.
            var preview = driver.Preview("^", "new_<ord>_");
            Assert.Equal("new_1_a.txt", preview["a.txt"]);
            Assert.Equal("new_2_b.txt", preview["b.txt"]);
            Assert.Equal("new_3_c.txt", preview["c.txt"]);
        }
        // ten files: the ordinal takes two digits
        using (Driver driver = new Driver(Samples.NewFolder("a.txt", "b.txt", "c.txt", "d.txt", "e.txt", "f.txt", "g.txt", "h.txt", "i.txt", "j.txt")))
        {
            // The ordinal is zero-padded to the width of the file count: with ten files, 1 becomes
            // 01 and 10 stays 10.
            var preview = driver.Preview("^", "n<ord>_");
            Assert.Equal("n01_a.txt", preview["a.txt"]);
            Assert.Equal("n10_j.txt", preview["j.txt"]);
        }
    }

    [Fact]
    public void PreviewWarnsOfCollisionsAndAnInvalidPatternRenamesNothing()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt", "b.txt")))
        {
            // ".+" turns both names into "same", so one warning comes up (closed by Answering's
            // default), and the preview still shows both rows.
            Assert.Equal(new[] { "Warning: Potential Duplicate File Names" }, Driver.Answering(() => driver.Preview(".+", "same")));
            Assert.Equal(new[] { "same", "same" }, driver.PreviewNames);

            // An unbalanced "(" is not a valid pattern, so Execute shows its dialog and leaves
            // both files untouched.
            driver.Pattern.Text = "(";
            Assert.Equal(new[] { "Invalid RegEx Pattern" }, Driver.Answering(driver.Menu("Rename", "Execute Rename").PerformClick));
            Assert.Equal(new[] { "a.txt", "b.txt" }, driver.FilesOnDisk);
        }
    }

    [Fact]
    public void ExecuteRenamesTheFilesOnDiskAndSortsTheList()
    {
        using (Driver driver = new Driver(Samples.NewFolder("b.txt", "a.txt", "c.txt")))
        {
            // "^(.)" captures the first character and $1 puts it back after the ordinal, so b.txt,
            // second in sorted order, becomes 2_b.txt.
            driver.Pattern.Text = "^(.)";
            driver.Replacement.Text = "<ord>_$1";
            driver.Menu("Rename", "Execute Rename").PerformClick();
            Assert.Equal(new[] { "1_a.txt", "2_b.txt", "3_c.txt" }, driver.FilesOnDisk);
            Assert.Equal(new[] { "1_a.txt", "2_b.txt", "3_c.txt" }, driver.SourceNames);
        }
    }

    [Fact]
    public void ExecuteSkipsUnchangedNamesAndSuffixesOnesThatExistAfterAConfirm()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt", "b.txt", "keep.log")))
        {
            // Only a.txt changes, into b.txt, which already exists; b.txt and keep.log don't match
            // "^a" and are skipped.
            driver.Pattern.Text = "^a";
            driver.Replacement.Text = "b";
            // Cancel on the first dialog stops the whole rename, so the disk stays as it was.
            Assert.Equal(new[] { "Duplicate Filenames" }, Driver.Answering(driver.Menu("Rename", "Execute Rename").PerformClick, Driver.Click("Cancel")));
            Assert.Equal(new[] { "a.txt", "b.txt", "keep.log" }, driver.FilesOnDisk);

            // OK lets it go ahead, and the clash is resolved by putting " 1" before the extension;
            // the second dialog is closed by Answering's default.
            Assert.Equal(new[] { "Duplicate Filenames", "Warning: Duplicate File Names" }, Driver.Answering(driver.Menu("Rename", "Execute Rename").PerformClick, Driver.Click("OK")));
            Assert.Equal(new[] { "b 1.txt", "b.txt", "keep.log" }, driver.FilesOnDisk);
            Assert.Equal(driver.FilesOnDisk, driver.SourceNames);
        }
    }

    [Fact]
    public void IgnoreCaseSelectAllAndDoubleClickOnAName()
    {
        using (Driver driver = new Driver(Samples.NewFolder("Alpha.txt", "beta.txt")))
        {
            // Matching is case-sensitive at first, so "^alpha" misses "Alpha" and the name stays
            // the same; after the toggle "x" replaces "Alpha" and ".txt" is kept.
            Assert.Equal("Alpha.txt", driver.Preview("^alpha", "x")["Alpha.txt"]);
            driver.Menu("Rename", "Ignore Case").PerformClick();
            Assert.Equal("x.txt", driver.Preview("^alpha", "x")["Alpha.txt"]);

            // The selection is cleared first so that both prefixed names come from Select All and
            // not from a selection left over.
            driver.Source.ClearSelection();
            driver.Menu("Rename", "Select All").PerformClick();
            Assert.Equal(new[] { "_Alpha.txt", "_beta.txt" }, driver.Preview("^", "_").Values);

            // Column 0, row 1 is beta.txt; the double-click copies that name into the pattern and
            // empties the replacement.
            Driver.Raise(driver.Source, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 1));
            Assert.Equal("beta.txt", driver.Pattern.Text);
            Assert.Equal("", driver.Replacement.Text);
        }
    }

    [Fact]
    public void InsertedTokensGoInAtTheCursorAndExpandPerFile()
    {
        string folder = Samples.NewFolder("a.txt");
        // A fixed write time makes <lastwritetime> predictable in the preview.
        File.SetLastWriteTime(Path.Combine(folder, "a.txt"), new DateTime(2020, 1, 2, 3, 4, 5));
        using (Driver driver = new Driver(folder))
        {
            driver.Pattern.Text = ".+";
            driver.Replacement.Text = "[]";
            // The cursor sits between the brackets; each token goes in at the cursor and the
            // cursor moves past it, so the tokens appear in the order they were clicked.
            driver.Replacement.SelectionStart = 1;
            foreach (string item in new[] { "File Length", "File Extension", "Parent Directory", "Ordinal Position", "Random Number", "Last Write Time" })
                driver.Menu("Insert", item).PerformClick();
            Assert.Equal("[<length><extension><parentDir><ord><rnd:8><lastwritetime>]", driver.Replacement.Text);

            string preview = driver.Preview(".+", driver.Replacement.Text)["a.txt"];
            // Samples writes each file's name as its content, so a.txt is 5 bytes long;
            // <extension> keeps the dot, <rnd:8> gives eight digits, and the write time comes out
            // as 2020-01-02 03-04-05.
            Assert.Matches("^\\[5\\.txt" + Path.GetFileName(folder) + "1[0-9]{8}2020-01-02 03-04-05\\]$", preview);
        }
    }

    [Fact]
    public void SavedExpressionsAreSavedAppliedDeletedAndKept()
    {
        string folder = Samples.NewFolder("a.txt");
        using (Driver driver = new Driver(folder))
        {
            SaveAs(driver, "^a", "b", "First");
            // A tab and a percent sign test that the stored text survives the settings round-trip
            // checked after the restart.
            SaveAs(driver, "x\ty", "%41", "Second");
            // Separators show up here as empty texts around the saved names.
            Assert.Equal(new[] { "Save Current Expression", "", "First", "Second", "", "Delete Active Saved Expression" },
                driver.Menu("Saved").DropDownItems.Cast<ToolStripItem>().Select(o => o.Text.Replace("&", "")));

            // the same name asks before it overwrites
            driver.Pattern.Text = "other";
            Assert.Equal(new[] { "Save Current Expression", "Confirm Overwrite" },
                Driver.Answering(driver.Menu("Saved", "Save Current Expression").PerformClick, Name("First"), Driver.Click("No")));

            driver.Menu("Saved", "First").PerformClick();
            Assert.Equal("^a", driver.Pattern.Text);
            Assert.Equal("b", driver.Replacement.Text);
            driver.Menu("Saved").ShowDropDown();
            // It deletes the expression applied last, First, as the check after the restart
            // confirms.
            driver.Menu("Saved", "Delete Active Saved Expression").PerformClick();
            driver.Menu("Saved").HideDropDown();
        }
        using (Driver driver = new Driver(folder, keepSettings: true))
        {
            driver.Menu("Saved", "Second").PerformClick();
            Assert.Equal("x\ty", driver.Pattern.Text);
            Assert.Equal("%41", driver.Replacement.Text);
            Assert.DoesNotContain("First", driver.Menu("Saved").DropDownItems.Cast<ToolStripItem>().Select(o => o.Text));
        }
    }

    private static void SaveAs(Driver driver, string pattern, string replacement, string name)
    {
        driver.Pattern.Text = pattern;
        driver.Replacement.Text = replacement;
        // Only the name dialog comes up, since each name is new.
        Driver.Answering(driver.Menu("Saved", "Save Current Expression").PerformClick, Name(name));
    }

    // fills in the save dialog's name and clicks OK
    private static Action<Form> Name(string name)
    {
        return dialog =>
        {
            // The name box starts out with the placeholder, which is checked before it is
            // replaced.
            Assert.Equal("(Unnamed Expression)", dialog.Controls["textName"].Text);
            dialog.Controls["textName"].Text = name;
            Driver.Click("OK")(dialog);
        };
    }

    [Fact]
    public void ExamplesFillThePatternAndTheReplacement()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt")))
        {
            driver.Menu("Help", "Examples", "Append String Before Extension").PerformClick();
            Assert.Equal("(\\.\\w+$)", driver.Pattern.Text);
            Assert.Equal("_appendText$1", driver.Replacement.Text);
            // The pattern captures the extension at the end of the name and the replacement puts
            // it back after the added text.
            Assert.Equal("a_appendText.txt", driver.Preview(driver.Pattern.Text, driver.Replacement.Text)["a.txt"]);
        }
    }

    [Fact]
    public void ContextMenuCommandIsWrittenToTheRegistry()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt")))
        {
            // No dialog is expected; the command stored in the key quotes the executable path and
            // the "%1" argument.
            Assert.Empty(Driver.Answering(driver.Menu("Help", "Add Renamerator to Windows Context Menu").PerformClick));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Folder\shell\Renamerator\command"))
                Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", key.GetValue(""));
        }
    }

    [Fact]
    public void AboutBoxNamesTheProgramAndItsVersion()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt")))
        {
            driver.Menu("Help", "About").PerformClick();
            // The About box is found among the open forms, and its single button must close it.
            FormAbout about = Application.OpenForms.OfType<FormAbout>().Single();
            string[] texts = about.Controls.OfType<Label>().Select(o => o.Text).ToArray();
            Assert.Contains("Renamerator", texts);
            Assert.Contains("Version " + typeof(Renamerator.mainForm).Assembly.GetName().Version, texts);
            about.Controls.OfType<Button>().Single().PerformClick();
            Assert.Empty(Application.OpenForms.OfType<FormAbout>());
        }
    }

    [Fact]
    public void CancelStopsAPreview()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt", "b.txt", "c.txt", "d.txt")))
        {
            // clicked while the preview hands control to the window between two files
            driver.Form.BeginInvoke((Action)(() => driver.Find<Button>("buttonCancel").PerformClick()));
            Assert.Equal(new[] { "x_a.txt", "", "", "" }, driver.Preview("^", "x_").Values);
        }
    }

    [Fact]
    public void FilesChangedByAnotherProgramShowUp()
    {
        using (Driver driver = new Driver(Samples.NewFolder("a.txt", "b.txt")))
        {
            File.WriteAllText(Path.Combine(driver.Folder, "c.txt"), "");
            // Changes made outside the form arrive asynchronously, so WaitFor pumps messages for
            // up to five seconds until the listing matches.
            Assert.True(Driver.WaitFor(() => driver.SourceNames.SequenceEqual(new[] { "a.txt", "b.txt", "c.txt" })));
            File.Move(Path.Combine(driver.Folder, "a.txt"), Path.Combine(driver.Folder, "d.txt"));
            File.Delete(Path.Combine(driver.Folder, "b.txt"));
            Assert.True(Driver.WaitFor(() => driver.SourceNames.SequenceEqual(new[] { "c.txt", "d.txt" })));
        }
    }
}
