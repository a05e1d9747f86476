/*
 * Holds one entry of the recording schedule, set once by the constructor and read through getters.
 * ScheduleHelper builds these from ScheduledRecording elements of guide.xml, looking up the
 * programme by its programmeOID.
 */
using System;

namespace CALRILOR.Public
{
	/// <summary>
	/// Summary description for ScheduledRecording.
	/// </summary>
	public class ScheduledRecording
	{
		private int oid;
		private Programme programme;
		private DateTime startTime;
		private DateTime endTime;
		/// <summary>
		/// ScheduleHelper stores 0 (pending) for a new recording and otherwise reads the stored
		/// attribute back unchanged.
		/// </summary>
		private int recordingStatus;

		/// <summary>
		/// programme is null for a manual recording.
		/// </summary>
		public ScheduledRecording(int oid, Programme programme, DateTime startTime, DateTime endTime, int recordingStatus)
		{
			this.oid = oid;
			this.programme = programme;
			this.startTime = startTime;
			this.endTime = endTime;
			this.recordingStatus = recordingStatus;
		}

		public int getOID()
		{
			return oid;
		}

		public Programme getProgramme()
		{
			return programme;
		}

		public DateTime getStartTime()
		{
			return startTime;
		}

		public DateTime getEndTime()
		{
			return endTime;
		}

		public int getRecordingStatus()
		{
			return recordingStatus;
		}
	}
}
