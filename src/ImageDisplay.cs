/*
 * Shows a comic page in a Windows Forms control, with fit-to-width and zoom scaling, panning by
 * dragging, paging-style scrolling and a magnifying lense over the touch point. Setting PageImage
 * turns the page's Bitmap into an IBitmapImage through the static imaging factory.
 * generateSizedImage then resizes that image into the Sized bitmap, which render draws at the
 * offset held in location after checkLocation clamps it. The mouse handlers share
 * lastMouseLocation, dragging, lenseDrag and displayLense with drawLense. drawLense maps the
 * pointer back into original-page pixels through the ratio of the Sized width to the original
 * width. When the lense or the page text is shown, OnPaint builds the frame in a control-sized
 * back buffer before copying it to the screen.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace ComicReader
{
	/// <summary>
	/// Summary description for ImageDisplay.
	/// </summary>
	public class ImageDisplay : System.Windows.Forms.Control
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by MouseDown when Settings.Dragging is on and the press is not on the lense, and
        /// cleared by MouseUp; while it is set, MouseMove pans the page.
        /// </summary>
        private bool dragging = false;
        /// <summary>
        /// BlockResize clears this so that OnResize stops regenerating the scaled image;
        /// UpdateImage and the PageImage setter set it again.
        /// </summary>
        private bool allowResize = true;
        /// <summary>
        /// Last pointer position in control coordinates: the reference for each pan step, the point
        /// the lense is drawn at, and the anchor kept under the pointer when the scale changes.
        /// </summary>
        private Point lastMouseLocation = new Point();
		/// <summary>
		/// Point where the current press began; MouseUp measures the tap distance from it.
		/// </summary>
		private Point originalMouseLocation = new Point();
        /// <summary>
        /// Pixel size of the current page bitmap; every scale ratio in the class is the Sized width
        /// divided by this width.
        /// </summary>
        private Size size = new Size();
        private bool _fit = true;
		private double dragDistance = 0;
		/// <summary>
		/// Multiplier on the fit width or on the original size; generateSizedImage may rewrite it
		/// when the 1500 px cap applies, and always rounds it to two decimals.
		/// </summary>
		private double zoom = 1;
		private bool displayLense = false;

		/// <summary>
		/// Top-left offset of the Sized image in the control; checkLocation keeps it at or below
		/// zero, except where the image is smaller than the control and is centred.
		/// </summary>
		private Point location = new Point();
		private Brush fontColor = new SolidBrush(Color.Black);
		private Brush backgroundColor = new SolidBrush(Color.White);
		private Pen outlinePen= new Pen(Color.Black, 2.0f);
        /// <summary>
        /// drawLense overwrites both offsets with minus half the lense size before it uses them.
        /// </summary>
        private int offsetX = -150;
        private int offsetY = 150;
		/// <summary>
		/// TickCount at the last press; MouseUp compares the elapsed time with half of
		/// DoubleTapTime to tell a tap from a hold.
		/// </summary>
		private int lastMouseDown = 0;
		private ComicImage original = null; //input image

		/// <summary>
		/// Control-coordinate centre of the magnified content; MouseDown subtracts it from the
		/// press point to get lenseOffset.
		/// </summary>
		private Point lenseCenter = new Point();
		/// <summary>
		/// Screen rectangle of the lense drawn in the last paint; OnPaint resets it to empty, so a
		/// press can only grab a lense that is actually on screen.
		/// </summary>
		private Rectangle lenseArea = new Rectangle();
		private bool lenseDrag = false;
		/// <summary>
		/// Press point minus lenseCenter, clamped to 40% of the lense size; drawLense subtracts it
		/// so the dragged lense keeps the point where it was grabbed.
		/// </summary>
		private Point lenseOffset = new Point();

		/// <summary>
		/// Pixel format used for Sized, the back buffer and both conversions; displayFormatId must
		/// describe the same 32bpp layout to the imaging calls.
		/// </summary>
		public static System.Drawing.Imaging.PixelFormat displayFormat = System.Drawing.Imaging.PixelFormat.Format32bppRgb;
		//my constants
		public static PixelFormatID displayFormatId = PixelFormatID.PixelFormat32bppRGB;

		//factory generation
		private static IImagingFactory factory = new ImagingFactory();

		//buffers
		private Bitmap backBuffer = null;
		/// <summary>
		/// Graphics over backBuffer, recreated together with it whenever the control size changes.
		/// </summary>
		private Graphics bufferGraphics = null;

		public ImageDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            MouseDown += new MouseEventHandler(ImageDisplay_MouseDown);
            MouseMove += new MouseEventHandler(ImageDisplay_MouseMove);
            MouseUp += new MouseEventHandler(ImageDisplay_MouseUp);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        private void ImageDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;

            lastMouseLocation.X = e.X;
            lastMouseLocation.Y = e.Y;

			// Straight-line distance of the press; for example, a press at (10,10) released at
			// (13,14) gives 25, so d is 5.
			int distanceSquared = (originalMouseLocation.X - e.X)*(originalMouseLocation.X - e.X) +
				(originalMouseLocation.Y - e.Y)*(originalMouseLocation.Y - e.Y);
			
			double d = Math.Sqrt(distanceSquared);
			
			// After a lense drag, a quick short tap hides the lense and any other release keeps
			// it. Otherwise the lense stays only after such a tap, or always when
			// Settings.Dragging is off.
			if(this.lenseDrag)
				displayLense = !(d < Settings.DragRange && Environment.TickCount - lastMouseDown < Settings.DoubleTapTime/2);
			else
				displayLense = (d < Settings.DragRange && Environment.TickCount - lastMouseDown < Settings.DoubleTapTime/2) || !Settings.Dragging;

            this.Refresh();
        }

        private void ImageDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            // As on a touch screen, only a pressed pointer moves anything.
            if (e.Button == MouseButtons.None)
                return;
            if (dragging)
            {
				displayLense = true;
                // Pans by the change since the last event; for example, moving from X 100 to 90
                // lowers location.X by 10, so the page follows the pointer. render clamps the
                // result.
                location.X -= lastMouseLocation.X - e.X;
                location.Y -= lastMouseLocation.Y - e.Y;
                lastMouseLocation.X = e.X;
                lastMouseLocation.Y = e.Y;
                this.Refresh();
            }
			else
			{
				// Without a pan, the lense follows the pointer when it is enabled and either drag
				// mode is off or the lense itself is being dragged.
				if(Settings.Lense && (!Settings.Dragging || this.lenseDrag))
				{
					displayLense = true;
					lastMouseLocation.X = e.X;
					lastMouseLocation.Y = e.Y;
					this.Refresh();
				}
			}
        }

        private void ImageDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            originalMouseLocation.X = e.X;
            originalMouseLocation.Y = e.Y;
            lastMouseLocation.X = e.X;
            lastMouseLocation.Y = e.Y;

			lenseDrag = false;

			// A press inside the visible lense with DraggableLense on grabs the lense instead of
			// panning the page.
			if (Settings.DraggableLense && this.lenseArea.Contains(this.lastMouseLocation))
			{
				lenseDrag = true;
				lenseOffset.X = this.lastMouseLocation.X - this.lenseCenter.X;
				lenseOffset.Y = this.lastMouseLocation.Y - this.lenseCenter.Y;

				// For example, a LenseWidth of 200 keeps the horizontal grab offset within
				// -80..80.
				lenseOffset.X = Math.Max(lenseOffset.X, -Settings.LenseWidth*4/10);
				lenseOffset.X = Math.Min(lenseOffset.X, (int)Settings.LenseWidth*4/10);

				lenseOffset.Y = Math.Max(lenseOffset.Y, -Settings.LenseHeight*4/10);
				lenseOffset.Y = Math.Min(lenseOffset.Y, (int)Settings.LenseHeight*4/10);
			}
			else if (Settings.Dragging)
			{
				dragging = true;
			}
			// Read by MouseUp for the tap test.
			lastMouseDown = System.Environment.TickCount;
			displayLense = true;
			this.Refresh();
        }

		/// <summary>
		/// Every key reaches KeyDown and KeyUp, as on the phone; the arrow keys don't move the
		/// focus away.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return true;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

            // Only Fit mode depends on the control width, so only Fit mode regenerates on a
            // resize.
            if (allowResize && Fit)
            {
                generateSizedImage();
            }
		}

        /// <summary>
        /// Stops resizes from regenerating the image until UpdateImage or a new PageImage, and
        /// hides the lense.
        /// </summary>
        public void BlockResize()
        {
            allowResize = false;
			this.displayLense = false;
        }

        /// <summary>
        /// Re-enables resizing, hides the lense, regenerates in Fit mode and repaints.
        /// </summary>
        public void UpdateImage()
        {
            allowResize = true;
			this.displayLense = false;
            originalMouseLocation.X = -100;
            originalMouseLocation.Y = -100;

            if (Fit)
            {
                generateSizedImage();
            }

            this.Refresh();
        }

		public void ClearLense()
		{
			this.displayLense = false;
			this.Refresh();
		}

        /// <summary>
        /// Takes ownership of the page: the previous ComicImage is disposed and any cached Sized of
        /// the new one is dropped. A null value leaves the control empty, and render then shows its
        /// message.
        /// </summary>
        public ComicImage PageImage
        {
            set
            {
                if (original != null)
                {
                    original.Dispose();
                    original = null;
                }

                original = value;

                if (original == null)
                {
                    return;
                }

                if (original.Sized != null)
                {
					original.Sized.Dispose();
					original.Sized = null;
                }

				this.displayLense = false;

				// size must be set before generateSizedImage, because both scale ratios divide by
				// it.
				size = new Size(value.Bitmap.Width, value.Bitmap.Height);

                original.IBitmapImage = BitmapToIBitmapImage(value.Bitmap);

                allowResize = true;

                // false avoids a paint before gotoStartPoint has placed the image; gotoStartPoint
                // repaints once.
                this.generateSizedImage(false);
                gotoStartPoint();
            }
        }

        public bool Fit
        {
            get
            {
                return _fit;
            }
            set
            {
                // Setting Fit resets zoom to 1 and regenerates, even when the value is unchanged.
                _fit = value;
                zoom = 1;
                this.generateSizedImage();
            }
        }

		public double Zoom
		{
			get
			{
				return zoom;
			}
			set
			{
				// Regenerates only on a change; generateSizedImage may store a capped or rounded
				// value, so the getter can differ from what was set.
				if (zoom != value)
				{
					zoom = value;

					this.generateSizedImage();
				}
			}
		}

        /// <summary>
        /// Copies an imaging image into a new GDI+ Bitmap of the same size. The source is locked
        /// read-only, the destination write-only, and the pixels pass through a managed array.
        /// </summary>
        public static Bitmap IBitmapImageToBitmap(IBitmapImage ibitmap)
        {
            Size size;
            ibitmap.GetSize(out size);

			IBitmapData realData;
            Rectangle r = new Rectangle(0, 0, size.Width, size.Height);
            ibitmap.LockBits(ref r, (uint)ImageLockMode.ReadOnly, displayFormatId, out realData);

            Bitmap dest = new Bitmap(size.Width, size.Height, displayFormat);
            BitmapData bmpData = dest.LockBits(new Rectangle(0, 0, size.Width, size.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, displayFormat);
            // The single block copy of Stride*Height bytes treats both locked buffers as having
            // the same row layout; both are locked in the 32bpp display format.
            byte[] imageBytes = new byte[realData.Stride * realData.Height];
            Marshal.Copy(realData.Scan0, imageBytes, 0, imageBytes.Length);

            Marshal.Copy(imageBytes, 0, bmpData.Scan0, imageBytes.Length);
            ibitmap.UnlockBits(ref realData);
            dest.UnlockBits(bmpData);


            return dest;
        }

		public static IBitmapImage BitmapToIBitmapImage(Bitmap bitmap)
		{
			// Locks the whole bitmap in displayFormat and wraps the locked buffer as an imaging
			// image; when the formats already match, no copy is made here.
			BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, displayFormat);
			IBitmapImage source = BitmapDatatoIBitmapImage(bmpData);
			// A bitmap locked in another format than its own gets a buffer that the unlock frees,
			// so the native image over it is copied at the same size first.
			if (bitmap.PixelFormat != displayFormat)
			{
				IBitmapImage locked = source;
				((IBasicBitmapOps)locked).Resize((uint)bitmap.Width, (uint)bitmap.Height, displayFormatId, InterpolationHint.InterpolationHintBilinear, out source);
				// The wrapper over the locked buffer is released once the copy exists.
				ImagingFactory.Release(locked);
			}
			bitmap.UnlockBits(bmpData);

			return source;
		}

        /// <summary>
        /// Describes a locked GDI+ buffer to the factory with its size, stride and Scan0, always
        /// labelled displayFormatId, so the caller must lock in displayFormat.
        /// </summary>
        public static IBitmapImage BitmapDatatoIBitmapImage(BitmapData realData)
        {
            IBitmapData data = new IBitmapData();

            data.Height = (uint)realData.Height;
            data.PixelFormat = displayFormatId;
            data.Scan0 = realData.Scan0;
            data.Stride = realData.Stride;
            data.Width = (uint)realData.Width;

            IBitmapImage source = null;
            factory.CreateBitmapFromBuffer(ref data, out source);

			return source;
        }

        public void ZoomIn()
        { 
            // No upper limit here; generateSizedImage caps the longest side at 1500 px and writes
            // back the zoom that matches.
            zoom = zoom + 0.2;
			generateSizedImage();
        }
        public void ZoomOut()
        {
            // From 1.0, steps give 0.8, 0.6, 0.4 and 0.2; the next step, to about 0, is refused
            // because it is not above 0.025.
            if (zoom - 0.2 > 0.025)
            {
                zoom = zoom - 0.2;
				this.generateSizedImage();
            }
        }

        private void regenerate()
        {
            if (original != null && original.Sized != null)
            {
				original.Sized.Dispose();
				original.Sized = null;
            }
            generateSizedImage();
        }

        private void generateSizedImage()
        {
            generateSizedImage(true);
        }

        private void generateSizedImage(bool refresh)
        {
			// Without a source image there is nothing to scale, and location and zoom stay as they
			// are.
			if (original == null || (original.IImage == null && original.Bitmap == null)) return;

			bool doMouseUpdate = false;
			// Pointer position in Sized-image pixels; it is divided by the old scale so that the
			// same page point can be put back under the pointer after the resize.
			double mouseTrackX = (-location.X + lastMouseLocation.X);
			double mouseTrackY = (-location.Y + lastMouseLocation.Y);


			//normalise (first so we can change back)
			if (original.Sized != null)
			{
				// For example, a Sized width of 480 over an original 1600 gives 0.3, so a pointer
				// 120 px into the image is original X 400.
				double scale = (double)original.Sized.Width / size.Width;

				mouseTrackX = mouseTrackX / scale;
				mouseTrackY = mouseTrackY / scale;
				doMouseUpdate = true;
			}


			//size to generate
			double w;
			double h;
            // For example, a control 480 wide and a 1600x2400 page give 480x720 in Fit mode and
            // 1600x2400 otherwise, before zoom.
            if (Fit == true)
            {
				w = this.Width;
				h = (w * size.Height / size.Width);
			}
			else
			{
				w = size.Width;
				h = size.Height;
			}
			w *= zoom;
			h *= zoom;

			// Cap: with Fit, width 480, page 1600x2400 and zoom 4, the size is 1920x2880. h is
			// capped to 1500, so w becomes 1000 and zoom 1000/480 is rounded to 2.08.
			if (w > h && w > 1500)
			{
				w = Math.Min(1500, w);
				h = (w * size.Height / size.Width);
				if (Fit == true)
				{
					zoom = w / this.Width;
				}
				else
				{
					zoom = w / size.Width;
				}
			}
			else if (h > 1500)
			{
				h = Math.Min(h, 1500);
				w = (h * size.Width / size.Height);
				if (Fit == true)
				{
					zoom = w / this.Width;
				}
				else
				{
					zoom = h / size.Height;
				}
			}

			zoom = Math.Round(zoom, 2);

			// This raises only the stored zoom; w and h keep their capped values.
			if (h == 1500 || w == 1500)
			{
				if (zoom < 1) zoom = 1;
			}

			//no resize if the image is already that size.
			if (original.Sized != null && (int)w == original.Sized.Width)
			{
				// This exit also skips the pointer re-anchoring and the refresh.
				return;
			}

			int tmpTime = Environment.TickCount;

			// HighQuality picks averaging over bilinear for the resize.
			IBitmapImage imageLow = null;

			InterpolationHint hint = Settings.HighQuality ? InterpolationHint.InterpolationHintAveraging : InterpolationHint.InterpolationHintBilinear;
			((IBasicBitmapOps)original.IBitmapImage).Resize((uint)w, (uint)h, displayFormatId, hint, out imageLow);

			original.Sized = IBitmapImageToBitmap(imageLow);

			ImagingFactory.Release(imageLow);

			// Maps the saved page point through the new scale and sets location so that it sits
			// under lastMouseLocation again. For example, 400 at the new scale 0.6 is 240, so
			// location.X becomes -(240-120) = -120.
			if (doMouseUpdate == true)
			{
				double scale = (double)original.Sized.Width / size.Width;

				mouseTrackX = mouseTrackX * scale;
				mouseTrackY = mouseTrackY * scale;

				mouseTrackX -= lastMouseLocation.X;
				mouseTrackY -= lastMouseLocation.Y;

				location.X = (int)-mouseTrackX;
				location.Y = (int)-mouseTrackY;
			}

			tmpTime = Environment.TickCount - tmpTime;
			// Reports the resize time on the console.
			Console.WriteLine("Generated in " + tmpTime + "ms");

			if(refresh)
				this.Refresh();
		}

		public void Scroll(double percent)
		{
			// Positive percent moves the page down, showing higher content. The repaint comes from
			// ClearLense.
			location.Y += (int)(percent*Settings.PixelsPerRotation);
			this.ClearLense();
		}

        /// <summary>
        /// Refresh paints at once, and render's checkLocation clamps location during that paint, so
        /// the comparison tells whether there was room to scroll; at the bottom edge it returns
        /// false.
        /// </summary>
        public bool ScrollDown()
        {
            int yBefore = location.Y;
			location.Y -= (int)(this.Height * 0.8);

			this.Refresh();
            return !(location.Y == yBefore);
        }

        /// <summary>
        /// Same as ScrollDown, upward; at the top edge the clamp undoes the move and false is
        /// returned.
        /// </summary>
        public bool ScrollUp()
        {
            int yBefore = location.Y;
            location.Y += (int)(this.Height * 0.8);

            this.Refresh();
            return !(location.Y == yBefore);
        }

        /// <summary>
        /// Moves the view toward the left edge by 80% of the width; it returns false when already
        /// there.
        /// </summary>
        public bool ScrollLeft()
        {
            int xBefore = location.X;
			location.X += (int)(this.Width * 0.8);

            this.Refresh();
            return !(location.X == xBefore);
        }

        /// <summary>
        /// Moves the view toward the right edge by 80% of the width; it returns false when already
        /// there.
        /// </summary>
        public bool ScrollRight()
        {
            int xBefore = location.X;
			location.X -= (int)(this.Width * 0.8);

            this.Refresh();
            return !(location.X == xBefore);
        }

		/// <summary>
		/// Shows the top of the page, at the left edge, or at the right edge in Manga mode; this
		/// needs Sized to exist.
		/// </summary>
		private void gotoStartPoint()
		{
			location.Y = 0;
			if (Settings.Manga)
			{
				// For example, a control 480 wide and a Sized width of 1000 give -520, which
				// aligns the right edges.
				location.X = this.Width-original.Sized.Width;
			}
			else
			{
				location.X = 0;
			}

            this.Refresh();
		}

		private void checkLocation()
		{
			if (original == null || original.Sized == null) return;

			// Keeps the page covering the control: X stays between Width-SizedWidth and 0. A
			// narrower image is centred instead; for example, 480 over 400 gives 40.
			location.X = Math.Max(location.X, (this.Width-original.Sized.Width));
			location.X = Math.Min(location.X, 0);
			if (this.Width > original.Sized.Width)
			{
				location.X = (this.Width - original.Sized.Width)/2;
			}

			location.Y = Math.Max(location.Y, (this.Height-original.Sized.Height));
			location.Y = Math.Min(location.Y, 0);
			if (this.Height > original.Sized.Height)
			{
				location.Y = (this.Height - original.Sized.Height)/2;
			}
		}

		/// <summary>
		/// Erasing is skipped; render fills the margins itself and the image covers the rest.
		/// </summary>
		protected override void  OnPaintBackground(PaintEventArgs e)
		{
			//suppress default
		}

		protected override void  OnPaint(PaintEventArgs pe)
		{
			//create buffer
			if (backBuffer == null || backBuffer.Width != this.Width || backBuffer.Height != this.Height)
			{
				// The old buffer and its Graphics are disposed before the new pair is made at the
				// current size.
				if (backBuffer != null)
				{
					backBuffer.Dispose();
					bufferGraphics.Dispose();
				}
				backBuffer = new Bitmap(this.Width, this.Height, displayFormat);
				bufferGraphics = Graphics.FromImage(backBuffer);
			}

			// drawLense sets this again only when it draws a lense.
			this.lenseArea = new Rectangle();

			if (this.isLenseDisplaying() || this.isTextDisplaying())
			{
				//waste: need to clear background for these two :-/
				//stop flicker by these two drawing directly to the buffer
				render(this.bufferGraphics);
				this.drawLense(this.bufferGraphics);
				this.drawFileInfo(this.bufferGraphics);
				// The finished frame is copied to the screen in one draw.
				pe.Graphics.DrawImage(this.backBuffer, 0, 0);
			}
			else render(pe.Graphics);
		}

		private void drawFileInfo(Graphics graphics)
		{
			if (Comic.Current == null) return;

			String fileInfo = "";


			// The text is drawn at the top-right of the control: far horizontal alignment, near
			// vertical alignment.
			if (Settings.DisplayPageNumer && Settings.DisplayFilename)
				fileInfo = String.Format("{0} {1}/{2}", Comic.Current.ComicName, Comic.Current.PageNumber, Comic.Current.PageCount);
			else if (Settings.DisplayPageNumer)
				fileInfo = String.Format("{0}/{1}", Comic.Current.PageNumber, Comic.Current.PageCount);
			else if (Settings.DisplayFilename)
				fileInfo = Comic.Current.ComicName;

			if (fileInfo != "")
			{
				Rectangle rectWhole = new Rectangle(0, 0, this.Width, this.Height);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Far;
				stringFormat.LineAlignment = StringAlignment.Near;
				graphics.DrawString(fileInfo, this.Font, this.fontColor, rectWhole, stringFormat);
			}
		}

		/// <summary>
		/// Draws the visible part of Sized with the background in the uncovered margins; callers
		/// use it both for the back buffer and for direct painting.
		/// </summary>
		public void render(Graphics graphics)
		{
			int tmpTime = Environment.TickCount;
			// With no scaled image, the whole control is filled and a centred message is drawn.
			if (original == null || original.Sized == null)
			{
				//fill in backgoround if empty.
				graphics.FillRectangle(backgroundColor, new Rectangle(0, 0, this.Width, this.Height));
				
				//blank image
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				graphics.DrawString("Unable to display image", this.Font, this.fontColor, new RectangleF(0, 0, this.Width, this.Height), sf);
				return;
			}

			// The side bands are half the spare space each, matching the centring done by
			// checkLocation.
			if (this.Width > original.Sized.Width)
			{
				int margin = (this.Width - original.Sized.Width)/2;
				graphics.FillRectangle(backgroundColor, new Rectangle(0, 0, margin, this.Height));
				graphics.FillRectangle(backgroundColor, new Rectangle(this.Width-margin, 0, margin, this.Height));
			}
			if (this.Height > original.Sized.Height)
			{
				int margin = (this.Height - original.Sized.Height)/2;
				graphics.FillRectangle(backgroundColor, new Rectangle(0, 0, this.Width, margin));
				graphics.FillRectangle(backgroundColor, new Rectangle(0, this.Height-margin, this.Width, margin));
			}

			// Clamping before drawing keeps the source window inside Sized.
			checkLocation();

			
			// Draws the control-sized window of Sized that starts at (-location.X, -location.Y) at
			// the control origin.
			graphics.DrawImage(original.Sized, 0, 0, new Rectangle(-location.X, -location.Y, this.Width, this.Height), GraphicsUnit.Pixel);
		}

		/// <summary>
		/// The lense shows only with a page bitmap, in Fit mode or when the lense does not use
		/// original size, when no page pan is in progress unless the lense is being dragged, and
		/// when displayLense and Settings.Lense are set.
		/// </summary>
		private bool isLenseDisplaying()
		{
			if (original != null && original.Bitmap != null)
				if (this.Fit || !Settings.LenseUsesOriginalSize)
					if ((lenseDrag || !dragging) && displayLense)
						return Settings.Lense;
			return false;
		}

		private bool isTextDisplaying()
		{
			return Settings.DisplayFilename || Settings.DisplayPageNumer;
		}

		/// <summary>
		/// Draws the magnifier. It turns the pointer into original-page coordinates and picks a
		/// source rectangle, either a detected text box or an area around the pointer. It also
		/// picks a screen rectangle for the lense, clamps both, records lenseCenter for the next
		/// press, and then draws the original pixels into the lense.
		/// </summary>
		public void drawLense(Graphics graphics)
		{
			int tmpTime = Environment.TickCount;

			if (isLenseDisplaying())
			{
				double w, h;

				double mouseTrackX = (-location.X + lastMouseLocation.X);
				double mouseTrackY = (-location.Y + lastMouseLocation.Y);

				int mouseX = lastMouseLocation.X;
				int mouseY = lastMouseLocation.Y;

				// A dragged lense keeps the grab point chosen at MouseDown.
				if (lenseDrag)
				{
					mouseX -= lenseOffset.X;
					mouseY -= lenseOffset.Y;
					mouseTrackX -= lenseOffset.X;
					mouseTrackY -= lenseOffset.Y;
				}

				// scale is the displayed-to-original ratio; for example 480 displayed over 1600
				// original gives 0.3, so a touch 120 px into the image is original X 400.
				double scale = (double)original.Sized.Width / size.Width;

				// Original-page coordinates of the pointer.
				double realX = mouseTrackX / scale;
				double realY = mouseTrackY / scale;

				bool isTextSelected = false;
				Rectangle rect = new Rectangle();

				// Auto-size looks for text around the touched page point. In scaled mode the
				// search area is half the screen in original pixels; for example, width 480 at
				// scale 0.3 gives 800.
				if (Settings.Dragging && Settings.LenseAutoSize && !this.lenseDrag)
				{
					Size searchSize = new Size(this.Width, this.Height);
					if (!Settings.LenseUsesOriginalSize)
					{
						searchSize.Width = (int)(this.Width / (scale * 2));
						searchSize.Height = (int)(this.Height / (scale * 2));
					}
					rect = TextDetection.DetectText(original.Bitmap, new Point((int)realX, (int)realY), Settings.Sensitivity, searchSize);
				}

				// An empty rectangle means no text was found.
				isTextSelected = rect.Width > 0 && rect.Height > 0;

				//Size of Lense
				double fractionalWidth = (double)this.Width / Settings.LenseWidth;
				// Dividing and multiplying back gives LenseWidth and LenseHeight up to truncation;
				// for example, 480/(480/200) is 200.
				double fractionalHeight = (double)this.Height / Settings.LenseHeight;
            
				int lenseWidth = (int)(this.Width / fractionalWidth);
				int lenseHeight = (int)(this.Height / fractionalHeight);

				// For text, the padded box is the source. In scaled mode the lense is twice the
				// displayed box; for example, a box 100 wide at scale 0.3 displays at 30, so the
				// lense is 60 and is shifted left by 15 to centre it.
				if (isTextSelected)
				{
					//Lense size
					rect.Inflate(Settings.Padding, Settings.Padding);
					// w and h are taken before rect is resized, so the source stays the padded
					// text box in original pixels.
					int boxWidth = rect.Width;
					int boxHeight = rect.Height;

					w = rect.Width;
					h = rect.Height;



					if (!Settings.LenseUsesOriginalSize)
					{
						boxWidth = (int)(rect.Width * scale * 2);
						boxHeight = (int)(rect.Height * scale * 2);

						mouseX = (int)(rect.X * scale) + location.X - boxWidth/4;
						mouseY = (int)(rect.Y * scale) + location.Y - boxHeight/4;
					}
					else
					{
						mouseX = (int)(rect.X * scale + location.X - (boxWidth * scale / 2.0) + (boxWidth * scale / 4.0));
						mouseY = (int)(rect.Y * scale + location.Y - (boxHeight * scale / 2.0) + (boxHeight * scale / 4.0));
					}

					rect.Width = boxWidth;
					rect.Height = boxHeight;

					//recalculate fraction
					fractionalWidth = (double)this.Width / rect.Width;
					fractionalHeight = (double)this.Height / rect.Height;

					lenseWidth = (int)(this.Width / fractionalWidth);
					lenseHeight = (int)(this.Height / fractionalHeight);

					//whole screen
					realX = rect.X;
					// The text box itself is the source, so the pointer-centring steps below are
					// skipped.
					realY = rect.Y;
				}
				else
				{
					// Without text the lense is centred on the pointer.
					lenseCenter.X = mouseX;
					lenseCenter.Y = mouseY;

					if (this.Fit == false)
					{
						w = this.Width;
						h = this.Height;
					}
					else
					{
						w = size.Width;
						h = size.Height;
					}
					// The source covers the lense at twice the display scale; for example, a 200
					// px lense at scale 0.3 shows about 333 original pixels.
					w = lenseWidth / (scale * 2.0);
					h = lenseHeight / (scale * 2.0);
				}

				// At original size one page pixel fills one lense pixel.
				if (Settings.LenseUsesOriginalSize)
				{
					h = lenseHeight;
					w = lenseWidth;
				}

				// Centres the source on the touched point, shifted by the configured click
				// offsets.
				if (!isTextSelected)
				{
                    realX -= w / 2.0;
                    realY -= h / 2.0;

					realX -= Settings.ClickOffsetX;
					realY -= Settings.ClickOffsetY;
				}

				// Keeps the source inside the page; for example, a page 1600 wide with w 333
				// limits realX to 0..1267.
				realX = Math.Max(realX, 0);
				realX = Math.Min(size.Width-w, realX);
				realY = Math.Max(realY, 0);
				realY = Math.Min(size.Height-h, realY);


				//make the cursor at the center of the lense
				if (!isTextSelected)
				{
					// Centres the lense on the pointer.
					mouseX -= lenseWidth / 2;
					mouseY -= lenseHeight / 2;
				}

				offsetY = -(int)(lenseHeight/2.0);
				offsetX = -(int)(lenseWidth/2.0);

				// Moves the lense above the finger, by half its height and 10% of the control
				// height. When that would pass the top, it is placed below instead. For example,
				// with a 200 px lense and a 640 px control, pointer Y 400 gives 136, and pointer Y
				// 150 gives 214.
				if (!lenseDrag && Settings.OffsetLense)
				{
					if (mouseY + offsetY >= 0)
					{
						mouseY += offsetY;
						mouseX += offsetX;
						mouseY -= (int) (this.Height * 0.1);
					}
					else
					{
						//Get mouse back to staring point, then offset it up as planned.
						if (mouseY < 0)
						{
							mouseY -= offsetY;
						}
						else 
						{
							mouseY -= offsetY;
						}

						mouseY += (int) (this.Height * 0.1);

						mouseX += offsetX;		//x offset can remain constant
					}
				}

				// Keeps the whole lense inside the control.
				mouseX = Math.Max(mouseX, 0);
				mouseX = Math.Min(this.Width - lenseWidth, mouseX);

				mouseY = Math.Max(mouseY, 0);
				mouseY = Math.Min(this.Height - lenseHeight, mouseY);

				//Bounds of the original image, on display
				Rectangle sourceRect = new Rectangle((int)realX, (int)realY, (int)w, (int)h);

				//(The area to occupy on the screen, and the portion of the displayed image to use)
				lenseArea = new Rectangle(mouseX, mouseY, lenseWidth, lenseHeight);

				//center in unzoomed
				lenseCenter.X = sourceRect.X + sourceRect.Width/2;
				lenseCenter.Y = sourceRect.Y + sourceRect.Height/2;

				//center to zoom
				lenseCenter.X = (int)Math.Ceiling(lenseCenter.X * scale) + location.X;
				// Converts the source centre back to control coordinates, giving where the
				// magnified content sits on the displayed page; MouseDown measures lenseOffset
				// from it.
				lenseCenter.Y = (int)Math.Ceiling(lenseCenter.Y * scale) + location.Y;

				//draw the lense
				graphics.DrawRectangle(outlinePen, lenseArea);
				// The plain path lets GDI+ scale the source rectangle straight into the lense.
				if (Settings.LenseUsesOriginalSize || !Settings.HighQuality)
				{
					graphics.DrawImage(original.Bitmap, lenseArea, sourceRect, GraphicsUnit.Pixel);
				}
				else
				{
					// High-quality path: the source is cropped into a temporary bitmap by drawing
					// the page at a negative offset, resized to the lense size by the imaging
					// library, converted back and drawn at the lense corner. Each temporary object
					// is released.
					IBitmapImage imageLow = null;
					InterpolationHint hint = InterpolationHint.InterpolationHintBilinear;

					//Occupy the image
					Bitmap tmpImage = new Bitmap(sourceRect.Width, sourceRect.Height, displayFormat);
					Graphics gTmp = Graphics.FromImage(tmpImage);
					gTmp.DrawImage(original.Bitmap, -sourceRect.X, -sourceRect.Y);
					gTmp.Dispose();

                    IBitmapImage sourceTmpImage = BitmapToIBitmapImage(tmpImage);

                    ((IBasicBitmapOps)sourceTmpImage).Resize((uint)lenseWidth, (uint)lenseHeight, displayFormatId, hint, out imageLow);
				
					Bitmap lenseImage = IBitmapImageToBitmap(imageLow);
					ImagingFactory.Release(imageLow);

                    tmpImage.Dispose();

					tmpImage = null;
					imageLow = null;
					ImagingFactory.Release(sourceTmpImage);

					graphics.DrawImage(lenseImage, mouseX, mouseY);
			
					lenseImage.Dispose();
					lenseImage = null;
				}
                // Prints the elapsed milliseconds for the lense.
                Console.WriteLine(Environment.TickCount-tmpTime);
			}
		}
	}
}
