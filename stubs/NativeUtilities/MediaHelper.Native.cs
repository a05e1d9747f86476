// Stand-in for native code: DirectShow DVD playback, the XCard renderer and the PVR-350 decoder.
// No device is touched; each native object keeps the keys, mouse calls, stops and OSD frame
// sizes it was given.
using System.Threading;

namespace NativeUtilities
{
	public unsafe partial class MediaHelper
	{
		private static void DirectShowStopDVD(DirectShowHelperXCard* helper)
		{
			helper->stopped = 1;
		}

		private static void stopPlayingDVD(DirectShowDVD* dvd)
		{
			dvd->stopped = 1;
		}

		private static void DirectShowSendKeycode(DirectShowHelperXCard* helper, int keycode)
		{
			helper->lastKeycode = keycode;
		}

		private static void sendDVDKeystroke(DirectShowDVD* dvd, int keycode)
		{
			dvd->lastKeycode = keycode;
		}

		private static void sendDVDMouseMove(DirectShowDVD* dvd)
		{
			dvd->mouseMoves++;
		}

		private static void sendDVDMouseClick(DirectShowDVD* dvd)
		{
			dvd->mouseClicks++;
		}

		private static void pvr350UpdateOverscanImageFast(Pvr350Helper* pvr350, int width, int height, byte* bits)
		{
			pvr350->lastFrameWidth = width;
			pvr350->lastFrameHeight = height;
		}

		private static void pvr350UpdateOverscanImage(Pvr350Helper* pvr350, int width, int height, byte* bits, int flags)
		{
			pvr350->lastFrameWidth = width;
			pvr350->lastFrameHeight = height;
		}

		private static void Sleep(int milliseconds)
		{
			Thread.Sleep(milliseconds);
		}
	}
}
