using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NativeUtilities
{
	/// <summary>
	/// Summary description for DirectShowHolder.
	/// </summary>
	public class DirectShowHolder
	{
		/// <summary>
		/// Public pointer that callers set and read directly; the holder itself never touches it.
		/// </summary>
		public unsafe DirectShowHelperBase * directShowHelper;

		public DirectShowHolder()
		{		
		}
	}
}
