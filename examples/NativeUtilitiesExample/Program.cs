using System;
using System.Drawing;
using System.Windows.Forms;
using NativeUtilities;

namespace NativeUtilitiesExample
{
	/// <summary>
	/// Summary description for Program.
	/// Drives the NativeUtilities wrappers and prints what the native stand-ins were asked.
	/// Needs an X display for its form.
	/// </summary>
	class Program
	{
		[STAThread]
		static unsafe void Main()
		{
			// The form is shown before the preview, whose owner window is this form's handle.
			Form form = new Form();
			form.Text = "Live TV";
			form.Show();

			// Country 64, tuning type 1 and channel 5, which the preview block reports back.
			DirectPreviewHelper preview = new DirectPreviewHelper(64, 1, 5);
			preview.ShowLiveTvPreview(form);
			DirectPreview* native = DirectPreviewHelper.lastPreview;
			Console.WriteLine("preview: window " + native->ownerWindow + ", country " + native->countryCode + ", tuning " + native->tuningType + ", channel " + native->channel);
			preview.SwitchToChannel(7);
			// Reads 7, since the switch writes into the block native already points at.
			Console.WriteLine("switched to channel " + native->channel);
			preview.overlayBitmap(new Bitmap(64, 48));
			Console.WriteLine("overlay shown: " + (native->overlay != null));
			preview.removeOverlay();
			Console.WriteLine("overlay shown: " + (native->overlay != null));
			Console.WriteLine("colour key: " + preview.getTransparencyColor());

			new IR200LHelper().SetChannel("42", "remote.ir", 2, 100);
			Console.WriteLine("IR200L sent " + IR200LHelper.sentChannelNumber + " " + IR200LHelper.sentRepeatCount + " times");

			PowerManagementHelper.getInstance().SystemStillInUse();
			// SystemStillInUse leaves flags 1, printed as 0x00000001.
			Console.WriteLine("execution state: 0x" + PowerManagementHelper.executionState.ToString("X8"));

			RingBufferHelper ringBuffer = new RingBufferHelper();
			ringBuffer.LockMutex();
			// The control block starts zeroed, so the tail goes from 0 to 4096.
			ringBuffer.setTailPosition(ringBuffer.getTailPosition() + 4096);
			ringBuffer.ReleaseMutex();
			Console.WriteLine("ring buffer tail: " + ringBuffer.getTailPosition());
			ringBuffer.ReleaseResources();

			form.Close();
		}
	}
}
