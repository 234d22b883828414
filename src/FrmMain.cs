using System;
using System.Windows.Forms;
using NSFCalendarToICS.Controls;

namespace NSFCalendarToICS
{
    /// <summary>
    /// The main window: its menus and status bar, with the export panel filling the rest. The
    /// panel enables and disables the menu items; only Exit does anything of its own.
    /// </summary>
    public class FrmMain : Form
    {
        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        public System.Windows.Forms.ToolStripMenuItem filToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_Home;
        public System.Windows.Forms.ToolStripMenuItem menu_Open;
        public System.Windows.Forms.ToolStripMenuItem Menu_Exit;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_Help;
        public System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Menu_ContactSupport;
        public System.Windows.Forms.ToolStripMenuItem buyOnline;
        private System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private MigrationOptionControls objMigrationOptionControls;

        #endregion

        #region Constructor Desctructor
        public FrmMain()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.filToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Home = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ContactSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.buyOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.objMigrationOptionControls = new MigrationOptionControls(this);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(847, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // filToolStripMenuItem
            // 
            this.filToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Home,
            this.menu_Open,
            this.Menu_Exit});
            this.filToolStripMenuItem.Name = "filToolStripMenuItem";
            this.filToolStripMenuItem.Text = "&File";
            // 
            // Menu_Home
            // 
            this.Menu_Home.Name = "Menu_Home";
            this.Menu_Home.Text = "&Home";
            // 
            // menu_Open
            // 
            this.menu_Open.Name = "menu_Open";
            this.menu_Open.Text = "&Open";
            // 
            // Menu_Exit
            // 
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.Text = "E&xit";
            this.Menu_Exit.Click += new System.EventHandler(this.Menu_Exit_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Help,
            this.helpContentsToolStripMenuItem,
            this.Menu_ContactSupport,
            this.buyOnline});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // Menu_Help
            // 
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Text = "Help";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Text = "Help Contents";
            // 
            // Menu_ContactSupport
            // 
            this.Menu_ContactSupport.Name = "Menu_ContactSupport";
            this.Menu_ContactSupport.Text = "Contact Support";
            // 
            // buyOnline
            // 
            this.buyOnline.Name = "buyOnline";
            this.buyOnline.Text = "Buy Online";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 459);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(847, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Text = "";
            // 
            // objMigrationOptionControls
            // 
            this.objMigrationOptionControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objMigrationOptionControls.Location = new System.Drawing.Point(0, 24);
            this.objMigrationOptionControls.Name = "objMigrationOptionControls";
            this.objMigrationOptionControls.Size = new System.Drawing.Size(847, 435);
            this.objMigrationOptionControls.TabIndex = 1;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 481);
            this.Controls.Add(this.objMigrationOptionControls);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex Lotus Calendar To ICS v1.0.0.0";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region EventHandlers
        private void Menu_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
