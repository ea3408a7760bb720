/*
 * Tests the overview window on six stamps that span two weeks and two projects, reading and
 * setting its private controls by reflection. The overview is either opened from the main window
 * and checked in an OnDialog callback, or opened modelessly by Open, where each filter change
 * fires Filter_Changed and reloads the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tida.Tests
{
    public class OverviewTests : TidaTest
    {
        /// <summary>
        /// Monday 2026-01-05: P100 4:00, P200 4:30. Tuesday 2026-01-13: P100 6:00. With a work
        /// time of 8:00 the flex is +0:30 and -2:00.
        /// </summary>
        public OverviewTests()
        {
            // An inOut of 1 is an in-stamp and 0 an out-stamp, and the last argument is the
            // project Id.
            AddProjects();
            AddStamp(new DateTime(2026, 1, 5, 8, 0, 0), 1, 1);
            AddStamp(new DateTime(2026, 1, 5, 12, 0, 0), 0, 1);
            AddStamp(new DateTime(2026, 1, 5, 13, 0, 0), 1, 2);
            AddStamp(new DateTime(2026, 1, 5, 17, 30, 0), 0, 2);
            AddStamp(new DateTime(2026, 1, 13, 8, 0, 0), 1, 1);
            AddStamp(new DateTime(2026, 1, 13, 14, 0, 0), 0, 1);
        }

        /// <summary>
        /// The main window is started and hidden first, and the overview is then shown modelessly,
        /// so nothing blocks in ShowDialog and its controls can be set directly.
        /// </summary>
        private FOverview Open(bool userIn)
        {
            Start().Hide();
            FOverview overview = new FOverview(userIn);
            overview.Show();
            return overview;
        }

        private static string[] Column(FOverview overview, int column)
        {
            return Field<ListView>(overview, "lvStamps").Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void Overview_ListsStampsWithFlex()
        {
            FMain main = Start();
            ListViewItem[] items = null;
            string flex = null;
            // This is set before the click, because the click shows the overview modally and
            // returns only after the callback closes it.
            OnDialog(dialog =>
            {
                items = Field<ListView>(dialog, "lvStamps").Items.Cast<ListViewItem>().ToArray();
                flex = Field<Label>(dialog, "lblFlex").Text;
                dialog.Close();
            });
            Click(main, "btnOverview");

            Assert.Equal(new[] { "IN", "UT", "IN", "UT", "IN", "UT" }, items.Select(i => i.SubItems[2].Text));
            Assert.Equal(new[] { "P100", "Kund" }, new[] { items[0].SubItems[3].Text, items[0].SubItems[4].Text });
            Assert.Equal(new DateTime(2026, 1, 13).ToShortDateString(), items[5].Text);
            Assert.Equal(new DateTime(1, 1, 1, 14, 0, 0).ToLongTimeString(), items[5].SubItems[1].Text);
            // The Monday gives +0:30 and the Tuesday gives -2:00, which make -1:30 when the
            // settings' start flex is zero.
            Assert.Equal("-1:30:00", flex);
            // Each week stands apart in its own colour.
            Assert.Equal(2, items.Select(i => i.ForeColor).Distinct().Count());
            // The four Monday stamps share one week and the Tuesday stamps fall in the next, so
            // the colour changes between rows 3 and 4.
            Assert.Equal(items[0].ForeColor, items[3].ForeColor);
            Assert.NotEqual(items[3].ForeColor, items[4].ForeColor);
        }

        [Fact]
        public void Filter_AllOneProjectAndPeriod()
        {
            FOverview overview = Open(false);
            Assert.Equal("--Alla projekt--", Field<ComboBox>(overview, "cbProjects").Text);
            Assert.False(Field<CheckBox>(overview, "chkPeriod").Enabled);
            Assert.Equal(6, Column(overview, 0).Length);

            Field<ComboBox>(overview, "cbProjects").SelectedIndex = 1;
            Assert.Equal(new[] { "P100", "P100", "P100", "P100" }, Column(overview, 3));
            // With P100 only, the Monday gives 4:00 less 8:00 and the Tuesday gives 6:00 less
            // 8:00, which make -6:00.
            Assert.Equal("-6:00:00", Field<Label>(overview, "lblFlex").Text);

            Field<DateTimePicker>(overview, "dtpFrom").Value = new DateTime(2026, 1, 10);
            Field<DateTimePicker>(overview, "dtpTo").Value = new DateTime(2026, 1, 31);
            // The dates are set while the period is unticked, so those reloads ignore them;
            // ticking the box then reloads within the period and leaves the two Tuesday stamps.
            Field<CheckBox>(overview, "chkPeriod").Checked = true;
            Assert.Equal(Enumerable.Repeat(new DateTime(2026, 1, 13).ToShortDateString(), 2), Column(overview, 0));
        }

        [Fact]
        public void ColumnClick_SecondClickReversesOrder()
        {
            FOverview overview = Open(false);
            ColumnClickEventArgs time = new ColumnClickEventArgs(1);

            // The handler is called directly with column 1, the times: the first call sorts them
            // ascending by a current-culture string comparison, and the second call reverses that
            // order.
            Call(overview, "lvStamps_ColumnClick", null, time);
            string[] ascending = Column(overview, 1);
            Call(overview, "lvStamps_ColumnClick", null, time);

            Assert.Equal(ascending.OrderBy(t => t, StringComparer.CurrentCulture), ascending);
            Assert.Equal(ascending.Reverse(), Column(overview, 1));
        }

        [Fact]
        public void Delete_RemovesSelectedStamps()
        {
            FOverview overview = Open(false);
            ListView list = Field<ListView>(overview, "lvStamps");
            string id = (string)list.Items[0].Tag;
            list.Items[0].Selected = true;
            // The confirmation is answered with the default Answer, Yes, and the reload leaves
            // five rows.
            Click(overview, "btnDelete");

            Assert.Empty(Rows("SELECT Id FROM Tida WHERE Id = " + id));
            Assert.Equal(5, list.Items.Count);
        }

        [Fact]
        public void Delete_WhileIn_KeepsOpenInStamp()
        {
            // This in-stamp dated today is taken as the newest stamp and so as the open in-stamp;
            // with userIn true, the other six stamps are deleted and this one stays.
            AddStamp(DateTime.Today.AddSeconds(1), 1, 2);
            FOverview overview = Open(true);
            foreach (ListViewItem item in Field<ListView>(overview, "lvStamps").Items)
                item.Selected = true;
            Click(overview, "btnDelete");

            Assert.Equal("Din pågående instämpling kan inte tas bort medan du är instämplad.", Messages.Last());
            // Only the added in-stamp, with InOut 1 on project 2, remains.
            Assert.Equal(new[] { "1|2" }, Rows("SELECT InOut, ProjectId FROM Tida"));
        }
    }
}
