/*
 * Pairs a channel name with its programme list, kept by reference, so programmes ScheduleHelper
 * adds and sorts afterwards still show here.
 */
using System.Collections;

namespace CALRILOR.Public
{
	/// <summary>
	/// Summary description for Channel.
	/// </summary>
	public class Channel
	{
		public string channelName;
		private IList programmeList;

		public Channel(string channelName, IList programmeList)
		{
			this.channelName = channelName;
			this.programmeList = programmeList;
		}

		public IList getProgrammeList()
		{
			return programmeList;
		}
	}
}
