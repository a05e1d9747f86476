using System;
using System.Drawing;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NativeUtilities;
using Xunit;

namespace CALRILOR.Tests
{
	public unsafe class NativeUtilitiesTests
	{
		private static FieldInfo field(object target, string name)
		{
			// Searches the object's type, then one level up, so a field declared in IR200LHelper
			// is found from the CommandList subclass.
			return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)
				?? target.GetType().BaseType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
		}

		private static void set(object target, string name, object value)
		{
			field(target, name).SetValue(target, value);
		}

		/// <summary>
		/// Mono's reflection neither boxes nor unboxes pointer fields, so these go through IL.
		/// </summary>
		private static void setPointer(object target, string name, void* value)
		{
			FieldInfo pointerField = field(target, name);
			// The final true skips visibility checks, letting the IL store into a private field;
			// the pointer travels as an IntPtr.
			DynamicMethod setter = new DynamicMethod("set", null, new Type[] { typeof(object), typeof(IntPtr) }, typeof(NativeUtilitiesTests).Module, true);
			ILGenerator il = setter.GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Castclass, pointerField.DeclaringType);
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Stfld, pointerField);
			il.Emit(OpCodes.Ret);
			setter.Invoke(null, new object[] { target, new IntPtr(value) });
		}

		private static void* getPointer(object target, string name)
		{
			FieldInfo pointerField = field(target, name);
			DynamicMethod getter = new DynamicMethod("get", typeof(IntPtr), new Type[] { typeof(object) }, typeof(NativeUtilitiesTests).Module, true);
			ILGenerator il = getter.GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Castclass, pointerField.DeclaringType);
			il.Emit(OpCodes.Ldfld, pointerField);
			il.Emit(OpCodes.Ret);
			return ((IntPtr)getter.Invoke(null, new object[] { target })).ToPointer();
		}

		private static T* allocate<T>() where T : unmanaged
		{
			// Zeroed so counters start at 0 and next pointers at null.
			T* block = (T*)Marshal.AllocHGlobal(sizeof(T)).ToPointer();
			*block = default(T);
			return block;
		}

		[Fact]
		public void ThePreviewIsShownOnceThenSwitchedOverlaidAndKeyed()
		{
			DirectPreviewHelper helper = new DirectPreviewHelper(64, 1, 5);
			// Without a preview every call is skipped and the key falls back to blue 1.
			helper.SwitchToChannel(9);
			Assert.Equal(Color.FromArgb(0, 0, 1), helper.getTransparencyColor());

			using (Form form = new Form())
			using (Form other = new Form())
			{
				form.Show();
				helper.ShowLiveTvPreview(form);
				DirectPreview* preview = DirectPreviewHelper.lastPreview;
				// The preview is built from the first form's handle and the constructor's 64, 1
				// and 5.
				Assert.Equal(form.Handle.ToInt32(), preview->ownerWindow);
				Assert.Equal(64, preview->countryCode);
				Assert.Equal(1, preview->tuningType);
				Assert.Equal(5, preview->channel);

				// A second show builds no new preview: lastPreview is unchanged and the owner
				// stays the first form.
				helper.ShowLiveTvPreview(other);
				Assert.True(preview == DirectPreviewHelper.lastPreview);

				helper.SwitchToChannel(7);
				Assert.Equal(7, preview->channel);
				helper.overlayBitmap(new Bitmap(16, 16));
				Assert.True(preview->overlay != null);
				// The overlay goes to the first form's window, not to the one passed last.
				Assert.Equal(form.Handle.ToInt32(), (int)preview->overlayWindow);
				helper.removeOverlay();
				Assert.True(preview->overlay == null);
				// Once a preview exists the key comes from its block, 0x00FF00FF as red 255, green
				// 0, blue 255.
				Assert.Equal(Color.FromArgb(255, 0, 255), helper.getTransparencyColor());
			}
		}

		/// <summary>
		/// Exposes AddCommand, which the base class does not make public.
		/// </summary>
		private class CommandList : IR200LHelper
		{
			public void add(command* item)
			{
				AddCommand(item);
			}
		}

		[Fact]
		public void IR200LSendsTheChannelAndKeepsCommandsInOrder()
		{
			CommandList ir = new CommandList();
			ir.SetChannel("123", "codes.ir", 3, 250);
			Assert.Equal("123", IR200LHelper.sentChannelNumber);
			Assert.Equal(3, IR200LHelper.sentRepeatCount);

			command* first = allocate<command>();
			command* second = allocate<command>();
			command* third = allocate<command>();
			// Stale next pointers, first to third and later third to first, are set before adding;
			// the asserts show AddCommand overwrites them, giving first, second, third with no
			// cycle.
			first->next = third;
			ir.add(first);
			ir.add(second);
			third->next = first;
			ir.add(third);

			// m_pCommandList is declared in IR200LHelper, found through the base-type fallback.
			command* head = (command*)getPointer(ir, "m_pCommandList");
			Assert.True(head == first);
			Assert.True(first->next == second);
			Assert.True(second->next == third);
			Assert.True(third->next == null);
		}

		[Fact]
		public void USBUIRTCancelSetsTheAbortFlag()
		{
			IrServerLibrary.abortIndicator = 0;
			new USBUIRTHelper().CancelLearnKey();
			Assert.Equal(1, IrServerLibrary.abortIndicator);
		}

		[Fact]
		public void KeepAwakeSetsTheSystemAndDisplayFlags()
		{
			Assert.Same(PowerManagementHelper.getInstance(), PowerManagementHelper.getInstance());
			PowerManagementHelper.getInstance().SystemStillInUse();
			// SystemStillInUse leaves flags 1 and DisplayStillInUse flags 2 as the last ones set.
			Assert.Equal(1u, PowerManagementHelper.executionState);
			PowerManagementHelper.getInstance().DisplayStillInUse();
			Assert.Equal(2u, PowerManagementHelper.executionState);
		}

		[Fact]
		public void TheRingBufferTailMovesUnderItsMutex()
		{
			RingBufferHelper ringBuffer = new RingBufferHelper();
			// The main thread holds the mutex, so the writer thread blocks in LockMutex.
			ringBuffer.LockMutex();
			ringBuffer.setTailPosition(1024);
			Thread writer = new Thread(delegate()
			{
				ringBuffer.LockMutex();
				ringBuffer.setTailPosition(ringBuffer.getTailPosition() + 512);
				ringBuffer.ReleaseMutex();
			});
			writer.Start();
			Thread.Sleep(300);
			// After 300 ms the writer is still waiting and the tail is unchanged.
			Assert.Equal(1024, ringBuffer.getTailPosition());
			ringBuffer.ReleaseMutex();
			writer.Join();
			// Once released, the writer adds 512 to 1024, and the untouched head stays at its
			// zeroed 0.
			Assert.Equal(1536, ringBuffer.getTailPosition());
			Assert.Equal(0, ringBuffer.getHeadStreamPosition());
			ringBuffer.ReleaseResources();
		}

		[Fact]
		public void FilterPropertiesAreSavedByTheHelpersOwnNativeObject()
		{
			FilterPropertiesHelper helper = new FilterPropertiesHelper();
			helper.Save();
			helper.Save();
			// Both saves reached the helper's own native object, read through its private pointer
			// field.
			Assert.Equal(2, ((FilterPropertiesNative*)getPointer(helper, "filterPropertiesNative"))->saveCount);
		}

		[Fact]
		public void OnlyXCardAlwaysWantsMenuImages()
		{
			Assert.True(MediaHelper.initializeRender("XCARD").wantsMenuImages());
			Assert.False(MediaHelper.initializeRender("VMR9").wantsMenuImages());
			Assert.False(MediaHelper.initializeRender("VMR7").wantsMenuImages());
			Assert.False(MediaHelper.initializeRender("OVERLAY").wantsMenuImages());
		}

		[Fact]
		public void DvdCallsReachTheDvdOnlyWhileOneIsPlaying()
		{
			MediaHelper media = MediaHelper.initializeRender("VMR9");
			DirectShowDVD* dvd = allocate<DirectShowDVD>();
			setPointer(media, "directShowDVD", dvd);

			media.sendDvdKeystrokePassthrough(13);
			media.sendDvdMouseClick();
			media.stopDVD();
			// With no DVD playing, keys, clicks and stop all leave the block at zero.
			Assert.Equal(0, dvd->lastKeycode + dvd->mouseClicks + dvd->stopped);
			Assert.False(media.isPlayingDVD());

			set(media, "playbackState", 3);
			Assert.True(media.isPlayingDVD());
			media.sendDvdKeystrokePassthrough(13);
			media.sendDvdMouseMove();
			media.sendDvdMouseClick();
			Assert.Equal(13, dvd->lastKeycode);
			Assert.Equal(1, dvd->mouseMoves);
			Assert.Equal(1, dvd->mouseClicks);
			media.stopDVD();
			// The second stop is skipped because the first leaves the playing state, so stopped
			// stays 1.
			media.stopDVD();
			Assert.Equal(1, dvd->stopped);
			Assert.False(media.isPlayingDVD());
		}

		[Fact]
		public void XCardTakesDvdKeysButNoMouse()
		{
			MediaHelper media = MediaHelper.initializeRender("XCARD");
			DirectShowHelperXCard* xcard = allocate<DirectShowHelperXCard>();
			DirectShowDVD* dvd = allocate<DirectShowDVD>();
			setPointer(media, "directShowHelper", xcard);
			setPointer(media, "directShowDVD", dvd);
			set(media, "playbackState", 3);

			media.sendDvdKeystrokePassthrough(27);
			media.sendDvdMouseMove();
			media.sendDvdMouseClick();
			media.stopDVD();
			Assert.Equal(27, xcard->lastKeycode);
			Assert.Equal(1, xcard->stopped);
			Assert.Equal(0, dvd->lastKeycode + dvd->mouseMoves + dvd->mouseClicks + dvd->stopped);
		}

		[Fact]
		public void TheOsdThreadSendsTheNewestFrameOnlyWhileRunning()
		{
			MediaHelper media = MediaHelper.initializeRender("VMR9");
			Pvr350Helper* pvr350 = allocate<Pvr350Helper>();
			setPointer(media, "pvr350Helper", pvr350);
			System.Collections.Queue queue = (System.Collections.Queue)field(media, "osdImageQueue").GetValue(media);
			queue.Enqueue(new Bitmap(10, 10));
			queue.Enqueue(new Bitmap(720, 480));

			// With running false the thread function returns at once and sends nothing.
			media.OSDUpdateThreadFunc();
			Assert.Equal(0, pvr350->lastFrameWidth);

			set(media, "running", true);
			Thread osd = new Thread(media.OSDUpdateThreadFunc);
			osd.Start();
			// Polls up to 100 times 20 ms for the first frame before stopping the thread.
			for (int i = 0; i < 100 && pvr350->lastFrameWidth == 0; i++) Thread.Sleep(20);
			set(media, "running", false);
			osd.Join();
			// The last frame recorded is the second bitmap queued, 720 by 480.
			Assert.Equal(720, pvr350->lastFrameWidth);
			Assert.Equal(480, pvr350->lastFrameHeight);
		}
	}
}
