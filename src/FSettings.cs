/*
 * Backs the settings dialog: on construction it copies the shared Settings.Instance values into
 * the controls of each page, and OK writes the flex, alarm and worktime pages back out. Flex and
 * alarm values go to the INI file through Util, while worktime goes through Data. Each save
 * reloads Settings so later reads see the new values. Project add, edit and delete, and stamp
 * deletion, are written to Data the moment their button is pressed, so Cancel does not undo them.
 * The tree on the left picks which of the stacked, equally sized page panels is brought to the
 * front.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Tida
{
    public partial class FSettings : Form
    {
        public FSettings()
        {
            // The controls must exist before Init fills them, so this order cannot be swapped.
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            try
            {
                // Only the top-level nodes are expanded, which is enough to reveal every child
                // because the tree is two levels deep.
                foreach (TreeNode node in tvSettings.Nodes)
                {
                    node.Expand();
                }

                InitFlex();
                InitProjects();
                InitAlarm();
                InitWorktime();
            }
            catch (Exception ex)
            {
                // Any failure while loading the pages propagates to whoever constructs the form,
                // so the dialog is never shown half-filled.
                throw ex;
            }
        }

        private void InitFlex()
        {
            Settings settings = Settings.Instance;

            tbFlexHours.Text = settings.Flex.Hours.ToString();
            tbFlexMinutes.Text = settings.Flex.Minutes.ToString();
            tbFlexSeconds.Text = settings.Flex.Seconds.ToString();
        }

        private void InitProjects()
        {
            Settings settings = Settings.Instance;

            // Both lists are cleared first because this runs again after every project change;
            // without it each project would appear twice.
            clbProjects.Items.Clear();
            lbProjects.Items.Clear();

            foreach (Project project in settings.Projects)
            {
                // The same Project object is added to both lists, so the casts in the click
                // handlers get back the Id, Number and Name directly.
                clbProjects.Items.Add(project);
                lbProjects.Items.Add(project);
            }
        }

        private void InitAlarm()
        {
            Settings settings = Settings.Instance;

            // The date part is only a carrier for the time picker, and seconds are zeroed because
            // the picker shows HH:mm only.
            dtpAlarm.Value = new System.DateTime(1900, 1, 1, settings.Alarm.Time.Hours, settings.Alarm.Time.Minutes, 0);
            cbActivateAlarm.Checked = settings.Alarm.Activated;

            // The case labels must be the same Util sound constants that GetAlarmSoundString
            // returns, so a saved value maps back to its radio button.
            switch (settings.Alarm.Sound)
            {
                case Util.SOUND_ALARM:
                    rbAlarm.Checked = true;
                    break;
                case Util.SOUND_CONSTRUCTION:
                    rbConstruction.Checked = true;
                    break;
                case Util.SOUND_CRASH:
                    rbCrash.Checked = true;
                    break;
                case Util.SOUND_DAFFY:
                    rbDaffy.Checked = true;
                    break;
                case Util.SOUND_FAMILYGUY:
                    rbFamilyGuy.Checked = true;
                    break;
                case Util.SOUND_HOMER:
                    rbHomer.Checked = true;
                    break;
                case Util.SOUND_INDEPENDENCEDAY:
                    rbIndependenceDay.Checked = true;
                    break;
                // An unknown or empty stored sound falls back to the first option, so one radio
                // button is always checked.
                default:
                    rbAlarm.Checked = true;
                    break;
            }
        }

        private void InitWorktime()
        {
            Settings settings = Settings.Instance;

            dtpWorktime.Value = new System.DateTime(1900, 1, 1, settings.Worktime.Time.Hours, settings.Worktime.Time.Minutes, 0);
        }

        private bool AllowDeleteProject()
        {
            // Callers must check that a project is selected first; btnDeleteProject_Click does so
            // before the && lets this run.
            DataTable dtProject = Data.GetStamps(((Project)lbProjects.SelectedItem).Id);

            if (dtProject.Rows.Count > 0)
            {
                Util.ShowMessageBox(this, "Du kan inte ta bort ett projekt som det finns stämplingar på.", Util.MessageType.eWarning);
                return false;
            }
            else
                return true;
        }

        private void SaveSettings()
        {
            // Each Save method writes its own page and then reloads Settings, so their order here
            // does not matter.
            SaveFlex();
            SaveAlarm();
            SaveWorktime();
        }

        private void SaveFlex()
        {
            Settings settings = Settings.Instance;

            // The raw text is written as typed: minutes and seconds hold at most two digits and
            // hours at most five. An empty box writes an empty value.
            Util.WriteINIString(Util.FLEX_SECTION, Util.FLEX_KEY_HOUR, tbFlexHours.Text);
            Util.WriteINIString(Util.FLEX_SECTION, Util.FLEX_KEY_MINUTE, tbFlexMinutes.Text);
            Util.WriteINIString(Util.FLEX_SECTION, Util.FLEX_KEY_SECOND, tbFlexSeconds.Text);

            settings.LoadSettings();
        }

        private void SaveAlarm()
        {
            Settings settings = Settings.Instance;

            Util.WriteINIString(Util.ALARM_SECTION, Util.ALARM_KEY_HOUR, dtpAlarm.Value.Hour.ToString());
            Util.WriteINIString(Util.ALARM_SECTION, Util.ALARM_KEY_MINUTE, dtpAlarm.Value.Minute.ToString());

            // The checkbox is stored as "1" or "0" rather than as true or false.
            Util.WriteINIString(Util.ALARM_SECTION, Util.ALARM_KEY_ACTIVATED, cbActivateAlarm.Checked ? "1" : "0");

            Util.WriteINIString(Util.ALARM_SECTION, Util.ALARM_KEY_SOUND, GetAlarmSoundString());

            settings.LoadSettings();
        }

        private void SaveWorktime()
        {
            Settings settings = Settings.Instance;

            // Worktime is stored as minutes since midnight, for example 08:15 becomes 8 * 60 + 15
            // = 495.
            int iWorktime = dtpWorktime.Value.Hour * 60 + dtpWorktime.Value.Minute;

            Data.SetSetting(Util.KEY_WORKTIME, iWorktime.ToString());

            settings.LoadSettings();
        }

        private string GetAlarmSoundString()
        {
            // The radio buttons share one group box, so at most one is checked. The fallback
            // matches the default used in InitAlarm.
            if (rbAlarm.Checked)
                return Util.SOUND_ALARM;
            else if (rbConstruction.Checked)
                return Util.SOUND_CONSTRUCTION;
            else if (rbCrash.Checked)
                return Util.SOUND_CRASH;
            else if (rbDaffy.Checked)
                return Util.SOUND_DAFFY;
            else if (rbFamilyGuy.Checked)
                return Util.SOUND_FAMILYGUY;
            else if (rbHomer.Checked)
                return Util.SOUND_HOMER;
            else if (rbIndependenceDay.Checked)
                return Util.SOUND_INDEPENDENCEDAY;
            else
                return Util.SOUND_ALARM;
        }
        #region Events
        private void tvSettings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Tags are the strings "0" to "6" set in the designer and are parsed here. A null
                // Tag converts to 0 and shows the general page, while a non-numeric Tag throws and
                // is reported in the catch below.
                switch(Convert.ToInt32(e.Node.Tag))
                {
                    case 0: // nodeSettings
                        pSettings.BringToFront();
                        break;
                    case 1: // nodeFlex
                        pFlex.BringToFront();
                        break;
                    case 2: // nodeStamps
                        pStamps.BringToFront();
                        break;
                    case 3: // nodeFunctions
                        pFunctions.BringToFront();
                        break;
                    case 4: // nodeProjects
                        pProjects.BringToFront();
                        break;
                    case 5: // nodeAlarm
                        pAlarm.BringToFront();
                        break;
                    case 6: // nodeWorktime
                        pWorktime.BringToFront();
                        break;
                }
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        private void btnCheckAllProjects_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the toggle state: "Markera alla" checks every item,
            // then the caption flips so the next click unchecks them.
            bool bCheckState = btnCheckAllProjects.Text == "Markera alla";

            for(int i = 0; i < clbProjects.Items.Count; i++)
            {
                this.clbProjects.SetItemChecked(i, bCheckState);
            }

            btnCheckAllProjects.Text = bCheckState ? "Avmarkera alla" : "Markera alla";
        }

        private void btnDeleteStamps_Click(object sender, EventArgs e)
        {
            try
            {
                if(clbProjects.CheckedItems.Count > 0)
                {
                    // The ids are gathered before asking, and nothing happens when no project is
                    // checked. The lists are not rebuilt because the projects themselves remain.
                    string[] projectIds = new string[this.clbProjects.CheckedItems.Count];

                    for(int i = 0; i < clbProjects.CheckedItems.Count; i++)
                    {
                        projectIds[i] = ((Project)clbProjects.CheckedItems[i]).Id;
                    }

                    if (System.Windows.Forms.MessageBox.Show(this, "Alla stämplingar för valda projekt kommer att tas bort.\n\nÄr du säker?", "Ta bort",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Data.DeleteProjectStamps(projectIds);
                    }
                }
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        private void lbProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilding the list in InitProjects resets the selection to -1, so the text boxes
            // keep their last values instead of being cleared.
            if(lbProjects.SelectedIndex != -1)
            {
                tbProjectNumber.Text = ((Project)lbProjects.SelectedItem).Number;
                tbProjectName.Text = ((Project)lbProjects.SelectedItem).Name;
            }
        }

        private void btnEditProject_Click(object sender, EventArgs e)
        {
            if (lbProjects.SelectedIndex != -1)
            {
                try
                {
                    if(tbProjectNumber.Text.Trim().Length == 0 || tbProjectName.Text.Trim().Length == 0)
                    {
                        Util.ShowMessageBox(this, "Du måste ange ett projektnummer och ett projektnamn.", Util.MessageType.eInformation);
                    }
                    else
                    {
                        // The trimmed text is stored, so surrounding spaces typed by the user are
                        // dropped.
                        Data.UpdateProject(((Project)lbProjects.SelectedItem).Id, tbProjectNumber.Text.Trim(), tbProjectName.Text.Trim());

                        Settings settings = Settings.Instance;
                        // Settings must be reloaded before InitProjects, because the lists are
                        // rebuilt from Settings.Projects and would otherwise show the old data.
                        settings.LoadSettings();

                        this.InitProjects();
                    }
                }
                catch (Exception ex)
                {
                    Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
                }
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // This plays the sound currently selected in the dialog, which may differ from the
            // saved setting until OK is pressed.
            string sound = GetAlarmSoundString();

            try
            {
                Util.PlayAlarm(sound);
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        private void btnDeleteProject_Click(object sender, EventArgs e)
        {
            try
            {
                if(lbProjects.SelectedIndex != -1 && AllowDeleteProject())
                {
                    if (System.Windows.Forms.MessageBox.Show(this, "Projektet kommer att tas bort.\n\nÄr du säker?", "Ta bort",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // The project is removed only after both the stamp check and the user's
                        // confirmation; the lists are then rebuilt the same way as after an edit.
                        Data.DeleteProject(((Project)lbProjects.SelectedItem).Id);

                        Settings settings = Settings.Instance;
                        settings.LoadSettings();

                        this.InitProjects();
                    }
                }
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        private void btnAddProject_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields must hold non-blank text before anything is looked up or inserted.
                if (tbProjectNumber.Text.Trim().Length == 0 || tbProjectName.Text.Trim().Length == 0)
                {
                    Util.ShowMessageBox(this, "Du måste ange ett projektnummer och ett projektnamn.", Util.MessageType.eInformation);
                    return;
                }

                // The duplicate check uses the same trimmed values as the insert below.
                DataTable dtProject = Data.GetProject(tbProjectNumber.Text.Trim(), tbProjectName.Text.Trim());

                if (dtProject.Rows.Count > 0)
                {
                    Util.ShowMessageBox(this, "Ett projektnummer med samma namn finns redan.", Util.MessageType.eInformation);
                    return;
                }

                // The insert runs only when the lookup found no existing row.
                Data.AddProject(tbProjectNumber.Text.Trim(), tbProjectName.Text.Trim());

                Settings settings = Settings.Instance;
                settings.LoadSettings();

                this.InitProjects();
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();
                // The form closes only if every save succeeded; on an error it stays open with the
                // user's values intact so they can retry.
                Close();
            }
            catch (Exception ex)
            {
                Util.ShowMessageBox(this, ex.Message, Util.MessageType.eError);
            }
        }

        /// <summary>
        /// Any key that isn't a digit or a control key such as Backspace is dropped. Text pasted
        /// into the box gets past this filter.
        /// </summary>
        private void IsDigit(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
