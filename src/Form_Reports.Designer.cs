namespace ZentaNor
{
    partial class Form_Reports
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelAccount = new System.Windows.Forms.Label();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.comboBoxEmail = new System.Windows.Forms.ComboBox();
            this.buttonAddEmail = new System.Windows.Forms.Button();
            this.buttonRemoveEmail = new System.Windows.Forms.Button();
            this.labelFrom = new System.Windows.Forms.Label();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.labelDealer = new System.Windows.Forms.Label();
            this.textBoxDealer = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.labelKeyword = new System.Windows.Forms.Label();
            this.textBoxKeyword = new System.Windows.Forms.TextBox();
            this.checkBoxLink = new System.Windows.Forms.CheckBox();
            this.checkBoxBR = new System.Windows.Forms.CheckBox();
            this.checkBoxLG = new System.Windows.Forms.CheckBox();
            this.checkBoxClicks = new System.Windows.Forms.CheckBox();
            this.checkBoxCR = new System.Windows.Forms.CheckBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.backgroundWorkerReport = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // labelAccount
            // 
            this.labelAccount.AutoSize = true;
            this.labelAccount.Location = new System.Drawing.Point(12, 15);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Text = "Posting account:";
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.Location = new System.Drawing.Point(110, 12);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(300, 21);
            this.comboBoxAccount.TabIndex = 0;
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(12, 42);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Text = "Send to:";
            // 
            // comboBoxEmail
            // 
            this.comboBoxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxEmail.Location = new System.Drawing.Point(110, 39);
            this.comboBoxEmail.Name = "comboBoxEmail";
            this.comboBoxEmail.Size = new System.Drawing.Size(140, 21);
            this.comboBoxEmail.TabIndex = 1;
            // 
            // buttonAddEmail
            // 
            this.buttonAddEmail.Location = new System.Drawing.Point(256, 38);
            this.buttonAddEmail.Name = "buttonAddEmail";
            this.buttonAddEmail.Size = new System.Drawing.Size(75, 23);
            this.buttonAddEmail.TabIndex = 2;
            this.buttonAddEmail.Text = "Add";
            this.buttonAddEmail.Click += new System.EventHandler(this.buttonAddEmail_Click);
            // 
            // buttonRemoveEmail
            // 
            this.buttonRemoveEmail.Location = new System.Drawing.Point(335, 38);
            this.buttonRemoveEmail.Name = "buttonRemoveEmail";
            this.buttonRemoveEmail.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveEmail.TabIndex = 3;
            this.buttonRemoveEmail.Text = "Remove";
            this.buttonRemoveEmail.Click += new System.EventHandler(this.buttonRemoveEmail_Click);
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(12, 69);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Text = "From:";
            // 
            // textBoxFrom
            // 
            this.textBoxFrom.Location = new System.Drawing.Point(110, 66);
            this.textBoxFrom.Name = "textBoxFrom";
            this.textBoxFrom.Size = new System.Drawing.Size(300, 20);
            this.textBoxFrom.TabIndex = 4;
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.Location = new System.Drawing.Point(12, 95);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Text = "Subject:";
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Location = new System.Drawing.Point(110, 92);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(300, 20);
            this.textBoxSubject.TabIndex = 5;
            this.textBoxSubject.Text = "Posting report";
            // 
            // labelDealer
            // 
            this.labelDealer.AutoSize = true;
            this.labelDealer.Location = new System.Drawing.Point(12, 121);
            this.labelDealer.Name = "labelDealer";
            this.labelDealer.Text = "Dealer:";
            // 
            // textBoxDealer
            // 
            this.textBoxDealer.Location = new System.Drawing.Point(110, 118);
            this.textBoxDealer.Name = "textBoxDealer";
            this.textBoxDealer.Size = new System.Drawing.Size(300, 20);
            this.textBoxDealer.TabIndex = 6;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(12, 147);
            this.labelDate.Name = "labelDate";
            this.labelDate.Text = "Date:";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Location = new System.Drawing.Point(110, 144);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerDate.TabIndex = 7;
            // 
            // labelKeyword
            // 
            this.labelKeyword.AutoSize = true;
            this.labelKeyword.Location = new System.Drawing.Point(12, 173);
            this.labelKeyword.Name = "labelKeyword";
            this.labelKeyword.Text = "Keyword:";
            // 
            // textBoxKeyword
            // 
            this.textBoxKeyword.Location = new System.Drawing.Point(110, 170);
            this.textBoxKeyword.Name = "textBoxKeyword";
            this.textBoxKeyword.Size = new System.Drawing.Size(300, 20);
            this.textBoxKeyword.TabIndex = 8;
            // 
            // checkBoxLink
            // 
            this.checkBoxLink.AutoSize = true;
            this.checkBoxLink.Location = new System.Drawing.Point(12, 198);
            this.checkBoxLink.Name = "checkBoxLink";
            this.checkBoxLink.TabIndex = 9;
            this.checkBoxLink.Text = "Link";
            this.checkBoxLink.Checked = true;
            // 
            // checkBoxBR
            // 
            this.checkBoxBR.AutoSize = true;
            this.checkBoxBR.Location = new System.Drawing.Point(80, 198);
            this.checkBoxBR.Name = "checkBoxBR";
            this.checkBoxBR.TabIndex = 10;
            this.checkBoxBR.Text = "BR";
            // 
            // checkBoxLG
            // 
            this.checkBoxLG.AutoSize = true;
            this.checkBoxLG.Location = new System.Drawing.Point(140, 198);
            this.checkBoxLG.Name = "checkBoxLG";
            this.checkBoxLG.TabIndex = 11;
            this.checkBoxLG.Text = "LG";
            // 
            // checkBoxClicks
            // 
            this.checkBoxClicks.AutoSize = true;
            this.checkBoxClicks.Location = new System.Drawing.Point(200, 198);
            this.checkBoxClicks.Name = "checkBoxClicks";
            this.checkBoxClicks.TabIndex = 12;
            this.checkBoxClicks.Text = "Clicks";
            // 
            // checkBoxCR
            // 
            this.checkBoxCR.AutoSize = true;
            this.checkBoxCR.Location = new System.Drawing.Point(270, 198);
            this.checkBoxCR.Name = "checkBoxCR";
            this.checkBoxCR.TabIndex = 13;
            this.checkBoxCR.Text = "CR";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(335, 228);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonCreate.TabIndex = 14;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 260);
            this.labelStatus.Name = "labelStatus";
            // 
            // backgroundWorkerReport
            // 
            this.backgroundWorkerReport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerReport_DoWork);
            this.backgroundWorkerReport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerReport_RunWorkerCompleted);
            // 
            // Form_Reports
            // 
            this.ClientSize = new System.Drawing.Size(424, 285);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.comboBoxAccount);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.comboBoxEmail);
            this.Controls.Add(this.buttonAddEmail);
            this.Controls.Add(this.buttonRemoveEmail);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.textBoxFrom);
            this.Controls.Add(this.labelSubject);
            this.Controls.Add(this.textBoxSubject);
            this.Controls.Add(this.labelDealer);
            this.Controls.Add(this.textBoxDealer);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.labelKeyword);
            this.Controls.Add(this.textBoxKeyword);
            this.Controls.Add(this.checkBoxLink);
            this.Controls.Add(this.checkBoxBR);
            this.Controls.Add(this.checkBoxLG);
            this.Controls.Add(this.checkBoxClicks);
            this.Controls.Add(this.checkBoxCR);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_Reports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.Form_Reports_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelAccount;
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.ComboBox comboBoxEmail;
        private System.Windows.Forms.Button buttonAddEmail;
        private System.Windows.Forms.Button buttonRemoveEmail;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.TextBox textBoxFrom;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.Label labelDealer;
        private System.Windows.Forms.TextBox textBoxDealer;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.Label labelKeyword;
        private System.Windows.Forms.TextBox textBoxKeyword;
        private System.Windows.Forms.CheckBox checkBoxLink;
        private System.Windows.Forms.CheckBox checkBoxBR;
        private System.Windows.Forms.CheckBox checkBoxLG;
        private System.Windows.Forms.CheckBox checkBoxClicks;
        private System.Windows.Forms.CheckBox checkBoxCR;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Label labelStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReport;
    }
}
