/*
 * Checks how SkinHelper turns a skin XML document into fonts, brushes, colours and rendered
 * composite images, and how TimeZoneHelper turns guide timestamps into universal time. Each skin
 * test builds its own helper over SKIN and a new temporary folder holding a logo. Results are read
 * back through pixel samples, brush properties and object identity, the last of which shows
 * caching. The assembly attribute runs test classes one at a time, so a test that swaps
 * Console.Error or the current directory cannot catch or disturb another class's work.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using CALRILOR.Public;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALRILOR.Tests
{
	public class PublicLibraryTests
	{
		/// <summary>
		/// Banner's elements are drawn in document order, each over the earlier ones: the green
		/// rectangle fills the frame, and the logo, rounded rectangle and title text go on top.
		/// Rendering must also get past the Unknown element without failing.
		/// </summary>
		private const string SKIN = @"<settings>
	<TextStyles>
		<TextStyle name='Title' typeFace='Tahoma' size='20' style='Bold' color='#FFFFFF' />
		<TextStyle name='Body' typeFace='Tahoma' size='10' style='italics' color='Yellow' />
	</TextStyles>
	<NamedColors>
		<NamedColor name='Back' color='Navy' />
		<NamedColor name='Fade' color='Vertical:#FF0000-Blue' />
		<NamedColor name='Bell' color='Horizontal:SigmaBell:#102030-Black' />
	</NamedColors>
	<CompositeImages>
		<CompositeImage name='Banner' size='200, 100'>
			<DrawRect loc='0, 0' size='199, 99' borderWidth='1' borderColor='Black' fillColor='#008000' />
			<DrawImage loc='150, 60' size='40, 30' filename='logo.png' />
			<DrawRoundedRect loc='10,10' size='100, 40' radius='5' borderWidth='2' borderColor='Red' fillColor='Horizontal:#0000FF-#0000FF' />
			<DrawText loc='10, 60' size='130, 30' align='left' text='@title' textStyle='Title' />
			<Unknown />
		</CompositeImage>
	</CompositeImages>
</settings>";

		private static SkinHelper newSkinHelper()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(SKIN);
			string directory = Path.Combine(Path.GetTempPath(), "skin-" + Guid.NewGuid());
			Directory.CreateDirectory(directory);
			// The helper appends a backslash, which on Linux is part of the file's name.
			Bitmap logo = new Bitmap(8, 8);
			// No other part of the skin draws magenta, so a magenta pixel in the result can only
			// come from DrawImage.
			using (Graphics g = Graphics.FromImage(logo)) g.Clear(Color.Magenta);
			logo.Save(directory + "\\logo.png");
			return new SkinHelper(document, directory);
		}

		private static Hashtable title(string text)
		{
			Hashtable parameters = new Hashtable();
			parameters["@title"] = text;
			return parameters;
		}

		/// <summary>
		/// Compares by ToArgb because Color equality also weighs whether a colour is named, so
		/// Color.White would not equal the same pixel read back. The loop returns at the first
		/// match and gives false for an empty area.
		/// </summary>
		private static bool hasColor(Bitmap image, Rectangle area, Color color)
		{
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (image.GetPixel(x, y).ToArgb() == color.ToArgb()) return true;
			return false;
		}

		[Fact]
		public void CompositeImageDrawsItsElementsInOrderWithTheParameter()
		{
			Bitmap image = (Bitmap)newSkinHelper().getNamedImage("Banner", title("WWW"));

			Assert.Equal(new Size(200, 100), image.Size);
			// (120, 20) lies inside the 199x99 rectangle but right of the rounded one, which spans
			// x 10 to 110, so only the #008000 fill shows there.
			Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), image.GetPixel(120, 20).ToArgb());
			// The logo box spans 150–190 by 60–90. (170, 75) is 20 pixels into it, past the 8x8
			// source, so the logo must be scaled to 40x30.
			Assert.Equal(Color.Magenta.ToArgb(), image.GetPixel(170, 75).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(60, 30).ToArgb());
			// Text covers only part of its box, so one white pixel there is enough to show that
			// the Title style's #FFFFFF was used.
			Assert.True(hasColor(image, new Rectangle(10, 60, 130, 30), Color.White));
		}

		[Fact]
		public void NamedFontsBrushesAndColorsComeFromTheSkin()
		{
			SkinHelper skin = newSkinHelper();

			Font titleFont = skin.getNamedFont("Title");
			Assert.Equal(20, (int)titleFont.Size);
			Assert.True(titleFont.Bold);
			Assert.True(skin.getNamedFont("Body").Italic);
			Assert.Equal(Color.Yellow.ToArgb(), ((SolidBrush)skin.getNamedFontBrush("Body")).Color.ToArgb());
			Assert.Equal(Color.Navy, ((SolidBrush)skin.getNamedBrush("Back")).Color);
			Assert.Equal(Color.FromArgb(255, 128, 0), skin.getNamedColor("#FF8000"));
			Assert.Equal(Color.DarkBlue, skin.getNamedColor("DarkBlue"));
		}

		[Fact]
		public void GradientStringsGiveLinearGradientsOverTheirArea()
		{
			SkinHelper skin = newSkinHelper();
			Rectangle rect = new Rectangle(0, 0, 100, 20);

			LinearGradientBrush fade = (LinearGradientBrush)skin.getNamedBrush("Fade", rect);
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), fade.LinearColors[0].ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), fade.LinearColors[1].ToArgb());
			Assert.Equal(100, fade.Rectangle.Width);
			// A gradient made for a rectangle is not cached; without one it is made over 50x50 and is.
			Assert.NotSame(fade, skin.getNamedBrush("Fade", rect));
			LinearGradientBrush tile = (LinearGradientBrush)skin.getNamedBrush("Fade");
			Assert.Equal(50, tile.Rectangle.Width);
			Assert.Same(tile, skin.getNamedBrush("Fade"));

			// The middle part of the Bell string gives a Blend with more than two factors. The two
			// colours still come from the part after it.
			LinearGradientBrush bell = (LinearGradientBrush)skin.getNamedBrush("Bell", rect);
			Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), bell.LinearColors[0].ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bell.LinearColors[1].ToArgb());
			Assert.True(bell.Blend.Factors.Length > 2);
			LinearGradientBrush bellTile = (LinearGradientBrush)skin.getNamedBrush("Bell");
			Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), bellTile.LinearColors[0].ToArgb());
			Assert.True(bellTile.Blend.Factors.Length > 2);
		}

		[Fact]
		public void ImagesAreCachedPerNameAndParameters()
		{
			SkinHelper skin = newSkinHelper();
			Image first = skin.getNamedImage("Banner", title("One"));

			// Two separate tables holding the same '@title' value reach the same cache entry, so
			// the key follows the parameter values, not the table instance.
			Assert.Same(first, skin.getNamedImage("Banner", title("One")));
			Assert.NotSame(first, skin.getNamedImage("Banner", title("Two")));
		}

		[Fact]
		public void AMissingNodeIsLoggedThenThrows()
		{
			SkinHelper skin = newSkinHelper();
			// Console.Error is process-wide, so the old writer is kept and restored in the
			// finally. Meanwhile, the messages from getNode and getNamedImage are caught in the
			// log.
			TextWriter error = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				Assert.Null(skin.getNode("/settings/Nothing"));
				Assert.Throws<NullReferenceException>(() => skin.getNamedImage("Missing", new Hashtable()));
			}
			finally
			{
				Console.SetError(error);
			}
			Assert.Contains("Unable to find node: /settings/Nothing", log.ToString());
			Assert.Contains("Unable to find named image: /settings/CompositeImages/CompositeImage[@name=\"Missing\"]", log.ToString());
		}

		[Fact]
		public void GuideTimesAreTurnedToUniversalTime()
		{
			// The digits are yyyyMMddHHmmss. EST adds five hours and PDT seven, so 18:30 becomes
			// 23:30 and 13:00 becomes 20:00.
			Assert.Equal(new DateTime(2005, 1, 1, 23, 30, 0), TimeZoneHelper.Parse("20050101183000 EST"));
			Assert.Equal(new DateTime(2005, 7, 1, 20, 0, 0), TimeZoneHelper.Parse("20050701130000 PDT"));
			Assert.Equal(TimeSpan.Zero, TimeZoneHelper.OffsetOf("GMT"));
		}

		[Fact]
		public void AnUnknownZoneAbbreviationThrows()
		{
			Assert.Throws<NullReferenceException>(() => TimeZoneHelper.Parse("20050101183000 XYZ"));
		}
	}
}
