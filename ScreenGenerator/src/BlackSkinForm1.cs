/*
 * Renders the images for a black skin with GDI+ and writes them to fixed folders on disk when
 * button1 is clicked. It also previews the recordings background in pictureBox1 and a button in
 * pictureBox2. Full-screen backgrounds draw a rounded panel and a logo loaded from disk onto a
 * transparent 720x480 layer, then composite that layer onto black with its alpha scaled down; some
 * then add a title. Buttons are either rounded text shapes or 35x35 circles with a glyph, each
 * rendered twice: a gray or black outline for the normal state and a white one for the selected
 * state. DrawRoundRect is the shared shape routine behind the panels and the text buttons.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScreenGenerator
{

	/// <summary>
	/// Summary description for BlackSkinForm1.
	/// </summary>
	public class BlackSkinForm1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pixel size of every full-screen background and of pictureBox1 that previews it. The
		/// background methods also use it as both the source and destination rectangle when
		/// compositing.
		/// </summary>
		private const int HORIZONTAL_SIZE = 720;
		private const int VERTICAL_SIZE = 480;
		/// <summary>
		/// Width of the bitmap made by generateButton. The drawn shape is 120 wide at x 4, so with
		/// a 4-pixel pen the outline reaches about x 126 and stays inside.
		/// </summary>
		private const int BUTTON_HORIZONTAL_SIZE = 130;
		/// <summary>
		/// Height shared by the generateButton and generateLargeButton bitmaps and by pictureBox2,
		/// which shows a generated button.
		/// </summary>
		private const int BUTTON_VERTICAL_SIZE = 45;
		/// <summary>
		/// Shows the recordings background after a click.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Shows the most recently assigned button image; after a full click that is the selected
		/// Music Library Play button.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BlackSkinForm1()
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
			// Owned components are released only on an explicit Dispose call, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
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
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Builds one closed path for a rounded rectangle, going clockwise from the top edge. Each
		/// straight edge is followed by a quarter arc inside a 2*radius square, starting at 270, 0,
		/// 90 and 180 degrees, which GDI+ measures clockwise from the positive x axis. GraphicsPath
		/// joins the end of each segment to the start of the next with a straight line, so small
		/// gaps between an edge and an arc are bridged.
		/// </summary>
		private void DrawRoundRect(Graphics g, Pen p, Brush brush, float X, float Y, float width, float height, float radius)
	{
			GraphicsPath gp = new GraphicsPath();
		
			// Top edge. With X=150, width=520 and radius=7 it ends at x 656, which is where the
			// top-right arc box (656 to 670) begins.
			gp.AddLine(X + radius, Y, X + width - (radius*2), Y);
			gp.AddArc(X + width - (radius*2), Y, radius*2, radius*2, 270, 90);
			gp.AddLine(X + width, Y + radius,  X + width, Y + height - (radius*2));
			// Bottom-right corner, sweeping from the right side (0 degrees) down to the bottom
			// (90).
			gp.AddArc(X + width - (radius*2), Y + height - (radius*2), radius*2, radius*2, 0, 90);
			gp.AddLine(X + width - (radius*2), Y + height, X + radius, Y + height);
			gp.AddArc(X , Y + height - (radius*2), radius*2, radius*2, 90, 90);
			gp.AddLine(X, Y + height - (radius*2), X, Y + radius);
			gp.AddArc(X , Y, radius*2, radius*2, 180, 90);
			gp.CloseFigure();
			// The pen is centred on the path, so a 6-pixel pen puts 3 pixels outside the shape.
			// Filling after stroking paints over the inner half of the outline, leaving only the
			// outer part visible; swapping the two calls would show the full stroke width.
			g.DrawPath(p, gp);
			// A null brush gives an outline-only shape.
			if (brush != null)
			{
				g.FillPath(brush, gp);
			}
			gp.Dispose();
		}

		/// <summary>
		/// Builds the shared backdrop for library screens. A black rounded panel with a light gray
		/// border and the logo go onto a transparent layer, which is then composited onto black at
		/// reduced opacity.
		/// </summary>
		private Image generateLibraryBackground()
		{

			// A new Bitmap starts fully transparent, so only the panel and logo carry alpha into
			// the later composite.
			Image img = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// Panel at (150,20) sized 520x435 with radius 7. Its right edge is at x 670 and its
			// bottom at y 455, leaving 50 and 25 pixels of margin in the 720x480 frame. The left
			// 150 pixels stay clear for the title drawn by generateSpecificLibraryBackground.
			DrawRoundRect(g, new Pen(Color.LightGray, 6), new SolidBrush(Color.Black), 150, 20, HORIZONTAL_SIZE-200, VERTICAL_SIZE-45, 7);
			// Image.FromFile throws if the logo file is missing, which stops the click handler at
			// the first background.
			Image calriLorImg = Image.FromFile(@"c:\temp\calrilor.png");
			// Drawn at its own pixel size after the panel, so it covers the panel wherever the two
			// overlap.
			g.DrawImage(calriLorImg, 25,420);
			calriLorImg.Dispose();
			// Second bitmap that receives the final composite; this is the image the method
			// returns.
			Image backImg = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics bg = Graphics.FromImage(backImg);
			Image backBgImg = Image.FromFile(@"c:\temp\background.jpg");
			bg.DrawImage(backBgImg, new Rectangle(0,0, backImg.Width, backImg.Height), 0,0, backBgImg.Width, backBgImg.Height, GraphicsUnit.Pixel);
			backBgImg.Dispose();
			// Now copy original image over to this one...
			bg.Clear(Color.Black);
			// The Clear above replaced every pixel, including the scaled background photo, with
			// opaque black, so the result is the faded layer over solid black. The matrix leaves
			// red, green and blue unchanged and multiplies alpha by 0.6. For example, an opaque
			// light gray pixel (211,211,211) gets alpha 153 and blends with the black to about
			// (127,127,127).
			float[][] ptsArray ={ 
				new float[] {1, 0, 0, 0, 0}, 
				new float[] {0, 1, 0, 0, 0}, 
				new float[] {0, 0, 1, 0, 0}, 
				new float[] {0, 0, 0, 0.6F, 0}, 
				new float[] {0, 0, 0, 0, 1}};

			// Applied only to bitmap drawing through these attributes, so only the DrawImage below
			// is faded.
			ColorMatrix bgImgClrMatrix = new ColorMatrix(ptsArray);
			ImageAttributes imgAttributes = new ImageAttributes();
			imgAttributes.SetColorMatrix(bgImgClrMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);

			// Source and destination are both 720x480 in pixels, so the layer is copied one to one
			// without scaling.
			bg.DrawImage(img, new Rectangle(0,0,HORIZONTAL_SIZE, VERTICAL_SIZE), 0,0,HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);

			return backImg;
		}

		/// <summary>
		/// Draws a text button whose rounded shape is 3 pixels shorter than the given height. The
		/// text box starts 11 pixels right and 2 down and is as wide as the button, so it extends
		/// past the shape's right edge; DrawString wraps words within that box. Returns the full
		/// rectangle passed in, not the shorter drawn shape.
		/// </summary>
		Rectangle DrawButton(Graphics g, string buttonText, bool selected, Font buttonFont, Pen frameOutlinePen, Brush backgroundBrush, Brush fontBrush, int X, int Y, int width, int height, float radius)
		{
			DrawRoundRect(g, frameOutlinePen, backgroundBrush, X,  Y,  width, height-3, radius);
			// Set on every call, so it stays in effect for any later text drawn with this
			// Graphics.
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			g.DrawString(buttonText, buttonFont, fontBrush, new RectangleF(X+5+6, Y+2, width, height+5));
			return new Rectangle(X, Y, width, height);
		}
		/// <summary>
		/// Same as DrawButton, but with the text 1 pixel further left and 1 pixel higher, to suit
		/// the smaller bitmap of generateSmallButton.
		/// </summary>
		Rectangle DrawSmallButton(Graphics g, string buttonText, bool selected, Font buttonFont, Pen frameOutlinePen, Brush backgroundBrush, Brush fontBrush, int X, int Y, int width, int height, float radius)
		{
			DrawRoundRect(g, frameOutlinePen, backgroundBrush, X,  Y,  width, height-3, radius);
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			g.DrawString(buttonText, buttonFont, fontBrush, new RectangleF(X+4+6, Y+1, width, height+5));
			return new Rectangle(X, Y, width, height);
		}
		/// <summary>
		/// Renders a 130x45 text button: a dark blue 120x27 shape at (4,5) with radius 9, and
		/// 12-point bold Tahoma light gray text. The outline is white when selected and black
		/// otherwise. The pixels around the shape stay transparent, which PNG output keeps.
		/// </summary>
		private Image generateButton(string buttonText, bool selected)
		{
			Image img = new Bitmap(BUTTON_HORIZONTAL_SIZE, BUTTON_VERTICAL_SIZE);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Black, 4);

			// Replaces the default pen, so the selected image differs from the normal one only in
			// outline colour.
			if (selected)
			{
				p = new Pen(Color.White, 4);

			}
			DrawButton(g,  buttonText, selected, new Font("Tahoma", 12, FontStyle.Bold), p, new SolidBrush(Color.DarkBlue), new SolidBrush(Color.LightGray), 4, 5, 120, 30, 9);

			return img;
		}

		/// <summary>
		/// Renders a 92x35 button with 14-point text and a 5-pixel gray or white outline around an
		/// 80x27 shape.
		/// </summary>
		private Image generateSmallButton(string buttonText, bool selected)
		{
			// With the shape ending at x 84 and a 5-pixel pen, the outline reaches about x 86.5
			// and fits inside the 92-pixel width.
			Image img = new Bitmap(92, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 5);

			if (selected)
			{
				p = new Pen(Color.White, 5);

			}
			DrawSmallButton(g,  buttonText, selected, new Font("Tahoma", 14, FontStyle.Bold), p, new SolidBrush(Color.DarkBlue), new SolidBrush(Color.LightGray), 4, 5, 80, 30, 9);

			return img;
		}

		/// <summary>
		/// Adds a screen title in 17-point bold light gray at the top left of the library backdrop.
		/// The title is drawn after the fade, so it keeps full opacity. Titles wider than the
		/// 120-pixel layout box wrap at word breaks.
		/// </summary>
		private Image generateSpecificLibraryBackground(string screenTitle)
		{
			Image img = generateLibraryBackground();
			Font f = new Font("Tahoma", 17, FontStyle.Bold);
			Graphics imgGraphics = Graphics.FromImage(img);
			imgGraphics.DrawString(screenTitle, f, new SolidBrush(Color.LightGray), new RectangleF(5, 5, 120, 120));

			return img;
		}

		/// <summary>
		/// Builds the TV Guide backdrop: the logo, then a black bordered panel at (120,380) sized
		/// 540x80 and ending at (660,460). The layer is faded onto black like the library backdrop,
		/// then the title is added at full opacity.
		/// </summary>
		private Image generateTvGuideBackground()
		{
			Image img = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Image calriLorImg = Image.FromFile(@"c:\temp\calrilor.png");
			g.DrawImage(calriLorImg, 25,420);
			calriLorImg.Dispose();
			// Drawn after the logo, so the panel covers it where they overlap. Radius 5 gives
			// tighter corners than the 7 used by the library panel.
			DrawRoundRect(g, new Pen(Color.LightGray, 6), new SolidBrush(Color.Black), 120, 380, 540, 80, 5);

			Image backImg = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics bg = Graphics.FromImage(backImg);
			Image backBgImg = Image.FromFile(@"c:\temp\background.jpg");
			bg.DrawImage(backBgImg, new Rectangle(0,0, backImg.Width, backImg.Height), 0,0, backBgImg.Width, backBgImg.Height, GraphicsUnit.Pixel);
			backBgImg.Dispose();

			// Now copy original image over to this one...
			bg.Clear(Color.Black);
			// Same alpha factor of 0.6 as the library backdrop, again over nothing but the black
			// left by Clear.
			float[][] ptsArray ={ 
				new float[] {1, 0, 0, 0, 0}, 
				new float[] {0, 1, 0, 0, 0}, 
				new float[] {0, 0, 1, 0, 0}, 
				new float[] {0, 0, 0, 0.6F, 0}, 
				new float[] {0, 0, 0, 0, 1}};

			ColorMatrix bgImgClrMatrix = new ColorMatrix(ptsArray);
			ImageAttributes imgAttributes = new ImageAttributes();
			imgAttributes.SetColorMatrix(bgImgClrMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);

			bg.DrawImage(img, new Rectangle(0,0,HORIZONTAL_SIZE, VERTICAL_SIZE), 0,0,HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);
			
			// The title goes onto the composited image, so unlike the panel it is not faded.
			Font f = new Font("Tahoma", 17, FontStyle.Bold);
			bg.DrawString("TV Guide", f, new SolidBrush(Color.LightGray), new RectangleF(5, 5, 120, 120));
			return backImg;
		}


		/// <summary>
		/// Pause glyph. Each 35x35 media button fills a dark blue circle of diameter 30 at (2,2),
		/// strokes it with a 3-pixel gray or white pen, then draws its white symbol. The pen colour
		/// is the only part that changes with selection.
		/// </summary>
		private Image generatePauseButton(bool selected)
		{
			Image img = new Bitmap(35, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 3);
			if (selected)
			{
				p = new Pen(Color.White, 3);
			}
			// Filled before the outline, so the stroke lies on top of the circle's edge.
			g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30); // just use selected color
			g.DrawEllipse( p, 2, 2, 30, 30);
			// Two 4-pixel vertical bars from y 10 to 24, centred at x 13 and 20, leaving a 3-pixel
			// gap between them.
			g.DrawLine(new Pen(Color.White, 4), 13, 10, 13, 24);
			g.DrawLine(new Pen(Color.White, 4), 20, 10, 20, 24);
		
			return img;
		}

		/// <summary>
		/// Play glyph: a white right-pointing triangle with vertices (14,10), (24,18) and (14,25)
		/// inside the shared circle.
		/// </summary>
		private Image generatePlayButton(bool selected)
		{
			Image img = new Bitmap(35, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 3);
			if (selected)
			{
				p = new Pen(Color.White, 3);
			}
			g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30); // just use selected color
			g.DrawEllipse( p, 2, 2, 30, 30);
			// Lets do some sort of triangle
			GraphicsPath gp = new GraphicsPath();
		
			gp.AddLine(14, 10, 24, 18);
			gp.AddLine(24, 18, 14, 25);
			gp.AddLine(14, 25, 14, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);

			return img;
		}

		/// <summary>
		/// Fast-forward glyph: two copies of a 10-pixel-wide triangle, the second shifted 8 pixels
		/// right so they overlap by 2 (x 9 to 19 and 17 to 27).
		/// </summary>
		private Image generateFFButton(bool selected)
		{
			Image img = new Bitmap(35, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 3);
			if (selected)
			{
				p = new Pen(Color.White, 3);
			}
			g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30); // just use selected color
			g.DrawEllipse( p, 2, 2, 30, 30);
			// Lets do some sort of triangle
			GraphicsPath gp = new GraphicsPath();
		
			gp.AddLine(9, 10, 19, 18);
			gp.AddLine(19, 18, 9, 25);
			gp.AddLine(9, 25, 9, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);
			// A fresh path keeps the two triangles as separate fills. In a single path, the
			// default alternate fill mode would leave their 2-pixel overlap unfilled.
			gp = new GraphicsPath();
		
			gp.AddLine(17, 10, 27, 18);
			gp.AddLine(27, 18, 17, 25);
			gp.AddLine(17, 25, 17, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);

			return img;
		}
		
		/// <summary>
		/// Rewind glyph: the mirror of fast forward, two left-pointing triangles spanning x 7 to 17
		/// and 15 to 25, overlapping by 2 pixels.
		/// </summary>
		private Image generateRWButton(bool selected)
		{
			Image img = new Bitmap(35, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 3);
			if (selected)
			{
				p = new Pen(Color.White, 3);
			}
			g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30); // just use selected color
			g.DrawEllipse(p, 2, 2, 30, 30);
			// Lets do some sort of triangle
			GraphicsPath gp = new GraphicsPath();
		
			gp.AddLine(17, 10, 7, 18);
			gp.AddLine(7, 18, 17, 25);
			gp.AddLine(17, 25, 17, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);
			// Separate path for the same overlap reason as in generateFFButton.
			gp = new GraphicsPath();
		
			gp.AddLine(25, 10, 15, 18);
			gp.AddLine(15, 18, 25, 25);
			gp.AddLine(25, 25, 25, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);

			return img;
		}

	
		/// <summary>
		/// Main menu backdrop: only the logo goes on the layer, with no panel and no title. It is
		/// composited with alpha factor 0.7 instead of 0.6.
		/// </summary>
		private Image generateMainMenuBackground()
		{
			Image img = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Image calriLorImg = Image.FromFile(@"c:\temp\calrilor.png");
			g.DrawImage(calriLorImg, 25,420);
			calriLorImg.Dispose();

			Image backImg = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics bg = Graphics.FromImage(backImg);
			Image backBgImg = Image.FromFile(@"c:\temp\background.jpg");
			bg.DrawImage(backBgImg, new Rectangle(0,0, backImg.Width, backImg.Height), 0,0, backBgImg.Width, backBgImg.Height, GraphicsUnit.Pixel);
			backBgImg.Dispose();
			// Now copy original image over to this one...
			bg.Clear(Color.Black);
			// With factor 0.7 an opaque pixel ends with alpha about 178 instead of 153, so the
			// logo comes out brighter than on the 0.6 screens.
			float[][] ptsArray ={ 
				new float[] {1, 0, 0, 0, 0}, 
				new float[] {0, 1, 0, 0, 0}, 
				new float[] {0, 0, 1, 0, 0}, 
				new float[] {0, 0, 0, 0.7F, 0}, 
				new float[] {0, 0, 0, 0, 1}};

			ColorMatrix bgImgClrMatrix = new ColorMatrix(ptsArray);
			ImageAttributes imgAttributes = new ImageAttributes();
			imgAttributes.SetColorMatrix(bgImgClrMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);

			bg.DrawImage(img, new Rectangle(0,0,HORIZONTAL_SIZE, VERTICAL_SIZE), 0,0,HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);

			return backImg;
		}

		/// <summary>
		/// Main menu button: a 166x45 bitmap holding a 155x30 shape with radius 10 and 14-point
		/// text, with a black or white 4-pixel outline. The outline's right edge is near x 161.
		/// </summary>
		private Image generateLargeButton(string buttonText, bool selected)
		{
			Image img = new Bitmap(166, BUTTON_VERTICAL_SIZE);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Black, 4);

			if (selected)
			{
				p = new Pen(Color.White, 4);
			}
			DrawButton(g,  buttonText, selected, new Font("Tahoma", 14, FontStyle.Bold), p, new SolidBrush(Color.DarkBlue), new SolidBrush(Color.LightGray), 4, 5, 155, 33, 10);
			return img;
		}

		/// <summary>
		/// Recordings backdrop, like the library one except that the panel starts at y 50. It is
		/// 405 tall and still ends at y 455, leaving room for the title, which is drawn at full
		/// opacity in a 160-pixel-wide box.
		/// </summary>
		private Image generateRecordingsBackground()
		{
			Image img = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			DrawRoundRect(g, new Pen(Color.LightGray, 6), new SolidBrush(Color.Black), 150, 50, HORIZONTAL_SIZE-200, VERTICAL_SIZE-75, 7);
			Image calriLorImg = Image.FromFile(@"c:\temp\calrilor.png");
			g.DrawImage(calriLorImg, 25,420);
			calriLorImg.Dispose();
			Image backImg = new Bitmap(HORIZONTAL_SIZE, VERTICAL_SIZE);
			Graphics bg = Graphics.FromImage(backImg);
			Image backBgImg = Image.FromFile(@"c:\temp\background.jpg");
			bg.DrawImage(backBgImg, new Rectangle(0,0, backImg.Width, backImg.Height), 0,0, backBgImg.Width, backBgImg.Height, GraphicsUnit.Pixel);
			backBgImg.Dispose();
			// Now copy original image over to this one...
			bg.Clear(Color.Black);
			// Factor 0.7 here, unlike the 0.6 of the library and TV Guide backdrops.
			float[][] ptsArray ={ 
				new float[] {1, 0, 0, 0, 0}, 
				new float[] {0, 1, 0, 0, 0}, 
				new float[] {0, 0, 1, 0, 0}, 
				new float[] {0, 0, 0, 0.7F, 0}, 
				new float[] {0, 0, 0, 0, 1}};

			ColorMatrix bgImgClrMatrix = new ColorMatrix(ptsArray);
			ImageAttributes imgAttributes = new ImageAttributes();
			imgAttributes.SetColorMatrix(bgImgClrMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);

			
			bg.DrawImage(img, new Rectangle(0,0,HORIZONTAL_SIZE, VERTICAL_SIZE), 0,0,HORIZONTAL_SIZE, VERTICAL_SIZE, GraphicsUnit.Pixel, imgAttributes);
			Font f = new Font("Tahoma", 17, FontStyle.Bold);
			bg.DrawString("Recordings", f, new SolidBrush(Color.LightGray), new RectangleF(5, 5, 160, 120));
			return backImg;
		}
		/// <summary>
		/// Skip-forward glyph: one right-pointing triangle spanning x 10 to 20, followed by a
		/// 3-pixel bar at x 21.
		/// </summary>
		private Image generateSkipForwardButton(bool selected)
		{
			Image img = new Bitmap(35, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 3);
			if (selected)
			{
				p = new Pen(Color.White, 3);
			}
			g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30); // just use selected color
			g.DrawEllipse( p, 2, 2, 30, 30);
			// Lets do some sort of triangle
			GraphicsPath gp = new GraphicsPath();
		
			gp.AddLine(10, 10, 20, 18);
			gp.AddLine(20, 18, 10, 25);
			gp.AddLine(10, 25, 10, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);
			g.DrawLine(new Pen(Color.White, 3), 21, 10, 21, 25);
			return img;
		}

		/// <summary>
		/// Skip-back glyph: the mirror of skip forward, with a bar at x 12 and then a left-pointing
		/// triangle from x 13 to 23.
		/// </summary>
		private Image generateSkipBackwardsButton(bool selected)
		{
			Image img = new Bitmap(35, 35);
			Graphics g = Graphics.FromImage( img);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen p = new Pen(Color.Gray, 3);
			if (selected)
			{
				p = new Pen(Color.White, 3);
			}
			g.FillEllipse(new SolidBrush(Color.DarkBlue), 2, 2, 30, 30); // just use selected color
			g.DrawEllipse( p, 2, 2, 30, 30);
			// Lets do some sort of triangle
			GraphicsPath gp = new GraphicsPath();
		
			gp.AddLine(23, 10, 13, 18);
			gp.AddLine(13, 18, 23, 25);
			gp.AddLine(23, 25, 23, 10);
			gp.CloseFigure();
			g.FillPath(new SolidBrush(Color.White), gp);
			g.DrawLine(new Pen(Color.White, 3), 12, 10, 12, 25);
			return img;
		}

		/// <summary>
		/// Generates and saves the whole skin in one pass: recordings, main menu, TV guide, the
		/// three library screens and the playback overlay buttons. Each button is saved as a normal
		/// PNG and a -selected PNG. Every target folder must already exist; an exception from Save
		/// or from loading a source image stops the handler and leaves later files unwritten.
		/// Backgrounds are saved as JPEG, which drops alpha, while buttons stay PNG to keep their
		/// transparent corners.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Image img = generateRecordingsBackground();
			img.Save(@"c:\temp\skin\black\recordings\background.jpg", ImageFormat.Jpeg);
			pictureBox1.Image = img;
			// Maps the label drawn on a button to its file name prefix. Add throws on a duplicate
			// label. Hashtable enumeration does not follow insertion order, but that only affects
			// which image pictureBox2 shows after the loop.
			Hashtable buttonList = new Hashtable();
			buttonList.Add("Add Once", "manual-once");
			buttonList.Add("Add Daily", "manual-daily");
			buttonList.Add("Add Weekly", "manual-weekly");
			buttonList.Add("Main Menu", "main");
			
			
			foreach (string key in buttonList.Keys)
			{
				Image btnImg = generateButton(key, false);
				// The file name is the value plus btn.png; for example, Add Daily becomes
				// manual-dailybtn.png and manual-dailybtn-selected.png.
				btnImg.Save(@"c:\temp\skin\black\recordings\" + buttonList[key] + "btn.png", ImageFormat.Png);
				Image btnImgSelected = generateButton(key, true);
				btnImgSelected.Save(@"c:\temp\skin\black\recordings\" + buttonList[key] + "btn-selected.png", ImageFormat.Png);
				pictureBox2.Image = btnImg;
			}
			{
				// Screen buttons are saved under fixed names such as playbtn.png. The same labels
				// are rendered again for each screen that needs them.
				Image scrBtnImg = generateButton("Play", false);
				scrBtnImg.Save(@"c:\temp\skin\black\recordings\playbtn.png", ImageFormat.Png);
				Image scrBtnImgSelected = generateButton("Play", true);
				scrBtnImgSelected.Save(@"c:\temp\skin\black\recordings\playbtn-selected.png", ImageFormat.Png);
				Image scrBtnImg1 = generateButton("Delete", false);
				scrBtnImg1.Save(@"c:\temp\skin\black\recordings\deletebtn.png", ImageFormat.Png);
				Image scrBtnImgSelected1 = generateButton("Delete", true);
				scrBtnImgSelected1.Save(@"c:\temp\skin\black\recordings\deletebtn-selected.png", ImageFormat.Png);

				Image scrBtnImg2 = generateButton("Cancel", false);
				scrBtnImg2.Save(@"c:\temp\skin\black\recordings\cancelbtn.png", ImageFormat.Png);
				Image scrBtnImgSelected2 = generateButton("Cancel", true);
				scrBtnImgSelected2.Save(@"c:\temp\skin\black\recordings\cancelbtn-selected.png", ImageFormat.Png);
				{
					Image scrBtnImg4 = generateButton("Exit", false);
					scrBtnImg4.Save(@"c:\temp\skin\black\recordings\exitbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generateButton("Exit", true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\recordings\exitbtn-selected.png", ImageFormat.Png);
				}


			}
			{

				// The main menu uses generateLargeButton, 166 pixels wide, for its seven entries.
				Image mmimg =  generateMainMenuBackground();
				mmimg.Save(@"c:\temp\skin\black\main menu\background.jpg", ImageFormat.Jpeg);

				// Same label-to-prefix scheme; for example, Search Guide is saved as
				// searchbtn.png.
				Hashtable mmbuttonList = new Hashtable();
				mmbuttonList.Add("TV Guide", "tvguide");
				mmbuttonList.Add("Recordings", "recordings");
				mmbuttonList.Add("Search Guide", "search");
				mmbuttonList.Add("Music Library", "music");
				mmbuttonList.Add("Video Library", "video");
				mmbuttonList.Add("Mame Games", "mame");
				mmbuttonList.Add("Exit", "exit");

	
				foreach (string key in mmbuttonList.Keys)
				{
					Image btnImg = generateLargeButton(key, false);
					btnImg.Save(@"c:\temp\skin\black\main menu\" + mmbuttonList[key] + "btn.png", ImageFormat.Png);
					Image btnImgSelected = generateLargeButton(key, true);
					btnImgSelected.Save(@"c:\temp\skin\black\main menu\" + mmbuttonList[key] + "btn-selected.png", ImageFormat.Png);
					pictureBox2.Image = btnImg;
				}

			}
			{
				// TV guide background, plus its Record, Cancel and Exit buttons.
				Image guideimg =  generateTvGuideBackground();
				guideimg.Save(@"c:\temp\skin\black\tv guide\background.jpg", ImageFormat.Jpeg);

				{
					Image scrBtnImg = generateButton("Record", false);
					scrBtnImg.Save(@"c:\temp\skin\black\tv guide\recordbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected = generateButton("Record", true);
					scrBtnImgSelected.Save(@"c:\temp\skin\black\tv guide\recordbtn-selected.png", ImageFormat.Png);
					Image scrBtnImg2 = generateButton("Cancel", false);
					scrBtnImg2.Save(@"c:\temp\skin\black\tv guide\cancelbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected2 = generateButton("Cancel", true);
					scrBtnImgSelected2.Save(@"c:\temp\skin\black\tv guide\cancelbtn-selected.png", ImageFormat.Png);
					{
						Image scrBtnImg4 = generateButton("Exit", false);
						scrBtnImg4.Save(@"c:\temp\skin\black\tv guide\exitbtn.png", ImageFormat.Png);
						Image scrBtnImgSelected4 = generateButton("Exit", true);
						scrBtnImgSelected4.Save(@"c:\temp\skin\black\tv guide\exitbtn-selected.png", ImageFormat.Png);
					}
				}
				{
					// Each library screen gets its own titled backdrop, a Play button and a Main
					// Menu button saved as mainbtn.png. The music screen adds further transport
					// buttons.
					Image miimg =  generateSpecificLibraryBackground("Music Library");
					miimg.Save(@"c:\temp\skin\black\music library\background.jpg", ImageFormat.Jpeg);
					Image scrBtnImg = generateButton("Play", false);
					scrBtnImg.Save(@"c:\temp\skin\black\music library\playbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected = generateButton("Play", true);
					scrBtnImgSelected.Save(@"c:\temp\skin\black\music library\playbtn-selected.png", ImageFormat.Png);
					// This is the last assignment to pictureBox2 in the handler, so this selected
					// Play button is what stays in the preview.
					pictureBox2.Image = scrBtnImgSelected;

					Image scrBtnImg1 = generateButton("Play All", false);
					scrBtnImg1.Save(@"c:\temp\skin\black\music library\playallbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected1 = generateButton("Play All", true);
					scrBtnImgSelected1.Save(@"c:\temp\skin\black\music library\playallbtn-selected.png", ImageFormat.Png);
					
					Image scrBtnImg2 = generateButton("Shuffle", false);
					scrBtnImg2.Save(@"c:\temp\skin\black\music library\shufflebtn.png", ImageFormat.Png);
					Image scrBtnImgSelected2 = generateButton("Shuffle", true);
					scrBtnImgSelected2.Save(@"c:\temp\skin\black\music library\shufflebtn-selected.png", ImageFormat.Png);
					
					{
						Image scrBtnImg3 = generateButton("Pause", false);
						scrBtnImg3.Save(@"c:\temp\skin\black\music library\pausebtn.png", ImageFormat.Png);
						Image scrBtnImgSelected3 = generateButton("Pause", true);
						scrBtnImgSelected3.Save(@"c:\temp\skin\black\music library\pausebtn-selected.png", ImageFormat.Png);
					}
					{
						Image scrBtnImg4 = generateButton("Stop", false);
						scrBtnImg4.Save(@"c:\temp\skin\black\music library\stopbtn.png", ImageFormat.Png);
						Image scrBtnImgSelected4 = generateButton("Stop", true);
						scrBtnImgSelected4.Save(@"c:\temp\skin\black\music library\stopbtn-selected.png", ImageFormat.Png);
					}
					{
						Image scrBtnImg4 = generateButton("Main Menu", false);
						scrBtnImg4.Save(@"c:\temp\skin\black\music library\mainbtn.png", ImageFormat.Png);
						Image scrBtnImgSelected4 = generateButton("Main Menu", true);
						scrBtnImgSelected4.Save(@"c:\temp\skin\black\music library\mainbtn-selected.png", ImageFormat.Png);
					}
					
				}
				{
					Image miimg =  generateSpecificLibraryBackground("Mame Games");
					miimg.Save(@"c:\temp\skin\black\mame games\background.jpg", ImageFormat.Jpeg);
					Image scrBtnImg = generateButton("Play", false);
					scrBtnImg.Save(@"c:\temp\skin\black\mame games\playbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected = generateButton("Play", true);
					scrBtnImgSelected.Save(@"c:\temp\skin\black\mame games\playbtn-selected.png", ImageFormat.Png);
					{
						Image scrBtnImg4 = generateButton("Main Menu", false);
						scrBtnImg4.Save(@"c:\temp\skin\black\mame games\mainbtn.png", ImageFormat.Png);
						Image scrBtnImgSelected4 = generateButton("Main Menu", true);
						scrBtnImgSelected4.Save(@"c:\temp\skin\black\mame games\mainbtn-selected.png", ImageFormat.Png);
					}
				}	
				{
					Image miimg =  generateSpecificLibraryBackground("Video Library");
					miimg.Save(@"c:\temp\skin\black\Video Library\background.jpg", ImageFormat.Jpeg);
					Image scrBtnImg = generateButton("Play", false);
					scrBtnImg.Save(@"c:\temp\skin\black\video library\playbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected = generateButton("Play", true);
					scrBtnImgSelected.Save(@"c:\temp\skin\black\video library\playbtn-selected.png", ImageFormat.Png);
					{
						Image scrBtnImg4 = generateButton("Main Menu", false);
						scrBtnImg4.Save(@"c:\temp\skin\black\video library\mainbtn.png", ImageFormat.Png);
						Image scrBtnImgSelected4 = generateButton("Main Menu", true);
						scrBtnImgSelected4.Save(@"c:\temp\skin\black\video library\mainbtn-selected.png", ImageFormat.Png);
					}
				}			
			}
			{
				{
					// Playback overlay buttons go to the osd folder with a pb prefix. Only Menu
					// carries text; the rest are 35x35 circle glyphs.
					Image scrBtnImg4 = generateSmallButton("Menu", false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbmenubtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generateSmallButton("Menu", true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbmenubtn-selected.png", ImageFormat.Png);
				}	
				{
					Image scrBtnImg4 = generatePauseButton(false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbpausebtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generatePauseButton(true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbpausebtn-selected.png", ImageFormat.Png);
				}	
				{
					Image scrBtnImg4 = generatePlayButton(false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbplaybtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generatePlayButton(true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbplaybtn-selected.png", ImageFormat.Png);
				}	
				{
					Image scrBtnImg4 = generateFFButton(false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbffbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generateFFButton(true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbffbtn-selected.png", ImageFormat.Png);
				}
				{
					Image scrBtnImg4 = generateRWButton(false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbrwbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generateRWButton(true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbrwbtn-selected.png", ImageFormat.Png);
				}
				{
					Image scrBtnImg4 = generateSkipForwardButton(false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbsfbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generateSkipForwardButton(true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbsfbtn-selected.png", ImageFormat.Png);
				}
				{
					Image scrBtnImg4 = generateSkipBackwardsButton(false);
					scrBtnImg4.Save(@"c:\temp\skin\black\osd\pbsbbtn.png", ImageFormat.Png);
					Image scrBtnImgSelected4 = generateSkipBackwardsButton(true);
					scrBtnImgSelected4.Save(@"c:\temp\skin\black\osd\pbsbbtn-selected.png", ImageFormat.Png);
				}
			}
		}
	}
}
