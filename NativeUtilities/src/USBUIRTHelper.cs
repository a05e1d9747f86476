/*
 * CancelLearnKey sets IrServerLibrary.abortIndicator to 1; the static handle starts as null.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NativeUtilities
{
  /// <summary>
  /// Summary description for USBUIRTHelper.
  /// </summary>
  unsafe public class USBUIRTHelper
  {

    static unsafe void* handle = null;

    unsafe public void CancelLearnKey()
    {
      IrServerLibrary.abortIndicator = 1;
    }
  }
}
