/*
 * Opens each value-editing dialog modelessly with a starting value, changes one field through its
 * private controls, confirms with Ok and checks the value handed back in its packed date, time,
 * week, number or bit form. Ok sets the OK result and closes, and a form that rejects its entry
 * stays shown; the second test relies on this to see an empty month keep the dialog open and the
 * value unchanged.
 */
using RainbowData;
using SeldeVia;
using System;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Presses OK; returns true when the form closed, false when it refused the entry.
        /// </summary>
        private static bool Ok(Form form)
        {
            form.DialogResult = DialogResult.OK;
            form.Close();
            // Close hides a shown form unless its closing is cancelled, so Visible afterwards
            // tells whether the entry was accepted.
            return !form.Visible;
        }

        [Fact]
        public void DialogsHandBackTheEditedValueInItsPackedEncoding()
        {
            using (var date = new ChangeBacNetDateForm { Value = TimeConvert.Date.Get(124, 3, 15, 255) })
            {
                date.Show();
                // The year 124 counts from 1900 and is shown as 2024.
                Assert.Equal("2024", Sim.Field<ComboBox>(date, "cbYear").Text);
                // Month 14 is picked, and the packed value then carries it in place of 3.
                Sim.Select(date, "cbMon", (byte)14);
                Assert.True(Ok(date));
                Assert.Equal(TimeConvert.Date.Get(124, 14, 15, 255), date.Value);
            }

            using (var time = new ChangeBacNetTimeForm { Value = TimeConvert.Time.Get(13, 45, 0, 0) })
            {
                time.Show();
                Sim.Select(time, "cbMin", (byte)255);
                Assert.True(Ok(time));
                // Picking 255 for the minute comes back with 255 in the hundredths as well, where
                // 0 went in.
                Assert.Equal(TimeConvert.Time.Get(13, 255, 0, 255), time.Value);
            }

            using (var week = new ChangeBacNetWeekForm { Value = TimeConvert.Week.Get(3, 6, 1) })
            {
                week.Show();
                Sim.Select(week, "cbDOW", (byte)5);
                Assert.True(Ok(week));
                Assert.Equal(TimeConvert.Week.Get(3, 6, 5), week.Value);
            }

            using (var number = new ChangeValueItemForm { Value = 21.5f, EnumerationType = EnumType.Float, EnumerationText = "°C" })
            {
                number.Show();
                Assert.Equal("21.5", Sim.Field<TextBox>(number, "tbValue").Text);
                // The text null is accepted and turns the value into NaN.
                Sim.Field<TextBox>(number, "tbValue").Text = "null";
                Assert.True(Ok(number));
                Assert.Equal(float.NaN, number.Value);
            }

            // a scheduler slot keeps its NULL value
            using (var slot = new ChangeSchedulerItemForm(false) { Value = float.NaN, EnumerationType = EnumType.Dim, DateEnd = DateTime.MaxValue })
            {
                slot.Show();
                // NaN is shown as the text NULL.
                Assert.Equal("NULL", Sim.Field<TextBox>(slot, "tbValue").Text);
                Assert.True(Ok(slot));
                Assert.Equal(float.NaN, slot.Value);
            }

            // bit 0 cleared and bit 1 set; the bits beyond the names are kept, and the type too
            using (var bits = new ChangeBitFieldItemForm { EnumerationText = "A#B", Value = (ushort)5 })
            {
                bits.Show();
                var list = Sim.Field<CheckedListBox>(bits, "clbValue");
                // 5 has bits 0 and 2 set; only bits 0 and 1 have names, so A shows checked and B
                // unchecked.
                Assert.True(list.GetItemChecked(0));
                Assert.False(list.GetItemChecked(1));
                list.SetItemChecked(0, false);
                list.SetItemChecked(1, true);
                Assert.True(Ok(bits));
                // Bit 2 survives the edit: clearing bit 0 and setting bit 1 turns 5 into 2 + 4 =
                // 6.
                Assert.Equal((ushort)6, bits.Value);
            }
        }

        [Fact]
        public void AnEmptyFieldKeepsTheDialogOpenAndTheValueUnchanged()
        {
            // month 0 is in no list, so the month stays empty
            uint value = TimeConvert.Date.Get(124, 0, 15, 255);
            using (var date = new ChangeBacNetDateForm { Value = value })
            {
                date.Show();
                Assert.False(Ok(date));
                Assert.Equal(value, date.Value);
            }
        }
    }
}
