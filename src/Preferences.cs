/*
 * Builds a tabbed preferences form over the static Settings store and keeps each dependent panel's
 * Enabled state in step with the box that governs it. Input bindings travel as enum names:
 * initControlCombo fills a box with the names and selects the stored one, and getValue parses the
 * picked name back. Ticking touch features creates at most one sensor, which colours the Left,
 * Action and Right status labels as its buttons change, and Dispose releases it. The sample lens
 * is an overlay that showLense_Click slides in and a tap on its surround slides out; its crosshair
 * is drawn from the stored click offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComicReader
{
    /// <summary>
    /// Settings screen. It copies values from Settings into the controls when built, and copies
    /// them back only when Save is called. The click offset is the exception: a tap on the sample
    /// lens writes it at once, even if Save is never called. Closing is refused while no way to
    /// leave fullscreen is selected, and the Controls tab then says why.
    /// </summary>
    public class Preferences : Form
    {
        /// <summary>
        /// Created by initTouchPro the first time touch features are ticked and kept afterwards,
        /// even if the box is unticked again; only Dispose releases it and sets it back to null.
        /// </summary>
        private Sensors.NavSensor sensor;
        #region Form controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabLense;
        private System.Windows.Forms.RadioButton rdoLenseZoom;
        private System.Windows.Forms.RadioButton rdoLenseOriginal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel pnlLense;
        private System.Windows.Forms.CheckBox chkLense;
        private System.Windows.Forms.TabPage tabControls;
        private System.Windows.Forms.CheckBox chkDragging;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cboAction;
        private System.Windows.Forms.ComboBox cboRight;
        private System.Windows.Forms.ComboBox cboLeft;
        private System.Windows.Forms.ComboBox cboDown;
        private System.Windows.Forms.ComboBox cboUp;
        private System.Windows.Forms.ComboBox cboDoubleClick;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.RadioButton rdoLandscape;
        private System.Windows.Forms.RadioButton rdoPortrait;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkZip;
        private System.Windows.Forms.CheckBox chkCBZ;
        private System.Windows.Forms.CheckBox chkFullscreen;
        private System.Windows.Forms.CheckBox chkHighQuality;
        private System.Windows.Forms.CheckBox chkManga;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.CheckBox chkOnscreenButtons;
        private System.Windows.Forms.CheckBox chkOffsetLense;
        private System.Windows.Forms.CheckBox chkExitFullscreen;
        private System.Windows.Forms.CheckBox chkDraggableLense;
        private ComicReader.PDAButton showLense;
        private System.Windows.Forms.CheckBox chkLenseAutoSize;
        private System.Windows.Forms.CheckBox chkScrollChangesPage;
        private System.Windows.Forms.CheckBox chkLoadNext;
        private System.Windows.Forms.CheckBox chkAutoRotate;
        private System.Windows.Forms.CheckBox chkDisplayPageNumer;
        private System.Windows.Forms.CheckBox chkDisplayFilename;
        private System.Windows.Forms.TabPage tabTouchPro;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cboHTCRight;
        private System.Windows.Forms.ComboBox cboHTCLeft;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.ComboBox cboHTCAction;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numPixelsPerRotation;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numDoubleTapTime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkTouchPro;
        private System.Windows.Forms.CheckBox chkTouchProWheel;
        private System.Windows.Forms.Panel pnlTouchPro;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TrackBar numTolerance;
        private System.Windows.Forms.Panel pnlLenseOptions;
        private System.Windows.Forms.Panel pnlAutoSize;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numPadding;
        private System.Windows.Forms.TabPage tabBookmarks;
        private System.Windows.Forms.ListBox lstBookmarks;
        private System.Windows.Forms.CheckBox chkAutoUpdateBookmarks;
        private ComicReader.PDAButton btnDeleteBookmark;
        private System.Windows.Forms.CheckBox chkLoadPrompt;
        private System.Windows.Forms.CheckBox chkAutoHideControls;
        #endregion
        /// <summary>
        /// InitializeComponent must run first: every field below is null until it does, and it sets
        /// the ranges the values are checked against. Setting Checked or Value here raises the
        /// wired change handlers whenever the value differs from the designer default, so panels,
        /// sensor and lens size update as a side effect.
        /// </summary>
        public Preferences()
        {
            InitializeComponent();

            chkManga.Checked = Settings.Manga;
            chkAutoRotate.Checked = Settings.AutoRotate;
            rdoPortrait.Checked = !Settings.Landscape;
            rdoLandscape.Checked = Settings.Landscape;
            chkDragging.Checked = Settings.Dragging;
            chkLoadNext.Checked = Settings.LoadNext;
            chkCBZ.Checked = Settings.AssociateCBZ;
            chkZip.Checked = Settings.AssociateZip;
            chkFullscreen.Checked = Settings.Fullscreen;
            chkHighQuality.Checked = Settings.HighQuality;
            chkLense.Checked = Settings.Lense;
            rdoLenseOriginal.Checked = Settings.LenseUsesOriginalSize;
            rdoLenseZoom.Checked = !Settings.LenseUsesOriginalSize;
            // NumericUpDown throws ArgumentOutOfRangeException outside its range, here 1 to 1000,
            // so a stored size of 0 or above 1000 makes this constructor throw. Each change also
            // runs lenseSize_ValueChanged, which re-centres the sample lens.
            numWidth.Value = Settings.LenseWidth;
            numHeight.Value = Settings.LenseHeight;
            chkExitFullscreen.Checked = Settings.ExitFullscreen;
            chkDraggableLense.Checked = Settings.DraggableLense;
            chkLenseAutoSize.Checked = Settings.LenseAutoSize;
            chkDisplayFilename.Checked = Settings.DisplayFilename;
            chkDisplayPageNumer.Checked = Settings.DisplayPageNumer;
            chkScrollChangesPage.Checked = Settings.ScrollChangesPage;
            chkOnscreenButtons.Checked = Settings.ShowControls;
            // The binding boxes are filled here, not in the designer; each call adds the names and
            // selects the stored action.
            initControlCombo(cboHTCAction,Settings.HTCAction);
            initControlCombo(cboAction,Settings.ButtonAction);
            initControlCombo(cboDoubleClick,Settings.ButtonDoubleClick);
            initControlCombo(cboDown,Settings.ButtonDown);
            initControlCombo(cboLeft,Settings.ButtonLeft);
            initControlCombo(cboRight,Settings.ButtonRight);
            initControlCombo(cboUp,Settings.ButtonUp);
            initControlCombo(cboHTCLeft,Settings.HTCLeft);
            initControlCombo(cboHTCRight, Settings.HTCRight);
            chkOffsetLense.Checked=Settings.OffsetLense;
            chkAutoHideControls.Checked = Settings.AutoHideControls;
            chkTouchPro.Checked = Settings.TouchPro;
            chkTouchProWheel.Checked = Settings.TouchProWheel;
            // Designer ranges apply: double tap time 0 to 10000, pixels per rotation 0 to 1000,
            // and padding the NumericUpDown default of 0 to 100; a stored value outside throws.
            numDoubleTapTime.Value = Settings.DoubleTapTime;
            numPixelsPerRotation.Value = Settings.PixelsPerRotation;
            numPadding.Value = Settings.Padding;
            // The track bar accepts 1 to 30 only, and TrackBar.Value throws
            // ArgumentOutOfRangeException for a stored sensitivity outside that range.
            numTolerance.Value = Settings.Sensitivity;
            // Called directly because CheckStateChanged fires only when the tick changes; when
            // Settings.TouchPro is false the box keeps its default, and this call is what disables
            // the Touch Pro panel. A call after the handler has run is harmless, as the null check
            // prevents a second sensor.
            initTouchPro();
            initBookmarks();
            chkAutoUpdateBookmarks.Checked = Settings.AutoUpdateBookmarks;
            // An unchanged tick raises no event, so the dependent panels are set directly.
            pnlAutoSize.Enabled = chkLenseAutoSize.Checked;
            pnlLenseOptions.Enabled = chkLense.Checked;
            chkLoadPrompt.Checked = Settings.LoadPrompt;
        }
        /// <summary>
        /// Writes every control back, including values the user never touched, and does not consult
        /// validateSettings. The two association setters write to the registry on each call, so
        /// every Save rewrites or removes the file associations.
        /// </summary>
        public void Save()
        {
            Settings.AutoRotate = chkAutoRotate.Checked;
            Settings.DisplayFilename = chkDisplayFilename.Checked;
            Settings.DisplayPageNumer = chkDisplayPageNumer.Checked;
            Settings.Manga = chkManga.Checked;
            Settings.LoadNext = chkLoadNext.Checked;
            Settings.Landscape = rdoLandscape.Checked;
            Settings.Dragging = chkDragging.Checked;
            Settings.DraggableLense = chkDraggableLense.Checked;
            Settings.ButtonAction = getValue(cboAction);
            Settings.ButtonDoubleClick = getValue(cboDoubleClick);
            Settings.ButtonDown = getValue(cboDown);
            Settings.ButtonLeft = getValue(cboLeft);
            Settings.ButtonRight = getValue(cboRight);
            Settings.ButtonUp = getValue(cboUp);
            Settings.HTCAction = getValue(cboHTCAction);
            Settings.HTCLeft = getValue(cboHTCLeft);
            Settings.HTCRight = getValue(cboHTCRight);
            Settings.ShowControls = chkOnscreenButtons.Checked;
            Settings.AssociateCBZ = chkCBZ.Checked;
            Settings.AssociateZip = chkZip.Checked;
            Settings.PixelsPerRotation = (int)numPixelsPerRotation.Value;
            Settings.DoubleTapTime = (int)numDoubleTapTime.Value;
            Settings.Fullscreen = chkFullscreen.Checked;
            Settings.HighQuality = chkHighQuality.Checked;
            Settings.Lense = chkLense.Checked;
            Settings.LenseUsesOriginalSize = rdoLenseOriginal.Checked;
            Settings.LenseHeight = (int)numHeight.Value;
            Settings.LenseWidth = (int)numWidth.Value;
            Settings.OffsetLense = chkOffsetLense.Checked;
            Settings.ExitFullscreen = chkExitFullscreen.Checked;
            Settings.LenseAutoSize = chkLenseAutoSize.Checked;
            Settings.Sensitivity = numTolerance.Value;
            Settings.Padding = (int)numPadding.Value;
            Settings.AutoHideControls = chkAutoHideControls.Checked;
            Settings.ScrollChangesPage = chkScrollChangesPage.Checked;
            Settings.TouchPro = chkTouchPro.Checked;
            Settings.TouchProWheel = chkTouchProWheel.Checked;
            Settings.AutoUpdateBookmarks = chkAutoUpdateBookmarks.Checked;
            Settings.LoadPrompt = chkLoadPrompt.Checked;
        }
        /// <summary>
        /// Builds the sensor only when touch features are ticked and none exists yet, and mirrors
        /// the tick into pnlTouchPro.Enabled on every call.
        /// </summary>
        private void initTouchPro()
        {
            if (chkTouchPro.Checked && sensor == null)
            {
                sensor = new Sensors.NavSensor(this);
                // Subscribed only where the sensor is created, so a sensor carries one handler
                // from this form.
                sensor.Touched += new Sensors.CapacativeToggleHandler(sensor_Touched);
            }
            pnlTouchPro.Enabled = chkTouchPro.Checked;
        }
        private void sensor_Touched(int up, int where)
        {
            //up is 1 if the button is up, and  0 if its pressed
            System.Drawing.Color color = System.Drawing.Color.Red;
            // where holds HTCButtons flags, so one call can change several labels; each label
            // tests its own bit.
            Sensors.HTCButtons value=(Sensors.HTCButtons)where;
            // A press keeps red and a release paints white. With where holding the Left and Action
            // bits and up 0, lblLeft and lblAction turn red and lblRight keeps its colour.
            if(up==1){
                color = System.Drawing.Color.White;
            }
            if((value & Sensors.HTCButtons.Left)==Sensors.HTCButtons.Left){
                lblLeft.BackColor=color;
            }
            if((value & Sensors.HTCButtons.Right)==Sensors.HTCButtons.Right){
                lblRight.BackColor=color;
            }
            if((value & Sensors.HTCButtons.Action)==Sensors.HTCButtons.Action){
                lblAction.BackColor=color;
            }
        }
        /// <summary>
        /// Centres the lens inside pnlContainer by halving the spare room with integer division.
        /// With the designer's container of 472 by 535 and a lens of 293 by 200, Left is
        /// (472-293)/2 = 89 and Top is (535-200)/2 = 167; a lens larger than the container gets
        /// negative offsets and overhangs evenly.
        /// </summary>
        private void setPanelSize(int width, int height)
        {
            pnlLense.Width = width;
            pnlLense.Height = height;
            pnlLense.Left = (pnlContainer.Width - pnlLense.Width) / 2;
            pnlLense.Top = (pnlContainer.Height - pnlLense.Height) / 2;
        }
        /// <summary>
        /// Each box gets the same sixteen names in this fixed order, so an InputActions member can
        /// be chosen only once it is listed here. The constructor calls this once per box; a second
        /// call would append the names again.
        /// </summary>
        private void initControlCombo(ComboBox box, InputActions value)
        {
            // Pick-only, as on the phone: typed text would be no action.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            // "" + value yields the enum member's name, the same text getValue parses back, so
            // items and stored values share one spelling.
            box.Items.Add("" + InputActions.Nothing);
            box.Items.Add("" + InputActions.Fullscreen);
            box.Items.Add("" + InputActions.PreviousComic);
            box.Items.Add("" + InputActions.NextComic);
            box.Items.Add("" + InputActions.PreviousPage);
            box.Items.Add("" + InputActions.NextPage);
            box.Items.Add("" + InputActions.ScrollDown);
            box.Items.Add("" + InputActions.ScrollUp);
            box.Items.Add("" + InputActions.ScrollLeft);
            box.Items.Add("" + InputActions.ScrollRight);
            box.Items.Add("" + InputActions.ZoomIn);
            box.Items.Add("" + InputActions.ZoomOut);
            box.Items.Add("" + InputActions.ToggleFit);
            box.Items.Add("" + InputActions.ToggleDragging);
            box.Items.Add("" + InputActions.ClearLense);
            box.Items.Add("" + InputActions.Bookmark);
            box.SelectedItem="" + value;
        }
        /// <summary>
        /// Inverse of initControlCombo: the picked name is parsed ignoring case. With nothing
        /// selected the text is the empty string, which Enum.Parse rejects with an
        /// ArgumentException.
        /// </summary>
        private InputActions getValue(ComboBox box)
        {
            return (InputActions)Enum.Parse(typeof(InputActions), "" + box.SelectedItem, true);
        }
        /// <summary>
        /// Reads the controls rather than Settings, so unsaved choices decide whether the form may
        /// close. It returns true at the first way out of fullscreen it finds: bottom-click exit,
        /// auto-hidden controls, always-shown buttons, or any of the six Controls-tab bindings set
        /// to Fullscreen. The three Touch Pro bindings are not examined.
        /// </summary>
        private bool validateSettings()
        {
            if (chkExitFullscreen.Checked)
            {
                return true;
            }
            if (chkAutoHideControls.Checked)
            {
                return true;
            }
            if (chkOnscreenButtons.Checked)
            {
                return true;
            }
            if (getValue(cboAction) == InputActions.Fullscreen)
            {
                return true;
            }
            if (getValue(cboDoubleClick) == InputActions.Fullscreen)
            {
                return true;
            }
            if (getValue(cboDown) == InputActions.Fullscreen)
            {
                return true;
            }
            if (getValue(cboLeft) == InputActions.Fullscreen)
            {
                return true;
            }
            if (getValue(cboRight) == InputActions.Fullscreen)
            {
                return true;
            }
            if (getValue(cboUp) == InputActions.Fullscreen)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// base.OnClosing runs first so any Closing subscribers see the event, but the assignment
        /// below then replaces whatever Cancel they set.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            //False: is fullscreenable, may close
            //True: not fullscreenable, don't close
            e.Cancel = !validateSettings();
            // Shown while closing is refused and hidden again when a later close passes, so the
            // note reflects the latest attempt.
            label11.Visible = e.Cancel;
        }
        /// <summary>
        /// Shared by numWidth and numHeight; a change to either re-centres the lens using both
        /// current values.
        /// </summary>
        private void lenseSize_ValueChanged(object sender, EventArgs e)
        {
            setPanelSize((int)numWidth.Value, (int)numHeight.Value);
        }
        /// <summary>
        /// Stores where the tap landed relative to the lens centre. With a 293 by 200 lens, a tap
        /// at (100, 50) gives X = 100 - 146 = -46 and Y = 50 - 100 = -50. Refresh repaints the
        /// crosshair at the new spot.
        /// </summary>
        private void pnlLense_MouseDown(object sender, MouseEventArgs e)
        {
            Settings.ClickOffsetX = e.X - pnlLense.Width / 2;
            Settings.ClickOffsetY = e.Y - pnlLense.Height / 2;
            pnlLense.Refresh();
        }
        /// <summary>
        /// Static, so every Preferences instance shares this one pen; it is never disposed.
        /// </summary>
        private static Pen crossHairPen = new Pen(Color.Black);
        /// <summary>
        /// Reverses pnlLense_MouseDown by adding the half size back: offsets -46 and -50 on a 293
        /// by 200 lens give the point (100, 50) again. Because the offset is kept relative to the
        /// centre, resizing the lens keeps the mark at the same distance from the middle.
        /// </summary>
        private void pnlLense_Paint(object sender, PaintEventArgs e)
        {
            int x, y;
            x = Settings.ClickOffsetX + pnlLense.Width / 2;
            y = Settings.ClickOffsetY + pnlLense.Height / 2;
            e.Graphics.DrawLine(crossHairPen, x, y - 5, x, y + 5);
            e.Graphics.DrawLine(crossHairPen, x - 5, y, x + 5, y);
        }
        /// <summary>
        /// A tap on the surround hides the overlay and parks it one form-width to the right. Taps
        /// on pnlLense go to pnlLense_MouseDown instead, because Click does not pass from a child
        /// panel to its parent.
        /// </summary>
        private void pnlContainer_Click(object sender, EventArgs e)
        {
            pnlContainer.Left = base.Width;
            pnlContainer.Visible = false;
        }
        /// <summary>
        /// BringToFront puts the overlay above pnlLenseOptions, which shares tabLense with it; the
        /// designer starts it hidden at x 480.
        /// </summary>
        private void showLense_Click(object sender, EventArgs e)
        {
            pnlContainer.BringToFront();
            pnlContainer.Left = 0;
            pnlContainer.Visible = true;
        }
        /// <summary>
        /// Ticking creates the sensor if needed; unticking only disables the panel and leaves an
        /// existing sensor running.
        /// </summary>
        private void chkTouchPro_CheckStateChanged(object sender, EventArgs e)
        {
            initTouchPro();
        }
        private void chkLenseAutoSize_CheckStateChanged(object sender, EventArgs e)
        {
            pnlAutoSize.Enabled = chkLenseAutoSize.Checked;
        }
        private void chkLense_CheckStateChanged(object sender, EventArgs e)
        {
            pnlLenseOptions.Enabled = chkLense.Checked;
        }
        /// <summary>
        /// Clears first so it can run again after a deletion without duplicating rows; rows follow
        /// the order of Settings.Bookmarks.
        /// </summary>
        private void initBookmarks()
        {
            lstBookmarks.Items.Clear();
            foreach (string line in Settings.Bookmarks)
            {
                lstBookmarks.Items.Add(line);
            }
        }
        /// <summary>
        /// Deletes from Settings at once rather than on Save, then rebuilds the list, which also
        /// drops the selection. Nothing happens while no row is selected.
        /// </summary>
        private void btnDeleteBookmark_Click(object sender, EventArgs e)
        {
            if (lstBookmarks.SelectedItem != null)
            {
                Settings.DeleteBookmark(lstBookmarks.SelectedItem as string);
                initBookmarks();
            }
        }

        /// <summary>
        /// The designer code never assigns components, so it stays null and only the sensor release
        /// does work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            if (disposing && sensor != null)
            {
                sensor.Dispose();
                sensor = null;
            }

            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

		/// <summary>
		/// Besides placement, this sets the ranges the constructor's values must fit (lens size 1
		/// to 1000, sensitivity 1 to 30, double tap time up to 10000, pixels per rotation up to
		/// 1000) and wires the change, click, paint and mouse handlers above.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabLense = new System.Windows.Forms.TabPage();
            this.pnlLenseOptions = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pnlAutoSize = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numPadding = new System.Windows.Forms.NumericUpDown();
            this.numTolerance = new System.Windows.Forms.TrackBar();
            this.rdoLenseOriginal = new System.Windows.Forms.RadioButton();
            this.chkLenseAutoSize = new System.Windows.Forms.CheckBox();
            this.rdoLenseZoom = new System.Windows.Forms.RadioButton();
            this.showLense = new ComicReader.PDAButton();
            this.label10 = new System.Windows.Forms.Label();
            this.chkOffsetLense = new System.Windows.Forms.CheckBox();
            this.chkDraggableLense = new System.Windows.Forms.CheckBox();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlLense = new System.Windows.Forms.Panel();
            this.chkLense = new System.Windows.Forms.CheckBox();
            this.tabControls = new System.Windows.Forms.TabPage();
            this.chkAutoHideControls = new System.Windows.Forms.CheckBox();
            this.chkScrollChangesPage = new System.Windows.Forms.CheckBox();
            this.chkExitFullscreen = new System.Windows.Forms.CheckBox();
            this.chkOnscreenButtons = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chkDragging = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cboAction = new System.Windows.Forms.ComboBox();
            this.cboRight = new System.Windows.Forms.ComboBox();
            this.cboLeft = new System.Windows.Forms.ComboBox();
            this.cboDown = new System.Windows.Forms.ComboBox();
            this.cboUp = new System.Windows.Forms.ComboBox();
            this.cboDoubleClick = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.chkLoadPrompt = new System.Windows.Forms.CheckBox();
            this.chkDisplayFilename = new System.Windows.Forms.CheckBox();
            this.chkDisplayPageNumer = new System.Windows.Forms.CheckBox();
            this.chkAutoRotate = new System.Windows.Forms.CheckBox();
            this.chkLoadNext = new System.Windows.Forms.CheckBox();
            this.rdoLandscape = new System.Windows.Forms.RadioButton();
            this.rdoPortrait = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.chkZip = new System.Windows.Forms.CheckBox();
            this.chkCBZ = new System.Windows.Forms.CheckBox();
            this.chkFullscreen = new System.Windows.Forms.CheckBox();
            this.chkHighQuality = new System.Windows.Forms.CheckBox();
            this.chkManga = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBookmarks = new System.Windows.Forms.TabPage();
            this.lstBookmarks = new System.Windows.Forms.ListBox();
            this.chkAutoUpdateBookmarks = new System.Windows.Forms.CheckBox();
            this.btnDeleteBookmark = new ComicReader.PDAButton();
            this.tabTouchPro = new System.Windows.Forms.TabPage();
            this.pnlTouchPro = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.chkTouchProWheel = new System.Windows.Forms.CheckBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cboHTCLeft = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboHTCRight = new System.Windows.Forms.ComboBox();
            this.lblRight = new System.Windows.Forms.Label();
            this.numPixelsPerRotation = new System.Windows.Forms.NumericUpDown();
            this.lblAction = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numDoubleTapTime = new System.Windows.Forms.NumericUpDown();
            this.cboHTCAction = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chkTouchPro = new System.Windows.Forms.CheckBox();
            this.tabLense.SuspendLayout();
            this.pnlLenseOptions.SuspendLayout();
            this.pnlAutoSize.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.tabControls.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabBookmarks.SuspendLayout();
            this.tabTouchPro.SuspendLayout();
            this.pnlTouchPro.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLense
            // 
            this.tabLense.Controls.Add(this.pnlLenseOptions);
            this.tabLense.Controls.Add(this.pnlContainer);
            this.tabLense.Controls.Add(this.chkLense);
            this.tabLense.Location = new System.Drawing.Point(0, 0);
            this.tabLense.Name = "tabLense";
            this.tabLense.Size = new System.Drawing.Size(472, 542);
            this.tabLense.Text = "Lense";
            // 
            // pnlLenseOptions
            // 
            this.pnlLenseOptions.Controls.Add(this.label8);
            this.pnlLenseOptions.Controls.Add(this.pnlAutoSize);
            this.pnlLenseOptions.Controls.Add(this.rdoLenseOriginal);
            this.pnlLenseOptions.Controls.Add(this.chkLenseAutoSize);
            this.pnlLenseOptions.Controls.Add(this.rdoLenseZoom);
            this.pnlLenseOptions.Controls.Add(this.showLense);
            this.pnlLenseOptions.Controls.Add(this.label10);
            this.pnlLenseOptions.Controls.Add(this.chkOffsetLense);
            this.pnlLenseOptions.Controls.Add(this.chkDraggableLense);
            this.pnlLenseOptions.Controls.Add(this.numHeight);
            this.pnlLenseOptions.Controls.Add(this.label9);
            this.pnlLenseOptions.Controls.Add(this.numWidth);
            this.pnlLenseOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLenseOptions.Location = new System.Drawing.Point(0, 40);
            this.pnlLenseOptions.Name = "pnlLenseOptions";
            this.pnlLenseOptions.Size = new System.Drawing.Size(472, 502);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(211, 40);
            this.label8.Text = "Lense Shows:";
            // 
            // pnlAutoSize
            // 
            this.pnlAutoSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlAutoSize.Controls.Add(this.label21);
            this.pnlAutoSize.Controls.Add(this.label20);
            this.pnlAutoSize.Controls.Add(this.numPadding);
            this.pnlAutoSize.Controls.Add(this.numTolerance);
            this.pnlAutoSize.Location = new System.Drawing.Point(0, 214);
            this.pnlAutoSize.Name = "pnlAutoSize";
            this.pnlAutoSize.Size = new System.Drawing.Size(472, 125);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(5, 65);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(230, 36);
            this.label21.Text = "Padding around text";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(4, 13);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(127, 40);
            this.label20.Text = "Sensitivity";
            // 
            // numPadding
            // 
            this.numPadding.Location = new System.Drawing.Point(258, 64);
            this.numPadding.Name = "numPadding";
            this.numPadding.Size = new System.Drawing.Size(200, 36);
            this.numPadding.TabIndex = 27;
            // 
            // numTolerance
            // 
            this.numTolerance.Location = new System.Drawing.Point(130, -4);
            this.numTolerance.Maximum = 30;
            this.numTolerance.Minimum = 1;
            this.numTolerance.Name = "numTolerance";
            this.numTolerance.Size = new System.Drawing.Size(333, 60);
            this.numTolerance.TabIndex = 25;
            this.numTolerance.Value = 1;
            // 
            // rdoLenseOriginal
            // 
            this.rdoLenseOriginal.Location = new System.Drawing.Point(13, 45);
            this.rdoLenseOriginal.Name = "rdoLenseOriginal";
            this.rdoLenseOriginal.Size = new System.Drawing.Size(222, 40);
            this.rdoLenseOriginal.TabIndex = 8;
            this.rdoLenseOriginal.Text = "Original Image";
            // 
            // chkLenseAutoSize
            // 
            this.chkLenseAutoSize.Location = new System.Drawing.Point(9, 168);
            this.chkLenseAutoSize.Name = "chkLenseAutoSize";
            this.chkLenseAutoSize.Size = new System.Drawing.Size(323, 40);
            this.chkLenseAutoSize.TabIndex = 20;
            this.chkLenseAutoSize.Text = "Autosize Lense";
            this.chkLenseAutoSize.CheckStateChanged += new System.EventHandler(this.chkLenseAutoSize_CheckStateChanged);
            // 
            // rdoLenseZoom
            // 
            this.rdoLenseZoom.Location = new System.Drawing.Point(259, 45);
            this.rdoLenseZoom.Name = "rdoLenseZoom";
            this.rdoLenseZoom.Size = new System.Drawing.Size(211, 40);
            this.rdoLenseZoom.TabIndex = 9;
            this.rdoLenseZoom.Text = "2X Zoom";
            // 
            // showLense
            // 
            this.showLense.Location = new System.Drawing.Point(98, 455);
            this.showLense.Name = "showLense";
            this.showLense.Size = new System.Drawing.Size(295, 40);
            this.showLense.TabIndex = 19;
            this.showLense.Text = "Display Sample Lense";
            this.showLense.Click += new System.EventHandler(this.showLense_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(13, 409);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(211, 40);
            this.label10.Text = "Lense Height:";
            // 
            // chkOffsetLense
            // 
            this.chkOffsetLense.Location = new System.Drawing.Point(8, 85);
            this.chkOffsetLense.Name = "chkOffsetLense";
            this.chkOffsetLense.Size = new System.Drawing.Size(428, 40);
            this.chkOffsetLense.TabIndex = 13;
            this.chkOffsetLense.Text = "Position Lense away from Mouse";
            // 
            // chkDraggableLense
            // 
            this.chkDraggableLense.Location = new System.Drawing.Point(9, 124);
            this.chkDraggableLense.Name = "chkDraggableLense";
            this.chkDraggableLense.Size = new System.Drawing.Size(438, 40);
            this.chkDraggableLense.TabIndex = 14;
            this.chkDraggableLense.Text = "Lense can be moved by dragging";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(236, 413);
            this.numHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(211, 36);
            this.numHeight.TabIndex = 5;
            this.numHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHeight.ValueChanged += new System.EventHandler(this.lenseSize_ValueChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(13, 374);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(211, 40);
            this.label9.Text = "Lense Width:";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(236, 375);
            this.numWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(211, 36);
            this.numWidth.TabIndex = 4;
            this.numWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWidth.ValueChanged += new System.EventHandler(this.lenseSize_ValueChanged);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.Controls.Add(this.pnlLense);
            this.pnlContainer.Location = new System.Drawing.Point(480, 7);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(472, 535);
            this.pnlContainer.Visible = false;
            this.pnlContainer.Click += new System.EventHandler(this.pnlContainer_Click);
            // 
            // pnlLense
            // 
            this.pnlLense.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlLense.Location = new System.Drawing.Point(82, 29);
            this.pnlLense.Name = "pnlLense";
            this.pnlLense.Size = new System.Drawing.Size(293, 200);
            this.pnlLense.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLense_Paint);
            this.pnlLense.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLense_MouseDown);
            // 
            // chkLense
            // 
            this.chkLense.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkLense.Location = new System.Drawing.Point(0, 0);
            this.chkLense.Name = "chkLense";
            this.chkLense.Size = new System.Drawing.Size(472, 40);
            this.chkLense.TabIndex = 0;
            this.chkLense.Text = "Enable Lense";
            this.chkLense.CheckStateChanged += new System.EventHandler(this.chkLense_CheckStateChanged);
            // 
            // tabControls
            // 
            this.tabControls.Controls.Add(this.chkAutoHideControls);
            this.tabControls.Controls.Add(this.chkScrollChangesPage);
            this.tabControls.Controls.Add(this.chkExitFullscreen);
            this.tabControls.Controls.Add(this.chkOnscreenButtons);
            this.tabControls.Controls.Add(this.label11);
            this.tabControls.Controls.Add(this.chkDragging);
            this.tabControls.Controls.Add(this.panel2);
            this.tabControls.Controls.Add(this.panel1);
            this.tabControls.Location = new System.Drawing.Point(0, 0);
            this.tabControls.Name = "tabControls";
            this.tabControls.Size = new System.Drawing.Size(472, 542);
            this.tabControls.Text = "Controls";
            // 
            // chkAutoHideControls
            // 
            this.chkAutoHideControls.Location = new System.Drawing.Point(11, 358);
            this.chkAutoHideControls.Name = "chkAutoHideControls";
            this.chkAutoHideControls.Size = new System.Drawing.Size(436, 40);
            this.chkAutoHideControls.TabIndex = 23;
            this.chkAutoHideControls.Text = "Display Buttons by clicking bottom";
            // 
            // chkScrollChangesPage
            // 
            this.chkScrollChangesPage.Location = new System.Drawing.Point(11, 433);
            this.chkScrollChangesPage.Name = "chkScrollChangesPage";
            this.chkScrollChangesPage.Size = new System.Drawing.Size(404, 40);
            this.chkScrollChangesPage.TabIndex = 19;
            this.chkScrollChangesPage.Text = "Scroll Button can change page";
            // 
            // chkExitFullscreen
            // 
            this.chkExitFullscreen.Location = new System.Drawing.Point(11, 394);
            this.chkExitFullscreen.Name = "chkExitFullscreen";
            this.chkExitFullscreen.Size = new System.Drawing.Size(454, 40);
            this.chkExitFullscreen.TabIndex = 15;
            this.chkExitFullscreen.Text = "Exit Fullscreen by clicking bottom";
            // 
            // chkOnscreenButtons
            // 
            this.chkOnscreenButtons.Location = new System.Drawing.Point(11, 322);
            this.chkOnscreenButtons.Name = "chkOnscreenButtons";
            this.chkOnscreenButtons.Size = new System.Drawing.Size(454, 40);
            this.chkOnscreenButtons.TabIndex = 11;
            this.chkOnscreenButtons.Text = "Always show OnScreen Buttons";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(11, 474);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(462, 62);
            this.label11.Text = "Note: You must bind something to toggle Fullscreen or enable OnScreen Buttons";
            this.label11.Visible = false;
            // 
            // chkDragging
            // 
            this.chkDragging.Location = new System.Drawing.Point(11, 276);
            this.chkDragging.Name = "chkDragging";
            this.chkDragging.Size = new System.Drawing.Size(234, 40);
            this.chkDragging.TabIndex = 8;
            this.chkDragging.Text = "Enable Dragging";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cboAction);
            this.panel2.Controls.Add(this.cboRight);
            this.panel2.Controls.Add(this.cboLeft);
            this.panel2.Controls.Add(this.cboDown);
            this.panel2.Controls.Add(this.cboUp);
            this.panel2.Controls.Add(this.cboDoubleClick);
            this.panel2.Location = new System.Drawing.Point(241, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(224, 264);
            // 
            // cboAction
            // 
            this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cboAction.Location = new System.Drawing.Point(0, 215);
            this.cboAction.Name = "cboAction";
            this.cboAction.Size = new System.Drawing.Size(224, 41);
            this.cboAction.TabIndex = 5;
            // 
            // cboRight
            // 
            this.cboRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cboRight.Location = new System.Drawing.Point(0, 172);
            this.cboRight.Name = "cboRight";
            this.cboRight.Size = new System.Drawing.Size(224, 41);
            this.cboRight.TabIndex = 4;
            // 
            // cboLeft
            // 
            this.cboLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cboLeft.Location = new System.Drawing.Point(0, 129);
            this.cboLeft.Name = "cboLeft";
            this.cboLeft.Size = new System.Drawing.Size(224, 41);
            this.cboLeft.TabIndex = 3;
            // 
            // cboDown
            // 
            this.cboDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cboDown.Location = new System.Drawing.Point(0, 86);
            this.cboDown.Name = "cboDown";
            this.cboDown.Size = new System.Drawing.Size(224, 41);
            this.cboDown.TabIndex = 2;
            // 
            // cboUp
            // 
            this.cboUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cboUp.Location = new System.Drawing.Point(0, 43);
            this.cboUp.Name = "cboUp";
            this.cboUp.Size = new System.Drawing.Size(224, 41);
            this.cboUp.TabIndex = 1;
            // 
            // cboDoubleClick
            // 
            this.cboDoubleClick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cboDoubleClick.Location = new System.Drawing.Point(0, 0);
            this.cboDoubleClick.Name = "cboDoubleClick";
            this.cboDoubleClick.Size = new System.Drawing.Size(224, 41);
            this.cboDoubleClick.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(11, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 264);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 40);
            this.label2.Text = "DoubleClick";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 217);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 40);
            this.label7.Text = "Action";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 40);
            this.label3.Text = "Up";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 174);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 40);
            this.label6.Text = "Right";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 40);
            this.label4.Text = "Down";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(200, 40);
            this.label5.Text = "Left";
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.chkLoadPrompt);
            this.tabGeneral.Controls.Add(this.chkDisplayFilename);
            this.tabGeneral.Controls.Add(this.chkDisplayPageNumer);
            this.tabGeneral.Controls.Add(this.chkAutoRotate);
            this.tabGeneral.Controls.Add(this.chkLoadNext);
            this.tabGeneral.Controls.Add(this.rdoLandscape);
            this.tabGeneral.Controls.Add(this.rdoPortrait);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.chkZip);
            this.tabGeneral.Controls.Add(this.chkCBZ);
            this.tabGeneral.Controls.Add(this.chkFullscreen);
            this.tabGeneral.Controls.Add(this.chkHighQuality);
            this.tabGeneral.Controls.Add(this.chkManga);
            this.tabGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(480, 537);
            this.tabGeneral.Text = "General";
            // 
            // chkLoadPrompt
            // 
            this.chkLoadPrompt.Location = new System.Drawing.Point(0, 396);
            this.chkLoadPrompt.Name = "chkLoadPrompt";
            this.chkLoadPrompt.Size = new System.Drawing.Size(473, 40);
            this.chkLoadPrompt.TabIndex = 16;
            this.chkLoadPrompt.Text = "Prompt before loading next comic";
            // 
            // chkDisplayFilename
            // 
            this.chkDisplayFilename.Location = new System.Drawing.Point(0, 348);
            this.chkDisplayFilename.Name = "chkDisplayFilename";
            this.chkDisplayFilename.Size = new System.Drawing.Size(300, 40);
            this.chkDisplayFilename.TabIndex = 14;
            this.chkDisplayFilename.Text = "Display Filename";
            // 
            // chkDisplayPageNumer
            // 
            this.chkDisplayPageNumer.Location = new System.Drawing.Point(0, 302);
            this.chkDisplayPageNumer.Name = "chkDisplayPageNumer";
            this.chkDisplayPageNumer.Size = new System.Drawing.Size(445, 40);
            this.chkDisplayPageNumer.TabIndex = 13;
            this.chkDisplayPageNumer.Text = "Display Page Number";
            // 
            // chkAutoRotate
            // 
            this.chkAutoRotate.Location = new System.Drawing.Point(1, 210);
            this.chkAutoRotate.Name = "chkAutoRotate";
            this.chkAutoRotate.Size = new System.Drawing.Size(444, 40);
            this.chkAutoRotate.TabIndex = 12;
            this.chkAutoRotate.Text = "Rotate page to best fit in fullscreen";
            // 
            // chkLoadNext
            // 
            this.chkLoadNext.Location = new System.Drawing.Point(1, 256);
            this.chkLoadNext.Name = "chkLoadNext";
            this.chkLoadNext.Size = new System.Drawing.Size(414, 40);
            this.chkLoadNext.TabIndex = 11;
            this.chkLoadNext.Text = "Load next comic after last page";
            // 
            // rdoLandscape
            // 
            this.rdoLandscape.Location = new System.Drawing.Point(245, 165);
            this.rdoLandscape.Name = "rdoLandscape";
            this.rdoLandscape.Size = new System.Drawing.Size(200, 40);
            this.rdoLandscape.TabIndex = 9;
            this.rdoLandscape.Text = "Landscape";
            // 
            // rdoPortrait
            // 
            this.rdoPortrait.Location = new System.Drawing.Point(31, 167);
            this.rdoPortrait.Name = "rdoPortrait";
            this.rdoPortrait.Size = new System.Drawing.Size(200, 40);
            this.rdoPortrait.TabIndex = 8;
            this.rdoPortrait.Text = "Portrait";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(263, 40);
            this.label1.Text = "Fullscreen Orientation:";
            // 
            // chkZip
            // 
            this.chkZip.Location = new System.Drawing.Point(3, 488);
            this.chkZip.Name = "chkZip";
            this.chkZip.Size = new System.Drawing.Size(412, 40);
            this.chkZip.TabIndex = 4;
            this.chkZip.Text = "Associate with Rar and Zip files";
            // 
            // chkCBZ
            // 
            this.chkCBZ.Location = new System.Drawing.Point(2, 442);
            this.chkCBZ.Name = "chkCBZ";
            this.chkCBZ.Size = new System.Drawing.Size(415, 40);
            this.chkCBZ.TabIndex = 3;
            this.chkCBZ.Text = "Associate with CBZ and CBR files";
            // 
            // chkFullscreen
            // 
            this.chkFullscreen.Location = new System.Drawing.Point(1, 92);
            this.chkFullscreen.Name = "chkFullscreen";
            this.chkFullscreen.Size = new System.Drawing.Size(299, 40);
            this.chkFullscreen.TabIndex = 2;
            this.chkFullscreen.Text = "Automatic Fullscreen";
            // 
            // chkHighQuality
            // 
            this.chkHighQuality.Location = new System.Drawing.Point(1, 46);
            this.chkHighQuality.Name = "chkHighQuality";
            this.chkHighQuality.Size = new System.Drawing.Size(200, 40);
            this.chkHighQuality.TabIndex = 1;
            this.chkHighQuality.Text = "High Quality";
            // 
            // chkManga
            // 
            this.chkManga.Location = new System.Drawing.Point(1, 0);
            this.chkManga.Name = "chkManga";
            this.chkManga.Size = new System.Drawing.Size(331, 40);
            this.chkManga.TabIndex = 0;
            this.chkManga.Text = "Start at Top Right";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabControls);
            this.tabControl1.Controls.Add(this.tabLense);
            this.tabControl1.Controls.Add(this.tabBookmarks);
            this.tabControl1.Controls.Add(this.tabTouchPro);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(480, 588);
            this.tabControl1.TabIndex = 0;
            // 
            // tabBookmarks
            // 
            this.tabBookmarks.Controls.Add(this.lstBookmarks);
            this.tabBookmarks.Controls.Add(this.chkAutoUpdateBookmarks);
            this.tabBookmarks.Controls.Add(this.btnDeleteBookmark);
            this.tabBookmarks.Location = new System.Drawing.Point(0, 0);
            this.tabBookmarks.Name = "tabBookmarks";
            this.tabBookmarks.Size = new System.Drawing.Size(472, 542);
            this.tabBookmarks.Text = "Bookmarks";
            // 
            // lstBookmarks
            // 
            this.lstBookmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBookmarks.Location = new System.Drawing.Point(0, 40);
            this.lstBookmarks.Name = "lstBookmarks";
            this.lstBookmarks.Size = new System.Drawing.Size(472, 437);
            this.lstBookmarks.TabIndex = 0;
            // 
            // chkAutoUpdateBookmarks
            // 
            this.chkAutoUpdateBookmarks.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAutoUpdateBookmarks.Location = new System.Drawing.Point(0, 0);
            this.chkAutoUpdateBookmarks.Name = "chkAutoUpdateBookmarks";
            this.chkAutoUpdateBookmarks.Size = new System.Drawing.Size(472, 40);
            this.chkAutoUpdateBookmarks.TabIndex = 2;
            this.chkAutoUpdateBookmarks.Text = "Update Bookmark for next page/comic";
            // 
            // btnDeleteBookmark
            // 
            this.btnDeleteBookmark.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDeleteBookmark.Location = new System.Drawing.Point(0, 502);
            this.btnDeleteBookmark.Name = "btnDeleteBookmark";
            this.btnDeleteBookmark.Size = new System.Drawing.Size(472, 40);
            this.btnDeleteBookmark.TabIndex = 1;
            this.btnDeleteBookmark.Text = "Delete Bookmark";
            this.btnDeleteBookmark.Click += new System.EventHandler(this.btnDeleteBookmark_Click);
            // 
            // tabTouchPro
            // 
            this.tabTouchPro.Controls.Add(this.pnlTouchPro);
            this.tabTouchPro.Controls.Add(this.chkTouchPro);
            this.tabTouchPro.Location = new System.Drawing.Point(0, 0);
            this.tabTouchPro.Name = "tabTouchPro";
            this.tabTouchPro.Size = new System.Drawing.Size(472, 542);
            this.tabTouchPro.Text = "Touch Pro";
            // 
            // pnlTouchPro
            // 
            this.pnlTouchPro.Controls.Add(this.label17);
            this.pnlTouchPro.Controls.Add(this.chkTouchProWheel);
            this.pnlTouchPro.Controls.Add(this.lblLeft);
            this.pnlTouchPro.Controls.Add(this.label12);
            this.pnlTouchPro.Controls.Add(this.label13);
            this.pnlTouchPro.Controls.Add(this.label19);
            this.pnlTouchPro.Controls.Add(this.cboHTCLeft);
            this.pnlTouchPro.Controls.Add(this.label18);
            this.pnlTouchPro.Controls.Add(this.cboHTCRight);
            this.pnlTouchPro.Controls.Add(this.lblRight);
            this.pnlTouchPro.Controls.Add(this.numPixelsPerRotation);
            this.pnlTouchPro.Controls.Add(this.lblAction);
            this.pnlTouchPro.Controls.Add(this.label16);
            this.pnlTouchPro.Controls.Add(this.label14);
            this.pnlTouchPro.Controls.Add(this.numDoubleTapTime);
            this.pnlTouchPro.Controls.Add(this.cboHTCAction);
            this.pnlTouchPro.Controls.Add(this.label15);
            this.pnlTouchPro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTouchPro.Location = new System.Drawing.Point(0, 40);
            this.pnlTouchPro.Name = "pnlTouchPro";
            this.pnlTouchPro.Size = new System.Drawing.Size(472, 502);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(145, 3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(200, 40);
            this.label17.Text = "Capacative Panel";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkTouchProWheel
            // 
            this.chkTouchProWheel.Location = new System.Drawing.Point(2, 292);
            this.chkTouchProWheel.Name = "chkTouchProWheel";
            this.chkTouchProWheel.Size = new System.Drawing.Size(464, 40);
            this.chkTouchProWheel.TabIndex = 18;
            this.chkTouchProWheel.Text = "Enable Wheel";
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(29, 436);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(69, 40);
            this.lblLeft.Text = "Left";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(2, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(258, 35);
            this.label12.Text = "DoubleTap Left Panel";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(2, 96);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(258, 40);
            this.label13.Text = "DoubleTap Right Panel";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(45, 392);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(386, 40);
            this.label19.Text = "Status (highlights when pressed)";
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboHTCLeft
            // 
            this.cboHTCLeft.Location = new System.Drawing.Point(266, 45);
            this.cboHTCLeft.Name = "cboHTCLeft";
            this.cboHTCLeft.Size = new System.Drawing.Size(200, 41);
            this.cboHTCLeft.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(145, 266);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(200, 40);
            this.label18.Text = "Scroll Wheel";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboHTCRight
            // 
            this.cboHTCRight.Location = new System.Drawing.Point(266, 91);
            this.cboHTCRight.Name = "cboHTCRight";
            this.cboHTCRight.Size = new System.Drawing.Size(200, 41);
            this.cboHTCRight.TabIndex = 3;
            // 
            // lblRight
            // 
            this.lblRight.Location = new System.Drawing.Point(373, 436);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(74, 40);
            this.lblRight.Text = "Right";
            // 
            // numPixelsPerRotation
            // 
            this.numPixelsPerRotation.Location = new System.Drawing.Point(267, 346);
            this.numPixelsPerRotation.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPixelsPerRotation.Name = "numPixelsPerRotation";
            this.numPixelsPerRotation.Size = new System.Drawing.Size(200, 36);
            this.numPixelsPerRotation.TabIndex = 13;
            // 
            // lblAction
            // 
            this.lblAction.Location = new System.Drawing.Point(182, 436);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(101, 40);
            this.lblAction.Text = "Action";
            this.lblAction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(5, 346);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(255, 40);
            this.label16.Text = "Pixels Per Rotation";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 141);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(258, 40);
            this.label14.Text = "DoubleTap Action";
            // 
            // numDoubleTapTime
            // 
            this.numDoubleTapTime.Location = new System.Drawing.Point(267, 202);
            this.numDoubleTapTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numDoubleTapTime.Name = "numDoubleTapTime";
            this.numDoubleTapTime.Size = new System.Drawing.Size(200, 36);
            this.numDoubleTapTime.TabIndex = 11;
            // 
            // cboHTCAction
            // 
            this.cboHTCAction.Location = new System.Drawing.Point(267, 138);
            this.cboHTCAction.Name = "cboHTCAction";
            this.cboHTCAction.Size = new System.Drawing.Size(200, 41);
            this.cboHTCAction.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(5, 202);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(255, 40);
            this.label15.Text = "DoubleTap Time (ms)";
            // 
            // chkTouchPro
            // 
            this.chkTouchPro.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkTouchPro.Location = new System.Drawing.Point(0, 0);
            this.chkTouchPro.Name = "chkTouchPro";
            this.chkTouchPro.Size = new System.Drawing.Size(472, 40);
            this.chkTouchPro.TabIndex = 17;
            this.chkTouchPro.Text = "Enable Touch Features";
            this.chkTouchPro.CheckStateChanged += new System.EventHandler(this.chkTouchPro_CheckStateChanged);
            // 
            // Preferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 588);
            this.Controls.Add(this.tabControl1);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "Preferences";
            this.Text = "Preferences";
            this.tabLense.ResumeLayout(false);
            this.pnlLenseOptions.ResumeLayout(false);
            this.pnlAutoSize.ResumeLayout(false);
            this.pnlContainer.ResumeLayout(false);
            this.tabControls.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabBookmarks.ResumeLayout(false);
            this.tabTouchPro.ResumeLayout(false);
            this.pnlTouchPro.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
    }
}
