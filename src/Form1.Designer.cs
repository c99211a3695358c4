namespace ComicReader
{
    partial class Form1
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuView;
        private System.Windows.Forms.MenuItem menuFit;
        private System.Windows.Forms.MenuItem menu100p;
        private System.Windows.Forms.MenuItem menuZoomIn;
        private System.Windows.Forms.MenuItem menuZoomOut;
        private System.Windows.Forms.MenuItem menuMenu;
        private System.Windows.Forms.MenuItem menuNextFile;
        private System.Windows.Forms.Label aboutLabel;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuOpen;
        private System.Windows.Forms.MenuItem menuRecent;
        private System.Windows.Forms.MenuItem menuFullscreen;
        private System.Windows.Forms.MenuItem menuPage;
        private System.Windows.Forms.MenuItem menuOptions;
        private System.Windows.Forms.MenuItem menuAbout;
        private PDAButton btnLowerLeft;
        private PDAButton btnLowerRight;
        private System.Windows.Forms.MenuItem menuBookmarks;
        private System.Windows.Forms.MenuItem menuAddBookmark;
        private System.Windows.Forms.Label lblLoading;
        private PDAButton btnLowerCenter;
        private System.Windows.Forms.LinkLabel lnkHome;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuView = new System.Windows.Forms.MenuItem();
            this.menuFit = new System.Windows.Forms.MenuItem();
            this.menu100p = new System.Windows.Forms.MenuItem();
            this.menuZoomIn = new System.Windows.Forms.MenuItem();
            this.menuZoomOut = new System.Windows.Forms.MenuItem();
            this.menuFullscreen = new System.Windows.Forms.MenuItem();
            this.menuMenu = new System.Windows.Forms.MenuItem();
            this.menuPage = new System.Windows.Forms.MenuItem();
            this.menuNextFile = new System.Windows.Forms.MenuItem();
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuOpen = new System.Windows.Forms.MenuItem();
            this.menuRecent = new System.Windows.Forms.MenuItem();
            this.menuBookmarks = new System.Windows.Forms.MenuItem();
            this.menuAddBookmark = new System.Windows.Forms.MenuItem();
            this.menuOptions = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.aboutLabel = new System.Windows.Forms.Label();
            this.lnkHome = new System.Windows.Forms.LinkLabel();
            this.lblLoading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuView);
            this.mainMenu1.MenuItems.Add(this.menuMenu);
            // 
            // menuView
            // 
            this.menuView.MenuItems.Add(this.menuFit);
            this.menuView.MenuItems.Add(this.menu100p);
            this.menuView.MenuItems.Add(this.menuZoomIn);
            this.menuView.MenuItems.Add(this.menuZoomOut);
            this.menuView.MenuItems.Add(this.menuFullscreen);
            this.menuView.Text = "View";
            // 
            // menuFit
            // 
            this.menuFit.Text = "Fit";
            this.menuFit.Click += new System.EventHandler(this.menuFit_Click);
            // 
            // menu100p
            // 
            this.menu100p.Text = "100%";
            this.menu100p.Click += new System.EventHandler(this.menu100p_Click);
            // 
            // menuZoomIn
            // 
            this.menuZoomIn.Text = "Zoom In";
            this.menuZoomIn.Click += new System.EventHandler(this.menuZoomIn_Click);
            // 
            // menuZoomOut
            // 
            this.menuZoomOut.Text = "Zoom Out";
            this.menuZoomOut.Click += new System.EventHandler(this.menuZoomOut_Click);
            // 
            // menuFullscreen
            // 
            this.menuFullscreen.Text = "Fullscreen";
            this.menuFullscreen.Click += new System.EventHandler(this.menuFullscreen_Click);
            // 
            // menuMenu
            // 
            this.menuMenu.MenuItems.Add(this.menuPage);
            this.menuMenu.MenuItems.Add(this.menuNextFile);
            this.menuMenu.MenuItems.Add(this.menuFile);
            this.menuMenu.MenuItems.Add(this.menuBookmarks);
            this.menuMenu.MenuItems.Add(this.menuOptions);
            this.menuMenu.MenuItems.Add(this.menuAbout);
            this.menuMenu.Text = "Menu";

            // menuPage
            this.menuPage.Enabled = false;
            this.menuPage.Text = "Page";

            // menuNextFile
            this.menuNextFile.Text = "Next File";
            this.menuNextFile.Click += new System.EventHandler(this.menuNextFile_Click);
            // 
            // menuFile
            // 
            this.menuFile.MenuItems.Add(this.menuOpen);
            this.menuFile.MenuItems.Add(this.menuRecent);
            this.menuFile.Text = "File";
            // 
            // menuOpen
            // 
            this.menuOpen.Text = "Open";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuRecent
            // 
            this.menuRecent.Text = "Recent";
            // 
            // menuBookmarks
            // 
            this.menuBookmarks.MenuItems.Add(this.menuAddBookmark);
            this.menuBookmarks.Text = "Bookmarks";
            // 
            // menuAddBookmark
            // 
            this.menuAddBookmark.Text = "Add Bookmark";
            this.menuAddBookmark.Click += new System.EventHandler(this.menuAddBookmark_Click);
            // 
            // menuOptions
            // 
            this.menuOptions.Text = "Options";
            this.menuOptions.Click += new System.EventHandler(this.menuOptions_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // aboutLabel
            // 
            this.aboutLabel.BackColor = System.Drawing.Color.White;
            this.aboutLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutLabel.Location = new System.Drawing.Point(0, 0);
            this.aboutLabel.Name = "aboutLabel";
            this.aboutLabel.Size = new System.Drawing.Size(480, 536);
            this.aboutLabel.Text = resources.GetString("aboutLabel.Text");
            this.aboutLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lnkHome
            // 
            this.lnkHome.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkHome.BackColor = System.Drawing.Color.White;
            this.lnkHome.Location = new System.Drawing.Point(161, 86);
            this.lnkHome.Name = "lnkHome";
            this.lnkHome.Size = new System.Drawing.Size(149, 30);
            this.lnkHome.TabIndex = 8;
            this.lnkHome.Text = "Project Page";
            this.lnkHome.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkHome.Click += new System.EventHandler(this.lnkHome_Click);
            // 
            // lblLoading
            // 
            this.lblLoading.BackColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(184, 248);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(112, 32);
            this.lblLoading.Text = "Loading...";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblLoading.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.lnkHome);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.aboutLabel);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "Comic Reader Mobile";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.ParentChanged += new System.EventHandler(this.Form1_ParentChanged);
            this.DoubleClick += new System.EventHandler(this.Form1_DoubleClick);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Click += new System.EventHandler(this.Form1_Click);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
