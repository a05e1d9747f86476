// Stand-in for native code: the IR200L blaster on a COM port. No port is opened; it keeps the
// digits and repeat count it was last asked to send.
namespace NativeUtilities
{
	public partial class IR200LHelper
	{
		public static string sentChannelNumber;
		public static int sentRepeatCount;

		private static void SendIR200ChannelNumber(int comPort, string channelNumber, string filename, int repeatCount, int buttonDelay)
		{
			sentChannelNumber = channelNumber;
			sentRepeatCount = repeatCount;
		}
	}
}
