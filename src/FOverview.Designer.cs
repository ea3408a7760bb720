namespace Tida
{
    partial class FOverview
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbProjects = new System.Windows.Forms.ComboBox();
            this.chkPeriod = new System.Windows.Forms.CheckBox();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.lvStamps = new System.Windows.Forms.ListView();
            this.chDate = new System.Windows.Forms.ColumnHeader();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chInOut = new System.Windows.Forms.ColumnHeader();
            this.chProjectNumber = new System.Windows.Forms.ColumnHeader();
            this.chProjectName = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFlex = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Projekt";
            // 
            // cbProjects
            // 
            this.cbProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProjects.Location = new System.Drawing.Point(58, 12);
            this.cbProjects.Name = "cbProjects";
            this.cbProjects.Size = new System.Drawing.Size(248, 21);
            this.cbProjects.TabIndex = 1;
            this.cbProjects.SelectedIndexChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // chkPeriod
            // 
            this.chkPeriod.AutoSize = true;
            this.chkPeriod.Enabled = false;
            this.chkPeriod.Location = new System.Drawing.Point(320, 14);
            this.chkPeriod.Name = "chkPeriod";
            this.chkPeriod.Size = new System.Drawing.Size(56, 17);
            this.chkPeriod.TabIndex = 2;
            this.chkPeriod.Text = "Period";
            this.chkPeriod.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(382, 12);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(90, 20);
            this.dtpFrom.TabIndex = 3;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // dtpTo
            // 
            this.dtpTo.Enabled = false;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(478, 12);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(90, 20);
            this.dtpTo.TabIndex = 4;
            this.dtpTo.ValueChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // lvStamps
            // 
            this.lvStamps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDate,
            this.chTime,
            this.chInOut,
            this.chProjectNumber,
            this.chProjectName});
            this.lvStamps.FullRowSelect = true;
            this.lvStamps.HideSelection = false;
            this.lvStamps.Location = new System.Drawing.Point(12, 44);
            this.lvStamps.MultiSelect = true;
            this.lvStamps.Name = "lvStamps";
            this.lvStamps.Size = new System.Drawing.Size(556, 300);
            this.lvStamps.TabIndex = 5;
            this.lvStamps.View = System.Windows.Forms.View.Details;
            this.lvStamps.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvStamps_ColumnClick);
            // 
            // chDate
            // 
            this.chDate.Text = "Datum";
            this.chDate.Width = 90;
            // 
            // chTime
            // 
            this.chTime.Text = "Tid";
            this.chTime.Width = 80;
            // 
            // chInOut
            // 
            this.chInOut.Text = "In/Ut";
            this.chInOut.Width = 50;
            // 
            // chProjectNumber
            // 
            this.chProjectNumber.Text = "Projektnummer";
            this.chProjectNumber.Width = 100;
            // 
            // chProjectName
            // 
            this.chProjectName.Text = "Projektnamn";
            this.chProjectName.Width = 210;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 360);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Flex";
            // 
            // lblFlex
            // 
            this.lblFlex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlex.Location = new System.Drawing.Point(58, 360);
            this.lblFlex.Name = "lblFlex";
            this.lblFlex.Size = new System.Drawing.Size(100, 13);
            this.lblFlex.TabIndex = 7;
            this.lblFlex.Text = "0:00:00";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(364, 353);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(99, 27);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Ta bort";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(469, 353);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(99, 27);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Stäng";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(580, 392);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblFlex);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lvStamps);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.chkPeriod);
            this.Controls.Add(this.cbProjects);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FOverview";
            this.ShowInTaskbar = false;
            this.Text = "Översikt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbProjects;
        private System.Windows.Forms.CheckBox chkPeriod;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.ListView lvStamps;
        private System.Windows.Forms.ColumnHeader chDate;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chInOut;
        private System.Windows.Forms.ColumnHeader chProjectNumber;
        private System.Windows.Forms.ColumnHeader chProjectName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblFlex;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
    }
}
