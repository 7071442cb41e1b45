/*
 * Drives the shared WinForms controls the way a user would and checks what each one reports: the
 * Persian message box, the date box with its calendar popup, the Persian date helpers, the number
 * box, and the combo and search box with their search forms. A dialog that holds the call until it
 * closes is handled by `TestUtil.OnForm`, which is given its handler before the call that opens
 * the form. A popup that stays open without blocking is found through `Application.OpenForms`
 * instead. Controls that need a window are put on a host form and shown first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using common;
using Xunit;

namespace SchoolAccounting.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void MessageBoxShowsTheAskedButtonsAndReturnsTheDefaultOne()
        {
            // Filled inside the handler, so it is only set once the message box has appeared and
            // can be checked after `Show` returns.
            Button[] shown = null;
            // The handler has to be registered before `FarsiMSGBox.Show`, because `Show` returns
            // the result only after the button below has been clicked.
            TestUtil.OnForm<FarsiMSGBoxForm>(f =>
            {
                shown = f.Controls.OfType<Button>().Where(b => b.Visible).ToArray();
                // The visible button with the lowest tab index counts as the default one. Clicking
                // it with `FarsiMSGBoxDefaultButtons.NO` must give `DialogResult.No`.
                shown.OrderBy(b => b.TabIndex).First().PerformClick();
            });
            DialogResult result = FarsiMSGBox.Show("آيا ادامه مي دهيد؟", "پرسش", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO);
            Assert.Equal(DialogResult.No, result);
            // With `YES_NO`, exactly two buttons are left visible.
            Assert.Equal(2, shown.Length);
        }

        [Fact]
        public void DateBoxTakesADateAndTheCalendarChangesIt()
        {
            // Disposing the host also disposes the date box. Showing the host gives the control a
            // live window before the calendar is opened.
            using (Form host = new Form())
            {
                System.FaDate date = new System.FaDate();
                host.Controls.Add(date);
                date.Font = new System.Drawing.Font("Tahoma", 9F);
                host.Show();
                // Dates are longs in yyyymmdd form: 14020105 is year 1402, month 01, day 05.
                date.SetDate(14020105);
                Assert.True(date.IsValidDate());
                Assert.Equal(14020105, date.GetDateLong());
                Assert.Equal("1402/01/05", date.GetDateString());

                // The calendar opens without blocking, and `Single` also checks that exactly one
                // calendar is open.
                date.btnSelectDate.PerformClick();
                System.frmSelectDate calendar = Application.OpenForms.OfType<System.frmSelectDate>().Single();
                DataGridView days = TestUtil.Find<DataGridView>(calendar, "dgv1");
                // The day cells hold their numbers as strings, so the match is done against "20"
                // and not the number 20.
                DataGridViewCell day20 = days.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                    .First(c => "20".Equals(c.Value));
                // Only moving the current cell is needed to write the day back: 1402/01/20 becomes
                // 14020120.
                days.CurrentCell = day20;
                Assert.Equal(14020120, date.GetDateLong());
                days.CurrentCell = days.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => "31".Equals(c.Value));
                // Index 6 is the seventh month. With day 31 picked, the date box must end on day
                // 30, giving 14020730.
                TestUtil.Find<ComboBox>(calendar, "cmb").SelectedIndex = 6;   // Mehr has 30 days
                Assert.Equal(14020730, date.GetDateLong());
                calendar.Close();

                // Writing straight into the month and day fields skips the calendar. The invalid
                // result is then reported as -1 instead of a date.
                date.mm.Text = "12";
                date.dd.Text = "31";
                Assert.False(date.IsValidDate());   // 1402 is not a leap year: Esfand has 29 days
                Assert.Equal(-1, date.GetDateLong());
            }
        }

        [Fact]
        public void PersianDateArithmetic()
        {
            // 14011229 is the last day of 1401, so adding one day rolls both month and year over
            // to 14020101. The subtraction below walks the same step back.
            Assert.Equal(14020101, DateTimeManager.addInteger(14011229, 1));
            Assert.Equal(14011229, DateTimeManager.subtractInteger(14020101, 1));
            Assert.Equal(30, DateTimeManager.GetMonthDays(1403, 12));   // 1403 is a leap year
            Assert.Equal("1402/01/05", DateTimeManager.ChangeDate(14020105));
            // Converting to a date and back must give the same long.
            Assert.Equal(14020105, DateTimeManager.GetDateLong(DateTimeManager.GetDate(14020105)));
        }

        [Fact]
        public void NumberBoxFormatsCurrencyAndReportsTheChange()
        {
            NumberBox box = new NumberBox();
            ValueChangedEventArgs change = null;
            box.ValueChanged += (s, e) => change = e;
            box.Value = 1234567;
            // Whole amounts are shown with comma thousands separators.
            Assert.Equal("1,234,567", box.Text);
            Assert.Equal(1234567, box.Value);
            Assert.Equal(1234567, change.NewValue);
            // Zero is shown as empty text until `ShowZeroValue` is turned on.
            box.Value = 0;
            Assert.Equal("", box.Text);
            box.ShowZeroValue = true;
            Assert.Equal("0", box.Text);
            // Text that cannot be held as an amount leaves `Value` at 0 instead of throwing.
            TestUtil.Find<TextBox>(box, "txtValue").Text = "12345678901234567890123";   // too long for the amount
            Assert.Equal(0, box.Value);
        }

        [Fact]
        public void ComboSearchPicksAnItemByPartOfItsTitle()
        {
            Combo.Combo combo = new Combo.Combo();
            // The arguments are title, value and code, so value 11 maps to code "101".
            combo.Add("حساب بانک ملي", 11, "101");
            combo.Add("حساب صندوق", 12, "102");
            combo.selectedValue = 11;
            Assert.Equal("101", combo.selectedCode);
            // The search form is modal, so its handler is registered before `btnSearch` is
            // clicked. It types part of the second title and confirms with Enter.
            TestUtil.OnForm<Combo.frmSearch>(f =>
            {
                TextBox text = f.Controls.OfType<TextBox>().Single();
                text.Text = "صندوق";
                TestUtil.PressKey(text, Keys.Enter);
            });
            TestUtil.Find<Button>(combo, "btnSearch").PerformClick();
            Assert.Equal(12, combo.selectedValue);
            // A value not in the list clears the selection, and `selectedValue` reads back as -1.
            combo.selectedValue = 99;
            Assert.Equal(-1, combo.selectedValue);
        }

        [Fact]
        public void SearchBoxResolvesTypedCodeOrTitleFromItsList()
        {
            using (Form host = new Form())
            {
                SearchBox box = new SearchBox();
                host.Controls.Add(box);
                host.Show();
                box.AddItem(5, "دانش آموز يکم", "501");
                box.AddItem(6, "دانش آموز دوم", "602");
                FoundItemClass picked = null;
                // `ItemSelected` fires when the selection is set from code as well, which the next
                // two lines rely on.
                box.ItemSelected += (s, e) => picked = e.SelectedItem;

                box.SelectedCode = "602";
                Assert.Equal(6, picked.ID);
                box.SelectedValue = 5;
                Assert.Equal("501", box.SelectedItem.Code);

                // The list form stays open without blocking, so it is fetched from the open forms.
                box.ShowSearchForm();
                frmSearchList list = Application.OpenForms.OfType<frmSearchList>().Single();
                list.textBox1.Text = "دوم";
                // Typing into the filter box narrows the grid to the single matching title.
                Assert.Equal(1, list.dgv1.Rows.Count);
                TestUtil.PressKey(list.textBox1, Keys.Enter);
                Assert.Equal(6, box.SelectedItem.ID);
                // Confirming with Enter picks the row and hides the list rather than closing it.
                Assert.False(list.Visible);
            }
        }
    }
}
