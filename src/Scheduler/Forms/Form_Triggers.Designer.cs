namespace ZentaNor.Scheduler.Forms
{
    partial class Form_Triggers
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.taskName = new System.Windows.Forms.TextBox();
            this.dayPicker = new System.Windows.Forms.DateTimePicker();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.loginBox = new System.Windows.Forms.TextBox();
            this.passBox = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.notPosted = new System.Windows.Forms.CheckBox();
            this.buttonDone = new System.Windows.Forms.Button();
            this.withImages = new System.Windows.Forms.CheckBox();
            this.oldVehicles = new System.Windows.Forms.CheckBox();
            this.usedVehicles = new System.Windows.Forms.CheckBox();
            this.withOwner = new System.Windows.Forms.CheckBox();
            this.manuallyChecked = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.withTag = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.repeatCombobox = new System.Windows.Forms.ComboBox();
            this.setRepeatButton = new System.Windows.Forms.Button();
            this.vehiclesListbox = new System.Windows.Forms.ListBox();
            this.regionsListbox = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.vehiclesListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteThisVehicleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regionsListContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.uncheckThisRegionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownerCombobox = new System.Windows.Forms.ComboBox();
            this.tagCombobox = new System.Windows.Forms.ComboBox();
            this.ExpectedVehicles = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.limitSetter = new System.Windows.Forms.NumericUpDown();
            this.totalExpectedVehicles = new System.Windows.Forms.Label();
            this.filterByDate = new System.Windows.Forms.CheckBox();
            this.dateFilterStart = new System.Windows.Forms.DateTimePicker();
            this.dateFilterEnd = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.vehiclesListContextMenu.SuspendLayout();
            this.regionsListContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.limitSetter)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(557, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Task name:";
            // 
            // taskName
            // 
            this.taskName.Location = new System.Drawing.Point(661, 8);
            this.taskName.Name = "taskName";
            this.taskName.Size = new System.Drawing.Size(209, 20);
            this.taskName.TabIndex = 1;
            // 
            // dayPicker
            // 
            this.dayPicker.Location = new System.Drawing.Point(661, 35);
            this.dayPicker.Name = "dayPicker";
            this.dayPicker.Size = new System.Drawing.Size(209, 20);
            this.dayPicker.TabIndex = 2;
            // 
            // timePicker
            // 
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(661, 61);
            this.timePicker.Name = "timePicker";
            this.timePicker.Size = new System.Drawing.Size(208, 20);
            this.timePicker.TabIndex = 3;
            // 
            // loginBox
            // 
            this.loginBox.Location = new System.Drawing.Point(661, 87);
            this.loginBox.Name = "loginBox";
            this.loginBox.ReadOnly = true;
            this.loginBox.Size = new System.Drawing.Size(208, 20);
            this.loginBox.TabIndex = 4;
            // 
            // passBox
            // 
            this.passBox.Location = new System.Drawing.Point(661, 113);
            this.passBox.Name = "passBox";
            this.passBox.PasswordChar = '*';
            this.passBox.Size = new System.Drawing.Size(208, 20);
            this.passBox.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(557, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Day selection:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(557, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Time selection:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(557, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "PC login:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(557, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "PC password:";
            // 
            // notPosted
            // 
            this.notPosted.AutoSize = true;
            this.notPosted.Location = new System.Drawing.Point(560, 214);
            this.notPosted.Name = "notPosted";
            this.notPosted.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.notPosted.Size = new System.Drawing.Size(217, 17);
            this.notPosted.TabIndex = 10;
            this.notPosted.Text = "Automatically add all not posted vehicles";
            this.notPosted.UseVisualStyleBackColor = true;
            this.notPosted.CheckedChanged += new System.EventHandler(this.notPosted_CheckedChanged);
            // 
            // buttonDone
            // 
            this.buttonDone.Location = new System.Drawing.Point(714, 452);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(75, 23);
            this.buttonDone.TabIndex = 11;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // withImages
            // 
            this.withImages.AutoSize = true;
            this.withImages.Location = new System.Drawing.Point(560, 382);
            this.withImages.Name = "withImages";
            this.withImages.Size = new System.Drawing.Size(167, 17);
            this.withImages.TabIndex = 12;
            this.withImages.Text = "Add only vehicles with images";
            this.withImages.UseVisualStyleBackColor = true;
            this.withImages.CheckedChanged += new System.EventHandler(this.withImages_CheckedChanged);
            // 
            // oldVehicles
            // 
            this.oldVehicles.AutoSize = true;
            this.oldVehicles.Location = new System.Drawing.Point(560, 237);
            this.oldVehicles.Name = "oldVehicles";
            this.oldVehicles.Size = new System.Drawing.Size(310, 17);
            this.oldVehicles.TabIndex = 13;
            this.oldVehicles.Text = "Automatically add all vehicles posted more than 25 days ago";
            this.oldVehicles.UseVisualStyleBackColor = true;
            this.oldVehicles.CheckedChanged += new System.EventHandler(this.oldVehicles_CheckedChanged);
            // 
            // usedVehicles
            // 
            this.usedVehicles.AutoSize = true;
            this.usedVehicles.Location = new System.Drawing.Point(560, 359);
            this.usedVehicles.Name = "usedVehicles";
            this.usedVehicles.Size = new System.Drawing.Size(135, 17);
            this.usedVehicles.TabIndex = 14;
            this.usedVehicles.Text = "Add only used vehicles";
            this.usedVehicles.UseVisualStyleBackColor = true;
            this.usedVehicles.CheckedChanged += new System.EventHandler(this.usedVehicles_CheckedChanged);
            // 
            // withOwner
            // 
            this.withOwner.AutoSize = true;
            this.withOwner.Location = new System.Drawing.Point(560, 405);
            this.withOwner.Name = "withOwner";
            this.withOwner.Size = new System.Drawing.Size(258, 17);
            this.withOwner.TabIndex = 15;
            this.withOwner.Text = "Add only vehicles that assigned to specific owner";
            this.withOwner.UseVisualStyleBackColor = true;
            this.withOwner.CheckedChanged += new System.EventHandler(this.withOwner_CheckedChanged);
            // 
            // manuallyChecked
            // 
            this.manuallyChecked.AutoSize = true;
            this.manuallyChecked.Location = new System.Drawing.Point(560, 191);
            this.manuallyChecked.Name = "manuallyChecked";
            this.manuallyChecked.Size = new System.Drawing.Size(176, 17);
            this.manuallyChecked.TabIndex = 17;
            this.manuallyChecked.Text = "Add manually checked vehicles";
            this.manuallyChecked.UseVisualStyleBackColor = true;
            this.manuallyChecked.CheckedChanged += new System.EventHandler(this.manuallyChecked_CheckedChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(795, 452);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 18;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // withTag
            // 
            this.withTag.AutoSize = true;
            this.withTag.Location = new System.Drawing.Point(560, 260);
            this.withTag.Name = "withTag";
            this.withTag.Size = new System.Drawing.Size(200, 17);
            this.withTag.TabIndex = 19;
            this.withTag.Text = "Automatically add all tagged vehicles";
            this.withTag.UseVisualStyleBackColor = true;
            this.withTag.CheckedChanged += new System.EventHandler(this.withTag_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(557, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Repeat:";
            // 
            // repeatCombobox
            // 
            this.repeatCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.repeatCombobox.FormattingEnabled = true;
            this.repeatCombobox.Location = new System.Drawing.Point(661, 138);
            this.repeatCombobox.Name = "repeatCombobox";
            this.repeatCombobox.Size = new System.Drawing.Size(153, 21);
            this.repeatCombobox.TabIndex = 22;
            this.repeatCombobox.SelectedIndexChanged += new System.EventHandler(this.repeatCombobox_SelectedIndexChanged);
            // 
            // setRepeatButton
            // 
            this.setRepeatButton.Enabled = false;
            this.setRepeatButton.Location = new System.Drawing.Point(819, 138);
            this.setRepeatButton.Name = "setRepeatButton";
            this.setRepeatButton.Size = new System.Drawing.Size(50, 21);
            this.setRepeatButton.TabIndex = 23;
            this.setRepeatButton.Text = "Set";
            this.setRepeatButton.UseVisualStyleBackColor = true;
            this.setRepeatButton.Click += new System.EventHandler(this.setRepeatButton_Click);
            // 
            // vehiclesListbox
            // 
            this.vehiclesListbox.Enabled = false;
            this.vehiclesListbox.FormattingEnabled = true;
            this.vehiclesListbox.Location = new System.Drawing.Point(12, 36);
            this.vehiclesListbox.Name = "vehiclesListbox";
            this.vehiclesListbox.Size = new System.Drawing.Size(252, 264);
            this.vehiclesListbox.TabIndex = 24;
            this.vehiclesListbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vehiclesListbox_KeyDown);
            this.vehiclesListbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vehiclesListbox_MouseDown);
            // 
            // regionsListbox
            // 
            this.regionsListbox.FormattingEnabled = true;
            this.regionsListbox.Location = new System.Drawing.Point(12, 335);
            this.regionsListbox.Name = "regionsListbox";
            this.regionsListbox.Size = new System.Drawing.Size(252, 108);
            this.regionsListbox.TabIndex = 25;
            this.regionsListbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.regionsListbox_KeyDown);
            this.regionsListbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.regionsListbox_MouseDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Manually selected vehicles:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 314);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Selected regions:";
            // 
            // vehiclesListContextMenu
            // 
            this.vehiclesListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteThisVehicleToolStripMenuItem});
            this.vehiclesListContextMenu.Name = "contextMenuStrip1";
            this.vehiclesListContextMenu.Size = new System.Drawing.Size(170, 26);
            // 
            // deleteThisVehicleToolStripMenuItem
            // 
            this.deleteThisVehicleToolStripMenuItem.Name = "deleteThisVehicleToolStripMenuItem";
            this.deleteThisVehicleToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.deleteThisVehicleToolStripMenuItem.Text = "Delete this vehicle";
            this.deleteThisVehicleToolStripMenuItem.Click += new System.EventHandler(this.deleteThisVehicleToolStripMenuItem_Click);
            // 
            // regionsListContextMenu
            // 
            this.regionsListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uncheckThisRegionToolStripMenuItem});
            this.regionsListContextMenu.Name = "regionsListContextMenu";
            this.regionsListContextMenu.Size = new System.Drawing.Size(180, 26);
            // 
            // uncheckThisRegionToolStripMenuItem
            // 
            this.uncheckThisRegionToolStripMenuItem.Name = "uncheckThisRegionToolStripMenuItem";
            this.uncheckThisRegionToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.uncheckThisRegionToolStripMenuItem.Text = "Uncheck this region";
            this.uncheckThisRegionToolStripMenuItem.Click += new System.EventHandler(this.uncheckThisRegionToolStripMenuItem_Click);
            // 
            // ownerCombobox
            // 
            this.ownerCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ownerCombobox.Enabled = false;
            this.ownerCombobox.FormattingEnabled = true;
            this.ownerCombobox.Location = new System.Drawing.Point(560, 426);
            this.ownerCombobox.Name = "ownerCombobox";
            this.ownerCombobox.Size = new System.Drawing.Size(309, 21);
            this.ownerCombobox.TabIndex = 28;
            this.ownerCombobox.SelectedIndexChanged += new System.EventHandler(this.ownerCombobox_SelectedIndexChanged);
            this.ownerCombobox.SelectionChangeCommitted += new System.EventHandler(this.ownerCombobox_SelectionChangeCommitted);
            // 
            // tagCombobox
            // 
            this.tagCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tagCombobox.Enabled = false;
            this.tagCombobox.FormattingEnabled = true;
            this.tagCombobox.Location = new System.Drawing.Point(560, 282);
            this.tagCombobox.Name = "tagCombobox";
            this.tagCombobox.Size = new System.Drawing.Size(310, 21);
            this.tagCombobox.TabIndex = 29;
            this.tagCombobox.SelectedIndexChanged += new System.EventHandler(this.tagCombobox_SelectedIndexChanged);
            this.tagCombobox.SelectionChangeCommitted += new System.EventHandler(this.tagCombobox_SelectionChangeCommitted);
            // 
            // ExpectedVehicles
            // 
            this.ExpectedVehicles.FormattingEnabled = true;
            this.ExpectedVehicles.Location = new System.Drawing.Point(281, 36);
            this.ExpectedVehicles.Name = "ExpectedVehicles";
            this.ExpectedVehicles.Size = new System.Drawing.Size(262, 407);
            this.ExpectedVehicles.TabIndex = 30;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(278, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 13);
            this.label9.TabIndex = 31;
            this.label9.Text = "Expected vehicles list";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(557, 167);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "Limit:";
            // 
            // limitSetter
            // 
            this.limitSetter.Location = new System.Drawing.Point(661, 165);
            this.limitSetter.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.limitSetter.Name = "limitSetter";
            this.limitSetter.Size = new System.Drawing.Size(208, 20);
            this.limitSetter.TabIndex = 34;
            this.limitSetter.ValueChanged += new System.EventHandler(this.limitSetter_ValueChanged);
            // 
            // totalExpectedVehicles
            // 
            this.totalExpectedVehicles.AutoSize = true;
            this.totalExpectedVehicles.Location = new System.Drawing.Point(478, 11);
            this.totalExpectedVehicles.Name = "totalExpectedVehicles";
            this.totalExpectedVehicles.Size = new System.Drawing.Size(43, 13);
            this.totalExpectedVehicles.TabIndex = 35;
            this.totalExpectedVehicles.Text = "Total: 0";
            // 
            // filterByDate
            // 
            this.filterByDate.AutoSize = true;
            this.filterByDate.Location = new System.Drawing.Point(560, 310);
            this.filterByDate.Name = "filterByDate";
            this.filterByDate.Size = new System.Drawing.Size(162, 17);
            this.filterByDate.TabIndex = 36;
            this.filterByDate.Text = "Add only vehicles posted on:";
            this.filterByDate.UseVisualStyleBackColor = true;
            this.filterByDate.CheckedChanged += new System.EventHandler(this.filterByDate_CheckedChanged);
            // 
            // dateFilterStart
            // 
            this.dateFilterStart.Enabled = false;
            this.dateFilterStart.Location = new System.Drawing.Point(593, 333);
            this.dateFilterStart.Name = "dateFilterStart";
            this.dateFilterStart.Size = new System.Drawing.Size(120, 20);
            this.dateFilterStart.TabIndex = 37;
            this.dateFilterStart.ValueChanged += new System.EventHandler(this.dateFilterStart_ValueChanged);
            // 
            // dateFilterEnd
            // 
            this.dateFilterEnd.Enabled = false;
            this.dateFilterEnd.Location = new System.Drawing.Point(753, 333);
            this.dateFilterEnd.Name = "dateFilterEnd";
            this.dateFilterEnd.Size = new System.Drawing.Size(117, 20);
            this.dateFilterEnd.TabIndex = 38;
            this.dateFilterEnd.ValueChanged += new System.EventHandler(this.dateFilterEnd_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(557, 335);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(30, 13);
            this.label11.TabIndex = 39;
            this.label11.Text = "From";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(731, 335);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(16, 13);
            this.label12.TabIndex = 40;
            this.label12.Text = "to";
            // 
            // Form_Triggers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 481);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.dateFilterEnd);
            this.Controls.Add(this.dateFilterStart);
            this.Controls.Add(this.filterByDate);
            this.Controls.Add(this.totalExpectedVehicles);
            this.Controls.Add(this.limitSetter);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ExpectedVehicles);
            this.Controls.Add(this.tagCombobox);
            this.Controls.Add(this.ownerCombobox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.regionsListbox);
            this.Controls.Add(this.vehiclesListbox);
            this.Controls.Add(this.setRepeatButton);
            this.Controls.Add(this.repeatCombobox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.withTag);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.manuallyChecked);
            this.Controls.Add(this.withOwner);
            this.Controls.Add(this.usedVehicles);
            this.Controls.Add(this.oldVehicles);
            this.Controls.Add(this.withImages);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.notPosted);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.passBox);
            this.Controls.Add(this.loginBox);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.dayPicker);
            this.Controls.Add(this.taskName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_Triggers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scheduled task";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Triggers_FormClosing);
            this.Load += new System.EventHandler(this.Form_Triggers_Load);
            this.Shown += new System.EventHandler(this.Form_Triggers_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Triggers_Paint);
            this.vehiclesListContextMenu.ResumeLayout(false);
            this.regionsListContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.limitSetter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox taskName;
        private System.Windows.Forms.DateTimePicker dayPicker;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.TextBox loginBox;
        private System.Windows.Forms.MaskedTextBox passBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox notPosted;
        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.CheckBox withImages;
        private System.Windows.Forms.CheckBox oldVehicles;
        private System.Windows.Forms.CheckBox usedVehicles;
        private System.Windows.Forms.CheckBox withOwner;
        private System.Windows.Forms.CheckBox manuallyChecked;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.CheckBox withTag;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox repeatCombobox;
        private System.Windows.Forms.Button setRepeatButton;
        private System.Windows.Forms.ListBox vehiclesListbox;
        private System.Windows.Forms.ListBox regionsListbox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ContextMenuStrip vehiclesListContextMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteThisVehicleToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip regionsListContextMenu;
        private System.Windows.Forms.ToolStripMenuItem uncheckThisRegionToolStripMenuItem;
        private System.Windows.Forms.ComboBox ownerCombobox;
        private System.Windows.Forms.ComboBox tagCombobox;
        private System.Windows.Forms.ListBox ExpectedVehicles;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown limitSetter;
        private System.Windows.Forms.Label totalExpectedVehicles;
        private System.Windows.Forms.CheckBox filterByDate;
        private System.Windows.Forms.DateTimePicker dateFilterStart;
        private System.Windows.Forms.DateTimePicker dateFilterEnd;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
    }
}
