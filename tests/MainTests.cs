/*
 * Drives the main stamping window through its private controls. Each test seeds projects and
 * stamps, starts the window, clicks buttons or menu items, then checks the rows written, the
 * labels, the counter timer and the messages shown. Stamps are stored as a date column holding
 * midnight of the day plus a time column holding the clock time on a fixed base day. That is why
 * expected rows pair a midnight date with a time on that base day. Manual switches the window to
 * manual stamping, so the next click uses the chosen moment instead of the clock.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tida.Tests
{
    public class MainTests : TidaTest
    {
        /// <summary>
        /// Read once when the class loads; stamps seeded at Today plus a few seconds count as
        /// stamps of the current day.
        /// </summary>
        private static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Ticks the manual box and sets the date and time pickers to the same moment; the saved
        /// row takes its date from one picker and its time from the other.
        /// </summary>
        private void Manual(FMain main, DateTime at)
        {
            Field<CheckBox>(main, "chkManuel").Checked = true;
            Field<DateTimePicker>(main, "dtpDate").Value = at;
            Field<DateTimePicker>(main, "dtpTime").Value = at;
        }

        [Fact]
        public void Start_ListsProjectsAndState()
        {
            AddProjects();
            File.Delete(IniFile); // a fresh install has no Tida.ini
            FMain main = Start();

            ComboBox projects = Field<ComboBox>(main, "cbProjects");
            // Each item pads the project number to nine characters before " - " and the name, so
            // P100 is followed by five spaces.
            Assert.Equal(new[] { "P100     - Kund", "P200     - Intern" }, projects.Items.Cast<object>().Select(p => p.ToString()));
            // The first project is preselected, and with no stamps the window starts out with the
            // counter at zero.
            Assert.Equal(0, projects.SelectedIndex);
            Assert.Equal("UTE", Field<Label>(main, "lblInOut").Text);
            Assert.Equal("00:00:00", Field<Label>(main, "lblCount").Text);
            Assert.Empty(Messages);
        }

        [Fact]
        public void Start_WithoutProjects_DisablesStamping()
        {
            FMain main = Start();

            // With an empty Projects table the box shows a placeholder and both stamping and the
            // overview are disabled.
            Assert.Equal("--Inga projekt funna--", Field<ComboBox>(main, "cbProjects").Text);
            Assert.False(Field<Button>(main, "btnIn").Enabled);
            Assert.False(Field<Button>(main, "btnOverview").Enabled);
        }

        [Fact]
        public void Start_FallsBackToDb1_OrReportsMissingDatabase()
        {
            AddProjects();
            // With Tida.mdb renamed, db1.mdb is still opened; once that is deleted too, only the
            // missing-database message remains.
            File.Move("Tida.mdb", "db1.mdb");
            Assert.Equal(2, Field<ComboBox>(Start(), "cbProjects").Items.Count);

            File.Delete("db1.mdb");
            Start();
            Assert.Equal(new[] { "Hittar ingen databas vid namn Tida.mdb." }, Messages);
        }

        [Fact]
        public void Upgrade_Yes_CreatesSettingsAndGoesOn()
        {
            AddProjects();
            // Without a Settings table the database counts as older; with no Answer set the prompt
            // is accepted and Settings is created with version 2.62 and a worktime of 480 minutes.
            Sql("DROP TABLE Settings");
            FMain main = Start();

            Assert.StartsWith("Databasen hör till en äldre release", Messages.Single());
            Assert.Equal(new[] { "Version|2.62", "Worktime|480" }, Rows("SELECT KeyName, KeyValue FROM Settings"));
            Assert.Equal(2, Field<ComboBox>(main, "cbProjects").Items.Count);
        }

        [Fact]
        public void Upgrade_No_StopsWithVersionError()
        {
            Sql("DROP TABLE Settings");
            // Declining the upgrade leaves Settings absent and ends with the version mismatch
            // message.
            Answer = DialogResult.No;
            Start();

            Assert.Equal("Applikation och databas är olika versioner!", Messages.Last());
            Assert.Empty(Rows("SELECT name FROM sqlite_master WHERE name = 'Settings'"));
        }

        [Fact]
        public void StampIn_SavesRowAndRunsCounter()
        {
            AddProjects();
            FMain main = Start();
            Click(main, "btnIn");

            // InOut 1 marks an in stamp; with the clock used, DateT holds midnight of today.
            Assert.Equal(new[] { "1|1|" + Today.ToString("yyyy-MM-dd HH:mm:ss") }, Rows("SELECT InOut, ProjectId, DateT FROM Tida"));
            Assert.Equal("INNE", Field<Label>(main, "lblInOut").Text);
            Assert.Equal("Tida 2.62 - P100     - Kund", main.Text);
            Assert.True(Field<Timer>(main, "tmrCount").Enabled);
        }

        [Fact]
        public void StampOut_SavesRowStopsCounterAndSumsToday()
        {
            AddProjects();
            // AddStamp takes the moment, the InOut flag and the project id; an in stamp a second
            // after midnight makes the window start as in.
            AddStamp(Today.AddSeconds(1), 1, 1);
            FMain main = Start();
            Click(main, "btnOut");

            Assert.Equal(new[] { "1|1", "0|1" }, Rows("SELECT InOut, ProjectId FROM Tida ORDER BY Id"));
            Assert.Equal("UTE", Field<Label>(main, "lblInOut").Text);
            Assert.False(Field<Timer>(main, "tmrCount").Enabled);
            // Stamping out adds the finished pair to the time worked earlier today, so it is above
            // zero.
            Assert.True(Field<User>(main, "_user").TimeWorkedEarlierToday > TimeSpan.Zero);
        }

        [Fact]
        public void Stamp_AlreadyInOrOut_IsRefused()
        {
            AddProjects();
            FMain main = Start();
            // Out while already out, then in, then in again: only the middle click writes a row.
            Click(main, "btnOut");
            Click(main, "btnIn");
            Click(main, "btnIn");

            Assert.Equal(new[] { "Du är redan utstämplad.", "Du är redan instämplad." }, Messages);
            Assert.Single(Rows("SELECT Id FROM Tida"));
        }

        [Fact]
        public void SwitchProject_OutOneSecondEarlierThenIn()
        {
            AddProjects();
            AddStamp(Today.AddSeconds(1), 1, 1);
            FMain main = Start();
            // Choosing another project while in, then clicking in, first closes the running
            // project with an out stamp and then opens the new one.
            Field<ComboBox>(main, "cbProjects").SelectedIndex = 1;
            Click(main, "btnIn");

            // Skip(1) drops the seeded in stamp; the out stamp lies exactly one second before the
            // new in stamp.
            var stamps = Rows("SELECT InOut, ProjectId, TimeT FROM Tida ORDER BY Id").Skip(1).Select(r => r.Split('|')).ToList();
            Assert.Equal(new[] { "0|1", "1|2" }, stamps.Select(s => s[0] + "|" + s[1]));
            Assert.Equal(TimeSpan.FromSeconds(1), DateTime.Parse(stamps[1][2]) - DateTime.Parse(stamps[0][2]));
            Assert.Equal("Tida 2.62 - P200     - Intern", main.Text);
        }

        [Fact]
        public void StampManually_SavesChosenDateAndTime()
        {
            AddProjects();
            FMain main = Start();
            // The date column keeps midnight of the chosen day and the time column keeps 08:30:00
            // on the base day.
            Manual(main, new DateTime(2026, 1, 5, 8, 30, 0));
            Click(main, "btnIn");
            Manual(main, new DateTime(2026, 1, 5, 16, 45, 10));
            Click(main, "btnOut");

            Assert.Equal(new[] { "1|2026-01-05 00:00:00|1899-12-30 08:30:00", "0|2026-01-05 00:00:00|1899-12-30 16:45:10" },
                Rows("SELECT InOut, DateT, TimeT FROM Tida ORDER BY Id"));
        }

        [Fact]
        public void CheckStamp_RefusesEarlierOverMidnightFutureAndSameSecond()
        {
            AddProjects();
            AddStamp(Today.AddSeconds(1), 1, 1);
            FMain main = Start();
            // Four manual outs against the in at 00:00:01: midnight is earlier, the next day
            // crosses the day boundary, 23:59:59 today lies ahead of the clock, and 00:00:01
            // repeats the in second. Each is refused in that order and no row is added.
            foreach (DateTime at in new[] { Today, Today.AddDays(1).AddSeconds(5), Today.AddSeconds(86399), Today.AddSeconds(1) })
            {
                Manual(main, at);
                Click(main, "btnOut");
            }

            Assert.Equal(new[] { "Du kan inte stämpla tidigare än din senaste stämpling.", "Du kan inte stämpla över en dygnsgräns.",
                "Försök inte fuska och stämpla framåt i tiden.", "Du kan inte stämpla ut samma tid som du stämplade in." }, Messages);
            Assert.Single(Rows("SELECT Id FROM Tida"));
        }

        [Fact]
        public void Resume_InStampOfToday_GoesOnCounting()
        {
            AddProjects();
            // An open in stamp of today for project 2 is resumed on start: the counter keeps
            // running from it and P200 is selected.
            AddStamp(Today.AddSeconds(1), 1, 2);
            FMain main = Start();

            Assert.Equal("INNE", Field<Label>(main, "lblInOut").Text);
            Assert.True(Field<Timer>(main, "tmrCount").Enabled);
            Assert.Equal(Today.AddSeconds(1), Field<User>(main, "_user").DateTimeStampedIn);
            Assert.Equal("P200     - Intern", Field<ComboBox>(main, "cbProjects").Text);
        }

        [Fact]
        public void Resume_InStampOfEarlierDay_ClosedAtEndOfThatDay()
        {
            AddProjects();
            // An in stamp left open on an earlier day is closed on start with an out at 23:59:59
            // of that day, so the window starts out.
            AddStamp(new DateTime(2026, 1, 5, 8, 0, 0), 1, 1);
            FMain main = Start();

            Assert.Equal("0|1|2026-01-05 00:00:00|1899-12-30 23:59:59", Rows("SELECT InOut, ProjectId, DateT, TimeT FROM Tida ORDER BY Id").Last());
            Assert.Equal("UTE", Field<Label>(main, "lblInOut").Text);
        }

        [Fact]
        public void TimeWorkedToday_FinishedPairsPlusRunningPart()
        {
            AddProjects();
            // In at 1 s, out at 11 s and in again at 21 s give 10 finished seconds plus the
            // running part since 21 s.
            AddStamp(Today.AddSeconds(1), 1, 1);
            AddStamp(Today.AddSeconds(11), 0, 1);
            AddStamp(Today.AddSeconds(21), 1, 1);
            // A day-first culture, whose short date Jet would read month first.
            CultureInfo culture = CultureInfo.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            // Not shown: without a window manager X11 keeps no minimized state.
            FMain main = new FMain();
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // Minimized, WriteTime also writes the count into the window title, which the last
            // assert compares.
            main.WindowState = FormWindowState.Minimized;
            Call(main, "WriteTime");

            // Example: at 08:00:21 the running part is 08:00:00 and the total 08:00:10; the range
            // allows the label up to two seconds behind the clock.
            TimeSpan expected = TimeSpan.FromSeconds(10) + (DateTime.Now - Today.AddSeconds(21));
            TimeSpan shown = TimeSpan.Parse(Field<Label>(main, "lblCount").Text);
            Assert.InRange((expected - shown).TotalSeconds, 0, 2);
            Assert.Equal(Field<Label>(main, "lblCount").Text, main.Text);
        }

        [Fact]
        public void About_ShowsNameAndVersion()
        {
            FMain main = Start();
            string shown = null;
            // The handler captures the dialog title and name label, then closes the dialog with OK
            // so the menu click returns.
            OnDialog(dialog =>
            {
                shown = dialog.Text + ": " + Field<Label>(dialog, "lblName").Text;
                Click(dialog, "btnOK");
            });
            Field<MenuItem>(main, "mnuAbout").PerformClick();

            Assert.Equal("Om Tida: Tida 2.62", shown);
        }

        [Fact]
        public void Administration_OpensSettingsThenReloadsProjects()
        {
            AddProjects();
            FMain main = Start();
            Form shown = null;
            OnDialog(dialog =>
            {
                shown = dialog;
                // A project added inside the administration dialog shows up in the main list after
                // the dialog closes, making three.
                AddProject(dialog, "P300", "Ny");
                dialog.Close();
            });
            Field<MenuItem>(main, "mnuAdmin").PerformClick();

            Assert.IsType<FSettings>(shown);
            Assert.Equal("A&dministration", Field<MenuItem>(main, "mnuAdmin").Text);
            Assert.Equal(3, Field<ComboBox>(main, "cbProjects").Items.Count);
        }

        [Fact]
        public void Exit_EndsTheProgram()
        {
            FMain main = new FMain();
            // Application.Run blocks until the form closes, so a timer fires Exit from inside the
            // message loop; stopping it first makes the click happen once.
            Timer exit = new Timer { Interval = 100 };
            exit.Tick += delegate
            {
                exit.Stop();
                Field<MenuItem>(main, "mnuFileExit").PerformClick();
            };
            exit.Start();
            Application.Run(main);

            // Exit closes the form, which disposes it and ends Run.
            Assert.True(main.IsDisposed);
        }
    }
}
