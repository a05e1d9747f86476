/*
 * Declares schedule access: listings for a time span, scheduling and cancelling recordings,
 * loading the recording schedule and looking up a programme by oid.
 */
namespace CALRILOR.Public
{
	using System;
	using System.Collections;

	public interface IScheduleHelper
	{
		IList GetListingsForTimePeriod(DateTime startTime, DateTime endTime);
		ScheduledRecording SheduleRecording(int channelOID,DateTime startTime,DateTime endTime,Programme programme,int recordingType, int recordingGroup, string fileNamePrefix);
		IList LoadRecordingSchedule();
		void CancelScheduledRecording(ScheduledRecording scheduledRecording);
		Programme GetProgrammeByOID(int oid);
	}
}
