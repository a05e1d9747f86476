/*
 * Drives media playback through native DirectShow helpers and a PVR-350 output path. The
 * constructor maps a renderer name to a type code, and a state code records what is playing. The
 * DVD methods act only while a DVD plays; under XCARD they go to the XCARD helper and otherwise to
 * the DVD object. OSDUpdateThreadFunc is a polling loop that takes images from a shared queue,
 * keeps the newest and pushes it to the PVR-350 overlay until running turns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

namespace NativeUtilities
{
  /// <summary>
  /// Summary description for MediaHelper.
  /// </summary>
  public partial class MediaHelper
  {

    static MediaHelper singleton = null;

    private unsafe DirectShowHelperBase* directShowHelper;
    private unsafe DirectShowDVD* directShowDVD;
    private System.Collections.Hashtable directShowExtensionHandler;

    private const int RENDERER_VMR9 = 0;
    private const int RENDERER_VMR7 = 1;
    private const int RENDERER_OVERLAY = 2;
    private const int RENDERER_XCARD = 3;

    /// <summary>
    /// The DVD methods check for PLAYING_DVD before they touch any native object.
    /// </summary>
    private const int PLAYING_NONE = 0;
    private const int PLAYING_VIDEO = 1;
    private const int PLAYING_MUSIC = 2;
    private const int PLAYING_DVD = 3;
    private int playbackState;

    private unsafe Pvr350Helper* pvr350Helper;

    private System.Threading.Thread osdThread;
    private System.Collections.Queue osdImageQueue;

    private int rendererType;
    private bool running;
    private bool hideOverlay;
    private int lastKnownVolumeSetting;
    private unsafe HWND__ *ownerWindow;
    private bool usePVR350Playback;
    private bool pvr350FastMode;
    private int pvr350OffsetX;
    private int pvr350OffsetY;
    private int pvr350VisibleWidth;
    private int pvr350VisibleHeight;
    private bool liveTVMode;
    private unsafe void * secondaryFileHandle;
    private int lastKnownDuration;
    private int lastKnownDurationTimestamp;
    private string mediaFileName;


    /// <summary>
    /// The renderer's name picks the renderer type; a name that is none of VMR7, OVERLAY and
    /// XCARD gives VMR9.
    /// </summary>
    public MediaHelper(string renderer)
    {
      switch (renderer)
      {
        case "VMR7": rendererType = RENDERER_VMR7; break;
        case "OVERLAY": rendererType = RENDERER_OVERLAY; break;
        case "XCARD": rendererType = RENDERER_XCARD; break;
        default: rendererType = RENDERER_VMR9; break;
      }
      playbackState = PLAYING_NONE;
      osdImageQueue = new System.Collections.Queue();
    }


    public static MediaHelper initializeRender(string renderer)
    {
      // Each call builds a new helper and replaces the stored one, so the earlier helper's state
      // is not carried over.
      singleton = new MediaHelper(renderer);
      return singleton;
    }


    public void stopDVD()
    {
      if (playbackState == PLAYING_DVD)
      {
        // The state is reset before the native stop call, so a second stopDVD does nothing even if
        // that call throws.
        playbackState = PLAYING_NONE;
        // XCARD keeps DVD control in the shared helper, cast to its XCARD type; the other
        // renderers use the separate DVD object.
        if (rendererType == RENDERER_XCARD)
        {
          unsafe
          {
            DirectShowStopDVD((DirectShowHelperXCard *)directShowHelper);
          }
        }
        else
        {
          unsafe {
            stopPlayingDVD(directShowDVD);
          }
        }
      }
    }


    public void sendDvdKeystrokePassthrough(int keycode)
    {
      if (playbackState == PLAYING_DVD)
      {
        if (rendererType == RENDERER_XCARD)
        {
          unsafe
          {
            DirectShowSendKeycode((DirectShowHelperXCard *)directShowHelper, keycode);
          }
        }
        else
        {
          unsafe {
            sendDVDKeystroke(directShowDVD, keycode);
          }
        }
      }
    }


    public void sendDvdMouseMove()
    {
      // Mouse input is forwarded only for non-XCARD renderers; under XCARD these calls do nothing.
      if (playbackState == PLAYING_DVD && rendererType != RENDERER_XCARD)
      {
        unsafe {
          sendDVDMouseMove(directShowDVD);
        }
      }
    }


    public void sendDvdMouseClick()
    {
      if (playbackState == PLAYING_DVD && rendererType != RENDERER_XCARD)
      {
        unsafe {
          sendDVDMouseClick(directShowDVD);
        }
      }
    }


    [return: MarshalAs(UnmanagedType.U1)]
    public bool wantsMenuImages()
    {
      // XCARD always wants menu images; the other renderers want them only while usePVR350Playback
      // is set.
      if (rendererType == RENDERER_XCARD)
      {
        return true;
      }

      return usePVR350Playback;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isPlayingDVD()
    {
      return (playbackState == PLAYING_DVD);
    }

    public void OSDUpdateThreadFunc()
    {
      // The wrapper locks each Count and Dequeue call, but it guards against writers only if they
      // lock the same queue.
      System.Collections.Queue osdQueueSynchronized = System.Collections.Queue.Synchronized(osdImageQueue);
      Bitmap bitmapToRender = null;
      int garbageCount = 0;

      // running is read only on entry and after each pass, so the loop ends within about one 50 ms
      // sleep plus one render after it turns false.
      if (running)
      {
        do
        {
          if (osdQueueSynchronized.Count > 0)
          {
            // Drains the queue and keeps only the newest image; older frames are disposed.
            while (osdQueueSynchronized.Count > 0)
            {
              if (bitmapToRender != null)
                bitmapToRender.Dispose();
              // With three images queued, the first two are disposed and only the third is drawn.
              bitmapToRender = (Bitmap)osdQueueSynchronized.Dequeue();
            }

            if (bitmapToRender != null)
            {
              // While the overlay is hidden, the dequeued bitmap is disposed undrawn.
              if (!hideOverlay)
              {
                // Fast mode calls the fast native update and forces a garbage collection on every
                // fifth frame it renders. The other path passes an extra 0 and never collects.
                if (pvr350FastMode)
                {
                  System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, bitmapToRender.Width, bitmapToRender.Height);
                  // LockBits gives 32-bit ARGB, so the native side gets Width×Height four-byte
                  // pixels; 720×480 gives 1,382,400 bytes.
                  System.Drawing.Imaging.BitmapData bitmapData = bitmapToRender.LockBits(rectangle, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                  System.IntPtr bitmapScan = bitmapData.Scan0;
                  unsafe
                  {
                    byte * bitmapPointer = (byte *)bitmapScan.ToPointer();
                    pvr350UpdateOverscanImageFast(pvr350Helper, bitmapToRender.Width, bitmapToRender.Height, bitmapPointer);
                  }
                  // The pixels stay locked until the native call returns; only then are they
                  // unlocked and the frame disposed.
                  bitmapToRender.UnlockBits(bitmapData);
                  bitmapToRender.Dispose();
                  garbageCount++;
                  // The counter resets at 5, so frames 5, 10, 15 and so on each trigger
                  // GC.Collect.
                  if (garbageCount == 5)
                  {
                    garbageCount = 0;
                    System.GC.Collect();
                  }
                }
                else
                {
                  System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, bitmapToRender.Width, bitmapToRender.Height);
                  System.Drawing.Imaging.BitmapData bitmapData = bitmapToRender.LockBits(rectangle, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                  System.IntPtr bitmapScan = bitmapData.Scan0;
                  unsafe
                  {
                    byte * bitmapPointer = (byte *)bitmapScan.ToPointer();
                    pvr350UpdateOverscanImage(pvr350Helper, bitmapToRender.Width, bitmapToRender.Height, bitmapPointer, 0);
                  }
                  bitmapToRender.UnlockBits(bitmapData);
                  bitmapToRender.Dispose();
                }
              }
              else
                bitmapToRender.Dispose();
            }
          }

          // Polls every 50 ms, whether or not a frame was drawn.
          Sleep(50);
        }
        while (running);
      }
    }
  }
}
