/*
 * Reads and writes a ring-buffer control block held in a mapped view of shared memory, with a
 * mutex handle alongside it. The accessors touch the block directly and take no lock of their own,
 * so keeping several reads consistent depends on calling LockMutex before them and ReleaseMutex
 * after. ReleaseResources unmaps the view and closes both handles.
 */
using Microsoft.Win32.SafeHandles;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace NativeUtilities
{
  public partial class RingBufferHelper
  {
    private unsafe RING_BUFFER_CTRL* ringBufferCtrl;
    private unsafe void* hRingMutex;
    private unsafe void* hMappedMemory;

    public void ReleaseResources()
    {
      unsafe
      {
        // The view is unmapped before the mapping handle is closed.
        UnmapViewOfFile(ringBufferCtrl);
        CloseHandle(hMappedMemory);
        CloseHandle(hRingMutex);
      }
    }

    public void LockMutex()
    {
      unsafe
      {
        // Waits at most 10,000 ms. The result is discarded, so a timeout returns just as a
        // successful lock does.
        WaitForSingleObject(hRingMutex, 10000);
      }
    }

    public long getHeadStreamPosition()
    {
      unsafe
      {

        return ringBufferCtrl->headStreamPosition;
      }
    }

    public long getHeadFilePosition()
    {
      unsafe
      {
        return ringBufferCtrl->headFilePosition;
      }
    }

    public long getFileSize()
    {
      unsafe
      {
        return ringBufferCtrl->fileSize;
      }
    }

    public long getTailPosition()
    {
      unsafe
      {
        return ringBufferCtrl->tailPosition;
      }
    }

    public long getMaximumRingBufferSize()
    {
      unsafe
      {
        return ringBufferCtrl->maximumRingBufferSize;
      }
    }

    public void setTailPosition(long tailPosition)
    {
      unsafe
      {
        ringBufferCtrl->tailPosition = tailPosition;
      }
    }

    public void ReleaseMutex()
    {
      unsafe
      {
        // The single argument makes this call the Win32 ReleaseMutex rather than this
        // parameterless method.
        ReleaseMutex(hRingMutex);
      }
    }
  }
}
