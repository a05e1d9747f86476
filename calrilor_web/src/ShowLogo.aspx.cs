/*
 * Streams one channel logo image from the logos folder under the install directory read from the
 * registry. The page takes the file name from the channelLogo query value. It loads the file with
 * System.Drawing, then re-encodes it to the response with a content type chosen from the file's
 * extension.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using calrilor_web;

namespace calrilor_web
{
	public class ShowLogo : System.Web.UI.Page
	{
		/// <summary>
		/// The registry lookup runs each time a page instance is created, before Page_Load, to
		/// build the folder that logo names are appended to.
		/// </summary>
		string myPath = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\devnz", "CALRILOR InstallDir", null).ToString()  + "\\media\\channellogos\\";
		string extension = "";
		private void Page_Load(object sender, System.EventArgs e)
		{
			string file = Request.QueryString["channelLogo"];
			// Any name containing a forward or back slash ends the response here, so only names
			// directly inside the logos folder are loaded.
			if (file.IndexOf("/") >= 0 || file.IndexOf("\\") >= 0)
				Response.End();

			System.Drawing.Image logo = System.Drawing.Image.FromFile(myPath + file);
			// Takes the last four characters of the name. For "x.jpeg" that gives "jpeg" without a
			// dot, which is why that case label differs from the others.
			extension = Right(file, 4).ToLower();
			// An extension that matches no case writes nothing to the response; the image is still
			// disposed below.
			switch (extension)
			{
				case ".gif":
					Response.ContentType = "image/gif";
					logo.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Gif);
					break;
				case ".jpg":
					Response.ContentType = "image/jpg";
					logo.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
					break;
				case "jpeg":
					Response.ContentType = "image/jpeg";
					logo.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
					break;
				case ".png":
					Response.ContentType = "image/png";
					logo.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Png);
					break;
			}
			logo.Dispose();

		}

		string Left(string text, int length)
		{
			return text.Substring(0, length);
		}

		/// <summary>
		/// Returns the last length characters. For example, Right("logo.png", 4) gives ".png".
		/// </summary>
		string Right(string text, int length)
		{
			return text.Substring(text.Length - length);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
