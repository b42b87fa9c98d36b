namespace ZentaNor
{
    partial class Form_Main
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.accountMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.loginMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inventoryMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.loadInventoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.loadRegionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postingOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proxiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postCheckedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.taskBrowserMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priceUpdaterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabelUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelCounters = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.listViewRegions = new System.Windows.Forms.ListView();
            this.columnRegion = new System.Windows.Forms.ColumnHeader();
            this.splitContainerRight = new System.Windows.Forms.SplitContainer();
            this.grid = new ZentaNor.UC_DataGridView_Inventory();
            this.panelPaging = new System.Windows.Forms.Panel();
            this.buttonPageBack = new System.Windows.Forms.Button();
            this.labelPage = new System.Windows.Forms.Label();
            this.buttonPageForward = new System.Windows.Forms.Button();
            this.tabControlPosts = new System.Windows.Forms.TabControl();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
            this.splitContainerRight.Panel1.SuspendLayout();
            this.splitContainerRight.Panel2.SuspendLayout();
            this.splitContainerRight.SuspendLayout();
            this.panelPaging.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.accountMenu,
            this.inventoryMenu,
            this.postingMenu,
            this.toolsMenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // accountMenu
            // 
            this.accountMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginMenuItem});
            this.accountMenu.Name = "accountMenu";
            this.accountMenu.Text = "Account";
            // 
            // loginMenuItem
            // 
            this.loginMenuItem.Name = "loginMenuItem";
            this.loginMenuItem.Text = "Log in...";
            this.loginMenuItem.Click += new System.EventHandler(this.loginMenuItem_Click);
            // 
            // inventoryMenu
            // 
            this.inventoryMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadInventoryMenuItem,
            this.gridOptionsMenuItem,
            this.findMenuItem});
            this.inventoryMenu.Name = "inventoryMenu";
            this.inventoryMenu.Text = "Inventory";
            // 
            // loadInventoryMenuItem
            // 
            this.loadInventoryMenuItem.Name = "loadInventoryMenuItem";
            this.loadInventoryMenuItem.Text = "Load inventory";
            this.loadInventoryMenuItem.Click += new System.EventHandler(this.loadInventoryMenuItem_Click);
            // 
            // gridOptionsMenuItem
            // 
            this.gridOptionsMenuItem.Name = "gridOptionsMenuItem";
            this.gridOptionsMenuItem.Text = "Grid options...";
            this.gridOptionsMenuItem.Click += new System.EventHandler(this.gridOptionsMenuItem_Click);
            // 
            // findMenuItem
            // 
            this.findMenuItem.Name = "findMenuItem";
            this.findMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findMenuItem.Text = "Find...";
            this.findMenuItem.Click += new System.EventHandler(this.findMenuItem_Click);
            // 
            // postingMenu
            // 
            this.postingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadRegionsMenuItem,
            this.postingOptionsMenuItem,
            this.proxiesMenuItem,
            this.postCheckedMenuItem});
            this.postingMenu.Name = "postingMenu";
            this.postingMenu.Text = "Posting";
            // 
            // loadRegionsMenuItem
            // 
            this.loadRegionsMenuItem.Name = "loadRegionsMenuItem";
            this.loadRegionsMenuItem.Text = "Load regions";
            this.loadRegionsMenuItem.Click += new System.EventHandler(this.loadRegionsMenuItem_Click);
            // 
            // postingOptionsMenuItem
            // 
            this.postingOptionsMenuItem.Name = "postingOptionsMenuItem";
            this.postingOptionsMenuItem.Text = "Posting options...";
            this.postingOptionsMenuItem.Click += new System.EventHandler(this.postingOptionsMenuItem_Click);
            // 
            // proxiesMenuItem
            // 
            this.proxiesMenuItem.Name = "proxiesMenuItem";
            this.proxiesMenuItem.Text = "Proxies...";
            this.proxiesMenuItem.Click += new System.EventHandler(this.proxiesMenuItem_Click);
            // 
            // postCheckedMenuItem
            // 
            this.postCheckedMenuItem.Name = "postCheckedMenuItem";
            this.postCheckedMenuItem.Text = "Post checked";
            this.postCheckedMenuItem.Click += new System.EventHandler(this.postCheckedMenuItem_Click);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taskBrowserMenuItem,
            this.reportsMenuItem,
            this.priceUpdaterMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Text = "Tools";
            // 
            // taskBrowserMenuItem
            // 
            this.taskBrowserMenuItem.Name = "taskBrowserMenuItem";
            this.taskBrowserMenuItem.Text = "Task browser...";
            this.taskBrowserMenuItem.Click += new System.EventHandler(this.taskBrowserMenuItem_Click);
            // 
            // reportsMenuItem
            // 
            this.reportsMenuItem.Name = "reportsMenuItem";
            this.reportsMenuItem.Text = "Reports...";
            this.reportsMenuItem.Click += new System.EventHandler(this.reportsMenuItem_Click);
            // 
            // priceUpdaterMenuItem
            // 
            this.priceUpdaterMenuItem.Name = "priceUpdaterMenuItem";
            this.priceUpdaterMenuItem.Text = "Price updater...";
            this.priceUpdaterMenuItem.Click += new System.EventHandler(this.priceUpdaterMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelUser,
            this.statusLabelCounters,
            this.statusLabelMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 739);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1184, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // statusLabelUser
            // 
            this.statusLabelUser.Name = "statusLabelUser";
            this.statusLabelUser.Text = "Not logged in";
            // 
            // statusLabelCounters
            // 
            this.statusLabelCounters.Name = "statusLabelCounters";
            this.statusLabelCounters.Text = "Loaded: 0   Shown: 0   Checked: 0";
            // 
            // statusLabelMessage
            // 
            this.statusLabelMessage.Name = "statusLabelMessage";
            this.statusLabelMessage.Spring = true;
            this.statusLabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 24);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.listViewRegions);
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerRight);
            this.splitContainerMain.Size = new System.Drawing.Size(1184, 615);
            this.splitContainerMain.SplitterDistance = 230;
            this.splitContainerMain.TabIndex = 1;
            // 
            // listViewRegions
            // 
            this.listViewRegions.CheckBoxes = true;
            this.listViewRegions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnRegion});
            this.listViewRegions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewRegions.FullRowSelect = true;
            this.listViewRegions.HideSelection = false;
            this.listViewRegions.Location = new System.Drawing.Point(0, 0);
            this.listViewRegions.Name = "listViewRegions";
            this.listViewRegions.Size = new System.Drawing.Size(230, 615);
            this.listViewRegions.TabIndex = 0;
            this.listViewRegions.View = System.Windows.Forms.View.Details;
            this.listViewRegions.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewRegions_ItemChecked);
            // 
            // columnRegion
            // 
            this.columnRegion.Text = "Region";
            this.columnRegion.Width = 205;
            // 
            // splitContainerRight
            // 
            this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRight.Location = new System.Drawing.Point(0, 0);
            this.splitContainerRight.Name = "splitContainerRight";
            this.splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRight.Panel1.Controls.Add(this.grid);
            this.splitContainerRight.Panel1.Controls.Add(this.panelPaging);
            this.splitContainerRight.Panel2.Controls.Add(this.tabControlPosts);
            this.splitContainerRight.Size = new System.Drawing.Size(950, 615);
            this.splitContainerRight.SplitterDistance = 340;
            this.splitContainerRight.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(950, 310);
            this.grid.TabIndex = 0;
            // 
            // panelPaging
            // 
            this.panelPaging.Controls.Add(this.buttonPageBack);
            this.panelPaging.Controls.Add(this.labelPage);
            this.panelPaging.Controls.Add(this.buttonPageForward);
            this.panelPaging.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPaging.Location = new System.Drawing.Point(0, 310);
            this.panelPaging.Name = "panelPaging";
            this.panelPaging.Size = new System.Drawing.Size(950, 30);
            this.panelPaging.TabIndex = 1;
            // 
            // buttonPageBack
            // 
            this.buttonPageBack.Location = new System.Drawing.Point(3, 3);
            this.buttonPageBack.Name = "buttonPageBack";
            this.buttonPageBack.Size = new System.Drawing.Size(75, 23);
            this.buttonPageBack.TabIndex = 0;
            this.buttonPageBack.Text = "< Back";
            this.buttonPageBack.Click += new System.EventHandler(this.buttonPageBack_Click);
            // 
            // labelPage
            // 
            this.labelPage.Location = new System.Drawing.Point(84, 3);
            this.labelPage.Name = "labelPage";
            this.labelPage.Size = new System.Drawing.Size(110, 23);
            this.labelPage.Text = "Page 1 of 1";
            this.labelPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPageForward
            // 
            this.buttonPageForward.Location = new System.Drawing.Point(200, 3);
            this.buttonPageForward.Name = "buttonPageForward";
            this.buttonPageForward.Size = new System.Drawing.Size(75, 23);
            this.buttonPageForward.TabIndex = 1;
            this.buttonPageForward.Text = "Forward >";
            this.buttonPageForward.Click += new System.EventHandler(this.buttonPageForward_Click);
            // 
            // tabControlPosts
            // 
            this.tabControlPosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPosts.Location = new System.Drawing.Point(0, 0);
            this.tabControlPosts.Name = "tabControlPosts";
            this.tabControlPosts.SelectedIndex = 0;
            this.tabControlPosts.Size = new System.Drawing.Size(950, 271);
            this.tabControlPosts.TabIndex = 0;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxLog.Location = new System.Drawing.Point(0, 639);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(1184, 100);
            this.textBoxLog.TabIndex = 2;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZentaNor";
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
            this.splitContainerRight.ResumeLayout(false);
            this.panelPaging.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem accountMenu;
        private System.Windows.Forms.ToolStripMenuItem loginMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventoryMenu;
        private System.Windows.Forms.ToolStripMenuItem loadInventoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridOptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postingMenu;
        private System.Windows.Forms.ToolStripMenuItem loadRegionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postingOptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem proxiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postCheckedMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem taskBrowserMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem priceUpdaterMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelUser;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelCounters;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelMessage;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.ListView listViewRegions;
        private System.Windows.Forms.ColumnHeader columnRegion;
        private System.Windows.Forms.SplitContainer splitContainerRight;
        private UC_DataGridView_Inventory grid;
        private System.Windows.Forms.Panel panelPaging;
        private System.Windows.Forms.Button buttonPageBack;
        private System.Windows.Forms.Label labelPage;
        private System.Windows.Forms.Button buttonPageForward;
        private System.Windows.Forms.TabControl tabControlPosts;
        private System.Windows.Forms.TextBox textBoxLog;
    }
}
