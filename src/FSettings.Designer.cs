namespace Tida
{
    partial class FSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Flex");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Stämplingar");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Projekt");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Arbetstid");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Inställningar", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Alarm");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Funktioner", new System.Windows.Forms.TreeNode[] {
            treeNode6});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSettings));
            this.tvSettings = new System.Windows.Forms.TreeView();
            this.pSettings = new System.Windows.Forms.Panel();
            this.lblSettings = new System.Windows.Forms.Label();
            this.pFunctions = new System.Windows.Forms.Panel();
            this.lblFunctions = new System.Windows.Forms.Label();
            this.pFlex = new System.Windows.Forms.Panel();
            this.tbFlexSeconds = new System.Windows.Forms.TextBox();
            this.tbFlexMinutes = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFlexHours = new System.Windows.Forms.TextBox();
            this.lblFlex = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pStamps = new System.Windows.Forms.Panel();
            this.btnDeleteStamps = new System.Windows.Forms.Button();
            this.btnCheckAllProjects = new System.Windows.Forms.Button();
            this.clbProjects = new System.Windows.Forms.CheckedListBox();
            this.lblStamps = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pProjects = new System.Windows.Forms.Panel();
            this.btnDeleteProject = new System.Windows.Forms.Button();
            this.btnAddProject = new System.Windows.Forms.Button();
            this.btnEditProject = new System.Windows.Forms.Button();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbProjectNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbProjects = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblProjects = new System.Windows.Forms.Label();
            this.pAlarm = new System.Windows.Forms.Panel();
            this.btnTest = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbIndependenceDay = new System.Windows.Forms.RadioButton();
            this.rbHomer = new System.Windows.Forms.RadioButton();
            this.rbFamilyGuy = new System.Windows.Forms.RadioButton();
            this.rbDaffy = new System.Windows.Forms.RadioButton();
            this.rbCrash = new System.Windows.Forms.RadioButton();
            this.rbConstruction = new System.Windows.Forms.RadioButton();
            this.rbAlarm = new System.Windows.Forms.RadioButton();
            this.cbActivateAlarm = new System.Windows.Forms.CheckBox();
            this.dtpAlarm = new System.Windows.Forms.DateTimePicker();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pWorktime = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpWorktime = new System.Windows.Forms.DateTimePicker();
            this.pSettings.SuspendLayout();
            this.pFunctions.SuspendLayout();
            this.pFlex.SuspendLayout();
            this.pStamps.SuspendLayout();
            this.pProjects.SuspendLayout();
            this.pAlarm.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pWorktime.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvSettings
            // 
            this.tvSettings.Location = new System.Drawing.Point(13, 17);
            this.tvSettings.Name = "tvSettings";
            treeNode1.Name = "nodeFlex";
            treeNode1.Tag = "1";
            treeNode1.Text = "Flex";
            treeNode2.Name = "nodeStamps";
            treeNode2.Tag = "2";
            treeNode2.Text = "Stämplingar";
            treeNode3.Name = "nodeProjects";
            treeNode3.Tag = "4";
            treeNode3.Text = "Projekt";
            treeNode4.Name = "nodeWorktime";
            treeNode4.Tag = "6";
            treeNode4.Text = "Arbetstid";
            treeNode5.Name = "nodeSettings";
            treeNode5.Tag = "0";
            treeNode5.Text = "Inställningar";
            treeNode6.Name = "nodeAlarm";
            treeNode6.Tag = "5";
            treeNode6.Text = "Alarm";
            treeNode7.Name = "nodeFunctions";
            treeNode7.Tag = "3";
            treeNode7.Text = "Funktioner";
            this.tvSettings.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode7});
            this.tvSettings.Size = new System.Drawing.Size(187, 328);
            this.tvSettings.TabIndex = 0;
            this.tvSettings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSettings_AfterSelect);
            // 
            // pSettings
            // 
            this.pSettings.Controls.Add(this.lblSettings);
            this.pSettings.Location = new System.Drawing.Point(215, 18);
            this.pSettings.Name = "pSettings";
            this.pSettings.Size = new System.Drawing.Size(501, 314);
            this.pSettings.TabIndex = 1;
            // 
            // lblSettings
            // 
            this.lblSettings.AutoSize = true;
            this.lblSettings.Location = new System.Drawing.Point(-3, 0);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(219, 13);
            this.lblSettings.TabIndex = 0;
            this.lblSettings.Text = "Här hittar du inställningarna för applikationen.";
            // 
            // pFunctions
            // 
            this.pFunctions.Controls.Add(this.lblFunctions);
            this.pFunctions.Location = new System.Drawing.Point(215, 18);
            this.pFunctions.Name = "pFunctions";
            this.pFunctions.Size = new System.Drawing.Size(501, 314);
            this.pFunctions.TabIndex = 2;
            // 
            // lblFunctions
            // 
            this.lblFunctions.AutoSize = true;
            this.lblFunctions.Location = new System.Drawing.Point(-3, 0);
            this.lblFunctions.Name = "lblFunctions";
            this.lblFunctions.Size = new System.Drawing.Size(236, 13);
            this.lblFunctions.TabIndex = 0;
            this.lblFunctions.Text = "Här hittar du diverse funktioner för applikationen.";
            // 
            // pFlex
            // 
            this.pFlex.Controls.Add(this.tbFlexSeconds);
            this.pFlex.Controls.Add(this.tbFlexMinutes);
            this.pFlex.Controls.Add(this.label3);
            this.pFlex.Controls.Add(this.label2);
            this.pFlex.Controls.Add(this.label1);
            this.pFlex.Controls.Add(this.tbFlexHours);
            this.pFlex.Controls.Add(this.lblFlex);
            this.pFlex.Location = new System.Drawing.Point(215, 18);
            this.pFlex.Name = "pFlex";
            this.pFlex.Size = new System.Drawing.Size(501, 314);
            this.pFlex.TabIndex = 3;
            // 
            // tbFlexSeconds
            // 
            this.tbFlexSeconds.Location = new System.Drawing.Point(56, 121);
            this.tbFlexSeconds.MaxLength = 2;
            this.tbFlexSeconds.Name = "tbFlexSeconds";
            this.tbFlexSeconds.Size = new System.Drawing.Size(70, 20);
            this.tbFlexSeconds.TabIndex = 6;
            this.tbFlexSeconds.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IsDigit);
            // 
            // tbFlexMinutes
            // 
            this.tbFlexMinutes.Location = new System.Drawing.Point(56, 88);
            this.tbFlexMinutes.MaxLength = 2;
            this.tbFlexMinutes.Name = "tbFlexMinutes";
            this.tbFlexMinutes.Size = new System.Drawing.Size(69, 20);
            this.tbFlexMinutes.TabIndex = 5;
            this.tbFlexMinutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IsDigit);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-3, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Sekunder";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-3, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Minuter";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-3, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Timmar";
            // 
            // tbFlexHours
            // 
            this.tbFlexHours.Location = new System.Drawing.Point(56, 58);
            this.tbFlexHours.MaxLength = 5;
            this.tbFlexHours.Name = "tbFlexHours";
            this.tbFlexHours.Size = new System.Drawing.Size(69, 20);
            this.tbFlexHours.TabIndex = 1;
            this.tbFlexHours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IsDigit);
            // 
            // lblFlex
            // 
            this.lblFlex.Location = new System.Drawing.Point(-3, -1);
            this.lblFlex.Name = "lblFlex";
            this.lblFlex.Size = new System.Drawing.Size(501, 52);
            this.lblFlex.TabIndex = 0;
            this.lblFlex.Text = resources.GetString("lblFlex.Text");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(617, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 27);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(511, 351);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 27);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pStamps
            // 
            this.pStamps.Controls.Add(this.btnDeleteStamps);
            this.pStamps.Controls.Add(this.btnCheckAllProjects);
            this.pStamps.Controls.Add(this.clbProjects);
            this.pStamps.Controls.Add(this.lblStamps);
            this.pStamps.Controls.Add(this.label4);
            this.pStamps.Location = new System.Drawing.Point(215, 18);
            this.pStamps.Name = "pStamps";
            this.pStamps.Size = new System.Drawing.Size(501, 314);
            this.pStamps.TabIndex = 6;
            // 
            // btnDeleteStamps
            // 
            this.btnDeleteStamps.Location = new System.Drawing.Point(398, 288);
            this.btnDeleteStamps.Name = "btnDeleteStamps";
            this.btnDeleteStamps.Size = new System.Drawing.Size(103, 26);
            this.btnDeleteStamps.TabIndex = 4;
            this.btnDeleteStamps.Text = "Ta bort";
            this.btnDeleteStamps.UseVisualStyleBackColor = true;
            this.btnDeleteStamps.Click += new System.EventHandler(this.btnDeleteStamps_Click);
            // 
            // btnCheckAllProjects
            // 
            this.btnCheckAllProjects.Location = new System.Drawing.Point(0, 258);
            this.btnCheckAllProjects.Name = "btnCheckAllProjects";
            this.btnCheckAllProjects.Size = new System.Drawing.Size(115, 27);
            this.btnCheckAllProjects.TabIndex = 3;
            this.btnCheckAllProjects.Text = "Markera alla";
            this.btnCheckAllProjects.UseVisualStyleBackColor = true;
            this.btnCheckAllProjects.Click += new System.EventHandler(this.btnCheckAllProjects_Click);
            // 
            // clbProjects
            // 
            this.clbProjects.FormattingEnabled = true;
            this.clbProjects.Location = new System.Drawing.Point(0, 38);
            this.clbProjects.Name = "clbProjects";
            this.clbProjects.Size = new System.Drawing.Size(318, 214);
            this.clbProjects.TabIndex = 1;
            // 
            // lblStamps
            // 
            this.lblStamps.Location = new System.Drawing.Point(-3, -1);
            this.lblStamps.Name = "lblStamps";
            this.lblStamps.Size = new System.Drawing.Size(421, 23);
            this.lblStamps.TabIndex = 0;
            this.lblStamps.Text = "Här kan du ta bort alla dina stämplingar eller alla stämplingar för ett visst proj" +
                "ekt.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(-3, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Projekt";
            // 
            // pProjects
            // 
            this.pProjects.Controls.Add(this.btnDeleteProject);
            this.pProjects.Controls.Add(this.btnAddProject);
            this.pProjects.Controls.Add(this.btnEditProject);
            this.pProjects.Controls.Add(this.tbProjectName);
            this.pProjects.Controls.Add(this.label7);
            this.pProjects.Controls.Add(this.tbProjectNumber);
            this.pProjects.Controls.Add(this.label6);
            this.pProjects.Controls.Add(this.lbProjects);
            this.pProjects.Controls.Add(this.label5);
            this.pProjects.Controls.Add(this.lblProjects);
            this.pProjects.Location = new System.Drawing.Point(215, 18);
            this.pProjects.Name = "pProjects";
            this.pProjects.Size = new System.Drawing.Size(501, 314);
            this.pProjects.TabIndex = 7;
            // 
            // btnDeleteProject
            // 
            this.btnDeleteProject.Location = new System.Drawing.Point(322, 277);
            this.btnDeleteProject.Name = "btnDeleteProject";
            this.btnDeleteProject.Size = new System.Drawing.Size(77, 28);
            this.btnDeleteProject.TabIndex = 9;
            this.btnDeleteProject.Text = "Ta bort";
            this.btnDeleteProject.UseVisualStyleBackColor = true;
            this.btnDeleteProject.Click += new System.EventHandler(this.btnDeleteProject_Click);
            // 
            // btnAddProject
            // 
            this.btnAddProject.Location = new System.Drawing.Point(405, 277);
            this.btnAddProject.Name = "btnAddProject";
            this.btnAddProject.Size = new System.Drawing.Size(78, 28);
            this.btnAddProject.TabIndex = 8;
            this.btnAddProject.Text = "Lägg till";
            this.btnAddProject.UseVisualStyleBackColor = true;
            this.btnAddProject.Click += new System.EventHandler(this.btnAddProject_Click);
            // 
            // btnEditProject
            // 
            this.btnEditProject.Location = new System.Drawing.Point(402, 243);
            this.btnEditProject.Name = "btnEditProject";
            this.btnEditProject.Size = new System.Drawing.Size(79, 28);
            this.btnEditProject.TabIndex = 7;
            this.btnEditProject.Text = "Ändra";
            this.btnEditProject.UseVisualStyleBackColor = true;
            this.btnEditProject.Click += new System.EventHandler(this.btnEditProject_Click);
            // 
            // tbProjectName
            // 
            this.tbProjectName.Location = new System.Drawing.Point(288, 117);
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.Size = new System.Drawing.Size(193, 20);
            this.tbProjectName.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(285, 101);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Projektnamn";
            // 
            // tbProjectNumber
            // 
            this.tbProjectNumber.Location = new System.Drawing.Point(288, 70);
            this.tbProjectNumber.Name = "tbProjectNumber";
            this.tbProjectNumber.Size = new System.Drawing.Size(194, 20);
            this.tbProjectNumber.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(285, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Projektnummer";
            // 
            // lbProjects
            // 
            this.lbProjects.FormattingEnabled = true;
            this.lbProjects.Location = new System.Drawing.Point(0, 54);
            this.lbProjects.Name = "lbProjects";
            this.lbProjects.Size = new System.Drawing.Size(263, 251);
            this.lbProjects.TabIndex = 2;
            this.lbProjects.SelectedIndexChanged += new System.EventHandler(this.lbProjects_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(-3, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Projekt";
            // 
            // lblProjects
            // 
            this.lblProjects.Location = new System.Drawing.Point(-3, -1);
            this.lblProjects.Name = "lblProjects";
            this.lblProjects.Size = new System.Drawing.Size(486, 36);
            this.lblProjects.TabIndex = 0;
            this.lblProjects.Text = "Här kan du lägga till och ta bort projekt. Kom ihåg att om du är instämplad kan d" +
                "u inte ta bort det projekt som du är instämplad på.";
            // 
            // pAlarm
            // 
            this.pAlarm.Controls.Add(this.btnTest);
            this.pAlarm.Controls.Add(this.groupBox1);
            this.pAlarm.Controls.Add(this.cbActivateAlarm);
            this.pAlarm.Controls.Add(this.dtpAlarm);
            this.pAlarm.Controls.Add(this.lblAlarm);
            this.pAlarm.Location = new System.Drawing.Point(215, 18);
            this.pAlarm.Name = "pAlarm";
            this.pAlarm.Size = new System.Drawing.Size(501, 314);
            this.pAlarm.TabIndex = 8;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(219, 46);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "Testa";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbIndependenceDay);
            this.groupBox1.Controls.Add(this.rbHomer);
            this.groupBox1.Controls.Add(this.rbFamilyGuy);
            this.groupBox1.Controls.Add(this.rbDaffy);
            this.groupBox1.Controls.Add(this.rbCrash);
            this.groupBox1.Controls.Add(this.rbConstruction);
            this.groupBox1.Controls.Add(this.rbAlarm);
            this.groupBox1.Location = new System.Drawing.Point(3, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(134, 187);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ljud";
            // 
            // rbIndependenceDay
            // 
            this.rbIndependenceDay.AutoSize = true;
            this.rbIndependenceDay.Location = new System.Drawing.Point(6, 161);
            this.rbIndependenceDay.Name = "rbIndependenceDay";
            this.rbIndependenceDay.Size = new System.Drawing.Size(116, 17);
            this.rbIndependenceDay.TabIndex = 6;
            this.rbIndependenceDay.TabStop = true;
            this.rbIndependenceDay.Text = "Independence Day";
            this.rbIndependenceDay.UseVisualStyleBackColor = true;
            // 
            // rbHomer
            // 
            this.rbHomer.AutoSize = true;
            this.rbHomer.Location = new System.Drawing.Point(6, 138);
            this.rbHomer.Name = "rbHomer";
            this.rbHomer.Size = new System.Drawing.Size(99, 17);
            this.rbHomer.TabIndex = 5;
            this.rbHomer.TabStop = true;
            this.rbHomer.Text = "Homer Simpson";
            this.rbHomer.UseVisualStyleBackColor = true;
            // 
            // rbFamilyGuy
            // 
            this.rbFamilyGuy.AutoSize = true;
            this.rbFamilyGuy.Location = new System.Drawing.Point(6, 115);
            this.rbFamilyGuy.Name = "rbFamilyGuy";
            this.rbFamilyGuy.Size = new System.Drawing.Size(76, 17);
            this.rbFamilyGuy.TabIndex = 4;
            this.rbFamilyGuy.TabStop = true;
            this.rbFamilyGuy.Text = "Family Guy";
            this.rbFamilyGuy.UseVisualStyleBackColor = true;
            // 
            // rbDaffy
            // 
            this.rbDaffy.AutoSize = true;
            this.rbDaffy.Location = new System.Drawing.Point(6, 92);
            this.rbDaffy.Name = "rbDaffy";
            this.rbDaffy.Size = new System.Drawing.Size(79, 17);
            this.rbDaffy.TabIndex = 3;
            this.rbDaffy.TabStop = true;
            this.rbDaffy.Text = "Daffy Duck";
            this.rbDaffy.UseVisualStyleBackColor = true;
            // 
            // rbCrash
            // 
            this.rbCrash.AutoSize = true;
            this.rbCrash.Location = new System.Drawing.Point(6, 69);
            this.rbCrash.Name = "rbCrash";
            this.rbCrash.Size = new System.Drawing.Size(99, 17);
            this.rbCrash.TabIndex = 2;
            this.rbCrash.TabStop = true;
            this.rbCrash.Text = "Computer crash";
            this.rbCrash.UseVisualStyleBackColor = true;
            // 
            // rbConstruction
            // 
            this.rbConstruction.AutoSize = true;
            this.rbConstruction.Location = new System.Drawing.Point(6, 46);
            this.rbConstruction.Name = "rbConstruction";
            this.rbConstruction.Size = new System.Drawing.Size(84, 17);
            this.rbConstruction.TabIndex = 1;
            this.rbConstruction.Text = "Construction";
            this.rbConstruction.UseVisualStyleBackColor = true;
            // 
            // rbAlarm
            // 
            this.rbAlarm.AutoSize = true;
            this.rbAlarm.Checked = true;
            this.rbAlarm.Location = new System.Drawing.Point(6, 23);
            this.rbAlarm.Name = "rbAlarm";
            this.rbAlarm.Size = new System.Drawing.Size(51, 17);
            this.rbAlarm.TabIndex = 0;
            this.rbAlarm.TabStop = true;
            this.rbAlarm.Text = "Alarm";
            this.rbAlarm.UseVisualStyleBackColor = true;
            // 
            // cbActivateAlarm
            // 
            this.cbActivateAlarm.AutoSize = true;
            this.cbActivateAlarm.Location = new System.Drawing.Point(99, 50);
            this.cbActivateAlarm.Name = "cbActivateAlarm";
            this.cbActivateAlarm.Size = new System.Drawing.Size(93, 17);
            this.cbActivateAlarm.TabIndex = 2;
            this.cbActivateAlarm.Text = "Aktivera alarm";
            this.cbActivateAlarm.UseVisualStyleBackColor = true;
            // 
            // dtpAlarm
            // 
            this.dtpAlarm.CustomFormat = "HH:mm";
            this.dtpAlarm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAlarm.Location = new System.Drawing.Point(0, 48);
            this.dtpAlarm.Name = "dtpAlarm";
            this.dtpAlarm.ShowUpDown = true;
            this.dtpAlarm.Size = new System.Drawing.Size(76, 20);
            this.dtpAlarm.TabIndex = 1;
            // 
            // lblAlarm
            // 
            this.lblAlarm.Location = new System.Drawing.Point(-3, 0);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(470, 35);
            this.lblAlarm.TabIndex = 0;
            this.lblAlarm.Text = "Denna funktion tillåter dig att sätta ett alarm. Du sätter tiden och när du arbeta" +
                "t den tiden under en och samma dag så ljuder ett alarm.";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(215, 344);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(501, 1);
            this.panel1.TabIndex = 9;
            // 
            // pWorktime
            // 
            this.pWorktime.Controls.Add(this.dtpWorktime);
            this.pWorktime.Controls.Add(this.label8);
            this.pWorktime.Controls.Add(this.label11);
            this.pWorktime.Location = new System.Drawing.Point(215, 18);
            this.pWorktime.Name = "pWorktime";
            this.pWorktime.Size = new System.Drawing.Size(501, 314);
            this.pWorktime.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(-3, -1);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(501, 52);
            this.label11.TabIndex = 0;
            this.label11.Text = resources.GetString("label11.Text");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(-3, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Arbetstid";
            // 
            // dtpWorktime
            // 
            this.dtpWorktime.CustomFormat = "HH:mm";
            this.dtpWorktime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpWorktime.Location = new System.Drawing.Point(51, 57);
            this.dtpWorktime.Name = "dtpWorktime";
            this.dtpWorktime.ShowUpDown = true;
            this.dtpWorktime.Size = new System.Drawing.Size(57, 20);
            this.dtpWorktime.TabIndex = 2;
            // 
            // FSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 391);
            this.Controls.Add(this.pWorktime);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvSettings);
            this.Controls.Add(this.pFlex);
            this.Controls.Add(this.pSettings);
            this.Controls.Add(this.pFunctions);
            this.Controls.Add(this.pAlarm);
            this.Controls.Add(this.pProjects);
            this.Controls.Add(this.pStamps);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FSettings";
            this.Text = "Inställningar";
            this.pSettings.ResumeLayout(false);
            this.pSettings.PerformLayout();
            this.pFunctions.ResumeLayout(false);
            this.pFunctions.PerformLayout();
            this.pFlex.ResumeLayout(false);
            this.pFlex.PerformLayout();
            this.pStamps.ResumeLayout(false);
            this.pStamps.PerformLayout();
            this.pProjects.ResumeLayout(false);
            this.pProjects.PerformLayout();
            this.pAlarm.ResumeLayout(false);
            this.pAlarm.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pWorktime.ResumeLayout(false);
            this.pWorktime.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView tvSettings;
        private System.Windows.Forms.Panel pSettings;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.Panel pFunctions;
        private System.Windows.Forms.Label lblFunctions;
        private System.Windows.Forms.Panel pFlex;
        private System.Windows.Forms.Label lblFlex;
        private System.Windows.Forms.TextBox tbFlexHours;
        private System.Windows.Forms.TextBox tbFlexSeconds;
        private System.Windows.Forms.TextBox tbFlexMinutes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pStamps;
        private System.Windows.Forms.Label lblStamps;
        private System.Windows.Forms.Button btnDeleteStamps;
        private System.Windows.Forms.Button btnCheckAllProjects;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckedListBox clbProjects;
        private System.Windows.Forms.Panel pProjects;
        private System.Windows.Forms.Label lblProjects;
        private System.Windows.Forms.ListBox lbProjects;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnDeleteProject;
        private System.Windows.Forms.Button btnAddProject;
        private System.Windows.Forms.Button btnEditProject;
        private System.Windows.Forms.TextBox tbProjectName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbProjectNumber;
        private System.Windows.Forms.Panel pAlarm;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtpAlarm;
        private System.Windows.Forms.CheckBox cbActivateAlarm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbConstruction;
        private System.Windows.Forms.RadioButton rbAlarm;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.RadioButton rbCrash;
        private System.Windows.Forms.RadioButton rbDaffy;
        private System.Windows.Forms.RadioButton rbFamilyGuy;
        private System.Windows.Forms.RadioButton rbHomer;
        private System.Windows.Forms.RadioButton rbIndependenceDay;
        private System.Windows.Forms.Panel pWorktime;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dtpWorktime;
        private System.Windows.Forms.Label label8;
    }
}
