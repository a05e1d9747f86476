/*
 * Wraps a native live-TV preview on a form's window. The constructor stores country code, tuning
 * type and channel, and ShowLiveTvPreview builds the preview from them. The overlay and channel
 * methods act only once a preview exists and do nothing before it; getTransparencyColor always
 * returns a color.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NativeUtilities
{
	/// <summary>
	/// Summary description for DirectPreviewHelper.
	/// </summary>
	public partial class DirectPreviewHelper
	{
		private unsafe DirectPreview *pPreview;
		private unsafe HWND__ *ownerWindow;
		private bool usePVR350Playback;

		private int countryCode;
		private int tuningType;
		private int channel;


		public DirectPreviewHelper(int countryCode, int tuningType, int channel)
		{
			unsafe {pPreview = null;
			usePVR350Playback = false;

			this.countryCode = countryCode;
      this.tuningType = tuningType;
      this.channel = channel;}
		}


		public void ShowLiveTvPreview(Form form)
    {
			unsafe{
      // Only the first call builds a preview; later calls leave the existing one in place.
      if(pPreview == null)
      {
        ownerWindow = (HWND__ *)(form.Handle.ToInt32());

        DirectPreview *pTmpPreview = (DirectPreview *)operatorNew(496);

        try
        {
          if(pTmpPreview != null)
			{
			    this.pPreview = directPreviewAlloc(pTmpPreview, (int)form.Handle, 0, this.countryCode, this.tuningType, this.channel);
        }
		else
        {
            this.pPreview = null;
            }
        }
        finally
        {
          // Runs even if directPreviewAlloc throws, and frees the raw 496-byte block whenever no
          // preview came out of it.
          if(pPreview == null)
          {
            delete(pTmpPreview);
          }
        }
      }
      }
    }


    public void overlayBitmap(System.Drawing.Image image)
    {
      unsafe
      {
        if(pPreview != null)
        {
          // The image must be a Bitmap, or the cast throws InvalidCastException.
          HBITMAP__ *hBMOverlay = (HBITMAP__ *)(((Bitmap)image).GetHbitmap().ToInt32());
          directPreviewOverlayBitmap(pPreview, ownerWindow, hBMOverlay);
        }
      }
    }


    public void removeOverlay()
    {
      unsafe
      {
        if(pPreview != null)
        {
          directPreviewRemoveOverlay(pPreview);
        }
      }
    }


    public void SwitchToChannel(int channel)
    {
      unsafe
      {
        if(pPreview != null)
        {
          directPreviewSwitchToChannel(pPreview, channel);
        }
      }
    }


    public Color getTransparencyColor()
    {
      unsafe
      {
        // While usePVR350Playback is set, the answer is white with alpha 0, and the native preview
        // is not asked.
        if(usePVR350Playback)
        {
          return Color.FromArgb(0, 255, 255, 255);
        }

        uint transparencyColor = 1;

        if(pPreview != null)
        {
          transparencyColor = directPreviewGetTransparencyColor(pPreview);
        }

        // Red comes from bits 16–23, green from bits 8–15 and blue from bits 0–7, and alpha is
        // 255; 0x00FF00FF gives (255, 0, 255). With no preview, the default 1 gives (0, 0, 1).
        return Color.FromArgb(
        (int)((transparencyColor >> 16) & 0xFF),
        (int)((transparencyColor >> 8) & 0xFF),
        (int)((transparencyColor >> 0) & 0xFF));
      }
    }
  }
}
