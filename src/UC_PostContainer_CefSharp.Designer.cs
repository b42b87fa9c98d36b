namespace ZentaNor
{
    partial class UC_PostContainer_CefSharp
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelForBrowser = new System.Windows.Forms.Panel();
            this.panel_message = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label_message = new System.Windows.Forms.Label();
            this.button_message_cancel = new System.Windows.Forms.Button();
            this.button_message_try_again = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.backgroundWorkerSaveInHistory = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerEmailVerification = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerVihecleDownload = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_ImageUploader = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_waitForImageUploadComplete = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelForBrowser.SuspendLayout();
            this.panel_message.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panelForBrowser);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(1022, 594);
            this.splitContainer1.SplitterDistance = 551;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelForBrowser
            // 
            this.panelForBrowser.Controls.Add(this.panel_message);
            this.panelForBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForBrowser.Location = new System.Drawing.Point(0, 30);
            this.panelForBrowser.Name = "panelForBrowser";
            this.panelForBrowser.Size = new System.Drawing.Size(1022, 521);
            this.panelForBrowser.TabIndex = 1;
            // 
            // panel_message
            // 
            this.panel_message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_message.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.panel_message.Controls.Add(this.panel4);
            this.panel_message.Location = new System.Drawing.Point(0, 483);
            this.panel_message.Name = "panel_message";
            this.panel_message.Size = new System.Drawing.Size(1022, 38);
            this.panel_message.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.label_message);
            this.panel4.Controls.Add(this.button_message_cancel);
            this.panel4.Controls.Add(this.button_message_try_again);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1016, 32);
            this.panel4.TabIndex = 3;
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_message.Location = new System.Drawing.Point(3, 9);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(237, 16);
            this.label_message.TabIndex = 2;
            this.label_message.Text = "Last action wasn't finished successfully";
            this.label_message.Click += new System.EventHandler(this.label_message_Click);
            // 
            // button_message_cancel
            // 
            this.button_message_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_message_cancel.Location = new System.Drawing.Point(938, 6);
            this.button_message_cancel.Name = "button_message_cancel";
            this.button_message_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_message_cancel.TabIndex = 0;
            this.button_message_cancel.Text = "Cancel";
            this.button_message_cancel.UseVisualStyleBackColor = true;
            this.button_message_cancel.Click += new System.EventHandler(this.button_message_cancel_Click);
            // 
            // button_message_try_again
            // 
            this.button_message_try_again.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_message_try_again.Location = new System.Drawing.Point(857, 6);
            this.button_message_try_again.Name = "button_message_try_again";
            this.button_message_try_again.Size = new System.Drawing.Size(75, 23);
            this.button_message_try_again.TabIndex = 1;
            this.button_message_try_again.Text = "Try again";
            this.button_message_try_again.UseVisualStyleBackColor = true;
            this.button_message_try_again.Click += new System.EventHandler(this.button_message_try_again_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxUrl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1022, 30);
            this.panel1.TabIndex = 0;
            // 
            // textBoxUrl
            // 
            this.textBoxUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUrl.Location = new System.Drawing.Point(3, 5);
            this.textBoxUrl.Name = "textBoxUrl";
            this.textBoxUrl.Size = new System.Drawing.Size(1016, 20);
            this.textBoxUrl.TabIndex = 1;
            this.textBoxUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxUrl_KeyUp);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.textBoxLog);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1022, 39);
            this.panel3.TabIndex = 0;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Location = new System.Drawing.Point(0, 0);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.Size = new System.Drawing.Size(1022, 39);
            this.textBoxLog.TabIndex = 1;
            // 
            // backgroundWorkerSaveInHistory
            // 
            this.backgroundWorkerSaveInHistory.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSaveInHistory_DoWork);
            this.backgroundWorkerSaveInHistory.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSaveInHistory_RunWorkerCompleted);
            // 
            // backgroundWorkerEmailVerification
            // 
            this.backgroundWorkerEmailVerification.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerEmailVerification_DoWork);
            this.backgroundWorkerEmailVerification.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerEmailVerification_RunWorkerCompleted);
            // 
            // backgroundWorkerVihecleDownload
            // 
            this.backgroundWorkerVihecleDownload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerVihecleDownload_DoWork);
            this.backgroundWorkerVihecleDownload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerVihecleDownload_RunWorkerCompleted);
            // 
            // backgroundWorker_waitForImageUploadComplete
            // 
            this.backgroundWorker_waitForImageUploadComplete.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_waitForImageUploadComplete_DoWork);
            this.backgroundWorker_waitForImageUploadComplete.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_waitForImageUploadComplete_RunWorkerCompleted);
            // 
            // UC_PostContainer_CefSharp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UC_PostContainer_CefSharp";
            this.Size = new System.Drawing.Size(1022, 594);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelForBrowser.ResumeLayout(false);
            this.panel_message.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelForBrowser;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBoxUrl;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSaveInHistory;
        private System.ComponentModel.BackgroundWorker backgroundWorkerEmailVerification;
        private System.ComponentModel.BackgroundWorker backgroundWorkerVihecleDownload;
        private System.ComponentModel.BackgroundWorker backgroundWorker_ImageUploader;
        private System.ComponentModel.BackgroundWorker backgroundWorker_waitForImageUploadComplete;
        private System.Windows.Forms.Panel panel_message;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label_message;
        private System.Windows.Forms.Button button_message_cancel;
        private System.Windows.Forms.Button button_message_try_again;
    }
}
