/*
 * Holds one guide programme, set once by the constructor and read through getters with no setters.
 * ScheduleHelper builds these from Programme elements of guide.xml and files each under its
 * channel by getChannelOID.
 */
using System;

namespace CALRILOR.Public
{
	/// <summary>
	/// Summary description for Programme.
	/// </summary>
	public class Programme
	{
		private int oid;
		private int channelOID;
		/// <summary>
		/// ScheduleHelper keeps a programme for a period only if it starts before the period ends
		/// and ends after it starts, so one ending exactly at the period start is left out.
		/// </summary>
		private DateTime startTime;
		private DateTime endTime;
		private string title;
		private string description;

		public Programme(int oid, int channelOID, DateTime startTime, DateTime endTime, string title, string description)
		{
			this.oid = oid;
			this.channelOID = channelOID;
			this.startTime = startTime;
			this.endTime = endTime;
			this.title = title;
			this.description = description;
		}

		public int getOID()
		{
			return oid;
		}

		public int getChannelOID()
		{
			return channelOID;
		}

		public DateTime getStartTime()
		{
			return startTime;
		}

		public DateTime getEndTime()
		{
			return endTime;
		}

		public string getTitle()
		{
			return title;
		}

		public string getDescription()
		{
			return description;
		}
	}
}
