namespace ZentaNor
{
    partial class Form_PostingOptions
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
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelCategory = new System.Windows.Forms.Label();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEditTemplate = new System.Windows.Forms.CheckBox();
            this.checkBoxEmailReply = new System.Windows.Forms.CheckBox();
            this.checkBoxUploadImage = new System.Windows.Forms.CheckBox();
            this.checkBoxShowMap = new System.Windows.Forms.CheckBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 15);
            this.labelType.Name = "labelType";
            this.labelType.Text = "Type:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new System.Drawing.Point(130, 12);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(200, 21);
            this.comboBoxType.TabIndex = 0;
            // 
            // labelCategory
            // 
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(12, 42);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Text = "Category:";
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.Location = new System.Drawing.Point(130, 39);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(200, 21);
            this.comboBoxCategory.TabIndex = 1;
            // 
            // labelInterval
            // 
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new System.Drawing.Point(12, 69);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Text = "Interval (minutes):";
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.Location = new System.Drawing.Point(130, 66);
            this.numericUpDownInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownInterval.TabIndex = 2;
            // 
            // checkBoxEditTemplate
            // 
            this.checkBoxEditTemplate.AutoSize = true;
            this.checkBoxEditTemplate.Location = new System.Drawing.Point(15, 96);
            this.checkBoxEditTemplate.Name = "checkBoxEditTemplate";
            this.checkBoxEditTemplate.TabIndex = 3;
            this.checkBoxEditTemplate.Text = "Edit template before posting";
            // 
            // checkBoxEmailReply
            // 
            this.checkBoxEmailReply.AutoSize = true;
            this.checkBoxEmailReply.Location = new System.Drawing.Point(15, 119);
            this.checkBoxEmailReply.Name = "checkBoxEmailReply";
            this.checkBoxEmailReply.TabIndex = 4;
            this.checkBoxEmailReply.Text = "Reply by e-mail";
            // 
            // checkBoxUploadImage
            // 
            this.checkBoxUploadImage.AutoSize = true;
            this.checkBoxUploadImage.Location = new System.Drawing.Point(15, 142);
            this.checkBoxUploadImage.Name = "checkBoxUploadImage";
            this.checkBoxUploadImage.TabIndex = 5;
            this.checkBoxUploadImage.Text = "Upload images";
            // 
            // checkBoxShowMap
            // 
            this.checkBoxShowMap.AutoSize = true;
            this.checkBoxShowMap.Location = new System.Drawing.Point(15, 165);
            this.checkBoxShowMap.Name = "checkBoxShowMap";
            this.checkBoxShowMap.TabIndex = 6;
            this.checkBoxShowMap.Text = "Show map";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 192);
            this.labelStatus.Name = "labelStatus";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(174, 214);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(255, 214);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Form_PostingOptions
            // 
            this.AcceptButton = this.buttonSave;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 249);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.numericUpDownInterval);
            this.Controls.Add(this.checkBoxEditTemplate);
            this.Controls.Add(this.checkBoxEmailReply);
            this.Controls.Add(this.checkBoxUploadImage);
            this.Controls.Add(this.checkBoxShowMap);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_PostingOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Posting options";
            this.Load += new System.EventHandler(this.Form_PostingOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownInterval;
        private System.Windows.Forms.CheckBox checkBoxEditTemplate;
        private System.Windows.Forms.CheckBox checkBoxEmailReply;
        private System.Windows.Forms.CheckBox checkBoxUploadImage;
        private System.Windows.Forms.CheckBox checkBoxShowMap;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
