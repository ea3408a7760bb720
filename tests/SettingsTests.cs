/*
 * Exercises the settings dialog: flex time, alarm and worktime values written to the ini file or
 * the Settings table, projects added, edited and deleted in the database, stamps deleted per
 * checked project, and the tree that switches panels. Open starts the main window, hides it and
 * shows a modeless dialog that tests click directly. Tests going through the main menu handle the
 * modal dialog with OnDialog instead. Sounds are embedded resources of the main assembly, and a
 * played sound is observed as a line on standard error giving its byte count.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tida.Tests
{
    public class SettingsTests : TidaTest
    {
        /// <summary>Opens the dialog as FMain does, once the program has started.</summary>
        private FSettings Open()
        {
            // Hiding the main window leaves the dialog as the only visible form.
            Start().Hide();
            FSettings settings = new FSettings();
            settings.Show();
            return settings;
        }

        private static long SoundSize(string sound)
        {
            // Length of the embedded resource stream of that name; the played-sound line reports
            // the same byte count.
            return typeof(FMain).Assembly.GetManifestResourceStream(sound).Length;
        }

        [Fact]
        public void Alarm_PlaysChosenSoundWhenTimeWorkedReachesIt()
        {
            AddProjects();
            // In at 1 s and out at 3601 s make exactly one hour worked, equal to the alarm time
            // set below with flex at zero and the alarm activated.
            AddStamp(DateTime.Today.AddSeconds(1), 1, 1);
            AddStamp(DateTime.Today.AddSeconds(3601), 0, 1);
            File.WriteAllText(IniFile, "[FLEX]\nHours=0\nMinutes=0\nSeconds=0\n[ALARM]\nHour=1\nMinute=0\nActivated=1\nSound=Tida.crash.wav\n");

            // The start draws the time worked, then a tick within the same second: played once.
            string played = Stderr(() => Call(Start(), "tmrCount_Tick", null, EventArgs.Empty));

            // A single PlaySound line shows that reaching the alarm time both at start and on the
            // tick plays the sound once.
            Assert.Equal("PlaySound: " + SoundSize("Tida.crash.wav") + " bytes\n", played);
        }

        [Fact]
        public void SettingsDialog_OkSavesAndClosesThenMainReloads_CancelCloses()
        {
            FMain main = Start();
            Form shown = null;
            OnDialog(dialog =>
            {
                shown = dialog;
                AddProject(dialog, "P300", "Ny");
                Field<TextBox>(dialog, "tbFlexHours").Text = "3";
                // OK writes the flex hours to the ini and closes the dialog; the main window then
                // reloads, showing P300 as its only project.
                Click(dialog, "btnOK");
            });
            Field<MenuItem>(main, "mnuFileSettings").PerformClick();

            Assert.False(shown.Visible);
            Assert.Contains("Hours=3", File.ReadAllText(IniFile));
            Assert.Equal("P300     - Ny", Field<ComboBox>(main, "cbProjects").Text);

            OnDialog(dialog =>
            {
                shown = dialog;
                Field<TextBox>(dialog, "tbFlexHours").Text = "4";
                // Cancel closes without writing, so the ini still holds Hours=3.
                Click(dialog, "btnCancel");
            });
            Field<MenuItem>(main, "mnuFileSettings").PerformClick();

            Assert.False(shown.Visible);
            Assert.Contains("Hours=3", File.ReadAllText(IniFile));
        }

        [Fact]
        public void Tree_EachNodeBringsItsPanelForward()
        {
            FSettings settings = Open();
            TreeView tree = Field<TreeView>(settings, "tvSettings");
            // Each tree node name is paired with the panel it should bring forward; child index 0
            // is the frontmost control.
            var panels = new[] { "nodeSettings:pSettings", "nodeFlex:pFlex", "nodeStamps:pStamps", "nodeProjects:pProjects",
                "nodeWorktime:pWorktime", "nodeFunctions:pFunctions", "nodeAlarm:pAlarm" };

            foreach (string pair in panels)
            {
                string[] names = pair.Split(':');
                // Find also searches child nodes, and Single requires each node name to occur
                // once.
                tree.SelectedNode = tree.Nodes.Find(names[0], true).Single();
                Assert.Equal(0, settings.Controls.GetChildIndex(Field<Panel>(settings, names[1])));
            }
        }

        [Fact]
        public void Flex_SavedToIniAndShownAgain()
        {
            FSettings settings = Open();
            Field<TextBox>(settings, "tbFlexHours").Text = "2";
            Field<TextBox>(settings, "tbFlexMinutes").Text = "15";
            Field<TextBox>(settings, "tbFlexSeconds").Text = "30";
            Click(settings, "btnOK");

            // The three flex values are written on consecutive lines, and a new dialog reads them
            // back into its boxes.
            Assert.Contains("Hours=2\nMinutes=15\nSeconds=30\n", File.ReadAllText(IniFile));
            FSettings again = new FSettings();
            Assert.Equal(new[] { "2", "15", "30" }, new[] { "tbFlexHours", "tbFlexMinutes", "tbFlexSeconds" }.Select(t => Field<TextBox>(again, t).Text));
        }

        [Fact]
        public void Flex_EmptyBoxGivesErrorAndStaysOpen()
        {
            FSettings settings = Open();
            // An empty minutes box yields one message, and the dialog stays open instead of
            // closing.
            Field<TextBox>(settings, "tbFlexMinutes").Text = "";
            Click(settings, "btnOK");

            Assert.Single(Messages);
            Assert.True(settings.Visible);
        }

        [Fact]
        public void Flex_KeysOtherThanDigitsAndControlKeysDropped()
        {
            FSettings settings = Open();
            Func<char, bool> dropped = key =>
            {
                // IsDigit drops a key by setting Handled: digits and backspace pass, letters are
                // dropped.
                KeyPressEventArgs press = new KeyPressEventArgs(key);
                Call(settings, "IsDigit", null, press);
                return press.Handled;
            };

            Assert.False(dropped('7'));
            Assert.False(dropped('\b'));
            Assert.True(dropped('a'));
        }

        [Fact]
        public void Projects_AddEditDelete()
        {
            FSettings settings = Open();
            ListBox projects = Field<ListBox>(settings, "lbProjects");
            // Spaces around the number are trimmed before saving, and the first project gets Id 1.
            AddProject(settings, " P100 ", "Kund");
            Assert.Equal(new[] { "1|P100|Kund" }, Rows("SELECT Id, ProjectNumber, ProjectName FROM Projects"));

            projects.SelectedIndex = 0;
            Field<TextBox>(settings, "tbProjectName").Text = "Kund AB";
            // Editing changes the name of the selected project in place, keeping its Id and
            // number, and the list item is rebuilt in the padded format.
            Click(settings, "btnEditProject");
            Assert.Equal(new[] { "1|P100|Kund AB" }, Rows("SELECT Id, ProjectNumber, ProjectName FROM Projects"));
            Assert.Equal("P100     - Kund AB", projects.Items[0].ToString());

            projects.SelectedIndex = 0;
            Click(settings, "btnDeleteProject");
            Assert.Empty(Rows("SELECT Id FROM Projects"));
            Assert.Empty(projects.Items);
        }

        [Fact]
        public void Projects_AddRefusesEmptyFieldsAndDuplicates()
        {
            AddProjects();
            FSettings settings = Open();
            // A blank name is refused; P100 is a duplicate, and so is " P100" once trimmed, so
            // only the two seeded rows remain.
            foreach (string[] entry in new[] { new[] { "P300", " " }, new[] { "P100", "Kund" }, new[] { " P100", "Kund " } })
                AddProject(settings, entry[0], entry[1]);

            Assert.Equal(new[] { "Du måste ange ett projektnummer och ett projektnamn.", "Ett projektnummer med samma namn finns redan.",
                "Ett projektnummer med samma namn finns redan." }, Messages);
            Assert.Equal(2, Rows("SELECT Id FROM Projects").Count);
        }

        [Fact]
        public void Projects_DeleteRefusedWhileProjectHasStamps()
        {
            AddProjects();
            // Project 1 has an in and out pair, which blocks its deletion.
            AddStamp(new DateTime(2026, 1, 5, 8, 0, 0), 1, 1);
            AddStamp(new DateTime(2026, 1, 5, 9, 0, 0), 0, 1);
            FSettings settings = Open();
            Field<ListBox>(settings, "lbProjects").SelectedIndex = 0;
            Click(settings, "btnDeleteProject");

            Assert.Equal(new[] { "Du kan inte ta bort ett projekt som det finns stämplingar på." }, Messages);
            Assert.Equal(2, Rows("SELECT Id FROM Projects").Count);
        }

        [Fact]
        public void Stamps_MarkAllTogglesAndDeleteRemovesCheckedProjectsStamps()
        {
            AddProjects();
            AddStamp(new DateTime(2026, 1, 5, 8, 0, 0), 1, 1);
            AddStamp(new DateTime(2026, 1, 5, 9, 0, 0), 0, 1);
            AddStamp(new DateTime(2026, 1, 5, 10, 0, 0), 1, 2);
            AddStamp(new DateTime(2026, 1, 5, 11, 0, 0), 0, 2);
            FSettings settings = Open();
            CheckedListBox projects = Field<CheckedListBox>(settings, "clbProjects");

            // The button checks all projects and changes its label to unchecking, then the next
            // click undoes both.
            Click(settings, "btnCheckAllProjects");
            Assert.Equal(2, projects.CheckedItems.Count);
            Assert.Equal("Avmarkera alla", Field<Button>(settings, "btnCheckAllProjects").Text);
            Click(settings, "btnCheckAllProjects");
            Assert.Empty(projects.CheckedItems);
            Assert.Equal("Markera alla", Field<Button>(settings, "btnCheckAllProjects").Text);

            // With only project 1 checked, deleting removes its two stamps and keeps project 2's
            // pair.
            projects.SetItemChecked(0, true);
            Click(settings, "btnDeleteStamps");
            Assert.Equal(new[] { "1|2", "0|2" }, Rows("SELECT InOut, ProjectId FROM Tida"));
        }

        [Fact]
        public void AlarmSettings_SavedToIni_TestPlaysChosenSound()
        {
            FSettings settings = Open();
            // Only the time of day matters here; it is saved as Hour=7 and Minute=45.
            Field<DateTimePicker>(settings, "dtpAlarm").Value = new DateTime(1900, 1, 1, 7, 45, 0);
            Field<CheckBox>(settings, "cbActivateAlarm").Checked = true;
            Field<RadioButton>(settings, "rbHomer").Checked = true;

            // Test plays the sound of the chosen radio button straight away, before OK saves
            // anything.
            string played = Stderr(() => Click(settings, "btnTest"));
            Click(settings, "btnOK");

            Assert.Equal("PlaySound: " + SoundSize("Tida.homersimpson.wav") + " bytes\n", played);
            Assert.Contains("Hour=7\nMinute=45\nActivated=1\nSound=Tida.homersimpson.wav\n", File.ReadAllText(IniFile));
        }

        [Fact]
        public void Worktime_SavedAsMinutes()
        {
            FSettings settings = Open();
            // Seven hours thirty is saved as 7 × 60 + 30 = 450 minutes in the Settings table.
            Field<DateTimePicker>(settings, "dtpWorktime").Value = new DateTime(1900, 1, 1, 7, 30, 0);
            Click(settings, "btnOK");

            Assert.Equal(new[] { "450" }, Rows("SELECT KeyValue FROM Settings WHERE KeyName = 'Worktime'"));
        }
    }
}
