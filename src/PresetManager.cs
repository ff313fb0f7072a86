/*
 * A modal dialog over the stored presets: it lists them, and its buttons add, delete, rename,
 * export to a tab-separated text file and import from one. Adds and imports go through
 * Mainform.rootForm.addPreset, while deletes and renames write Mainform.pref.rkp directly and keep
 * the main window's list pr in step; fillList rebuilds the view after each change. The pref field
 * must be set before the dialog is shown, because becoming visible triggers fillList, which reads
 * through it. Delete, rename, export and import catch their failures and pass them to errorize.
 */
#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion
namespace Timecounter
{
    /// <summary>
    /// Lists the stored presets and adds, deletes, renames, exports and imports them. Built once by
    /// Mainform, which hands it the current pref before each ShowDialog.
    /// </summary>
    public class PresetManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read only by fillList; the other handlers reach the registry through static members on
        /// the Mainform.pref type.
        /// </summary>
        public Mainform.pref pref;
        public PresetManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills the list each time the dialog opens and after each change. The built-in presets
        /// are not stored, so they are not listed.
        /// </summary>
        private void fillList(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the dialog closes; this check skips the refill then.
            if (Visible)
            {
                list.Items.Clear();
                string[] names = pref.getPresets();
                // A null result leaves the list empty rather than failing.
                if (names != null)
                {
                    foreach (string name in names)
                    {
                        // The date column is Mainform.pref.pn's entry for the name, turned to
                        // text; export writes this same text out.
                        list.Items.Add(new ListViewItem(new string[] { name, Mainform.pref.pn[name].ToString() }));
                    }
                }
            }
        }

        private void add_Click(object sender, EventArgs e)
        {
            // The name box itself is handed over together with the picker's date; the new row
            // appears only after the refill.
            Mainform.rootForm.addPreset(nameBox, picker.Value);
            fillList(this, null);
        }

        private void delete_Click(object sender, EventArgs e)
        {
            if (list.SelectedItems.Count > 0)
            {
                try
                {
                    string name = list.SelectedItems[0].Text;
                    // With throwOnMissingValue true, a name already gone from the registry throws
                    // and lands in errorize, leaving both lists untouched.
                    Mainform.pref.rkp.DeleteValue(name, true);
                    // As in dP_Click: the selection change that removing the selected entry raises
                    // must not load the deleted preset again.
                    if (name.Equals(Mainform.rootForm.pr.SelectedItem))
                    {
                        Mainform.pref.presetRemoving = true;
                    }
                    Mainform.rootForm.pr.Items.Remove(name);
                    fillList(this, null);
                }
                catch (Exception ex)
                {
                    Mainform.rootForm.errorize(ex);
                }
            }
        }

