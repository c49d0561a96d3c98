/*
 * Checks in-place editing in ListViewEx. Edit builds a details list with one row, starts editing
 * the name column, types into the TextBox editor and sends a key, then reads the cell. The begin
 * and end events are logged into _events, which every Edit call in one test shares, so later
 * checks see the log of all earlier calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ListViewExTests
    {
        private readonly List<string> _events = new List<string>();

        /// <summary>
        /// Shows the row "de | Seite", edits its name in place, types text and ends with key;
        /// returns the name afterwards.
        /// </summary>
        private string Edit(string typed, Keys key, bool cancel = false)
        {
            using (var form = new Form())
            {
                var lv = new ListViewEx.ListViewEx { View = View.Details, EditorType = ListViewEx.ListViewEx.EditorTypeEnum.TextBox };
                lv.Columns.Add("Lang");
                lv.Columns.Add("Name");
                lv.Items.Add(new ListViewItem(new[] { "de", "Seite" }));
                lv.SubItemBeginEditing += (s, e) => _events.Add("begin " + e.SubItem);
                // Cancel is OR-ed in, so a cancel that is already set, as on Escape, is not
                // cleared by the handler.
                lv.SubItemEndEditing += (s, e) => { _events.Add("end " + e.DisplayText + " " + e.Cancel); e.Cancel |= cancel; };
                form.Controls.Add(lv);
                form.Show();
                lv.StartEditing(lv.Items[0], 1);
                // The editor is the only TextBox among the list's child controls.
                TextBox editor = lv.Controls.OfType<TextBox>().Single();
                Assert.True(editor.Visible);
                editor.Text = typed;
                // The key goes through the editor's KeyDown event as a typed key does.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(editor, new object[] { new KeyEventArgs(key) });
                // Enter and Escape both hide the editor.
                Assert.False(editor.Visible);
                return lv.Items[0].SubItems[1].Text;
            }
        }

        [Fact]
        public void EnterWritesTheEditedTextUnlessEscapeOrEndEditingCancels()
        {
            Assert.Equal("Neu", Edit("Neu", Keys.Enter));
            // The begin event names subitem 1, and the end event carries the typed text with no
            // cancel.
            Assert.Equal(new[] { "begin 1", "end Neu False" }, _events);
            Assert.Equal("Seite", Edit("Neu", Keys.Enter, cancel: true));
            Assert.Equal("Seite", Edit("Neu", Keys.Escape));
            // On Escape the end event carries the old text, with Cancel already true.
            Assert.Equal("end Seite True", _events.Last());
        }
    }
}
