/*
 * Declares channel loading that reports progress through a callback taking an action and two
 * counts.
 */
using System.Collections;

namespace CALRILOR.Public
{
	public interface IEpgUpdateProgressCallback
	{

		void Notify(string action, int channels, int programmes);
	}

	public interface IEpgSource
	{
		ICollection LoadChannels(IEpgUpdateProgressCallback callback);
	}
}
