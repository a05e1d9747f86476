using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using CALRILOR.Public;

namespace SkinExample
{
	/// <summary>
	/// Summary description for Program.
	/// Renders the Banner image of skin.xml with its @title parameter to a PNG, then parses a guide
	/// time: SkinExample.exe [title] [output.png]
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			string directory = AppDomain.CurrentDomain.BaseDirectory;
			XmlDocument skin = new XmlDocument();
			skin.Load(Path.Combine(directory, "skin.xml"));
			SkinHelper skinHelper = new SkinHelper(skin, directory);

			Hashtable parameters = new Hashtable();
			parameters["@title"] = args.Length > 0 ? args[0] : "Now Showing";
			string output = args.Length > 1 ? args[1] : "banner.png";
			skinHelper.getNamedImage("Banner", parameters).Save(output, ImageFormat.Png);
			Console.WriteLine("Wrote " + output);

			Console.WriteLine(TimeZoneHelper.Parse("20050101183000 EST").ToString("yyyy-MM-dd HH:mm"));
		}
	}
}
