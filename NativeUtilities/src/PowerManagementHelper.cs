/*
 * Hands out one shared instance, created on first use, and wraps SetThreadExecutionState so
 * callers can report that the system or the display is still in use.
 */
using Microsoft.Win32.SafeHandles ;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace NativeUtilities
{
  /// <summary>
  /// Summary description for PowerManagementHelper.
  /// </summary>
  public partial class PowerManagementHelper
  {
    static PowerManagementHelper singleton = null;
    
    public PowerManagementHelper()
    {
    }
   
    public static PowerManagementHelper getInstance()
    {
      // The constructor stays public, so instances other than the shared one can still be made.
      if(singleton==null)
      {
        singleton = new PowerManagementHelper();
      }
      return singleton;
    }    
    
    public void SystemStillInUse()
    {
      SetThreadExecutionState(0x00000001);
    }
    
    public void DisplayStillInUse()
    {
      SetThreadExecutionState(0x00000002);
    }
  }
}
