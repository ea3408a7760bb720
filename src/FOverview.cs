using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Tida
{
    public partial class FOverview : Form
    {
        // True while the user is stamped in: the newest stamp is then the open in-stamp.
        private bool _userIn;
        private int _sortColumn = -1;
        private SortOrder _sortOrder = SortOrder.eAscending;

        public FOverview(bool userIn)
        {
            InitializeComponent();
            _userIn = userIn;
            Init();
        }

        private void Init()
        {
            // The first item stands for all projects; choosing it fires the first load.
            cbProjects.Items.Add(new Project("--Alla projekt--"));

            foreach (Project project in Settings.Instance.Projects)
            {
                cbProjects.Items.Add(project);
            }

            cbProjects.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the stamps of the chosen filter into the list and shows their flex.
        /// </summary>
        private void LoadStamps()
        {
            bool oneProject = cbProjects.SelectedIndex > 0;

            // The period applies only to one project.
            chkPeriod.Enabled = oneProject;
            dtpFrom.Enabled = oneProject && chkPeriod.Checked;
            dtpTo.Enabled = oneProject && chkPeriod.Checked;

            DataTable dt;

            if (!oneProject)
                dt = Data.GetProjectData();
            else if (chkPeriod.Checked)
                dt = Data.GetProjectData(dtpFrom.Value.ToShortDateString(), dtpTo.Value.ToShortDateString(),
                    ((Project)cbProjects.SelectedItem).Id);
            else
                dt = Data.GetProjectData(((Project)cbProjects.SelectedItem).Id);

            CStamps stamps = GetStamps(dt);

            lvStamps.BeginUpdate();
            lvStamps.Items.Clear();

            for (int i = 0; i < stamps.Count; i++)
            {
                CStamps.CStamp stamp = stamps[i];
                ListViewItem item = new ListViewItem(new string[] { stamp.Column1, stamp.Column2,
                    stamp.Column3, stamp.Column4, stamp.Column5 });

                item.ForeColor = stamp.Color;
                item.Tag = stamp.Id;
                lvStamps.Items.Add(item);
            }

            lvStamps.EndUpdate();

            lblFlex.Text = FormatFlex(stamps.Flex);
        }

        /// <summary>
        /// One stamp a row, each week in its own colour. The flex is the start balance plus, for
        /// each date, the time worked that day less the work time.
        /// </summary>
        private CStamps GetStamps(DataTable dt)
        {
            Settings settings = Settings.Instance;
            CStamps stamps = new CStamps();
            Calendar calendar = CultureInfo.CurrentCulture.Calendar;
            Color color = Color.Black;
            int week = -1;

            TimeSpan flex = new TimeSpan(settings.Flex.Hours, settings.Flex.Minutes, settings.Flex.Seconds);
            TimeSpan dayTotal = new TimeSpan(0);
            DateTime day = DateTime.MinValue;
            DateTime inStartTime = new DateTime();

            foreach (DataRow row in dt.Rows)
            {
                DateTime date = (DateTime)row["DateT"];
                DateTime time = (DateTime)row["TimeT"];
                bool inStamp = (int)row["InOut"] == 1;

                CStamps.CStamp stamp = new CStamps.CStamp(date.ToShortDateString(), time.ToLongTimeString(),
                    inStamp ? "IN" : "UT", row["ProjectNumber"].ToString(), row["ProjectName"].ToString());

                stamp.Id = row["ID"].ToString();
                stamp.In = inStamp;
                stamp.Week = calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

                // The colour changes with each new week.
                if (week != -1 && stamp.Week != week)
                    color = (color == Color.Black) ? Color.Blue : Color.Black;

                week = stamp.Week;
                stamp.Color = color;
                stamps.Add(stamp);

                // A new date closes the day before it.
                if (date.Date != day)
                {
                    if (day != DateTime.MinValue)
                        flex += dayTotal - settings.Worktime.Time;

                    day = date.Date;
                    dayTotal = new TimeSpan(0);
                }

                DateTime dateTime = date.Date + time.TimeOfDay;

                // Each out-stamp less the in-stamp before it.
                if (inStamp)
                    inStartTime = dateTime;
                else
                    dayTotal += dateTime.Subtract(inStartTime);
            }

            if (day != DateTime.MinValue)
                flex += dayTotal - settings.Worktime.Time;

            stamps.Flex = flex;

            return stamps;
        }

        /// <summary>
        /// The flex with its sign and whole hours past 24, e.g. "-1:30:00" or "26:15:00".
        /// </summary>
        private static string FormatFlex(TimeSpan flex)
        {
            TimeSpan duration = flex.Duration();

            return (flex < TimeSpan.Zero ? "-" : "") + String.Format("{0}:{1:00}:{2:00}",
                (int)duration.TotalHours, duration.Minutes, duration.Seconds);
        }

        #region Events
        private void Filter_Changed(object sender, EventArgs e)
        {
            try
            {
                LoadStamps();
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        /// <summary>
        /// A second click on the same column flips the order.
        /// </summary>
        private void lvStamps_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == _sortColumn)
                _sortOrder = (_sortOrder == SortOrder.eAscending) ? SortOrder.eDescending : SortOrder.eAscending;
            else
            {
                _sortColumn = e.Column;
                _sortOrder = SortOrder.eAscending;
            }

            lvStamps.ListViewItemSorter = new ListViewItemComparer(_sortColumn, _sortOrder);
            lvStamps.Sort();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvStamps.SelectedItems.Count > 0 &&
                    MessageBox.Show(this, "Valda stämplingar kommer att tas bort.\n\nÄr du säker?", "Ta bort",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // While the user is in, the newest stamp is the open in-stamp the main window
                    // counts from.
                    string openStampId = _userIn ? Data.GetLatestStamp().Rows[0]["Id"].ToString() : null;
                    List<string> stampIds = new List<string>();

                    foreach (ListViewItem item in lvStamps.SelectedItems)
                    {
                        if ((string)item.Tag != openStampId)
                            stampIds.Add((string)item.Tag);
                    }

                    if (stampIds.Count < lvStamps.SelectedItems.Count)
                        Util.ShowMessageBox(this, "Din pågående instämpling kan inte tas bort medan du är instämplad.", Util.MessageType.eWarning);

                    Data.DeleteStamps(stampIds.ToArray());

                    LoadStamps();
                }
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }
        #endregion

        /// <summary>
        /// Compares the items' texts in one column.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            private int _column;
            private SortOrder _order;

            public ListViewItemComparer(int column, SortOrder order)
            {
                _column = column;
                _order = order;
            }

            public int Compare(object x, object y)
            {
                int result = String.Compare(((ListViewItem)x).SubItems[_column].Text, ((ListViewItem)y).SubItems[_column].Text);

                return (_order == SortOrder.eAscending) ? result : -result;
            }
        }
    }
}
