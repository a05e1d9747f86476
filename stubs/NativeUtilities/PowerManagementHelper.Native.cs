// Stand-in for native code: Windows' SetThreadExecutionState. The system's idle timers are not
// touched; it keeps the flags it was last given.
namespace NativeUtilities
{
	public partial class PowerManagementHelper
	{
		public static uint executionState;

		private static uint SetThreadExecutionState(uint flags)
		{
			uint previous = executionState;
			executionState = flags;
			return previous;
		}
	}
}
