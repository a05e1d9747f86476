// Stand-in for native code: the TV card's live preview. No device is touched; the preview block
// keeps the owner window, country, tuning type, channel and overlay it was given.
using System;
using System.Runtime.InteropServices;

namespace NativeUtilities
{
	public unsafe partial class DirectPreviewHelper
	{
		/// <summary>
		/// The colour key the stand-in renderer reports: 0x00RRGGBB magenta.
		/// </summary>
		private const uint COLOR_KEY = 0x00FF00FF;

		/// <summary>
		/// The last preview directPreviewAlloc built, so a caller can see what it was asked.
		/// </summary>
		public static DirectPreview* lastPreview;

		private static void* operatorNew(uint size)
		{
			return Marshal.AllocHGlobal((int)size).ToPointer();
		}

		private static void delete(void* memory)
		{
			Marshal.FreeHGlobal(new IntPtr(memory));
		}

		private static DirectPreview* directPreviewAlloc(DirectPreview* memory, int ownerWindow, int reserved, int countryCode, int tuningType, int channel)
		{
			*memory = new DirectPreview();
			memory->ownerWindow = ownerWindow;
			memory->countryCode = countryCode;
			memory->tuningType = tuningType;
			memory->channel = channel;
			memory->transparencyColor = COLOR_KEY;
			lastPreview = memory;
			return memory;
		}

		private static void directPreviewOverlayBitmap(DirectPreview* preview, HWND__* window, HBITMAP__* bitmap)
		{
			preview->overlayWindow = window;
			preview->overlay = bitmap;
		}

		private static void directPreviewRemoveOverlay(DirectPreview* preview)
		{
			preview->overlayWindow = null;
			preview->overlay = null;
		}

		private static void directPreviewSwitchToChannel(DirectPreview* preview, int channel)
		{
			preview->channel = channel;
		}

		private static uint directPreviewGetTransparencyColor(DirectPreview* preview)
		{
			return preview->transparencyColor;
		}
	}
}
