/*
 * Checks the text catalog, the mapping editor and the HMI language table against small
 * tab-separated files that Temp writes as UTF-16 into fresh folders. Each test hosts the control
 * in a shown form, queues the answer to the next modal dialog with Answer, and then clicks the
 * menu item that opens it. Results are checked either through what the reloaded control reports or
 * through the exact lines and bytes written to disk.
 */
using SeldeVia;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TextModulesTests
    {
        private static string Temp(string name, string text)
        {
            // A new random folder on each call keeps the files of different tests apart and lets a
            // test pick a fixed file name.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
            File.WriteAllText(file, text, Encoding.Unicode);
            return file;
        }

        /// <summary>
        /// Answers the next modal dialog (a form or message box) as soon as it shows.
        /// </summary>
        private static void Answer(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires while the test is
            // blocked in a modal loop.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // The last modal form in OpenForms is the most recently opened one.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form == null) return;
                // The timer is disposed before the answer so that only one dialog gets answered.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        private static Form Host(Control control)
        {
            var form = new Form { Size = new Size(900, 500) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        /// <summary>
        /// Picks the language in the language dialog and presses OK.
        /// </summary>
        private static void Language(Form form, string name)
        {
            var cb = Sim.Field<ComboBox>(form, "cbLanguage");
            // FindStringExact returns -1 for an unknown name, which leaves no language selected.
            cb.SelectedIndex = cb.FindStringExact(name);
            form.DialogResult = DialogResult.OK;
        }

        [Fact]
        public void CatalogTakesANewKeyAndLanguageAndReloadsWhatWasSaved()
        {
            string file = Temp("texts.csv", "Key\tComment\tEnglish\r\nK1\tfirst\tHello\r\n");
            var ctl = new GlobalTextControl { TextFiles = new[] { file }, EditMode = true };
            using (Host(ctl))
            {
                var refused = false;
                Answer(f =>
                {
                    var add = (GlobalTextNewForm)f;
                    add.Key = "K1";
                    // Entering the existing key K1 must disable OK before the new key K2 is
                    // accepted.
                    refused = !Sim.Field<Button>(add, "btnOK").Enabled;
                    add.Key = "K2";
                    add.Value = "Bye";
                    add.DialogResult = DialogResult.OK;
                });
                Sim.Click(ctl, "mnuNew");
                Assert.True(refused);
                Answer(f => Language(f, "German"));
                Sim.Click(ctl, "mnuAddNewLanguage");
                var grid = Sim.Field<DataGridView>(ctl, "dgvGlobalText");
                // Clicking header column 2 picks the English column; the final header shows that
                // this column is the one deleted, while the German column is changed to French.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(2, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Answer(f => f.DialogResult = DialogResult.Yes);
                Sim.Click(ctl, "mnuDeleteLanguage");
                Answer(f => Language(f, "French"));
                Sim.Click(ctl, "mnuChangeLanguage");
                ctl.SetContent("K1", new[] { "K1", "first", "Salut" });
                Assert.True(ctl.Save());
                // Shutting the control down and updating it reloads from the saved file, so the
                // checks below read what was written.
                ctl.ShutControl();
                ctl.UpdateControl(true);
                Assert.Equal(new[] { "Key", "Comment", "French" }, ctl.GetHeader());
                Assert.Equal(new[] { "K1", "first", "Salut" }, ctl.GetContent("K1"));
                // K2 shows "Comment" and its key in the French column, since its "Bye" text was in
                // the deleted English column.
                Assert.Equal(new[] { "K2", "Comment", "K2" }, ctl.GetContent("K2"));
            }
        }

        [Fact]
        public void ImportTurnsTheExcelFileBesideTheCatalogIntoTheCatalog()
        {
            string file = Temp("TextCatalog.csv", "Key\tComment\tEnglish\r\nOld\t\tText\r\n");
            // The Excel file must sit beside the catalog under the same base name.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TextCatalog.xls"), Path.ChangeExtension(file, ".xls"));
            var ctl = new GlobalTextControl { TextFiles = new[] { file }, EditMode = true };
            using (Host(ctl))
            {
                Answer(f => f.DialogResult = DialogResult.Yes);
                Sim.Click(ctl, "mnuImport");
                // The import replaces the catalog, so the old key is gone and K1 brings four
                // columns.
                Assert.False(ctl.HasKey("Old"));
                Assert.Equal(new[] { "K1", "first", "Say \"hi\"", "Grüße" }, ctl.GetContent("K1"));
            }
        }

        [Fact]
        public void TextCatalogFormReturnsThePickedKey()
        {
            string file = Temp("texts.csv", "Key\tComment\tEnglish\r\nK1\t\tHello\r\nK2\t\tBye\r\n");
            using (var form = new GlobalTextForm { TextFiles = new[] { file }, Key = "K1" })
            {
                form.Show();
                var grid = Sim.Field<DataGridView>(Sim.Field<GlobalTextControl>(form, "ucGlobal"), "dgvGlobalText");
                // Setting Key before Show preselects the row of K1.
                Assert.True(grid.Rows[0].Selected);
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, 1) });
                Assert.Equal("K2", form.Key);
            }
        }

        [Fact]
        public void MappingRowsAreEditedCommentedDeletedAndAnObjectIdDropFillsARow()
        {
            string file = Temp("map.txt", "#note\r\n0x2302 0x000058BC\t0x0100\tApp\t\t\tText\r\n");
            var ctl = new MappingEditControl { LangFile = file, Languages = new[] { "English" }, EditMode = true };
            using (Host(ctl))
            {
                ctl.UpdateHeader();
                ctl.LoadFile();
                var grid = Sim.Field<DataGridView>(ctl, "dgvMapping");
                // The comment line, the data row and the empty new row.
                Assert.Equal(3, grid.RowCount);
                // This edit is lost again, because its row is deleted further down.
                grid[5, 1].Value = "Text2";

                // an object id dropped on the empty last row fills its id and member
                var cell = grid.GetCellDisplayRectangle(0, 2, false);
                // DragEventArgs takes screen coordinates, so the point inside row 2's first cell
                // is converted.
                var at = grid.PointToScreen(new Point(cell.X + 5, cell.Y + 5));
                var drop = new DataObject(DataFormats.UnicodeText, "0x2303 0x00000007");
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DragEventArgs(drop, 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy) });

                grid.CurrentCell = grid[0, 1];
                Sim.Click(ctl, "mnuInsert");
                grid[0, 1].Value = "spare";
                // The inserted row is saved as "#spare", while commenting the "#note" row below
                // removes its '#'.
                Sim.Click(ctl, "mnuComment");
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Sim.Click(ctl, "mnuComment");
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                Answer(f => f.DialogResult = DialogResult.Yes);
                // After the insert, row 2 is the original data row, and answering Yes deletes it.
                Sim.Click(ctl, "mnuDel");
                Sim.Click(ctl, "mnuAdd");
                grid[2, 4].Value = "added";
                Assert.True(ctl.Save());
            }
            // The dropped id got member 0x1100, the empty row is saved as an empty line, and the
            // added text sits in the third tab column.
            Assert.Equal(new[] { "note", "#spare", "0x2303 0x00000007\t0x1100", "", "\t\tadded" }, File.ReadAllLines(file));
        }

        private static HmiLanguageControl Hmi(string file)
        {
            var ctl = new HmiLanguageControl { LangFile = file, Languages = new[] { "English", "Deutsch" } };
            // The header is set up before the file is loaded, as in the other editors.
            ctl.UpdateHeader();
            ctl.LoadFile();
            return ctl;
        }

        [Fact]
        public void HmiTableIsSavedAsUtf16SortedById()
        {
            string file = Temp("lang.txt", "Identifier\tFile\tEnglish\tDeutsch\r\n20\tb.htm\tB\tBB\r\n3\ta.htm\tA\r\n");
            using (var ctl = Hmi(file))
            {
                ctl.SetContent("7", new[] { "7", "c.htm", "C", "CC" });
                Assert.True(ctl.Save());
            }
            // FF FE is the UTF-16 little-endian byte order mark.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
            // Rows are ordered by numeric id (3, 7, 20, where text order would put 20 first), and
            // id 3's missing Deutsch cell is saved as its file name.
            Assert.Equal(new[] { "Identifier\tFile\tEnglish\tDeutsch", "3\ta.htm\tA\ta.htm", "7\tc.htm\tC\tCC", "20\tb.htm\tB\tBB" },
                File.ReadAllLines(file, Encoding.Unicode));
        }

        [Fact]
        public void HmiTableWithARepeatedIdIsNotSaved()
        {
            string text = "Identifier\tFile\tEnglish\tDeutsch\r\n3\ta.htm\tA\tAA\r\n3\tb.htm\tB\tBB\r\n";
            string file = Temp("lang.txt", text);
            using (var ctl = Hmi(file))
            {
                string error = null;
                ctl.ControlError += (s, e) => error = e.Message;
                // Two rows with id 3 make Save return false and raise ControlError.
                Assert.False(ctl.Save());
                Assert.NotNull(error);
            }
            // The file keeps its original text unchanged.
            Assert.Equal(text, File.ReadAllText(file));
        }
    }
}
