namespace ZentaNor
{
	partial class Form_VehicleGridOptions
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBox_image = new System.Windows.Forms.CheckBox();
			this.checkBox_Ads = new System.Windows.Forms.CheckBox();
			this.cbCondition = new System.Windows.Forms.CheckBox();
			this.cbLastPosted = new System.Windows.Forms.CheckBox();
			this.cbStock = new System.Windows.Forms.CheckBox();
			this.cbPrice = new System.Windows.Forms.CheckBox();
			this.cbOdometer = new System.Windows.Forms.CheckBox();
			this.cbVin = new System.Windows.Forms.CheckBox();
			this.cbTitle = new System.Windows.Forms.CheckBox();
			this.cbYear = new System.Windows.Forms.CheckBox();
			this.cbStatus = new System.Windows.Forms.CheckBox();
			this.cbPicturesCount = new System.Windows.Forms.CheckBox();
			this.cbDays = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbBoth = new System.Windows.Forms.RadioButton();
			this.rbPending = new System.Windows.Forms.RadioButton();
			this.rbInventory = new System.Windows.Forms.RadioButton();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.checkBox_owner = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(293, 247);
			this.panel1.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.checkBox_owner);
			this.groupBox2.Controls.Add(this.checkBox_image);
			this.groupBox2.Controls.Add(this.checkBox_Ads);
			this.groupBox2.Controls.Add(this.cbCondition);
			this.groupBox2.Controls.Add(this.cbLastPosted);
			this.groupBox2.Controls.Add(this.cbStock);
			this.groupBox2.Controls.Add(this.cbPrice);
			this.groupBox2.Controls.Add(this.cbOdometer);
			this.groupBox2.Controls.Add(this.cbVin);
			this.groupBox2.Controls.Add(this.cbTitle);
			this.groupBox2.Controls.Add(this.cbYear);
			this.groupBox2.Controls.Add(this.cbStatus);
			this.groupBox2.Controls.Add(this.cbPicturesCount);
			this.groupBox2.Controls.Add(this.cbDays);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(269, 135);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Columns";
			// 
			// checkBox_image
			// 
			this.checkBox_image.AutoSize = true;
			this.checkBox_image.Location = new System.Drawing.Point(91, 111);
			this.checkBox_image.Name = "checkBox_image";
			this.checkBox_image.Size = new System.Drawing.Size(55, 17);
			this.checkBox_image.TabIndex = 45;
			this.checkBox_image.Text = "Image";
			this.checkBox_image.UseVisualStyleBackColor = true;
			// 
			// checkBox_Ads
			// 
			this.checkBox_Ads.AutoSize = true;
			this.checkBox_Ads.Location = new System.Drawing.Point(13, 42);
			this.checkBox_Ads.Name = "checkBox_Ads";
			this.checkBox_Ads.Size = new System.Drawing.Size(44, 17);
			this.checkBox_Ads.TabIndex = 44;
			this.checkBox_Ads.Text = "Ads";
			this.checkBox_Ads.UseVisualStyleBackColor = true;
			// 
			// cbCondition
			// 
			this.cbCondition.AutoSize = true;
			this.cbCondition.Location = new System.Drawing.Point(190, 88);
			this.cbCondition.Name = "cbCondition";
			this.cbCondition.Size = new System.Drawing.Size(70, 17);
			this.cbCondition.TabIndex = 43;
			this.cbCondition.Text = "Condition";
			this.cbCondition.UseVisualStyleBackColor = true;
			// 
			// cbLastPosted
			// 
			this.cbLastPosted.AutoSize = true;
			this.cbLastPosted.Location = new System.Drawing.Point(91, 42);
			this.cbLastPosted.Name = "cbLastPosted";
			this.cbLastPosted.Size = new System.Drawing.Size(82, 17);
			this.cbLastPosted.TabIndex = 42;
			this.cbLastPosted.Text = "Last Posted";
			this.cbLastPosted.UseVisualStyleBackColor = true;
			// 
			// cbStock
			// 
			this.cbStock.AutoSize = true;
			this.cbStock.Location = new System.Drawing.Point(91, 19);
			this.cbStock.Name = "cbStock";
			this.cbStock.Size = new System.Drawing.Size(54, 17);
			this.cbStock.TabIndex = 41;
			this.cbStock.Text = "Stock";
			this.cbStock.UseVisualStyleBackColor = true;
			// 
			// cbPrice
			// 
			this.cbPrice.AutoSize = true;
			this.cbPrice.Location = new System.Drawing.Point(13, 65);
			this.cbPrice.Name = "cbPrice";
			this.cbPrice.Size = new System.Drawing.Size(50, 17);
			this.cbPrice.TabIndex = 40;
			this.cbPrice.Text = "Price";
			this.cbPrice.UseVisualStyleBackColor = true;
			// 
			// cbOdometer
			// 
			this.cbOdometer.AutoSize = true;
			this.cbOdometer.Location = new System.Drawing.Point(13, 88);
			this.cbOdometer.Name = "cbOdometer";
			this.cbOdometer.Size = new System.Drawing.Size(72, 17);
			this.cbOdometer.TabIndex = 39;
			this.cbOdometer.Text = "Odometer";
			this.cbOdometer.UseVisualStyleBackColor = true;
			// 
			// cbVin
			// 
			this.cbVin.AutoSize = true;
			this.cbVin.Location = new System.Drawing.Point(91, 65);
			this.cbVin.Name = "cbVin";
			this.cbVin.Size = new System.Drawing.Size(41, 17);
			this.cbVin.TabIndex = 38;
			this.cbVin.Text = "Vin";
			this.cbVin.UseVisualStyleBackColor = true;
			// 
			// cbTitle
			// 
			this.cbTitle.AutoSize = true;
			this.cbTitle.Enabled = false;
			this.cbTitle.Location = new System.Drawing.Point(190, 42);
			this.cbTitle.Name = "cbTitle";
			this.cbTitle.Size = new System.Drawing.Size(46, 17);
			this.cbTitle.TabIndex = 37;
			this.cbTitle.Text = "Title";
			this.cbTitle.UseVisualStyleBackColor = true;
			// 
			// cbYear
			// 
			this.cbYear.AutoSize = true;
			this.cbYear.Location = new System.Drawing.Point(190, 19);
			this.cbYear.Name = "cbYear";
			this.cbYear.Size = new System.Drawing.Size(48, 17);
			this.cbYear.TabIndex = 36;
			this.cbYear.Text = "Year";
			this.cbYear.UseVisualStyleBackColor = true;
			// 
			// cbStatus
			// 
			this.cbStatus.AutoSize = true;
			this.cbStatus.Location = new System.Drawing.Point(13, 19);
			this.cbStatus.Name = "cbStatus";
			this.cbStatus.Size = new System.Drawing.Size(56, 17);
			this.cbStatus.TabIndex = 35;
			this.cbStatus.Text = "Status";
			this.cbStatus.UseVisualStyleBackColor = true;
			// 
			// cbPicturesCount
			// 
			this.cbPicturesCount.AutoSize = true;
			this.cbPicturesCount.Location = new System.Drawing.Point(91, 88);
			this.cbPicturesCount.Name = "cbPicturesCount";
			this.cbPicturesCount.Size = new System.Drawing.Size(94, 17);
			this.cbPicturesCount.TabIndex = 34;
			this.cbPicturesCount.Text = "Pictures count";
			this.cbPicturesCount.UseVisualStyleBackColor = true;
			// 
			// cbDays
			// 
			this.cbDays.AutoSize = true;
			this.cbDays.Location = new System.Drawing.Point(190, 65);
			this.cbDays.Name = "cbDays";
			this.cbDays.Size = new System.Drawing.Size(50, 17);
			this.cbDays.TabIndex = 33;
			this.cbDays.Text = "Days";
			this.cbDays.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.rbBoth);
			this.groupBox1.Controls.Add(this.rbPending);
			this.groupBox1.Controls.Add(this.rbInventory);
			this.groupBox1.Location = new System.Drawing.Point(12, 153);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(269, 51);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Vehicles :";
			// 
			// rbBoth
			// 
			this.rbBoth.AutoSize = true;
			this.rbBoth.Location = new System.Drawing.Point(190, 19);
			this.rbBoth.Name = "rbBoth";
			this.rbBoth.Size = new System.Drawing.Size(47, 17);
			this.rbBoth.TabIndex = 14;
			this.rbBoth.Text = "Both";
			this.rbBoth.UseVisualStyleBackColor = true;
			// 
			// rbPending
			// 
			this.rbPending.AutoSize = true;
			this.rbPending.Location = new System.Drawing.Point(91, 19);
			this.rbPending.Name = "rbPending";
			this.rbPending.Size = new System.Drawing.Size(64, 17);
			this.rbPending.TabIndex = 13;
			this.rbPending.Text = "Pending";
			this.rbPending.UseVisualStyleBackColor = true;
			// 
			// rbInventory
			// 
			this.rbInventory.AutoSize = true;
			this.rbInventory.Location = new System.Drawing.Point(13, 19);
			this.rbInventory.Name = "rbInventory";
			this.rbInventory.Size = new System.Drawing.Size(69, 17);
			this.rbInventory.TabIndex = 11;
			this.rbInventory.Text = "Inventory";
			this.rbInventory.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(199, 212);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(118, 212);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// checkBox_owner
			// 
			this.checkBox_owner.AutoSize = true;
			this.checkBox_owner.Location = new System.Drawing.Point(13, 111);
			this.checkBox_owner.Name = "checkBox_owner";
			this.checkBox_owner.Size = new System.Drawing.Size(57, 17);
			this.checkBox_owner.TabIndex = 46;
			this.checkBox_owner.Text = "Owner";
			this.checkBox_owner.UseVisualStyleBackColor = true;
			// 
			// Form_VehicleGridOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(293, 247);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_VehicleGridOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Vehicle grid options";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_VehicleGridOptions_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_VehicleGridOptions_FormClosed);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox cbCondition;
		private System.Windows.Forms.CheckBox cbLastPosted;
		private System.Windows.Forms.CheckBox cbStock;
		private System.Windows.Forms.CheckBox cbPrice;
		private System.Windows.Forms.CheckBox cbOdometer;
		private System.Windows.Forms.CheckBox cbVin;
		private System.Windows.Forms.CheckBox cbTitle;
		private System.Windows.Forms.CheckBox cbYear;
		private System.Windows.Forms.CheckBox cbStatus;
		private System.Windows.Forms.CheckBox cbPicturesCount;
		private System.Windows.Forms.CheckBox cbDays;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbBoth;
		private System.Windows.Forms.RadioButton rbPending;
		private System.Windows.Forms.RadioButton rbInventory;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.CheckBox checkBox_Ads;
		private System.Windows.Forms.CheckBox checkBox_image;
		private System.Windows.Forms.CheckBox checkBox_owner;
	}
}
