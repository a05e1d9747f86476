// Stand-in for native code: the shared memory and mutex of the recorder's ring buffer. The
// control block comes from unmanaged memory instead of a file mapping, and the mutex is a
// System.Threading.Mutex; handles are GCHandles to the objects they stand for.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NativeUtilities
{
	public unsafe partial class RingBufferHelper
	{
		private const uint WAIT_OBJECT_0 = 0;
		private const uint WAIT_TIMEOUT = 0x102;

		/// <summary>
		/// Opens the control block, its mapping and the mutex, as the native code mapped the
		/// recorder's shared memory here.
		/// </summary>
		public RingBufferHelper()
		{
			IntPtr block = Marshal.AllocHGlobal(sizeof(RING_BUFFER_CTRL));
			ringBufferCtrl = (RING_BUFFER_CTRL*)block.ToPointer();
			*ringBufferCtrl = new RING_BUFFER_CTRL();
			hMappedMemory = GCHandle.ToIntPtr(GCHandle.Alloc(block)).ToPointer();
			hRingMutex = GCHandle.ToIntPtr(GCHandle.Alloc(new Mutex())).ToPointer();
		}

		private static Mutex getMutex(void* handle)
		{
			return (Mutex)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
		}

		private static bool UnmapViewOfFile(void* view)
		{
			Marshal.FreeHGlobal(new IntPtr(view));
			return true;
		}

		private static bool CloseHandle(void* handle)
		{
			GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(handle));
			IDisposable target = gcHandle.Target as IDisposable;
			if (target != null) target.Dispose();
			gcHandle.Free();
			return true;
		}

		private static uint WaitForSingleObject(void* handle, uint milliseconds)
		{
			return getMutex(handle).WaitOne((int)milliseconds) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
		}

		private static bool ReleaseMutex(void* handle)
		{
			getMutex(handle).ReleaseMutex();
			return true;
		}
	}
}
