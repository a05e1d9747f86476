/*
 * Save passes the held native filter-properties pointer to saveFilterProperties, so saving the
 * settings happens wholly in native code.
 */
using Microsoft.Win32.SafeHandles ;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace NativeUtilities
{
	/// <summary>
	/// Summary description for FilterPropertiesHelper.
	/// </summary>
	public partial class FilterPropertiesHelper
	{
    private unsafe FilterPropertiesNative* filterPropertiesNative;

    public void Save()
    {
      unsafe
      {
        saveFilterProperties(filterPropertiesNative);
      }
    }
  }
}