        private void rename_Click(object sender, EventArgs e)
        {
            if (list.SelectedItems.Count > 0)
            {
                if (nameBox.Text.Trim() == "")
                {
                    MessageBox.Show("Type the new name in the name box.", "Rename", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                try
                {
                    string name = list.SelectedItems[0].Text;
                    // The registry has no rename, so the value is copied under the new name before
                    // the old one is removed.
                    Mainform.pref.rkp.SetValue(nameBox.Text, Mainform.pref.rkp.GetValue(name));
                    Mainform.pref.rkp.DeleteValue(name, true);
                    // The main list is searched by the old name; if it isn't there (i = -1), only
                    // the registry changes.
                    int i = Mainform.rootForm.pr.Items.IndexOf(name);
                    if (i >= 0)
                    {
                        Mainform.rootForm.pr.Items[i] = nameBox.Text;
                    }
                    nameBox.Text = "";
                    fillList(this, null);
                }
                catch (Exception ex)
                {
                    Mainform.rootForm.errorize(ex);
                }
            }
        }

        /// <summary>
        /// Writes one line per stored preset: the name, a tab, and the stored date string.
        /// </summary>
        private void export_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The using block closes and flushes the file even if a write throws; an
                    // existing file is overwritten.
                    using (StreamWriter w = new StreamWriter(saveFileDialog1.FileName))
                    {
                        foreach (ListViewItem item in list.Items)
                        {
                            // Rows come from the list view, not the registry, so the file holds
                            // exactly what fillList showed: a name, a tab, then the date text.
                            w.WriteLine(item.Text + "\t" + item.SubItems[1].Text);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Mainform.rootForm.errorize(ex);
                }
            }
        }

        /// <summary>
        /// Reads the export format back through addPreset, so a duplicate asks to overwrite. A
        /// line that does not parse is reported and the rest still load.
        /// </summary>
        private void import_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A file that can't be read goes to the outer catch; the inner one handles
                    // each line on its own.
                    foreach (string line in File.ReadAllLines(openFileDialog1.FileName))
                    {
                        try
                        {
                            // A line without a tab gives one part, so parts[1] throws and only
                            // that line is reported. DateTime.Parse uses the current culture, so a
                            // date written under another culture may fail or read differently.
                            string[] parts = line.Split('\t');
                            // The name travels through nameBox because addPreset takes the text
                            // box, not a string.
                            nameBox.Text = parts[0];
                            Mainform.rootForm.addPreset(nameBox, DateTime.Parse(parts[1]));
                        }
                        catch (Exception ex)
                        {
                            Mainform.rootForm.errorize(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Mainform.rootForm.errorize(ex);
                }
                // Runs after both catches, so the box is cleared and the list refreshed even when
                // reading failed.
                nameBox.Text = "";
                fillList(this, null);
            }
        }

        /// <summary>
        /// The picker gets Mainform.cformat, the same custom format the main window's destination
        /// picker uses.
        /// </summary>
        private void InitializeComponent()
        {
            list = new ListView();
            nameColumn = new ColumnHeader();
            dateColumn = new ColumnHeader();
            label1 = new Label();
            nameBox = new TextBox();
            picker = new DateTimePicker();
            add = new Button();
            delete = new Button();
            rename = new Button();
            export = new Button();
            import = new Button();
            close = new Button();
            saveFileDialog1 = new SaveFileDialog();
            openFileDialog1 = new OpenFileDialog();
            SuspendLayout();
            // list
            list.Columns.AddRange(new ColumnHeader[] { nameColumn, dateColumn });
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.Location = new Point(12, 12);
            list.MultiSelect = false;
            list.Name = "list";
            list.Size = new Size(360, 180);
            list.TabIndex = 0;
            list.View = View.Details;
            // nameColumn
            nameColumn.Text = "Name";
            nameColumn.Width = 200;
            // dateColumn
            dateColumn.Text = "Date";
            dateColumn.Width = 150;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 202);
            label1.Name = "label1";
            label1.TabIndex = 1;
            label1.Text = "Name:";
            // nameBox
            nameBox.Location = new Point(60, 199);
            nameBox.Name = "nameBox";
            nameBox.Size = new Size(312, 20);
            nameBox.TabIndex = 2;
            // picker
            picker.CustomFormat = Mainform.cformat;
            picker.Format = DateTimePickerFormat.Custom;
            picker.Location = new Point(12, 225);
            picker.Name = "picker";
            picker.Size = new Size(279, 20);
            picker.TabIndex = 3;
            // add
            add.Location = new Point(297, 224);
            add.Name = "add";
            add.Size = new Size(75, 23);
            add.TabIndex = 4;
            add.Text = "Add";
            add.UseVisualStyleBackColor = true;
            add.Click += new EventHandler(add_Click);
            // delete
            delete.Location = new Point(12, 256);
            delete.Name = "delete";
            delete.Size = new Size(66, 23);
            delete.TabIndex = 5;
            delete.Text = "Delete";
            delete.UseVisualStyleBackColor = true;
            delete.Click += new EventHandler(delete_Click);
            // rename
            rename.Location = new Point(84, 256);
            rename.Name = "rename";
            rename.Size = new Size(66, 23);
            rename.TabIndex = 6;
            rename.Text = "Rename";
            rename.UseVisualStyleBackColor = true;
            rename.Click += new EventHandler(rename_Click);
            // export
            export.Location = new Point(156, 256);
            export.Name = "export";
            export.Size = new Size(66, 23);
            export.TabIndex = 7;
            export.Text = "Export";
            export.UseVisualStyleBackColor = true;
            export.Click += new EventHandler(export_Click);
            // import
            import.Location = new Point(228, 256);
            import.Name = "import";
            import.Size = new Size(66, 23);
            import.TabIndex = 8;
            import.Text = "Import";
            import.UseVisualStyleBackColor = true;
            import.Click += new EventHandler(import_Click);
            // close
            close.DialogResult = DialogResult.Cancel;
            close.Location = new Point(306, 256);
            close.Name = "close";
            close.Size = new Size(66, 23);
            close.TabIndex = 9;
            close.Text = "Close";
            close.UseVisualStyleBackColor = true;
            // saveFileDialog1
            saveFileDialog1.Filter = "Preset files (*.txt)|*.txt|All files (*.*)|*.*";
            // openFileDialog1
            openFileDialog1.Filter = "Preset files (*.txt)|*.txt|All files (*.*)|*.*";
            // PresetManager
            CancelButton = close;
            ClientSize = new Size(384, 291);
            Controls.Add(list);
            Controls.Add(label1);
            Controls.Add(nameBox);
            Controls.Add(picker);
            Controls.Add(add);
            Controls.Add(delete);
            Controls.Add(rename);
            Controls.Add(export);
            Controls.Add(import);
            Controls.Add(close);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PresetManager";
            ShowInTaskbar = false;
            Text = "Preset Manager";
            VisibleChanged += new EventHandler(fillList);
            ResumeLayout(false);
            PerformLayout();
        }

        private ListView list;
        private ColumnHeader nameColumn;
        private ColumnHeader dateColumn;
        private Label label1;
        private TextBox nameBox;
        private DateTimePicker picker;
        private Button add;
        private Button delete;
        private Button rename;
        private Button export;
        private Button import;
        private Button close;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
    }
}
