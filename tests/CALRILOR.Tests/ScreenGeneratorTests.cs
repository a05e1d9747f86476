/*
 * Tests the ScreenGenerator forms that draw the blue and black skins. A start window opens each
 * generator, and each generator's button1 reads two input pictures and writes backgrounds and
 * button pictures under c:\temp\skin. Checks cover output sizes, existence and whether a selected
 * button differs from its plain one. A missing input must stop the run with an exception.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ScreenGenerator;
using Xunit;

namespace CALRILOR.Tests
{
	/// <summary>
	/// Runs the generators in a working folder of their own that holds the two input pictures,
	/// under their Windows names (on Linux each path is one file name).
	/// </summary>
	public class ScreenGeneratorTests : IDisposable
	{
		private readonly string previousDirectory = Environment.CurrentDirectory;
		private readonly string folder = Path.Combine(Path.GetTempPath(), "skins-" + Guid.NewGuid());

		public ScreenGeneratorTests()
		{
			Directory.CreateDirectory(folder);
			// The saves below use relative names, so this must come first. All outputs also land
			// here and go with the folder on Dispose.
			Environment.CurrentDirectory = folder;
			new Bitmap(100, 40).Save(@"c:\temp\calrilor.png", ImageFormat.Png);
			Bitmap photo = new Bitmap(800, 600);
			using (Graphics g = Graphics.FromImage(photo)) g.Clear(Color.SeaGreen);
			// The 800x600 photo must come out as 720x480 backgrounds, so the generators resize it.
			photo.Save(@"c:\temp\background.jpg", ImageFormat.Jpeg);
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = previousDirectory;
			Directory.Delete(folder, true);
		}

		private static void clickButton1(Form form)
		{
			// The form is shown first because PerformClick raises Click only when the button can
			// be selected, which needs a visible form. The finally closes the form even when the
			// generator throws.
			form.Show();
			try
			{
				((Button)form.Controls["button1"]).PerformClick();
			}
			finally
			{
				form.Close();
			}
		}

		private static Size sizeOf(string file)
		{
			// Disposing releases the file, which Image.FromFile keeps open while the image lives.
			using (Image image = Image.FromFile(file)) return image.Size;
		}

		private static bool samePixels(string first, string second)
		{
			using (Bitmap a = new Bitmap(first))
			using (Bitmap b = new Bitmap(second))
			{
				// Walks the first picture's size and stops at the first differing pixel.
				for (int x = 0; x < a.Width; x++)
					for (int y = 0; y < a.Height; y++)
						if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
			}
			return true;
		}

		[Fact]
		public void TheStartWindowOpensEachGenerator()
		{
			using (ButtonGeneratorForm start = new ButtonGeneratorForm())
			{
				start.Show();
				((Button)start.Controls["blueSkinButton"]).PerformClick();
				((Button)start.Controls["blackSkinButton"]).PerformClick();
				Form blue = null, black = null;
				// The clicks return with the generators still open, so they are found by type
				// among the open forms.
				foreach (Form open in Application.OpenForms)
				{
					if (open is Form1) blue = open;
					if (open is BlackSkinForm1) black = open;
				}
				Assert.NotNull(blue);
				Assert.NotNull(black);
				blue.Close();
				black.Close();
				start.Close();
			}
		}

		[Fact]
		public void TheBlueGeneratorWritesTheBlueSkin()
		{
			clickButton1(new Form1());

			Assert.Equal(new Size(720, 480), sizeOf(@"c:\temp\skin\blue\recordings\background.jpg"));
			Assert.Equal(new Size(720, 480), sizeOf(@"c:\temp\skin\blue\Video Library\background.jpg"));
			Assert.Equal(new Size(130, 45), sizeOf(@"c:\temp\skin\blue\recordings\manual-oncebtn.png"));
			Assert.Equal(new Size(166, 45), sizeOf(@"c:\temp\skin\blue\main menu\tvguidebtn.png"));
			Assert.Equal(new Size(166, 45), sizeOf(@"c:\temp\skin\blue\custom\custombtn.png"));
			Assert.Equal(new Size(92, 35), sizeOf(@"c:\temp\skin\blue\osd\pbmenubtn.png"));
			Assert.Equal(new Size(35, 35), sizeOf(@"c:\temp\skin\blue\osd\pbffbtn.png"));
			Assert.True(File.Exists(@"c:\temp\skin\blue\tv guide\recordbtn.png"));
			Assert.True(File.Exists(@"c:\temp\skin\blue\music library\shufflebtn-selected.png"));
			Assert.True(File.Exists(@"c:\temp\skin\blue\mame games\playbtn.png"));
			// A selected button must differ from the plain one in at least one pixel.
			Assert.False(samePixels(@"c:\temp\skin\blue\recordings\playbtn.png", @"c:\temp\skin\blue\recordings\playbtn-selected.png"));
			Assert.False(samePixels(@"c:\temp\skin\blue\osd\pbplaybtn.png", @"c:\temp\skin\blue\osd\pbplaybtn-selected.png"));
		}

		[Fact]
		public void TheBlackGeneratorWritesTheBlackSkin()
		{
			clickButton1(new BlackSkinForm1());

			Assert.Equal(new Size(720, 480), sizeOf(@"c:\temp\skin\black\recordings\background.jpg"));
			Assert.Equal(new Size(720, 480), sizeOf(@"c:\temp\skin\black\tv guide\background.jpg"));
			Assert.Equal(new Size(130, 45), sizeOf(@"c:\temp\skin\black\recordings\exitbtn.png"));
			Assert.True(File.Exists(@"c:\temp\skin\black\main menu\musicbtn-selected.png"));
			Assert.True(File.Exists(@"c:\temp\skin\black\video library\mainbtn.png"));
			Assert.True(File.Exists(@"c:\temp\skin\black\osd\pbplaybtn.png"));
			Assert.False(samePixels(@"c:\temp\skin\black\recordings\playbtn.png", @"c:\temp\skin\black\recordings\playbtn-selected.png"));
		}

		[Fact]
		public void AMissingInputPictureStopsTheRun()
		{
			File.Delete(@"c:\temp\background.jpg");
			// The exception passes out of PerformClick and clickButton1 after the form is closed.
			// Both generators need background.jpg.
			Assert.Throws<FileNotFoundException>(() => clickButton1(new Form1()));
			Assert.Throws<FileNotFoundException>(() => clickButton1(new BlackSkinForm1()));
		}
	}
}
