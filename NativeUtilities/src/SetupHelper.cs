using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NativeUtilities
{
	/// <summary>
	/// Summary description for SetupHelper.
	/// </summary>
	public class SetupHelper
  {
		/// <summary>
		/// Holds no state; the constructor does nothing.
		/// </summary>
		public SetupHelper()
		{
		}
  }
}
