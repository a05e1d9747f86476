/*
 * Holds a native recorder-board instances pointer and hands out one shared instance, created on
 * the first getInstance call and returned unchanged after.
 */
using Microsoft.Win32.SafeHandles;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace NativeUtilities
{
  /// <summary>
  /// Summary description for RecorderHelper.
  /// </summary>
  public class RecorderHelper
  {
    private static RecorderHelper singleton = null;

    private unsafe RecorderBoardInstances* pRecorderBoardInstances;

    public static RecorderHelper getInstance()
    {
      if(singleton==null)
      {
        singleton = new RecorderHelper();
      }
      return singleton;
    }
  }
}
