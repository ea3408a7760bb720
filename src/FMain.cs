using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Tida
{
    /// <summary>
    /// Huvudformulär för applikationen Tida.
    /// </summary>
    public class FMain : System.Windows.Forms.Form
    {
        private User		_user;			// Användaren
        private bool		_alarmDue;		// The alarm check matched on the latest tick
        private System.Windows.Forms.Button btnIn;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Timer tmrCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkManuel;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblInOut;
        private System.Windows.Forms.Button btnOverview;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Button btnOut;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbProjects;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuFileSettings;
        private System.Windows.Forms.MenuItem mnuAdmin;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuFileExit;
        private System.Windows.Forms.MenuItem mnuAbout;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = Util.APPLICATION_NAME + " " + Util.APPLICATION_VERSION;

            // Init runs after InitializeComponent because it writes to the combo box, labels and
            // timer, which must already exist.
            Init();
        }

        /// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.btnIn = new System.Windows.Forms.Button();
            this.btnOut = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.tmrCount = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkManuel = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblInOut = new System.Windows.Forms.Label();
            this.btnOverview = new System.Windows.Forms.Button();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileSettings = new System.Windows.Forms.MenuItem();
            this.mnuAdmin = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.cbProjects = new System.Windows.Forms.ComboBox();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.Enabled = false;
            this.dtpDate.Location = new System.Drawing.Point(16, 56);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(144, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // btnIn
            // 
            this.btnIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnIn.Location = new System.Drawing.Point(184, 152);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(80, 32);
            this.btnIn.TabIndex = 5;
            this.btnIn.Text = "IN";
            this.btnIn.Click += new EventHandler( btnIn_Click );
            // 
            // btnOut
            // 
            this.btnOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnOut.Location = new System.Drawing.Point(272, 152);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(80, 32);
            this.btnOut.TabIndex = 6;
            this.btnOut.Text = "UT";
            this.btnOut.Click += new EventHandler( btnOut_Click );
            // 
            // lblCount
            // 
            this.lblCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCount.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCount.Location = new System.Drawing.Point(16, 104);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(104, 24);
            this.lblCount.TabIndex = 4;
            this.lblCount.Text = "00:00:00";
            // 
            // tmrCount
            // 
            this.tmrCount.Interval = 200;
            this.tmrCount.Tick += new EventHandler( tmrCount_Tick );
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Datum";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(176, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Tid";
            // 
            // chkManuel
            // 
            this.chkManuel.Location = new System.Drawing.Point(248, 56);
            this.chkManuel.Name = "chkManuel";
            this.chkManuel.Size = new System.Drawing.Size(112, 16);
            this.chkManuel.TabIndex = 3;
            this.chkManuel.Text = "Stämpla manuellt";
            this.chkManuel.CheckedChanged += new EventHandler( chkManuel_CheckedChanged );
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Arbetad tid";
            // 
            // lblInOut
            // 
            this.lblInOut.Font = new System.Drawing.Font("Arial Black", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInOut.ForeColor = System.Drawing.Color.Blue;
            this.lblInOut.Location = new System.Drawing.Point(176, 88);
            this.lblInOut.Name = "lblInOut";
            this.lblInOut.Size = new System.Drawing.Size(120, 48);
            this.lblInOut.TabIndex = 10;
            this.lblInOut.Text = "UTE";
            // 
            // btnOverview
            // 
            this.btnOverview.Location = new System.Drawing.Point(16, 152);
            this.btnOverview.Name = "btnOverview";
            this.btnOverview.Size = new System.Drawing.Size(80, 32);
            this.btnOverview.TabIndex = 4;
            this.btnOverview.Text = "Översikt";
            this.btnOverview.Click += new EventHandler( btnOverview_Click );
            // 
            // dtpTime
            // 
            this.dtpTime.Checked = false;
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Enabled = false;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(176, 56);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(64, 20);
            this.dtpTime.TabIndex = 2;
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.mnuFile,
                                                                                     this.mnuAbout});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.mnuFileSettings,
                                                                                     this.mnuAdmin,
                                                                                     this.menuItem3,
                                                                                     this.mnuFileExit});
            this.mnuFile.Text = "&Arkiv";
            // 
            // mnuFileSettings
            // 
            this.mnuFileSettings.Index = 0;
            this.mnuFileSettings.Text = "&Inställningar";
            this.mnuFileSettings.Click += new EventHandler( mnuFileSettings_Click );
            // 
            // mnuAdmin
            // 
            this.mnuAdmin.Index = 1;
            this.mnuAdmin.Text = "A&dministration";
            this.mnuAdmin.Click += new EventHandler( mnuAdmin_Click );
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 3;
            this.mnuFileExit.Text = "&Avsluta";
            this.mnuFileExit.Click += new EventHandler( mnuFileExit_Click );
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "Projekt";
            // 
            // cbProjects
            // 
            this.cbProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProjects.DropDownWidth = 300;
            this.cbProjects.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cbProjects.Location = new System.Drawing.Point(64, 8);
            this.cbProjects.Name = "cbProjects";
            this.cbProjects.Size = new System.Drawing.Size(248, 22);
            this.cbProjects.TabIndex = 0;
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 1;
            this.mnuAbout.Text = "Om";
            this.mnuAbout.Click += new EventHandler( mnuAbout_Click );
            // 
            // FMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 195);
            this.Controls.Add(this.cbProjects);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.btnOverview);
            this.Controls.Add(this.lblInOut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkManuel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnOut);
            this.Controls.Add(this.btnIn);
            this.Controls.Add(this.dtpDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mnuMain;
            this.Name = "FMain";
            this.Text = "Tida";
            this.SizeChanged += new EventHandler( FMain_SizeChanged );
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs the main form on the STA thread that Windows Forms requires; every startup step
            // happens inside the FMain constructor through Init.
            Application.Run( new FMain() );
        }

        /// <summary>
        /// Initierar programmet.
        /// </summary>
        private void Init()
        {
            // Any startup failure, including a missing database or a declined upgrade, is caught
            // here and shown as an error, and the form still opens with whatever state was
            // reached.
            try
            {
                //Kontrollerar databasfilens namn, samt sätter connectionstringen
                //med rätt provider. Ges felmeddelande om ingen databasfil med
                //korrekt namn finns.
                if ( File.Exists( "Tida.mdb" ) )
                    Util.connectionString = Util.CONNECTION_STRING2;
                else
                {
                    // Tida.mdb wins when both files exist; db1.mdb is only used as a fallback, and
                    // with neither file Util.connectionString is left unset.
                    if ( File.Exists( "db1.mdb" ) )
                        Util.connectionString = Util.CONNECTION_STRING1;
                else
                        throw new Exception( "Hittar ingen databas vid namn Tida.mdb." );
                }

                //Kontrollerar databasen att den är uppdaterad
                CheckVersion();
                
                //Läser inställningar från databasen
                LoadSettings();

                //User
                SetupUser();

                // Projects load after SetupUser so that GetProjectIndex can preselect the user's
                // latest project by its id.
                LoadProjects();
                // Needs _user to exist, so it must come after SetupUser; it sums only the finished
                // in/out pairs of today.
                SetTimeWorkedEarlierToday();

                //Ändrar titel och status beroende på om användaren är in eller utstämplad
                if ( _user.In )
                {
                    lblInOut.Text = Util.IN;
                    // cbProjects.Text is only meaningful here because LoadProjects has already
                    // selected an item.
                    this.Text = Util.APPLICATION_NAME + " " + Util.APPLICATION_VERSION + " - " + cbProjects.Text;
                    // The timer only runs while stamped in; WriteTime below still draws the total
                    // once when stamped out.
                    tmrCount.Enabled = true;
                }
                else
                {
                    lblInOut.Text = Util.OUT;
                }
                
                //Uppdaterar tiden.
                WriteTime();
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }
        }

        /// <summary>
        /// Kontrollerar databasen att den är uppdaterad.
        /// </summary>
        private void CheckVersion()
        {
            // An empty result is treated as a database without a settings table, that is, an older
            // release.
            string version = Data.GetSetting( Util.KEY_VERSION );
            if ( version == "" )
            {
                DialogResult res = MessageBox.Show( this,
                    "Databasen hör till en äldre release, vill du uppgradera den?\n\nInga data kommer att gå förlorade.",
                    "Felaktig version", MessageBoxButtons.YesNo, MessageBoxIcon.Warning );

                // Declining the upgrade throws, and Init then stops before settings, user and
                // projects are loaded.
                if ( res == DialogResult.Yes )
                    Data.CreateSettingsTable();
                else
                    throw new System.Exception( "Applikation och databas är olika versioner!" );        
            }
        }

        /// <summary>
        /// Läser inställningar från databasen.
        /// </summary>
        private void LoadSettings()
        {
            Settings s = Settings.Instance;
            s.LoadSettings();
        }

        /// <summary>
        /// Laddar projektlistan från databasen.
        /// </summary>
        private void LoadProjects()
        {
            Settings s = Settings.Instance;

            this.cbProjects.Items.Clear();

            // With no projects a placeholder item is selected and stamping controls are disabled,
            // so StampIn never reads a missing selection.
            if ( s.Projects.Count == 0 )
            {
                //Finns inga projekt i databasen -> visa default beskrivning.
                this.cbProjects.Items.Add( new Project( "--Inga projekt funna--" ) );
                this.cbProjects.SelectedIndex = 0;
                
                //Stänger av kontrollerna
                SetControls( true );
            }
            else
            {
                foreach ( Project p in s.Projects )
                    this.cbProjects.Items.Add( p );
                
                // Falls back to index 0 when the stored project id is not in the list.
                this.cbProjects.SelectedIndex = GetProjectIndex();
                SetControls( false );
            }
        }

        /// <summary>
        /// Sätter vilka kontrollerna som ska vara til- eller frånslagna.
        /// </summary>
        /// <param name="noProjects">True: Inga projekt i databasen.</param>
        private void SetControls( bool noProjects )
        {
            // A single flag drives all stamping controls, so the placeholder state and the normal
            // state cannot mix.
            cbProjects.Enabled = !noProjects;
            btnIn.Enabled = !noProjects;
            btnOut.Enabled = !noProjects;
            btnOverview.Enabled = !noProjects;
            chkManuel.Enabled = !noProjects;
        }

        /// <summary>
        /// Kollar den totala tiden som den anställde stämplat in och ut.
        /// Det resulterande värdet sparas i _user.TimeWorkedEarlierToday.
        /// </summary>
        private void SetTimeWorkedEarlierToday()
        {
            // Starts at zero so a day with no rows, or one unmatched row, yields 00:00:00.
            TimeSpan total = new TimeSpan( 0 );
            DateTime dateTimeTemp = new DateTime();
            DateTime inOutStartTime = new DateTime();

            // Rows are read in the order the query returns them; the pairing below assumes each in
            // row comes before its out row.
            DataTable timedata = Data.GetTodayStamps();    

            //Utstämpling har skett sen igår.
            if ( timedata.Rows.Count > 1 )
            {
                //Varje rad summeras.
                foreach ( DataRow dr in timedata.Rows )
                {
                    // Rows store date and time in separate columns, and they are merged into one
                    // moment here.
                    dateTimeTemp = GetDateTimeFromDateAndTime(
                        (DateTime) dr["DateT"], (DateTime) dr["TimeT"] );

                    //Utstämplad -> in i summa
                    if ( (int) dr["InOut"] == 0 )
                        total += dateTimeTemp.Subtract( inOutStartTime );
                    else
                        inOutStartTime = dateTimeTemp;
                }
            }
            // A trailing in row without a matching out is left out; WriteTime adds the running
            // part from DateTimeStampedIn.
            _user.TimeWorkedEarlierToday = total;
        }

        /// <summary>
        /// Uppdaterar den arbetade tiden på skärmen.
        /// </summary>
        private void WriteTime()
        {
            try
            {
                // Total worked today is the finished pairs plus, while stamped in, the time since
                // the latest in stamp.
                TimeSpan total = _user.TimeWorkedEarlierToday;

                //Instämplad-> summera in tiden med nuvarande tidpunkt.
                if ( _user.In )
                    total += System.DateTime.Now.Subtract( _user.DateTimeStampedIn );

                //Arbetad tid som sträng
                string time = ( total < TimeSpan.Zero ? "-" : "" ) + total.Duration().ToString().Substring( 0, 8 );
            
                // Taking the first 8 characters of the TimeSpan string gives hh:mm:ss, e.g.
                // "01:02:03.4567890" becomes "01:02:03"; this relies on the total staying under
                // one day. A negative total, after a manual in stamp later today, keeps its sign.
                lblCount.Text = time;
            
                //Sätter formuläret titel till tiden om formuläret är minimerad.
                if ( this.WindowState == FormWindowState.Minimized )
                    this.Text = time;
            
                //Klockan ringer om alarmet är på och tiden uppnåtts.
                Settings s = Settings.Instance;
                // Only hours, minutes and seconds are compared, so days are ignored; with a 200 ms
                // timer interval the matching second can pass on several ticks.
                bool alarmDue = s.Alarm.Activated && total.Hours == s.Alarm.Time.Hours && total.Minutes ==
                    s.Alarm.Time.Minutes && total.Seconds == 0;
                if ( alarmDue && !_alarmDue )
                {
                    // Plays the alarm sound on the first tick of that second only.
                    Util.PlayAlarm( s.Alarm.Sound );
                }
                _alarmDue = alarmDue;
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Utför in- och uttämpling.
        /// </summary>
        /// <param name="stampIn">True om instämpling ska göras.</param>
        /// <param name="dateTime">Vilken tid som ska stämpla.</param>
        private void Stamp( bool stampIn, DateTime dateTime )
        {
            //Sparar tiden i databasen
            Data.SaveStamp( dateTime.ToShortDateString(), dateTime.ToLongTimeString(),
                ( stampIn ) ? "1" : "0",
                this._user.CurrentProjectId.ToString() );		

            //Ändrar statusen på användaren. -> Instämplad / Utstämplad
            this._user.In = stampIn;
			
            // On a manual in stamp for another date the counter stays stopped, since its time does
            // not belong to today's total.
            if ( stampIn )
            {
                lblInOut.Text = Util.IN;

                //Startar tidmätningen om datumet är dagens
                if ( !( chkManuel.Checked && dtpDate.Value.Date != DateTime.Now.Date ) )
                    tmrCount.Enabled = true;
            }
            else
            {
                // Stopping the timer before recomputing keeps a tick from drawing a total that
                // still counts the closed session.
                tmrCount.Enabled = false;
                lblInOut.Text = Util.OUT;
                //Sätter om värdena för tiden
                SetTimeWorkedEarlierToday();
            }
        }

        /// <summary>
        /// Skapar en användare och hämtar informaion från databasen.
        /// </summary>
        private void SetupUser()
        {			
            // Builds the user from the latest stamp row: its project becomes current, and an in
            // row either resumes the session or is closed.
            try
            {
                //Hämta senaste in/ut och projektid
                _user = new User( Util.USER_NAME );
                DataTable projectAndInOut = Data.GetLatestUser();
                // With no rows CurrentProjectId keeps the User default, and GetProjectIndex then
                // falls back to the first project.
                if ( projectAndInOut.Rows.Count > 0 )
                    _user.CurrentProjectId = Convert.ToInt32( projectAndInOut.Rows[0]["ProjectId"].ToString() );

                //Ingen stämpling har gjorts eller den senaste stämplingen var ut
                if (
                    ( projectAndInOut.Rows.Count == 0 ) || 
                    ( Convert.ToInt32( projectAndInOut.Rows[0]["InOut"].ToString() ) == 0 )
                    )
                    _user.In = false;
                else
                {
                    //Skapar DateTime objekt med datum + tid från databasen
                    DateTime stampingTime = GetDateTimeFromDateAndTime(
                        (DateTime) projectAndInOut.Rows[0]["DateT"], 
                        (DateTime) projectAndInOut.Rows[0]["TimeT"] );

                    //Instämplingen skedde före dagens datum -> stämplas ut vid
                    //slutet av det dygnet.
                    if ( ( (DateTime) projectAndInOut.Rows[0]["DateT"] ).Date < DateTime.Now.Date )
                    {
                        // The session is closed at 23:59:59 of the in stamp's own date, so a
                        // forgotten out never spans midnight.
                        stampingTime = (DateTime) projectAndInOut.Rows[0]["DateT"];
                        // For example, an in stamp on 2004-03-01 at 08:00 is closed at 2004-03-01
                        // 23:59:59.
                        DateTime closeTime = new DateTime( stampingTime.Year, stampingTime.Month, stampingTime.Day, 23, 59, 59 );
                        // Stamp(false, ...) also calls SetTimeWorkedEarlierToday, which reads
                        // _user; _user is assigned earlier in this method.
                        Stamp( false, closeTime );
                    }
                    else
                    {
                        // Only a same-day in stamp restores the running state, and WriteTime
                        // counts from this moment.
                        _user.DateTimeStampedIn = stampingTime;
                        _user.In = true;
                    }					
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stämplar in användaren.
        /// </summary>
        private void StampIn()
        {
            // && binds tighter than ||: this is true when stamped out, or when stamped in and
            // switching project without manual entry; a manual stamp on the same project is
            // refused.
            if ( _user.Out || StampingNewProject() && !chkManuel.Checked )
            {
                // CheckStamp reads the form's date, time and manual flag itself, so it must run
                // before anything is written.
                if ( CheckStamp( true ) )
                {
                    // The value is assigned on both branches before it is used.
                    DateTime dateTime;
                    
                    // The manual stamp is built from the date picker's date and the time picker's
                    // clock time, so seconds come from the time picker.
                    if ( chkManuel.Checked ) //Manuellt datum + tid.
                        dateTime = new DateTime( dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, dtpTime.Value.Hour, dtpTime.Value.Minute, dtpTime.Value.Second );
                    else //Dagens tid
                    {
                        // DateTime.Now is read once so the closing stamp and the new in stamp come
                        // from the same moment.
                        dateTime = DateTime.Now;

                        // Switching project closes the running session first, with an out stamp
                        // one second before the new in stamp.
                        if ( StampingNewProject() )
                        {
                            //1 sekund till stämpling av samma pga att en raden i projektet
                            //redan finns i databasen med de nuvarande värdena.
                            Stamp( false, dateTime.Subtract( new TimeSpan( 0, 0, 1 ) ) );
                        }
                    }

                    //Sätter användarens tid
                    this._user.DateTimeStampedIn = dateTime;
					
                    //Sätter användarens projekt
                    this._user.CurrentProjectId = Convert.ToInt32( ( (Project) cbProjects.Items[ cbProjects.SelectedIndex ] ).Id );

                    //Instämplar
                    Stamp( true, dateTime );

                    //Sätter titeln med projektet.
                    this.Text = Util.APPLICATION_NAME + " " + Util.APPLICATION_VERSION + " - " + cbProjects.Text;
                }
            }
            else
            {
                //Om projektet inte har ändrats klagar programmet på att personen
                //redan är instämplad.
                MessageBox.Show( this, "Du är redan instämplad." );
            }
        }

        /// <summary>
        /// Kontrollerar om den aktuela personen byter projekt före skriv till databasen.
        /// </summary>
        /// <returns>True om den instämpla personen byter projekt.</returns>
        private bool StampingNewProject()
        {
            try
            {
                //Byter projekt ej, ut kommer ändra att ske.
                if ( this._user.CurrentProjectId == Convert.ToInt32( ( (Project) cbProjects.Items[ cbProjects.SelectedIndex ] ).Id ) || this._user.Out )
                    return false;

                //Byter projekt
                return true;
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stämplar ut användaren.
        /// </summary>
        private void StampOut()
        {
            // Manual or not, an out stamp is only written while the user is in.
            if ( _user.In )
            {
                // CheckStamp blocks stamps before the latest stamp, past midnight, in the future
                // or equal to the in stamp.
                if ( CheckStamp( false ) )
                {
                    if ( chkManuel.Checked ) //Manuellt datum + tid.
                    {
                        DateTime dateTime = new DateTime( dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, dtpTime.Value.Hour, dtpTime.Value.Minute, dtpTime.Value.Second );
                        Stamp( false, dateTime );
                    }
                    else //Dagens tid
                        Stamp( false, DateTime.Now );

                    // The title drops the project name once the user is out.
                    this.Text = Util.APPLICATION_NAME + " " + Util.APPLICATION_VERSION;
                }
            }
            else
            {
                // Without the in check above, a second out stamp would be written with no matching
                // in.
                MessageBox.Show( this, "Du är redan utstämplad." );
            }
        }

        /// <summary>
        /// Kontrollerar om in-/utstämplingen kan göras.
        /// </summary>
        /// <param name="inStamp">True - Instämpling, False - utstämpling.</param>
        /// <returns></returns>
        private bool CheckStamp( bool inStamp )
        {
            // With no earlier stamp every time is accepted, for in and out alike.
            try
            {
                //Hämta senaste stämpling in/ut
                DateTime dateTime, latestStampInOut;
                // Only the newest stamp is compared against, whatever its project.
                DataTable latestStamp = Data.GetLatestStamp(); 

                // The date and time are merged the same way the stored stamp was.
                if ( latestStamp.Rows.Count > 0 )
                {
                    latestStampInOut = GetDateTimeFromDateAndTime(
                        (DateTime) latestStamp.Rows[0]["DateT"],
                        (DateTime) latestStamp.Rows[0]["TimeT"] );

                    //Klockslaget ska stämplas
                    if ( chkManuel.Checked ) //Manuellt datum + tid
                        dateTime = GetDateTimeFromDateAndTime( dtpDate.Value, dtpTime.Value );
                    else //Dagens datum + tid
                        dateTime = DateTime.Now;

                    //Otillåten tidigstämpling
                    if ( dateTime < latestStampInOut )
                    {
                        // Applies to both in and out stamps: a stamp may never be earlier than the
                        // newest stored one.
                        Util.ShowMessageBox( this, "Du kan inte stämpla tidigare än din senaste stämpling.", Util.MessageType.eWarning );
                        return false;
                    }

                    // The three checks below apply only to out stamps, so a manual in stamp may be
                    // in the future or on a later date.
                    if ( !inStamp ) //Accepterade kontroller som endast gäller utstämpling
                    {
                        //Otillåten stämpling över ett dygn
                        if ( dateTime.Date > latestStampInOut.Date )
                        {
                            // An out stamp must fall on the same calendar date as the latest
                            // stamp; cross-midnight sessions are closed by SetupUser instead.
                            Util.ShowMessageBox( this, "Du kan inte stämpla över en dygnsgräns.", Util.MessageType.eWarning );
                            return false;
                        }

                        //Otillåten stämpling framtida klockslag
                        if ( dateTime > DateTime.Now )
                        {
                            // Only manual out stamps can reach this, since an automatic one uses
                            // DateTime.Now.
                            Util.ShowMessageBox( this, "Försök inte fuska och stämpla framåt i tiden.", Util.MessageType.eWarning );
                            return false;
                        }

                        //Otillåten stämpling lika med instämpling
                        if ( EquelStamps( latestStampInOut, dateTime ) )
                        {
                            // Compared to the second, so an out stamp one second after the in
                            // stamp is accepted.
                            Util.ShowMessageBox( this, "Du kan inte stämpla ut samma tid som du stämplade in.", Util.MessageType.eWarning );
                            return false;
                        }
                    }
                }
                return true;
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Kontrollerar om stämplingarnas datum och tid är lika.
        /// </summary>
        /// <param name="firstStamp">Den första tiden.</param>
        /// <param name="secondStamp">Den andra tiden.</param>
        /// <returns>True om stämplingarna är lika, annars False.</returns>
        private bool EquelStamps( DateTime firstStamp, DateTime secondStamp )
        {
            // Milliseconds are ignored, matching stored stamps whose times are whole seconds.
            try
            {
                if ( ( firstStamp.Date == secondStamp.Date ) &&
                    ( firstStamp.Hour == secondStamp.Hour ) && 
                    ( firstStamp.Minute == secondStamp.Minute ) &&
                    ( firstStamp.Second == secondStamp.Second ) )
                {
                    return true;
                }
                return false;
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returnerar en DateTime som endast innehåller datum + tid.
        /// </summary>
        /// <param name="date">Datumet i formuläret.</param>
        /// <param name="time">Tiden i formuläret.</param>
        /// <returns>DateTime med datum och tid.</returns>
        private DateTime GetDateTimeFromDateAndTime( DateTime date, DateTime time )
        {
            // Only the time-of-day fields of time are used; its date part is discarded.
            try
            {
                //Datum med tiden satt till 00:00:00
                TimeSpan hourMinSec = new TimeSpan( 0, date.Hour, date.Minute, date.Second, date.Millisecond );
                // Subtracting the full time of day, milliseconds included, leaves midnight of
                // date.
                date = date.Subtract( hourMinSec );
                
                //Det personen valt som t ex: 10:15:00
                //-> 2004-03-01 00:00:00 + 10 timmar + 15 minuter + 00 sekunder = 01-03-2004 10:15:000
                date = date.AddHours( time.Hour );
                // Milliseconds from time are never added, so the result always has whole seconds.
                date = date.AddMinutes( time.Minute );
                date = date.AddSeconds( time.Second );

                // For example, a 2004-03-01 date with a 10:15:00 time returns 2004-03-01 10:15:00.
                return date;
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }
	
        /// <summary>
        /// Returnerar index på projektet som ska vara förvalt.
        /// </summary>
        /// <returns></returns>
        private int GetProjectIndex()
        {
            // Matches by numeric id, so Project.Id must convert to an int.
            for ( int i = 0 ; i < cbProjects.Items.Count ; i++ )
            {
                Project p = ( (Project) cbProjects.Items[i] );

                // Returns the first match if ids repeat.
                if ( Convert.ToInt32( p.Id ) == _user.CurrentProjectId )
                    return i;
            }
            
            //Ingen användare eller inga transaktioner
            return 0;
        }

        /// <summary>
        /// Knapp: InStämpling.
        /// </summary>
        private void btnIn_Click(object sender, System.EventArgs e)
        {
            try
            {
                StampIn();
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }	
        }

        /// <summary>
        /// Knapp: Utstämpling.
        /// </summary>
        private void btnOut_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Errors from the database or from CheckStamp end up as an error box here, not in
                // a crash.
                StampOut();
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }	
        }

        /// <summary>
        /// Uppdaterar klockan varje sekund -> tiden som den anställde jobbat.
        /// </summary>
        private void tmrCount_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // A failing tick shows a message on every tick while the timer runs.
                WriteTime();
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }
        }

        /// <summary>
        /// Kryssa i manuell tid och / eller datum.
        /// </summary>
        private void chkManuel_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if ( chkManuel.Checked )
                {
                    dtpDate.Enabled = true;
                    dtpTime.Enabled = true;
                }
                else
                {
                    dtpDate.Enabled = false;
                    dtpTime.Enabled = false;
                }
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }
        }

        /// <summary>
        /// Knapp: Översikt.
        /// </summary>
        private void btnOverview_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The overview gets the in/out state, and today's total is rebuilt afterwards
                // because stamps may have been edited there.
                FOverview frmOverview = new FOverview( this._user.In );
                frmOverview.ShowDialog( this );
                // A modal dialog is not disposed on closing, so it is disposed here.
                frmOverview.Dispose();
                frmOverview = null;

                //Antalet minuter kan ha ändrats -> ändrat datum.
                SetTimeWorkedEarlierToday();
                // Redrawn right away so a stopped timer still shows the new total.
                WriteTime();
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }
        }		

        /// <summary>
        /// Anropar formuläret admin.
        /// </summary>
        private void mnuAdmin_Click(object sender, System.EventArgs e)
        {
            try
            {
                FSettings admin = new FSettings();
                admin.ShowDialog( this );
                admin.Dispose();
                admin = null;

                //Ändrat projekt
                LoadProjects();

                //Antalet minuter kan ha ändrats -> ändrat datum.
                SetTimeWorkedEarlierToday();
                // Projects load first so the title and selection match, then today's total is
                // recomputed.
                WriteTime();
            }
            catch ( System.Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }
        }

        /// <summary>
        /// Arkiv / Inställningar
        /// </summary>
        private void mnuFileSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Settings may change the project list and the alarm, so both are refreshed when
                // the dialog closes.
                FSettings frmSettings = new FSettings();
                frmSettings.ShowDialog( this );
                frmSettings.Dispose();
                frmSettings = null;
                
                //Ändrade projekt
                LoadProjects();

                // Recomputed from the database so the shown total reflects any stamp changes.
                SetTimeWorkedEarlierToday();
                WriteTime();
            }
            catch ( Exception ex )
            {
                Util.ShowMessageBox( this, ex.Message, Util.MessageType.eError );
            }
        }

        /// <summary>
        /// Arkiv / Avsluta
        /// </summary>
        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            // Ends the message loop; nothing is written, since every stamp is saved when it is
            // made.
            Application.Exit();
        }

        /// <summary>
        /// Anropar formuläret FAbout.
        /// </summary>
        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            // Shown modally, owned by the main form, and disposed once closed.
            FAbout frmAbout = new FAbout();
            frmAbout.ShowDialog( this );
            frmAbout.Dispose();
        }	

        /// <summary>
        /// Minimerar / Restorerar
        /// </summary>
        private void FMain_SizeChanged(object sender, System.EventArgs e)
        {
            //Återställd -> title = projektet.
            if ( this.WindowState != FormWindowState.Minimized )
                this.Text = Util.APPLICATION_NAME + " " + Util.APPLICATION_VERSION + " - " + cbProjects.Text;
        }
    }
}
