using Microsoft.Win32.SafeHandles ;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace NativeUtilities
{
	/// <summary>
	/// Summary description for FilterSettingsHelper.
	/// </summary>
	public class FilterSettingsHelper
	{
		/// <summary>
		/// Holds no state; the constructor does nothing.
		/// </summary>
		public FilterSettingsHelper()
		{
		}
  }
}
