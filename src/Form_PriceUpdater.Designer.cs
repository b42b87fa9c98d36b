namespace ZentaNor
{
    partial class Form_PriceUpdater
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
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelAccount = new System.Windows.Forms.Label();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.labelStats = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.webControl = new Awesomium.Windows.Forms.WebControl();
            this.backgroundWorkerUpdater = new System.ComponentModel.BackgroundWorker();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelAccount);
            this.panelTop.Controls.Add(this.comboBoxAccount);
            this.panelTop.Controls.Add(this.buttonStart);
            this.panelTop.Controls.Add(this.labelStats);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(784, 64);
            this.panelTop.TabIndex = 0;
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
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(420, 11);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // labelStats
            // 
            this.labelStats.AutoSize = true;
            this.labelStats.Location = new System.Drawing.Point(12, 42);
            this.labelStats.Name = "labelStats";
            this.labelStats.Text = "Post 0 of 0, opened 0, fixed 0";
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxLog.Location = new System.Drawing.Point(0, 381);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(784, 180);
            this.textBoxLog.TabIndex = 2;
            // 
            // webControl
            // 
            this.webControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webControl.Location = new System.Drawing.Point(0, 64);
            this.webControl.Name = "webControl";
            this.webControl.Size = new System.Drawing.Size(784, 317);
            this.webControl.TabIndex = 1;
            // 
            // backgroundWorkerUpdater
            // 
            this.backgroundWorkerUpdater.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpdater_DoWork);
            this.backgroundWorkerUpdater.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerUpdater_RunWorkerCompleted);
            // 
            // Form_PriceUpdater
            // 
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.webControl);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.panelTop);
            this.Name = "Form_PriceUpdater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Price updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_PriceUpdater_FormClosing);
            this.Load += new System.EventHandler(this.Form_PriceUpdater_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelAccount;
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label labelStats;
        private System.Windows.Forms.TextBox textBoxLog;
        private Awesomium.Windows.Forms.WebControl webControl;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUpdater;
    }
}
