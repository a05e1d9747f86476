// Stand-in for native code: the native types that NativeUtilities' wrappers point at. The real
// ones are C++ classes of the TV-card, DirectShow, PVR-350 and IR-blaster code, which is not in
// this code base; these structs only keep what the stand-in calls were asked.
using System;

namespace NativeUtilities
{
	/// <summary>
	/// The live preview of a TV card, built by directPreviewAlloc in a block from operatorNew.
	/// </summary>
	public unsafe struct DirectPreview
	{
		public int ownerWindow;
		public int countryCode;
		public int tuningType;
		public int channel;
		public HWND__* overlayWindow;
		public HBITMAP__* overlay;
		public uint transparencyColor;
	}

	public struct HWND__ { public int unused; }

	public struct HBITMAP__ { public int unused; }

	public struct HINSTANCE__ { public int unused; }

	public struct DirectShowHelperBase { public int unused; }

	/// <summary>
	/// The XCard renderer's helper, which plays DVDs itself.
	/// </summary>
	public struct DirectShowHelperXCard
	{
		public int lastKeycode;
		public int stopped;
	}

	public struct DirectShowDVD
	{
		public int lastKeycode;
		public int mouseMoves;
		public int mouseClicks;
		public int stopped;
	}

	/// <summary>
	/// The PVR-350 decoder; keeps the size of the last OSD frame it was sent.
	/// </summary>
	public struct Pvr350Helper
	{
		public int lastFrameWidth;
		public int lastFrameHeight;
	}

	public struct FilterPropertiesNative { public int saveCount; }

	public struct IFilterGraph2 { public int unused; }

	public struct RecorderBoardInstances { public int unused; }

	/// <summary>
	/// One IR command in IR200LHelper's list.
	/// </summary>
	public unsafe struct command
	{
		public command* next;
	}

	/// <summary>
	/// The ring buffer's control block that the recorder shares.
	/// </summary>
	public struct RING_BUFFER_CTRL
	{
		public long headStreamPosition;
		public long headFilePosition;
		public long fileSize;
		public long tailPosition;
		public long maximumRingBufferSize;
	}

	/// <summary>
	/// The IR server library's flag that its learn loop polls.
	/// </summary>
	public class IrServerLibrary
	{
		public static int abortIndicator;
	}
}
