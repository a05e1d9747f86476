/*
 * Renders a media-menu skin as image files: full-screen backgrounds, rounded text buttons in
 * normal and selected states, and round media-control icons, each written as a PNG or JPEG into
 * per-screen folders. button1_Click drives the whole run, calling one generator per asset and
 * saving the result at once. Each generator makes a new Bitmap, draws into it with GDI+ and
 * returns it. The text buttons all go through DrawRoundRect, by way of DrawButton or
 * DrawSmallButton. Backgrounds are built in two passes: an overlay is drawn on a transparent
 * bitmap, then blended at reduced alpha over a stretched photo.
 */
using System;
using System.Drawing; 
using System.Drawing.Text; 
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections; 
using System.Windows.Forms;

namespace ScreenGenerator
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		
		
		/// <summary>
		/// Pixel size of every full-screen background and of the preview box; the background
		/// generators depend on it when they copy the overlay one-to-one onto the stretched photo.
		/// </summary>
		const int	HORIZONTAL_SIZE = 720;
        /// <summary>
        /// Height that goes with HORIZONTAL_SIZE; the overlay and the photo canvas are both built
        /// at this size so the final DrawImage maps pixels one-to-one.
        /// </summary>
        const int	VERTICAL_SIZE = 480;
        /// <summary>
        /// Bitmap width for standard text buttons from generateButton; the 120-pixel frame drawn at
        /// x=4 needs 124 of these 130 pixels, which leaves margin for the pen.
        /// </summary>
        const int	BUTTON_HORIZONTAL_SIZE = 130;
        /// <summary>
        /// Bitmap height shared by standard and large buttons and by the button preview box; the
        /// frames drawn inside use at most 5+33 pixels of it plus half the pen width.
        /// </summary>
        const int	BUTTON_VERTICAL_SIZE = 45;
		///////////////////////////////////////////////////////////////////
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Its Click handler, button1_Click, runs the whole generation and saving in one go on the
		/// UI thread.
		/// </summary>
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Preview for generated buttons; button1_Click overwrites its Image several times, so it
		/// ends up showing the last image assigned there.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// InitializeComponent must run before any handler that reaches pictureBox1, pictureBox2 or
		/// button1, because it creates those controls.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases managed components; finalizer calls
			// (disposing false) skip them and go straight to the base class.
			if( disposing )
			{
				// components stays null unless the designer adds non-visual components, so the
				// check keeps a null dereference out of Dispose.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call always runs, whichever way disposing is set, so the form's window
			// handle and child controls are released either way.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button1 = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(16, 64);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(HORIZONTAL_SIZE, VERTICAL_SIZE);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 16);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.SystemColors.WindowFrame;
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox2.Location = new System.Drawing.Point(152, 8);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(136, BUTTON_VERTICAL_SIZE);
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(752, 563);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pictureBox1);
			this.Name = "Form1";
			this.Text = "Form1";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The message loop runs on a new ButtonGeneratorForm, not on Form1, and
			// Application.Run returns only when that form closes.
			Application.Run(new ButtonGeneratorForm()); 

		}

		/// <summary>
		/// Hooked to pictureBox1.Click in InitializeComponent; the body is empty, so clicking the
		/// preview has no effect.
		/// </summary>
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		
		}


		/// <summary>
		/// Builds one closed path of four edges and four quarter-circle corners inside the box
		/// X..X+width, Y..Y+height, strokes it with p and, if a brush is given, fills it. For
		/// example, X=150, Y=20, width=520, height=435, radius=7 puts the top-right corner arc in
		/// the square 656..670 by 20..34 and the outer edges at x 150 and 670, y 20 and 455.
		/// </summary>
		private void DrawRoundRect(System.Drawing.Graphics g, Pen p, Brush brush, float X, float Y, float width, float height, float radius)
		{
			// GraphicsPath joins each added line or arc to the previous end point with a straight
			// segment, so the pieces form one continuous outline even where their end points do
			// not meet exactly.
			GraphicsPath gp = new GraphicsPath();
            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            // Angles are in degrees, measured clockwise from the positive x axis in screen
            // coordinates; starting at 270 and sweeping 90 draws the top-right corner, from the
            // top edge down to the right edge.
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            // Starting at 0 and sweeping 90 gives the bottom-right corner; the later arcs start at
            // 90 and 180 for bottom-left and top-left, so the outline runs clockwise.
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            // Closing the figure joins the last arc back to the first line, so both the stroke and
            // the fill treat the shape as closed.
            gp.CloseFigure();
            // The outline is drawn before the fill. With the default centered pen, the fill then
            // covers the inner half of the stroke, so a 6-pixel pen shows about 3 pixels outside
            // the filled area.
            g.DrawPath(p, gp);

            // A null brush gives an outline-only frame; every caller in this file passes a brush,
            // so the shapes are always filled.
            if (brush != null) g.FillPath(brush, gp);
            // The path is disposed here, but the pen and brush stay with the caller, who created
            // them.
            gp.Dispose();
		}

        /// <summary>
        /// Produces the shared library backdrop: a black rounded panel and a logo, blended at 60%
        /// opacity over a stretched photo. generateSpecificLibraryBackground then adds a title on
        /// top.
        /// </summary>
        private System.Drawing.Image generateLibraryBackground()
        {
            // A new Bitmap is 32-bit ARGB and starts fully transparent, so only what is drawn on
            // this overlay shows up after compositing.
            Image image = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics g = Graphics.FromImage(image);

            // Antialiasing smooths the panel's curved corners; with it, edge pixels get partial
            // alpha and blend softly into the photo later.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            
            // The panel spans x 150..670 and y 20..455 (150+520, 20+435), leaving a left column
            // free for buttons and a bottom strip for the logo.
            DrawRoundRect(g, new Pen(Color.LightGray,6), new SolidBrush(Color.Black),
                   150, 20, 520 , 435, 7);

            // Image.FromFile throws if the logo file is missing or unreadable, and then no
            // background comes out.
            Image logo = System.Drawing.Image.FromFile(@"c:\temp\calrilor.png");
            // Drawn at (25,420) at the image's natural size; a logo taller than 60 pixels is
            // clipped at the bitmap's bottom edge of 480.
            g.DrawImage(logo, 25, 420);
            // The logo image is disposed right after use; Image.FromFile keeps its source file
            // locked until then.
            logo.Dispose();

            // Second canvas: the photo goes on it first, so it sits underneath the
            // semi-transparent overlay.
            Image background = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics gbackground = Graphics.FromImage(background);
            Image oimage = System.Drawing.Image.FromFile(@"c:\temp\background.jpg");

            // The source rectangle covers the whole photo and the destination is 720x480, so a
            // photo of any size or aspect ratio is stretched to fill the screen exactly.
            gbackground.DrawImage(oimage, new Rectangle(0, 0, background.Width, background.Height), 0, 0, oimage.Width, oimage.Height, GraphicsUnit.Pixel);
            // The photo is released once drawn; from here the canvas holds its own copy of the
            // pixels.
            oimage.Dispose();
            // Create color matrix
            float[][] FloatColorMatrix ={
			                            new float[] {1, 0, 0, 0, 0},
			                            new float[] {0, 1, 0, 0, 0},
			                            new float[] {0, 0, 1, 0, 0},
			                            new float[] {0, 0, 0, 0.6f, 0},
			                            new float[] {0, 0, 0, 0, 1}};
            // Create ImageAttributes object and 
            // set ColorMatrix
            ColorMatrix clrMatrix = new ColorMatrix(FloatColorMatrix) ;
            // Setting the matrix on ColorAdjustType.Bitmap applies it when this object is passed
            // to DrawImage for a bitmap, which is how the overlay is drawn below.
            ImageAttributes imgAttributes = new ImageAttributes();
            // The matrix is identity except that alpha is scaled by 0.6, so an opaque overlay
            // pixel (alpha 255) is drawn with alpha about 153 and lets about 40% of the photo
            // through; transparent pixels stay transparent.
            imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // Source and destination are both 720x480, so the overlay keeps its pixel positions
            // and only its opacity changes.
            gbackground.DrawImage(image, new Rectangle(0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE),
                                      0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);

            // The overlay bitmap and both Graphics objects are not disposed here; only the
            // composited background goes back to the caller.
            return background;

        }

        /// <summary>
        /// Draws a standard text button: a frame 3 pixels shorter than height and text offset 11
        /// pixels right and 2 down from the frame's corner. Returns the full X, Y, width, height
        /// rectangle, which the callers shown here do not use.
        /// </summary>
        private Rectangle DrawButton(Graphics g, string buttonText, bool selected, Font buttonFont, Pen frameOutlinePen,
                                     Brush backgroundBrush, Brush fontBrush, int X, int Y,
            int width , int height , float radius)
        {

            // Taking 3 pixels off height leaves room under the frame. For example, generateButton
            // passes height 30, so the frame covers y 5..32 inside the 45-pixel bitmap.
            DrawRoundRect(g, frameOutlinePen, backgroundBrush,
                    X, Y, width , height - 3, radius);

            // The hint is set on the caller's Graphics and stays in effect for any later text
            // drawn with it.
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            // The text box is width by height+5 from (X+11, Y+2). Text that runs past the bitmap
            // edge is clipped by the bitmap and is not shrunk; longer captions wrap inside the
            // box.
            g.DrawString(buttonText, buttonFont, fontBrush, new RectangleF(X + 5 + 6, Y + 2, width, height + 5));

            return new Rectangle(X, Y, width, height);
        }

        /// <summary>
        /// Same structure as DrawButton, with the text one pixel closer on each axis (X+10, Y+1).
        /// It suits the narrower frame and larger font of generateSmallButton.
        /// </summary>
        private Rectangle DrawSmallButton(Graphics g, string buttonText, bool selected, Font buttonFont, Pen frameOutlinePen,
                                     Brush backgroundBrush, Brush fontBrush, int X, int Y,
            int width , int height , float radius)
        {

            // The frame is again 3 pixels shorter than the requested height, so
            // generateSmallButton's 30 becomes 27, spanning y 5..32 in a 35-pixel bitmap.
            DrawRoundRect(g, frameOutlinePen, backgroundBrush,
                    X, Y, width, height - 3, radius);

            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            // With X=4 and Y=5 from generateSmallButton, the text starts at (14,6) inside the
            // 92-pixel-wide bitmap.
            g.DrawString(buttonText, buttonFont, fontBrush, new RectangleF(X + 4 + 6, Y + 1, width, height + 5));

            return new Rectangle(X, Y, width, height);
        }
        
        /// <summary>
        /// Renders a 130x45 button image with a caption; selected changes only the outline colour,
        /// from black to white, so both states share the same geometry and fill.
        /// </summary>
        private System.Drawing.Image generateButton(string buttonText, bool selected)
        {
            // Everything outside the rounded frame stays transparent, so when saved as PNG the
            // button can sit over any background.
            Image image = new Bitmap(BUTTON_HORIZONTAL_SIZE, BUTTON_VERTICAL_SIZE );
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Black, 4);
            // The selected state swaps in a white pen of the same 4-pixel width, so both images
            // line up pixel for pixel when one replaces the other.
            if (selected) outlineColor = new Pen(Color.White, 4);
            
            // Frame at (4,5) sized 120x27 after DrawButton's 3-pixel trim, radius 9; bold 12-point
            // text starts at (15,7).
            DrawButton(g, buttonText, selected, new Font("Tahoma", 12, FontStyle.Bold), outlineColor,
                        new SolidBrush(Color.DarkBlue), new SolidBrush(Color.LightGray),
                        4, 5, 120, 30, 9);

            return image;
        }

        /// <summary>
        /// Variant of generateButton for a narrower 92x35 image, with a thicker 5-pixel outline
        /// (gray, or white when selected) and a larger 14-point font.
        /// </summary>
        private System.Drawing.Image generateSmallButton(string buttonText, bool selected)
        {
            // The size is local, not taken from the class constants, so this button's image size
            // changes only here.
            int width = 92;
            int height = 35;

            Image image = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 5);
            if (selected) outlineColor = new Pen(Color.White, 5);

            // Frame at (4,5) sized 80x27, radius 9; the 80-pixel frame plus half the 5-pixel pen
            // stays inside the 92-pixel width.
            DrawSmallButton(g, buttonText, selected, new Font("Tahoma", 14, FontStyle.Bold), outlineColor,
                        new SolidBrush(Color.DarkBlue), new SolidBrush(Color.LightGray),
                        4, 5, 80, 30, 9);

            return image;
        }

       

        /// <summary>
        /// Builds the library backdrop and writes screenTitle in its top-left corner. The same
        /// method serves each library screen that button1_Click generates, with only the caption
        /// changing.
        /// </summary>
        private System.Drawing.Image generateSpecificLibraryBackground(string screenTitle)
        {

            // Each call builds a new library background, so the title text never accumulates
            // across screens.
            Image background = generateLibraryBackground();
            Font titleFont = new Font("Tahoma", 17, FontStyle.Bold);

            // The title goes onto the composited image after blending, so it is drawn at full
            // opacity, unlike the panel and logo underneath.
            Graphics g = Graphics.FromImage(background);
            // The caption wraps inside a 120x120 box at (5,5); a two-word title such as a library
            // name can wrap onto two lines within the left column.
            g.DrawString(screenTitle, titleFont, new SolidBrush(Color.LightGray),
                new RectangleF(5, 5, 120, 120));
            
            return background;
        }

        /// <summary>
        /// Builds the TV-guide backdrop: black bands near the top and at the bottom, a separator
        /// line and the logo, blended at 70% opacity over the photo, with the title drawn
        /// afterwards at full opacity.
        /// </summary>
        private System.Drawing.Image generateTvGuideBackground()
        {
            Image image = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics g = Graphics.FromImage(image);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The band starts at y=376 and is 110 pixels tall, so it reaches y=486; the 6 pixels
            // past the 480-pixel bitmap are clipped.
            g.FillRectangle(new SolidBrush(Color.Black), 0, 376, HORIZONTAL_SIZE, 110);
            // The 3-pixel light-gray line sits on the band's top edge, so half of it overlaps the
            // black band.
            g.DrawLine(new Pen(Color.LightGray, 3), 0, 376, HORIZONTAL_SIZE, 376);
           
            // A second black strip runs from y=45 to y=70 across the full width.
            g.FillRectangle(new SolidBrush(Color.Black), 0, 45, HORIZONTAL_SIZE, 25);

            // The same logo file is loaded as in the other backgrounds; a missing file throws
            // before any compositing is done.
            Image logo = System.Drawing.Image.FromFile(@"c:\temp\calrilor.png");
            g.DrawImage(logo, 25, 420);
            logo.Dispose();

            

            // The photo canvas is built the same way as in generateLibraryBackground: stretched to
            // 720x480, with the overlay blended on top.
            Image background = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics gbackground = Graphics.FromImage(background);
            Image oimage = System.Drawing.Image.FromFile(@"c:\temp\background.jpg");

            gbackground.DrawImage(oimage, new Rectangle(0, 0, background.Width, background.Height), 0, 0, oimage.Width, oimage.Height, GraphicsUnit.Pixel);
            oimage.Dispose();
            
            // Create color matrix
            float[][] FloatColorMatrix ={
			                            new float[] {1, 0, 0, 0, 0},
			                            new float[] {0, 1, 0, 0, 0},
			                            new float[] {0, 0, 1, 0, 0},
			                            new float[] {0, 0, 0, 0.7f, 0},
			                            new float[] {0, 0, 0, 0, 1}};
            
            // Create ImageAttributes object and 
            // set ColorMatrix
            ColorMatrix clrMatrix = new ColorMatrix(FloatColorMatrix) ;
            // The alpha factor here is 0.7 rather than the library's 0.6, so opaque overlay pixels
            // end up with alpha about 178 of 255.
            ImageAttributes imgAttributes = new ImageAttributes();
            imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // A one-to-one copy of the overlay: its bands keep their pixel positions and only
            // their opacity drops.
            gbackground.DrawImage(image, new Rectangle(0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE),
                                      0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);

            // A new Font is created on every call and not disposed.
            Font titleFont = new Font("Tahoma", 17, FontStyle.Bold);

            // The fixed caption is drawn after blending, so it stays fully opaque over the blended
            // bands.
            gbackground.DrawString("TV Guide", titleFont, new SolidBrush(Color.LightGray),
                new RectangleF(5, 5, 120, 120));

            // Only the composited image comes back; the intermediate overlay is left for the
            // garbage collector.
            return background;

        }





        /// <summary>
        /// Renders a 35x35 round pause icon: a dark-blue disc with a 3-pixel ring (gray, or white
        /// when selected) and two vertical white bars.
        /// </summary>
        private System.Drawing.Image generatePauseButton(bool selected)
        {
            // The disc at (2,2) with diameter 30 reaches 32, and the ring adds 1.5 pixels on each
            // side, reaching about 33.5, which fits inside 35.
            Image image = new Bitmap(35 , 35 );
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 3);
            if (selected) outlineColor = new Pen(Color.White, 3);
            
            // The disc is filled before its ring is drawn, so the ring sits on top of the disc's
            // edge.
            g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30);
            g.DrawEllipse(outlineColor, 2, 2, 30, 30);

            // Each bar is a 4-pixel line from y 10 to 24; centred at x 13 and 20, they cover about
            // 11..15 and 18..22 and leave a 3-pixel gap.
            g.DrawLine(new Pen(Color.White, 4), 13, 10, 13, 24);
            g.DrawLine(new Pen(Color.White, 4), 20, 10, 20, 24);

            return image;

        }



        /// <summary>
        /// Renders a 35x35 round play icon: the same disc and ring as the pause icon, with a
        /// right-pointing white triangle.
        /// </summary>
        private System.Drawing.Image generatePlayButton(bool selected)
        {
            Image image = new Bitmap(35, 35);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 3);
            if (selected) outlineColor = new Pen(Color.White, 3);

            g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30);
            g.DrawEllipse(outlineColor, 2, 2, 30, 30);

            // The triangle has vertices (14,10), (24,18) and (14,25), so its tip points right and
            // it sits slightly right of the disc centre at about 17.
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(14, 10, 24, 18);
            gp.AddLine(24, 18, 14, 25);
            gp.AddLine(14, 25, 14, 10);
            // The path is filled without being stroked, so the triangle has no outline and its
            // edges are smoothed only by antialiasing.
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            return image;

        }

        /// <summary>
        /// Renders a 35x35 fast-forward icon: two right-pointing triangles side by side on the
        /// standard disc and ring.
        /// </summary>
        private System.Drawing.Image generateFFButton(bool selected)
        {
            Image image = new Bitmap(35, 35);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 3);
            if (selected) outlineColor = new Pen(Color.White, 3);

            g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30);
            g.DrawEllipse(outlineColor, 2, 2, 30, 30);

            GraphicsPath gp = new GraphicsPath();
            // The first triangle spans x 9..19 with its tip at (19,18).
            gp.AddLine(9, 10, 19, 18);
            gp.AddLine(19, 18, 9, 25);
            gp.AddLine(9, 25, 9, 10);
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            // A fresh path is used for the second triangle; reusing the first would fill both
            // shapes again.
            gp = new GraphicsPath();
            // The second triangle is shifted 8 pixels right (x 17..27), so its left edge overlaps
            // the first triangle's tip by 2 pixels.
            gp.AddLine(17, 10, 27, 18);
            gp.AddLine(27, 18, 17, 25);
            gp.AddLine(17, 25, 17, 10);
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            return image;

        }


        /// <summary>
        /// Renders a 35x35 rewind icon: the mirror image of generateFFButton, with two
        /// left-pointing triangles.
        /// </summary>
        private System.Drawing.Image generateRWButton(bool selected)
        {
            Image image = new Bitmap(35, 35);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 3);
            if (selected) outlineColor = new Pen(Color.White, 3);

            g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30);
            g.DrawEllipse(outlineColor, 2, 2, 30, 30);

            GraphicsPath gp = new GraphicsPath();
            // The first triangle's tip is at (7,18) and its base at x=17.
            gp.AddLine(17, 10, 7, 18);
            gp.AddLine(7, 18, 17, 25);
            gp.AddLine(17, 25, 17, 10);
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            gp = new GraphicsPath();
            // The second triangle is 8 pixels further right (tip 15, base 25); its tip overlaps
            // the first triangle's base by 2 pixels.
            gp.AddLine(25, 10, 15, 18);
            gp.AddLine(15, 18, 25, 25);
            gp.AddLine(25, 25, 25, 10);
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            return image;

        }


        /// <summary>
        /// Builds the main-menu backdrop: only the logo on the overlay, blended at 70% over the
        /// stretched photo, with no panel or title.
        /// </summary>
        private System.Drawing.Image generateMainMenuBackground()
        {
            // Apart from the logo, the overlay stays transparent, so the blended result is the
            // photo plus a faded logo.
            Image image = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics g = Graphics.FromImage(image);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            

            // Loaded from the same fixed logo path as the other backgrounds; a missing file throws
            // here.
            Image logo = System.Drawing.Image.FromFile(@"c:\temp\calrilor.png");
            g.DrawImage(logo, 25, 420);
            logo.Dispose();



            // Canvas that receives the stretched photo and then the faded overlay, in that order.
            Image background = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics gbackground = Graphics.FromImage(background);
            Image oimage = System.Drawing.Image.FromFile(@"c:\temp\background.jpg");

            gbackground.DrawImage(oimage, new Rectangle(0, 0, background.Width, background.Height), 0, 0, oimage.Width, oimage.Height, GraphicsUnit.Pixel);
            oimage.Dispose();
            // Create color matrix
            float[][] FloatColorMatrix ={
			                            new float[] {1, 0, 0, 0, 0},
			                            new float[] {0, 1, 0, 0, 0},
			                            new float[] {0, 0, 1, 0, 0},
			                            new float[] {0, 0, 0, 0.7f, 0},
			                            new float[] {0, 0, 0, 0, 1}};
            // Create ImageAttributes object and 
            // set ColorMatrix
            ColorMatrix clrMatrix = new ColorMatrix(FloatColorMatrix) ;
            // Same 0.7 alpha scaling as the TV-guide background, so the logo appears with alpha
            // about 178.
            ImageAttributes imgAttributes = new ImageAttributes();
            imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // The copy is one-to-one, so the logo stays at (25,420) in the result.
            gbackground.DrawImage(image, new Rectangle(0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE),
                                      0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);

            return background;

        }

        /// <summary>
        /// Renders a 166x45 wide button for the main menu and the custom button. The frame is
        /// 155x30 after trimming with radius 10, with a 14-point bold caption and a black or white
        /// outline.
        /// </summary>
        private System.Drawing.Image generateLargeButton(string buttonText, bool selected)
        {
            // The width is a local value rather than BUTTON_HORIZONTAL_SIZE, so wide buttons
            // change independently of standard ones; the height is still shared.
            int width = 166;
            int height = BUTTON_VERTICAL_SIZE;

            Image image = new Bitmap(width, height );
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Black, 4);
            if (selected) outlineColor = new Pen(Color.White, 4);

            // The frame runs from x 4 to 159 and y 5 to 35; the caption starts at (15,7) in a box
            // 155 pixels wide, so a long label can be clipped at the bitmap edge.
            DrawButton(g, buttonText, selected, new Font("Tahoma", 14, FontStyle.Bold), outlineColor,
                        new SolidBrush(Color.DarkBlue), new SolidBrush(Color.LightGray),
                        4, 5, 155, 33, 10);

            return image;
        }



        /// <summary>
        /// Builds the recordings backdrop: a rounded black panel that starts lower than the library
        /// panel, the logo, 70% blending over the photo and a fully opaque title.
        /// </summary>
        private System.Drawing.Image generateRecordingsBackground()
        {

            // The overlay starts transparent, so only the panel and logo take part in the blend.
            Image image = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics g = Graphics.FromImage(image);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            
            // The panel spans y 50..455 (50+405), leaving room above it for a title row, and x
            // 150..670 like the library panel.
            DrawRoundRect(g, new Pen(Color.LightGray, 6), new SolidBrush(Color.Black),
                   150, 50, 520 , 405, 7);


            // logo
            Image logo = System.Drawing.Image.FromFile(@"c:\temp\calrilor.png");
            // The logo is drawn after the panel, so where they overlap the logo sits on top.
            g.DrawImage(logo, 25, 420);
            logo.Dispose();



            // The photo canvas is built in the same two-pass way as in the other backgrounds.
            Image background = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
            Graphics gbackground = Graphics.FromImage(background);
            Image oimage = System.Drawing.Image.FromFile(@"c:\temp\background.jpg");

            gbackground.DrawImage(oimage, new Rectangle(0, 0, background.Width, background.Height), 0, 0, oimage.Width, oimage.Height, GraphicsUnit.Pixel);
            oimage.Dispose();
            // Create color matrix
            float[][] FloatColorMatrix ={
			                            new float[] {1, 0, 0, 0, 0},
			                            new float[] {0, 1, 0, 0, 0},
			                            new float[] {0, 0, 1, 0, 0},
			                            new float[] {0, 0, 0, 0.7f, 0},
			                            new float[] {0, 0, 0, 0, 1}};
            // Create ImageAttributes object and 
            // set ColorMatrix
            ColorMatrix clrMatrix = new ColorMatrix(FloatColorMatrix) ;
            // Alpha scaled by 0.7, as in the main-menu and TV-guide backgrounds.
            ImageAttributes imgAttributes = new ImageAttributes();
            imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // The overlay is copied pixel for pixel onto the photo at reduced opacity.
            gbackground.DrawImage(image, new Rectangle(0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE),
                                      0, 0, HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);

            // The title uses the same 17-point bold Tahoma as the other screens.
            Font titleFont = new Font("Tahoma", 17, FontStyle.Bold);

            // This title box is 160 pixels wide, not the 120 used for the library titles, so the
            // single word fits on one line.
            gbackground.DrawString("Recordings", titleFont, new SolidBrush(Color.LightGray),
                new RectangleF(5, 5, 160, 120));
            


            

            
            
            // The caller receives the composited background; the overlay bitmap is left for the
            // garbage collector.
            return background;
        }


        /// <summary>
        /// Renders a 35x35 skip-forward icon: one right-pointing triangle and a vertical bar at its
        /// tip, on the standard disc.
        /// </summary>
        private System.Drawing.Image generateSkipForwardButton(bool selected)
        {
            Image image = new Bitmap(35, 35);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 3);
            if (selected) outlineColor = new Pen(Color.White, 3);

            g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30);
            g.DrawEllipse(outlineColor, 2, 2, 30, 30);

            GraphicsPath gp = new GraphicsPath();
            // The triangle spans x 10..20 with its tip at (20,18).
            gp.AddLine(10, 10, 20, 18);
            gp.AddLine(20, 18, 10, 25);
            gp.AddLine(10, 25, 10, 10);
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            // A 3-pixel bar at x=21 covers about 19.5..22.5, so it touches the triangle's tip.
            g.DrawLine(new Pen(Color.White, 3), 21, 10, 21, 25);            
            
            return image;

        }


        /// <summary>
        /// Renders a 35x35 skip-backward icon, the mirror of the skip-forward icon: a left-pointing
        /// triangle with its tip at x=13 and a bar at x=12.
        /// </summary>
        private System.Drawing.Image generateSkipBackwardsButton(bool selected)
        {
            Image image = new Bitmap(35, 35);
            Graphics g = Graphics.FromImage(image);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen outlineColor = new Pen(Color.Gray, 3);
            if (selected) outlineColor = new Pen(Color.White, 3);

            g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30);
            g.DrawEllipse(outlineColor, 2, 2, 30, 30);

            GraphicsPath gp = new GraphicsPath();
            // The triangle's tip is at (13,18) and its base at x=23.
            gp.AddLine(23, 10, 13, 18);
            gp.AddLine(13, 18, 23, 25);
            gp.AddLine(23, 25, 23, 10);
            gp.CloseFigure();
            g.FillPath(new SolidBrush(Color.White), gp);

            // A bar centred at x=12 covers about 10.5..13.5 and overlaps the triangle's tip.
            g.DrawLine(new Pen(Color.White, 3), 12, 10, 12, 25);

            return image;

        }


        /// <summary>
        /// Generates and saves every asset in one pass, screen by screen. Image.Save does not
        /// create folders, so each target folder must already exist; otherwise Save throws and
        /// nothing after that point is written. None of the images are disposed.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // skin\blue\custom
            Image customButton = generateLargeButton("", false);
            // An empty caption gives a blank wide button, which leaves room for a label to be
            // added later.
            customButton.Save(@"c:\temp\skin\blue\custom\custombtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image customButtonSelected = generateLargeButton("", true);
            customButtonSelected.Save(@"c:\temp\skin\blue\custom\custombtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            //////////////////////////////////////////////////////////////////////////////////////////////////
            // skin\blue\recordings
            
            Image background = generateRecordingsBackground();
            // The background is saved as JPEG, so it loses its alpha channel. Its pixels are
            // already opaque, because the photo fills the canvas.
            background.Save(@"c:\temp\skin\blue\recordings\background.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            
            // The recordings background is the only image shown in the large preview box.
            pictureBox1.Image = background;
            
            // Maps each button caption to the file-name stem it is saved under. For example, "Add
            // Once" becomes manual-oncebtn.png and manual-oncebtn-selected.png. Adding a duplicate
            // key would throw ArgumentException.
            Hashtable values = new Hashtable();
            values.Add("Add Once", "manual-once");
            values.Add("Add Daily", "manual-daily");
            values.Add("Add Weekly", "manual-weekly");
            values.Add("Main Menu", "main");
            
            // Hashtable enumerates keys in hash order, not in the order they were added. Save
            // order and the last preview image can therefore vary, but each file name depends only
            // on its own key.
            foreach (string buttonName in values.Keys)
            {
                // Normal and selected images come from separate generateButton calls with the same
                // caption, so their geometry matches exactly.
                Image btn = generateButton(buttonName, false);
                // The stem is concatenated between the folder and the suffix, and the value from
                // the Hashtable is converted to a string by the concatenation.
                btn.Save(@"c:\temp\skin\blue\recordings\" + values[buttonName] + "btn.png", 
                         System.Drawing.Imaging.ImageFormat.Png);

                Image btnSelected = generateButton(buttonName, true);
                btnSelected.Save(@"c:\temp\skin\blue\recordings\" + values[buttonName] + "btn-selected.png", 
                                 System.Drawing.Imaging.ImageFormat.Png);
            
                // The preview is overwritten on every pass, so after the loop it shows whichever
                // key came last in hash order.
                pictureBox2.Image = btn;
            }
            
            // recording osd and configuration
            Image playButton = generateButton("Play", false );
            // Single buttons for the recordings screen and its on-screen display are saved by
            // hand, each in a normal and a -selected variant.
            playButton.Save(@"c:\temp\skin\blue\recordings\playbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image playButtonSelected = generateButton("Play", true);
            playButtonSelected.Save(@"c:\temp\skin\blue\recordings\playbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image deleteButton = generateButton("Delete", false);
            deleteButton.Save(@"c:\temp\skin\blue\recordings\deletebtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image deleteButtonSelected = generateButton("Delete", true);
            deleteButtonSelected.Save(@"c:\temp\skin\blue\recordings\deletebtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image cancelButton = generateButton("Cancel", false);
            cancelButton.Save(@"c:\temp\skin\blue\recordings\cancelbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image cancelButtonSelected = generateButton("Cancel", true);
            cancelButtonSelected.Save(@"c:\temp\skin\blue\recordings\cancelbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image exitButton = generateButton("Exit", false);
            exitButton.Save(@"c:\temp\skin\blue\recordings\exitbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image exitButtonSelected = generateButton("Exit", true);
            exitButtonSelected.Save(@"c:\temp\skin\blue\recordings\exitbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            //////////////////////////////////////////////////////////////////////////////////////////////////
            // skin\blue\main menu

            Image MMC = generateMainMenuBackground();
            // The main-menu background is saved as JPEG next to the wide buttons made in the loop
            // below.
            MMC.Save(@"c:\temp\skin\blue\main menu\background.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

            // Seven captions map to stems; for example, "Search Guide" is saved as searchbtn.png
            // and searchbtn-selected.png.
            Hashtable MMCValues = new Hashtable();
            MMCValues.Add("TV Guide", "tvguide");
            MMCValues.Add("Recordings", "recordings");
            MMCValues.Add("Search Guide", "search");
            MMCValues.Add("Music Library", "music");
            MMCValues.Add("Video Library", "video");
            MMCValues.Add("Mame Games", "mame");
            MMCValues.Add("Exit", "exit");

            foreach (string buttonName in MMCValues.Keys)
            {
                // Main-menu entries use the 166-pixel wide button rather than the 130-pixel
                // standard one.
                Image btn = generateLargeButton(buttonName, false);
                btn.Save(@"c:\temp\skin\blue\main menu\" + MMCValues[buttonName] + "btn.png",
                         System.Drawing.Imaging.ImageFormat.Png);

                Image btnSelected = generateLargeButton(buttonName, true);
                btnSelected.Save(@"c:\temp\skin\blue\main menu\" + MMCValues[buttonName] + "btn-selected.png",
                                 System.Drawing.Imaging.ImageFormat.Png);

                // As in the first loop, the preview shows whichever entry Hashtable enumeration
                // visits last.
                pictureBox2.Image = btn;
            }



            //////////////////////////////////////////////////////////////////////////////////////////////////
            // skin\blue\tv guide

            Image TVGB = generateTvGuideBackground();
            // The TV-guide background already has its title drawn in, so no separate title image
            // is written.
            TVGB.Save(@"c:\temp\skin\blue\tv guide\background.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

            // The TV-guide screen's buttons are all standard 130x45 buttons.
            Image recordButton = generateButton("Record", false);
            recordButton.Save(@"c:\temp\skin\blue\tv guide\recordbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image recordButtonSelected = generateButton("Record", true);
            recordButtonSelected.Save(@"c:\temp\skin\blue\tv guide\recordbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image cBtn = generateButton("Cancel", false);
            cBtn.Save(@"c:\temp\skin\blue\tv guide\cancelbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image cBtnSelected = generateButton("Cancel", true);
            cBtnSelected.Save(@"c:\temp\skin\blue\tv guide\cancelbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image eBtn = generateButton("Exit", false);
            eBtn.Save(@"c:\temp\skin\blue\tv guide\exitbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image eBtnSelected = generateButton("Exit", true);
            eBtnSelected.Save(@"c:\temp\skin\blue\tv guide\exitbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            //////////////////////////////////////////////////////////////////////////////////////////////////
            // skin\blue\music library

            Image MLbackground = generateSpecificLibraryBackground("Music Library");
            // Each library screen gets its own background built from the shared library backdrop,
            // with a different title.
            MLbackground.Save(@"c:\temp\skin\blue\music library\background.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

            Image playbutton = generateButton("Play", false);
            playbutton.Save(@"c:\temp\skin\blue\music library\playbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image playbuttonselected = generateButton("Play", true);
            playbuttonselected.Save(@"c:\temp\skin\blue\music library\playbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            // This is the last preview assignment in the method, so pictureBox2 finally shows the
            // selected Play button whatever the loops showed before.
            pictureBox2.Image = playbuttonselected;
            

            // A two-word caption such as "Play All" has to fit within the 120-pixel text box of a
            // standard button.
            Image playallbutton = generateButton("Play All", false);
            playallbutton.Save(@"c:\temp\skin\blue\music library\playallbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image playallbuttonselected = generateButton("Play All", true);
            playallbuttonselected.Save(@"c:\temp\skin\blue\music library\playallbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image shufflebutton = generateButton("Shuffle", false);
            shufflebutton.Save(@"c:\temp\skin\blue\music library\shufflebtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image shufflebuttonselected = generateButton("Shuffle", true);
            shufflebuttonselected.Save(@"c:\temp\skin\blue\music library\shufflebtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image pausebutton = generateButton("Pause", false);
            pausebutton.Save(@"c:\temp\skin\blue\music library\pausebtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image pausebuttonselected = generateButton("Pause", true);
            pausebuttonselected.Save(@"c:\temp\skin\blue\music library\pausebtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image stopbutton = generateButton("Stop", false);
            stopbutton.Save(@"c:\temp\skin\blue\music library\stopbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image stopbuttonselected = generateButton("Stop", true);
            stopbuttonselected.Save(@"c:\temp\skin\blue\music library\stopbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            // "Main Menu" is saved under the stem main, matching the main-menu stem used in the
            // recordings loop.
            Image mnbutton = generateButton("Main Menu", false);
            mnbutton.Save(@"c:\temp\skin\blue\music library\mainbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image mnbuttonselected = generateButton("Main Menu", true);
            mnbuttonselected.Save(@"c:\temp\skin\blue\music library\mainbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            
            // skin\blue\mame games
            Image MAMEbackground = generateSpecificLibraryBackground("Mame Games");
            // The same Play and Main Menu pair is repeated for this screen, generated again rather
            // than reused from the music screen.
            MAMEbackground.Save(@"c:\temp\skin\blue\mame games\background.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

            Image playbutton2 = generateButton("Play", false);
            playbutton2.Save(@"c:\temp\skin\blue\mame games\playbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image playbuttonselected2 = generateButton("Play", true);
            playbuttonselected2.Save(@"c:\temp\skin\blue\mame games\playbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image mnbutton2 = generateButton("Main Menu", false);
            mnbutton2.Save(@"c:\temp\skin\blue\mame games\mainbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image mnbuttonselected2 = generateButton("Main Menu", true);
            mnbuttonselected2.Save(@"c:\temp\skin\blue\mame games\mainbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            // skin\blue\video library
            Image VLbackground = generateSpecificLibraryBackground("Video Library");
            // The video-library screen gets the same background-plus-two-buttons set as the game
            // screen.
            VLbackground.Save(@"c:\temp\skin\blue\Video Library\background.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

            Image playbutton3 = generateButton("Play", false);
            playbutton3.Save(@"c:\temp\skin\blue\video library\playbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image playbuttonselected3 = generateButton("Play", true);
            playbuttonselected3.Save(@"c:\temp\skin\blue\video library\playbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

            Image mnbutton3 = generateButton("Main Menu", false);
            mnbutton3.Save(@"c:\temp\skin\blue\video library\mainbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image mnbuttonselected3 = generateButton("Main Menu", true);
            mnbuttonselected3.Save(@"c:\temp\skin\blue\video library\mainbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);



            //////////////////////////////////////////////////////////////////////////////////////////////////
            // skin\blue\osd

            
            Image osdmenubutton = generateSmallButton("Menu", false);
            // On-screen display assets begin here; their file names carry a pb prefix, and the
            // Menu button uses the 92x35 small style.
            osdmenubutton.Save(@"c:\temp\skin\blue\osd\pbmenubtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image osdmenubuttonselected = generateSmallButton("Menu", true);
            osdmenubuttonselected.Save(@"c:\temp\skin\blue\osd\pbmenubtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            // The remaining display controls are 35x35 round icons, each written in a normal and a
            // selected variant.
            Image pausebuttonosd = generatePauseButton(false);
            pausebuttonosd.Save(@"c:\temp\skin\blue\osd\pbpausebtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image pausebuttonosdselected = generatePauseButton(true);
            pausebuttonosdselected.Save(@"c:\temp\skin\blue\osd\pbpausebtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            Image playbuttonosd = generatePlayButton(false);
            playbuttonosd.Save(@"c:\temp\skin\blue\osd\pbplaybtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image playbuttonosdselected = generatePlayButton(true);
            playbuttonosdselected.Save(@"c:\temp\skin\blue\osd\pbplaybtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            // The fast-forward pair; the rewind pair below uses the mirrored drawing.
            Image ffbuttonosd = generateFFButton(false);
            ffbuttonosd.Save(@"c:\temp\skin\blue\osd\pbffbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image ffbuttonosdselected = generateFFButton(true);
            ffbuttonosdselected.Save(@"c:\temp\skin\blue\osd\pbffbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            Image rwbuttonosd = generateRWButton(false);
            rwbuttonosd.Save(@"c:\temp\skin\blue\osd\pbrwbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image rwbuttonosdselected = generateRWButton(true);
            rwbuttonosdselected.Save(@"c:\temp\skin\blue\osd\pbrwbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            // The skip-forward and skip-backward pairs finish the set; no preview is updated for
            // any display icon.
            Image sfbuttonosd = generateSkipForwardButton(false);
            sfbuttonosd.Save(@"c:\temp\skin\blue\osd\pbsfbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image sfbuttonosdselected = generateSkipForwardButton(true);
            sfbuttonosdselected.Save(@"c:\temp\skin\blue\osd\pbsfbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);


            Image sbbuttonosd = generateSkipBackwardsButton(false);
            sbbuttonosd.Save(@"c:\temp\skin\blue\osd\pbsbbtn.png", System.Drawing.Imaging.ImageFormat.Png);

            Image sbbuttonosdselected = generateSkipBackwardsButton(true);
            sbbuttonosdselected.Save(@"c:\temp\skin\blue\osd\pbsbbtn-selected.png", System.Drawing.Imaging.ImageFormat.Png);

        }
        
        

	}
}
