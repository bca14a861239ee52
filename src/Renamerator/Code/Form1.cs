/*
 * Lists the files of one directory, optionally with its subdirectories, in a source grid and
 * computes new names for the selected rows from a user regex pattern and replacement. The names
 * either go into the preview grid or are applied with File.Move. LoadDirectory adds one blank
 * preview row per file, and a preview resizes the preview grid to the source row count, so row i
 * of one grid pairs with row i of the other. RenameFile builds each name: it runs Regex.Replace
 * first, then expands angle-bracket tokens such as <ord>, <rnd:n>, <exif:...>, <id3:...> and
 * <mobi:...> that the Insert menus put into the replacement box. Form1_Shown creates the settings
 * object and loads settings and saved expressions, and Form1_FormClosed writes them back through
 * that same object. A FileSystemWatcher reloads the list when files appear, vanish or are renamed,
 * and ExecuteRename turns it off while it moves files itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Registry_Lib;
using HundredMilesSoftware.UltraID3Lib;
using MOBI;
using System.Xml.Linq;

namespace Renamerator
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Settings store created in Form1_Shown, not in the constructor; Form1_FormClosed writes
        /// every persisted value through it.
        /// </summary>
        protected RegLibrary _reg;
        /// <summary>
        /// Root of the listing, kept ending in a directory separator, because grid cells hold paths
        /// relative to it that are rebuilt by concatenation and cut back with
        /// Substring(_watchedDirectory.Length).
        /// </summary>
        protected string _watchedDirectory;
        /// <summary>
        /// Counter behind &lt;ord&gt; and the duplicate suffix: SetOrdinalStartPosition seeds it as
        /// a power of ten plus one, and RenameFile uses it without its leading digit and then
        /// increments it once per call.
        /// </summary>
        protected int _ordinal;
        /// <summary>
        /// Set by the Cancel button and polled by the rename loop after each selected row.
        /// </summary>
        protected bool _cancelRequest;
        /// <summary>
        /// Its Path is assigned and its events are switched on by LoadDirectory, not here.
        /// </summary>
        private FileSystemWatcher _watcher;
        private Random _rnd;
        /// <summary>
        /// Saved pattern/replacement pairs, mirrored into the Saved menu by UpdatedSavedExpressions
        /// and stored as newline-separated strings.
        /// </summary>
        protected List<SavedExpression> _savedExpressions;

        /// <summary>
        /// Parameterless delegate type; casting LoadDirectory to it selects the no-argument
        /// overload for BeginInvoke.
        /// </summary>
        delegate void addDelegate();

        public mainForm()
        {
            _rnd = new Random();

            InitializeComponent();

            // Each grid gets one column named "filename", and the code reads and writes only
            // Cells[0].
            dataGridViewSource.ColumnCount = 1;
            dataGridViewSource.Columns[0].Name = "filename";
            dataGridViewSource.RowHeadersVisible=false;

            dataGridViewPreview.ColumnCount = 1;
            dataGridViewPreview.Columns[0].Name = "filename";
            dataGridViewPreview.RowHeadersVisible = false;

            // Provisional value; Form1_Shown replaces it with the command-line or stored directory
            // before the first listing is loaded.
            _watchedDirectory = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar;

            XmlDocument exifXmlDoc = new XmlDocument();
            // Each child element of this embedded list becomes a menu item whose Tag is "exif:"
            // plus the element name, so InsertProperty inserts a token like <exif:name> that
            // RenameFile resolves.
            exifXmlDoc.Load(Assembly.GetCallingAssembly().GetManifestResourceStream("Renamerator.exifProperties.xml"));

            foreach (XmlElement el in exifXmlDoc.DocumentElement.ChildNodes)
            {
                ToolStripMenuItem newProp=new ToolStripMenuItem(el.GetAttribute("disp"),null,InsertProperty);
                newProp.Tag = "exif:" + el.Name;
                eXIFValueToolStripMenuItem.DropDown.Items.Add(newProp);
            }

            XmlDocument mp3id3XmlDoc = new XmlDocument();
            // Same scheme for ID3: the <id3:...> token's lowercase name must match a case of the
            // switch in RenameFile to produce a value.
            mp3id3XmlDoc.Load(Assembly.GetCallingAssembly().GetManifestResourceStream("Renamerator.mp3id3Properties.xml"));

            foreach (XmlElement el in mp3id3XmlDoc.DocumentElement.ChildNodes)
            {
                ToolStripMenuItem newProp = new ToolStripMenuItem(el.GetAttribute("disp"),null,InsertProperty);
                newProp.Tag = "id3:" + el.Name;
                mP3ID3TagToolStripMenuItem.DropDown.Items.Add(newProp);
            }

            // MOBI items come from "p" elements at any depth; the id attribute becomes the token
            // body, which RenameFile parses with Convert.ToInt32 as an EXTH record type.
            XElement root = XElement.Load(Assembly.GetCallingAssembly().GetManifestResourceStream("Renamerator.mobiProperties.xml"));

            foreach (XElement mobiParam in root.Descendants("p"))
            {
                ToolStripMenuItem newProp = new ToolStripMenuItem(mobiParam.Attribute("disp").Value, null, InsertProperty);
                newProp.Tag = "mobi:" + mobiParam.Attribute("id").Value;
                mobiPropToolStripMenuItem.DropDown.Items.Add(newProp);
            }
                        
            // Created and Deleted both go to watcher_Changed; content changes are not subscribed,
            // so editing a file does not reload the list.
            _watcher = new FileSystemWatcher();
            _watcher.Filter = "*";
            _watcher.IncludeSubdirectories = false;
            _watcher.Created+=watcher_Changed;
            _watcher.Deleted+=watcher_Changed;
            _watcher.Renamed += watcher_Renamed;

            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Restores size, splitter, patterns and options from the settings store, picks the
        /// directory, rebuilds the Saved menu and loads the first listing.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            _savedExpressions = new List<SavedExpression>();

            _reg = new RegLibrary("Valmeren", "Renamerator");

            Width = _reg.GetValueAsInt("Width", Width);
            Height = _reg.GetValueAsInt("Height", Height);
            splitContainer1.SplitterDistance = _reg.GetValueAsInt("Splitter", splitContainer1.SplitterDistance);
            textRegexPattern.Text = _reg.GetValueAsString("MatchPattern");
            textRegexReplace.Text = _reg.GetValueAsString("ReplacePattern");
            ignoreCaseToolStripMenuItem.Checked = _reg.GetValueAsBool("IgnoreCase", false);
            includeSubdirectoriesToolStripMenuItem.Checked = _reg.GetValueAsBool("IncludeSubdirectories", false);

            // A first argument is the folder path that the shell command registered by
            // addRenameratorToWindowsContextMenuToolStripMenuItem_Click passes as "%1".
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
                _watchedDirectory = args[1];
            else
                _watchedDirectory = _reg.GetValueAsString("CurrentDirectory", Directory.GetCurrentDirectory());
            // Every Substring(_watchedDirectory.Length) that turns full paths into grid text
            // depends on this trailing separator.
            if (!_watchedDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                _watchedDirectory += Path.DirectorySeparatorChar;

            // A missing passed or stored directory falls back to the working directory.
            if (!Directory.Exists(_watchedDirectory))
                _watchedDirectory=Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar;

            // bring in the saved macros
            string expString = _reg.GetValueAsString("SavedExpressions");
            // Each non-empty line is one expression in the form written by Form1_FormClosed; the
            // empty check skips the single blank entry Split returns when nothing is stored.
            foreach (string s in expString.Split('\n'))
            {
                if (s != "")
                    _savedExpressions.Add(new SavedExpression(s));
            }
            UpdatedSavedExpressions();

            LoadDirectory();
        }

        /// <summary>
        /// The browser opens at the current root; cancelling keeps the old listing.
        /// </summary>
        private void newDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath=_watchedDirectory;
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _watchedDirectory = folderBrowserDialog1.SelectedPath+Path.DirectorySeparatorChar;
                LoadDirectory();
            }
        }

        // loads files from selected directory
        protected void LoadDirectory()
        {
            // Both grids are cleared together so the recursive overload can add source and preview
            // rows in matching pairs.
            dataGridViewSource.Rows.Clear();
            dataGridViewPreview.Rows.Clear();
            LoadDirectory(_watchedDirectory);
            // Only the source grid is sorted; the preview rows are all blank at this point, so
            // index pairing still holds.
            dataGridViewSource.Sort(dataGridViewSource.Columns[0], ListSortDirection.Ascending);
            // Every file starts selected, so a preview or rename covers all rows unless the user
            // narrows the selection.
            dataGridViewSource.SelectAll();
            dataGridViewPreview.ClearSelection();            
            toolStripStatusLabel1.Text = _watchedDirectory;
            // Re-targets the watcher at the new root; events stay on until ExecuteRename suspends
            // them around its own moves.
            _watcher.Path = _watchedDirectory;
            _watcher.EnableRaisingEvents = true;
        }

        // overloaded - this one can be called recursively
        protected void LoadDirectory(string directoryName)
        {
            // A missing directory adds no rows.
            if(!Directory.Exists(directoryName))
                return;

            string[] filenames = Directory.GetFiles(directoryName);
            foreach (string s in filenames)
            {
                // Strips the root prefix, so a file in a subfolder shows as e.g. sub\photo.jpg;
                // the blank preview row added with it keeps both grids in step.
                string show = s.Substring(_watchedDirectory.Length);
                dataGridViewSource.Rows.Add(show);
                dataGridViewPreview.Rows.Add("");
            }

            // if subfolders needed, call ourselfs recursively
            if (includeSubdirectoriesToolStripMenuItem.Checked)
            {
                // Depth-first: each subfolder's files are added after the parent's files, and the
                // sort in LoadDirectory() reorders them afterwards.
                string[] dirs=Directory.GetDirectories(directoryName);
                foreach (string s in dirs)
                {
                    LoadDirectory(s);
                }
            }
        }
        /// <summary>
        /// Only the first dropped item counts: a folder becomes the root, a file makes its folder
        /// the root, and anything else just reloads the current root.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (Directory.Exists(files[0]))
                _watchedDirectory = files[0] + Path.DirectorySeparatorChar;
            else if (File.Exists(files[0]))
                _watchedDirectory = new FileInfo(files[0]).DirectoryName + Path.DirectorySeparatorChar;
            LoadDirectory();

        }

        /// <summary>
        /// Accepts only file-list drags; the Copy effect only sets the cursor, and the drop handler
        /// copies nothing.
        /// </summary>
        private void Form1_DragEnter_1(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridViewSource.SelectAll();

        }

        /// <summary>
        /// The double-clicked name goes into the pattern box verbatim as a regex, so characters
        /// such as '.' keep their regex meaning; the replacement is cleared and all rows
        /// reselected.
        /// </summary>
        private void dataGridViewSource_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.ColumnIndex!=0)
                return;
            textRegexPattern.Text = dataGridViewSource.Rows[e.RowIndex].Cells[0].Value.ToString();
            textRegexReplace.Text = "";
            dataGridViewSource.SelectAll();
        }

        /// <summary>
        /// Watcher events arrive off the UI thread; BeginInvoke queues a full reload on the form's
        /// thread without waiting for it.
        /// </summary>
        private void watcher_Renamed(object sender, RenamedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((addDelegate) (LoadDirectory));
            }
            else
            {
                LoadDirectory();
            }

        }

        /// <summary>
        /// Created and Deleted events get the same full reload as a rename.
        /// </summary>
        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((addDelegate)(LoadDirectory));
            }
            else
            {
                LoadDirectory();
            }            

        }

        /// <summary>
        /// Scrolls the preview to the same top row as the source; ExecuteRename also calls it with
        /// null arguments after restoring the scroll position.
        /// </summary>
        private void dataGridViewSource_Scroll(object sender, ScrollEventArgs e)
        {
            dataGridViewPreview.FirstDisplayedScrollingRowIndex = dataGridViewSource.FirstDisplayedScrollingRowIndex;
        }
        /// <summary>
        /// Turns any selected cell into a selected row, because ExecuteRename picks files by
        /// Rows[i].Selected and counts SelectedRows.
        /// </summary>
        private void dataGridViewSource_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < dataGridViewSource.RowCount; index++)
            {
                if (dataGridViewSource.Rows[index].Cells[0].Selected)
                {
                    dataGridViewSource.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Shared by the Preview button, the Preview menu item and the Execute Rename menu item. It
        /// walks every source row in order, computes each selected row's name with RenameFile, and
        /// either writes it into the paired preview row or moves the file and updates the source
        /// cell.
        /// </summary>
        private void ExecuteRename(object sender, EventArgs e)
        {
            // If the root has vanished, both grids are emptied and nothing else happens.
            if (!System.IO.Directory.Exists(_watchedDirectory))
            {
                dataGridViewSource.Rows.Clear();
                dataGridViewPreview.Rows.Clear();
                return;
            }

            // Checks the pattern once up front, so a bad regex is reported before any row is
            // processed.
            if (!VerifyUserRegEx())
                return;

            // save the index of the top row so that we can return after preview/execute
            int savedIndex = dataGridViewSource.FirstDisplayedCell != null ? dataGridViewSource.FirstDisplayedCell.RowIndex : -1;

            bool isPreview = true;
            // Only a menu item tagged "execute" turns preview off; the Preview button is a Button,
            // so it never reaches this branch.
            if (sender.GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
            {
                ToolStripItem tsi = (ToolStripItem) sender;
                isPreview = tsi.Tag.ToString()!="execute";
            }

            _cancelRequest = false;
            textRegexPattern.Enabled=textRegexReplace.Enabled = false;
            buttonCancel.Enabled = true;
            // Promotes cell selections to row selections before the selected rows are counted.
            dataGridViewSource_Click(null, null);

            // set up the ordinal
            SetOrdinalStartPosition();

            // The bar counts selected rows, one increment each; with zero selected rows the whole
            // pass is skipped.
            toolStripProgressBar1.Maximum = dataGridViewSource.SelectedRows.Count;
            if (isPreview)
            {
                // Zeroing first discards old preview text, then one blank row per source row
                // restores the index pairing.
                dataGridViewPreview.RowCount = 0;
                dataGridViewPreview.RowCount = dataGridViewSource.RowCount; // fills the preview with blank filenames
            }
            if (toolStripProgressBar1.Maximum > 0)
            {
                toolStripProgressBar1.Value=0;
                toolStripStatusLabel1.Visible = false;
                toolStripProgressBar1.Visible = true;
                bool hasDup = false;
                bool warned = false;
                // Suspended so the watcher's reloads do not clear the grids mid-loop; it is
                // switched back on after the loop, also when the loop breaks.
                _watcher.EnableRaisingEvents = false;
                for (int i = 0; i < dataGridViewSource.RowCount; ++i)
                {
                    DataGridViewRow dgr = dataGridViewSource.Rows[i];
                    // determine source full path and filename
                    string sourcePath = _watchedDirectory+ dgr.Cells[0].Value.ToString();
                    string sourceFilename = Path.GetFileName(sourcePath);
                    string sourceDirectory = Path.GetDirectoryName(sourcePath) + Path.DirectorySeparatorChar;

                    if (dgr.Selected)
                    {
                        // only replace selected lines
                        FileInfo fi = new FileInfo(sourcePath);
                        string replace = RenameFile(fi);

                        if (!isPreview)
                        {
                            // skip files if the renaming rules didn't change the name (normally happens only for files that don't match selection pattern)
                            if (replace != sourceFilename)
                            {
                                // The new name stays in the file's own folder. The test below
                                // compares names case-insensitively first, so a case-only change
                                // is not treated as a collision where File.Exists would find the
                                // file itself.
                                string destPath = sourceDirectory + replace;

                                // check for duplicates before executing rename
                                if (replace.ToLower() != sourceFilename.ToLower() && File.Exists(destPath))
                                {
                                    // Only the first collision prompts; OK lets later ones through
                                    // silently, while Cancel ends the loop with earlier moves
                                    // already done.
                                    if (!warned)
                                    {
                                        if (
                                            MessageBox.Show(
                                                "This renameration will result in one or more duplicates. Click OK to continue or Cancel to abort.",
                                                "Duplicate Filenames", MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Warning) != DialogResult.OK)
                                        {
                                            break;
                                        }
                                        warned = true;
                                    }
                                    // Appends a space and the ordinal string of this row, which is
                                    // _ordinal - 1 because RenameFile already incremented it. With
                                    // 37 selected rows the seed is 101; on the third selected row
                                    // _ordinal is 104, so the suffix is "03", giving e.g. "name
                                    // 03.jpg".
                                    destPath = sourceDirectory +
                                               Path.GetFileNameWithoutExtension(replace) +
                                               " " + (_ordinal - 1).ToString().Substring(1) +
                                               Path.GetExtension(replace);
                                    hasDup = true;
                                }

                                // carry out rename operation
                                try
                                {
                                    // A failed move ends the run; files moved before it keep their
                                    // new names.
                                    File.Move(sourcePath, destPath);
                                } catch (Exception ex)
                                {
                                    MessageBox.Show(ex.ToString(), "Error - renameration canceled");
                                    break;
                                }
                                // Updates the cell in place with the new relative path, so the
                                // grid matches the disk while watcher events are off.
                                dataGridViewSource.Rows[i].Cells[0].Value = destPath.Substring(_watchedDirectory.Length); // know to be selected in this context
                            }
                        }
                        else
                        {
                            // Shows the subfolder prefix plus the new name, in the same relative
                            // form as the source cell.
                            dataGridViewPreview.Rows[i].Cells[0].Value = sourceDirectory.Substring(_watchedDirectory.Length) + replace;
                        }
                        toolStripProgressBar1.Increment(1);
                        // Lets a Cancel click be handled during this UI-thread loop; the cancel
                        // takes effect after the current row.
                        Application.DoEvents();
                        if (_cancelRequest)
                            break;
                    }
                    else
                    {
                        // Unselected rows show their unchanged name, so they also take part in the
                        // duplicate check.
                        if (isPreview)
                            dataGridViewPreview.Rows[i].Cells[0].Value = sourceDirectory.Substring(_watchedDirectory.Length) + sourceFilename;
                    }
                    if (isPreview)
                    {
                        // see if this spot in the preview duplicates an earlier one
                        string thisString = dataGridViewPreview.Rows[i].Cells[0].Value.ToString();
                        // Compares with each earlier preview row, case-sensitively; one match sets
                        // the warning, so n rows cost up to about n²/2 comparisons.
                        for (int j = 0; j < i; ++j)
                        {
                            if (dataGridViewPreview.Rows[j].Cells[0].Value.ToString() == thisString)
                            {
                                hasDup = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // After a real rename, each visited row's preview is blanked.
                        dataGridViewPreview.Rows[i].Cells[0].Value = "";
                    }
                }
                _watcher.EnableRaisingEvents = true;
                // In a preview, hasDup means predicted collisions; in an execute run, it means
                // suffixes were added to avoid overwrites.
                if (hasDup)
                {
                    if(isPreview)
                        MessageBox.Show("This renameration would result in one or more duplicate file names. You should modify your replacement pattern to prevent this.\r\n(An easy way to do this is to add an ordinal ('<ord>') value to the filename.)","Warning: Potential Duplicate File Names", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("Duplicate file names have been modifed with an ordinal suffix.", "Warning: Duplicate File Names",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                toolStripProgressBar1.Visible = false;
                toolStripStatusLabel1.Visible = true;
                // Renamed cells may be out of order, so the source grid is sorted again.
                dataGridViewSource.Sort(dataGridViewSource.Columns[0],ListSortDirection.Ascending);
                dataGridViewPreview.ClearSelection();
                _watcher.EnableRaisingEvents = true;

            }
            buttonCancel.Enabled = false;
            textRegexPattern.Enabled = textRegexReplace.Enabled = true;
            // Scrolls back to the top row index captured before the run, now applied to the
            // re-sorted rows.
            if (savedIndex >= 0)
            {
                dataGridViewSource.FirstDisplayedCell = dataGridViewSource.Rows[savedIndex].Cells[0];
                dataGridViewSource_Scroll(null, null);
            }
            textRegexPattern.Focus();
        }

        /// <summary>
        /// Finds the smallest power of ten above the selected-row count and adds one, so dropping
        /// the leading '1' yields zero-padded ordinals of equal width. For 37 rows, 10 ≤ 37 gives
        /// 100, then 101, and &lt;ord&gt; yields "01" to "37". For 9 rows the seed is 11 and the
        /// ordinals are "1" to "9". For exactly 10 rows it is 101, giving "01" to "10".
        /// </summary>
        protected void SetOrdinalStartPosition()
        {
            _ordinal = 10;
            while (_ordinal <= dataGridViewSource.SelectedRows.Count)
            {
                _ordinal *= 10;
            }
            _ordinal += 1;
        }

        /// <summary>
        /// Builds one file's new name: the regex replacement runs on the bare file name, then
        /// tokens in the result are expanded in a fixed order, and finally the characters / \ : * ?
        /// " &lt; &gt; | become underscores. Each call advances _ordinal once, whether or not
        /// &lt;ord&gt; appears, so ordinals follow the order of the selected rows.
        /// </summary>
        protected string RenameFile(FileInfo fileInfo)
        {
            // process the regex first so that if any modifications happen, file properties update correctly
            string s = fileInfo.Name; // start with this
            string found = textRegexPattern.Text;
            string replace = textRegexReplace.Text;
            // With no match the name passes through unchanged, apart from any token text already
            // in the name itself.
            string result = Regex.Replace(s, found, replace, (ignoreCaseToolStripMenuItem.Checked ? RegexOptions.IgnoreCase : RegexOptions.None));
            // The yyyy-MM-dd HH-mm-ss format uses hyphens in the time part, so the value passes
            // the final character filter unchanged.
            result = result.Replace("<creationtime>", fileInfo.CreationTime.ToString("yyyy-MM-dd HH-mm-ss"));
            result = result.Replace("<lastaccesstime>", fileInfo.LastAccessTime.ToString("yyyy-MM-dd HH-mm-ss"));
            result = result.Replace("<lastwritetime>", fileInfo.LastWriteTime.ToString("yyyy-MM-dd HH-mm-ss"));
            result = result.Replace("<length>", fileInfo.Length.ToString());
            result = result.Replace("<extension>", fileInfo.Extension); // for file extension
            result = result.Replace("<parentDir>", fileInfo.Directory.Name); // parent directory name
            // Drops the leading digit of the seeded counter, e.g. 103 becomes "03".
            result = result.Replace("<ord>", _ordinal.ToString().Substring(1));
            ++_ordinal;
            // random values
            foreach (Match match in Regex.Matches(result, "<rnd:(.*?)>", RegexOptions.IgnoreCase))
            {
                // The count in <rnd:n> is capped at 12 and taken as digits after the leading "0."
                // of a random double, so <rnd:8> gives 8 digits. Repeated copies of the same token
                // share one value, because Replace swaps them all at once.
                int len = Math.Min(Convert.ToInt32(match.Groups[1].Value),12);
                result = result.Replace(match.Value, _rnd.NextDouble().ToString().Substring(2,len));
            }

            // copy the EXIF values, if any, to the preview
            const string exifFileExt = ".jpg,.jpeg";
            // Each pass takes the first <exif: token, reads up to the next '>' as the lowercase
            // property name (offset 6 skips "<exif:"), and replaces every copy of the token, so
            // the loop ends when none remain.
            while (result.IndexOf("<exif:")!=-1)
            {
                int paramIndex=result.IndexOf("<exif:");
                int paramEnd=result.IndexOf(">",paramIndex+6);
                string resultValue=result.Substring(paramIndex,paramEnd-paramIndex+1);
                string exifParam=result.Substring(paramIndex+6,paramEnd-paramIndex-6).ToLower();                
                // The type test checks whether the lowercase extension occurs in the string
                // ".jpg,.jpeg"; for other files the token is removed.
                if (exifFileExt.Contains(fileInfo.Extension.ToLower()))
                {
                    result = result.Replace(resultValue, Exif.GetEXIFValue(fileInfo.FullName, exifParam));
                }
                else
                {
                    result = result.Replace(resultValue, "");
                }
            }

            // fill in the mp3-stuff if we need it
            const string mp3FileExt = ".mp3";
            UltraID3 ulid3=new UltraID3();
            // Matches are collected before any replacement; for an .mp3 file the tag data is read
            // once per token, and a tag name missing from the switch yields an empty value.
            foreach (Match match in Regex.Matches(result, "<id3:(.*?)>", RegexOptions.IgnoreCase))
            {
                string token = match.Value; // the <id3:...> token to replace
                string tagName = match.Groups[1].Value.ToLower();
                string tagValue = ""; // what replaces it
                if (mp3FileExt.Contains(fileInfo.Extension.ToLower()))
                {
                    ulid3.Read(fileInfo.FullName);
                    switch (tagName)
                    {
                        case "album":
                            tagValue = ulid3.Album;
                            break;
                        case "artist":
                            tagValue = ulid3.Artist;
                            break;
                        case "comments":
                            tagValue = ulid3.Comments;
                            break;
                        case "duration":
                            tagValue = ulid3.Duration.TotalSeconds.ToString();
                            break;
                        case "filename":
                            tagValue = ulid3.FileName;
                            break;
                        case "genre":
                            tagValue = ulid3.Genre;
                            break;
                        case "size":
                            tagValue = ulid3.Size.ToString();
                            break;
                        case "title":
                            tagValue = ulid3.Title;
                            break;
                        case "trackcount":
                            tagValue = ulid3.TrackCount.ToString();
                            break;
                        case "tracknum":
                            tagValue = ulid3.TrackNum.ToString();
                            break;
                        case "year":
                            tagValue = ulid3.Year.ToString();
                            break;
                        default:
                            break;
                    }
                }
                result = result.Replace(token, tagValue);
            }

            // handle mobi tags, if needed
            const string mobiFileExt = ".mobi,.prc";
            // Same first-token loop as EXIF; the text between "<mobi:" and '>' must be an integer,
            // which is the EXTH record type to look up.
            while (result.IndexOf("<mobi:") != -1)
            {
                int paramIndex = result.IndexOf("<mobi:");
                int paramEnd = result.IndexOf(">", paramIndex + 6);
                string resultValue = result.Substring(paramIndex, paramEnd - paramIndex + 1);
                string mobiParam = result.Substring(paramIndex + 6, paramEnd - paramIndex - 6).ToLower();
                int mobiParamValue = Convert.ToInt32(mobiParam);
                if (mobiFileExt.Contains(fileInfo.Extension.ToLower()))
                {
                    MOBIFormat md = new MOBIFormat(fileInfo);
                    // The first header record of that type supplies the text; if no record has
                    // that type, the token is removed.
                    MOBIFormat.ExthHeaderFormat.ExthHeaderRecordFormat mobiParamInfo = md.ExthHeader.Records.FirstOrDefault(o => o.Type == mobiParamValue);
                    if (mobiParamInfo == null)
                    {
                        result = result.Replace(resultValue, "");
                    }
                    else
                    {
                        string paramInfoVal = mobiParamInfo.GetDataAsString();
                        result = result.Replace(resultValue, paramInfoVal);
                    }
                }
                else
                {
                    result = result.Replace(resultValue, "");
                }
            }

            // trap illegal characters
            result = Regex.Replace(result, "[\\/\\\\\\:\\*\\?\\\"\\<\\>\\|]", "_");

            // Any token left unexpanded comes back as plain text with underscores in place of its
            // brackets, and colons inside inserted values become underscores as well.
            return result;
        }

        /// <summary>
        /// Runs the user's pattern and replacement once on a fixed string; any exception is shown
        /// with its message and returns false, so ExecuteRename stops before touching a row.
        /// </summary>
        protected bool VerifyUserRegEx()
        {
            try
            {
                Regex.Replace("dummy string", textRegexPattern.Text, textRegexReplace.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Your regular expression pattern is invalid: \r\n" + ex.Message,
                    "Invalid RegEx Pattern", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts the item's Tag in angle brackets at the caret and moves the caret past it: Tag
        /// "ord" at position 5 inserts "&lt;ord&gt;" and leaves the caret at 5 + 3 + 2 = 10.
        /// </summary>
        private void InsertProperty(object sender,EventArgs e)
        {
            ToolStripMenuItem theItem = (ToolStripMenuItem)sender;
            int cursorPos = textRegexReplace.SelectionStart;
            textRegexReplace.Text = textRegexReplace.Text.Insert(cursorPos, "<" + theItem.Tag + ">");
            textRegexReplace.SelectionStart = cursorPos + theItem.Tag.ToString().Length + 2;
        }

        /// <summary>
        /// Only raises the flag; the rename loop sees it after its next Application.DoEvents.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _cancelRequest = true;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About_Box.FormAbout about=new About_Box.FormAbout();
            about.Show();
        }

        /// <summary>
        /// Example tags hold the pattern and the replacement separated by '~': "^~prependText_"
        /// sets the pattern to "^" and the replacement to "prependText_".
        /// </summary>
        private void exampleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem ts=(ToolStripMenuItem) sender;
            textRegexPattern.Text = ts.Tag.ToString().Split('~')[0];
            textRegexReplace.Text = ts.Tag.ToString().Split('~')[1];
        }

        /// <summary>
        /// CheckOnClick has already toggled the item, so the reload uses the new setting.
        /// </summary>
        private void includeSubdirectoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadDirectory();
        }

        /// <summary>
        /// Rebuilds the Saved menu as Save Current at index 0, a separator, one item per
        /// expression, a separator, then Delete. With no expressions only Save Current remains.
        /// delItem_Click and the DropDownOpening handler rely on this layout to find expression
        /// items at indexes 2 to Count-3 and Delete at the end.
        /// </summary>
        protected void UpdatedSavedExpressions()
        {
            // clear off all but the first
            while (savedToolStripMenuItem.DropDownItems.Count > 1)
                savedToolStripMenuItem.DropDownItems.RemoveAt(1);

            // if no expressions, you're done
            if (_savedExpressions.Count == 0)
                return;

            // add in saved ones
            savedToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
            foreach (SavedExpression s in _savedExpressions)
            {
                ToolStripMenuItem newItem=new ToolStripMenuItem(s.Name);
                // The tag holds the serialized expression, so the click and delete handlers can
                // rebuild it with the string constructor.
                newItem.Tag = s.ToString();
                newItem.Click += item_Click;
                savedToolStripMenuItem.DropDownItems.Add(newItem);
            }

            // add in delete
            savedToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
            ToolStripMenuItem delItem = new ToolStripMenuItem("Delete Active Saved Expression");
            delItem.Click += delItem_Click;
            savedToolStripMenuItem.DropDownItems.Add(delItem);
        }

        /// <summary>
        /// With three saved expressions the menu has 7 items and the loop visits indexes 2, 3 and
        /// 4. Items checked by the DropDownOpening handler are removed by passing List.Remove an
        /// expression rebuilt from the item's tag, and the menu is rebuilt afterwards.
        /// </summary>
        private void delItem_Click(object sender, EventArgs e)
        {
            for (int i = 2; i < savedToolStripMenuItem.DropDownItems.Count-2; ++i)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)savedToolStripMenuItem.DropDownItems[i];
                if (item.Checked)
                {
                    SavedExpression se = new SavedExpression(item.Tag.ToString());
                    _savedExpressions.Remove(se);
                }
            }
            UpdatedSavedExpressions(); // redraw changes
        }

        /// <summary>
        /// Checks each saved item whose match and replacement equal the text boxes exactly, and
        /// enables the last item, Delete, only if one is checked; a count of 1 means only Save
        /// Current exists.
        /// </summary>
        private void savedToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (savedToolStripMenuItem.DropDownItems.Count == 1)
                return;
            bool hasChecked=false;
            for (int i = 2; i < savedToolStripMenuItem.DropDownItems.Count-2; ++i)
            {
                ToolStripMenuItem item = (ToolStripMenuItem) savedToolStripMenuItem.DropDownItems[i];
                SavedExpression se = new SavedExpression(item.Tag.ToString());
                item.Checked = (se.Match == textRegexPattern.Text
                                && se.Replace == textRegexReplace.Text);
                if (item.Checked)
                    hasChecked = true;
            }
            // ReSharper disable PossibleNullReferenceException
            savedToolStripMenuItem.DropDownItems[savedToolStripMenuItem.DropDownItems.Count - 1].Enabled = hasChecked;
            // ReSharper restore PossibleNullReferenceException
        }

        /// <summary>
        /// Loads the saved pair into the text boxes without running a preview.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem) sender;
            SavedExpression se = new SavedExpression(item.Tag.ToString());
            textRegexPattern.Text = se.Match;
            textRegexReplace.Text = se.Replace;

        }

        /// <summary>
        /// Names are compared exactly; overwriting removes the old entry and appends the new one at
        /// the end, and answering No leaves the list unchanged.
        /// </summary>
        private void saveCurrentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveForm saveDialog = new saveForm();
            saveDialog.ExpressionName = "(Unnamed Expression)";
            saveDialog.Match = textRegexPattern.Text;
            saveDialog.Replace = textRegexReplace.Text;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                if (_savedExpressions.FindIndex(o => (o.Name == saveDialog.ExpressionName)) >= 0)
                {
                    if (
                        MessageBox.Show(
                            "A saved expression with that name already exists. Do you want to overwrite it?",
                            "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        DialogResult.No)
                    {
                        return;
                    }
                    _savedExpressions.Remove(
                        _savedExpressions.Find(o => (o.Name == saveDialog.ExpressionName)));
                }

                SavedExpression se=new SavedExpression();
                se.Name = saveDialog.ExpressionName;
                se.Match = saveDialog.Match;
                se.Replace = saveDialog.Replace;
                _savedExpressions.Add(se);
                UpdatedSavedExpressions();
            }

        }


        /// <summary>
        /// Sets the default value of this key under LocalMachine to the quoted executable path
        /// followed by "%1", which the shell fills with the clicked folder; Form1_Shown reads it as
        /// args[1]. Writing there needs administrator rights, which the failure message points to.
        /// </summary>
        private void addRenameratorToWindowsContextMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\Folder\shell\Renamerator\command");
                rk.SetValue("","\"" + Application.ExecutablePath + "\" \"%1\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed: " + ex.Message + "\r\n\r\nTry running Renamerator 'as administrator'.");
            }
        }

        /// <summary>
        /// Writes back every value Form1_Shown reads, under the same names; it uses _reg, which
        /// Form1_Shown creates.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            _reg.SetValue("Width", Width);
            _reg.SetValue("Height", Height);
            _reg.SetValue("CurrentDirectory", _watchedDirectory);
            _reg.SetValue("MatchPattern",textRegexPattern.Text);
            _reg.SetValue("ReplacePattern", textRegexReplace.Text);
            _reg.SetValue("Splitter", splitContainer1.SplitterDistance);
            _reg.SetValue("IgnoreCase", ignoreCaseToolStripMenuItem.Checked);
            _reg.SetValue("IncludeSubdirectories", includeSubdirectoriesToolStripMenuItem.Checked);

            string savedStr = "";
            // Each expression is prefixed with '\n' and Substring(1) drops the first one, giving
            // the newline-separated form Form1_Shown splits.
            foreach (SavedExpression se in _savedExpressions)
            {
                savedStr += "\n" + se.ToString();
            }
            if (savedStr.Length > 0)
                savedStr=savedStr.Substring(1);
            _reg.SetValue("SavedExpressions",savedStr);
            _reg.SaveKey();

        }
    }
}
