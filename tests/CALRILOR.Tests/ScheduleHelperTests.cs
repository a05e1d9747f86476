/*
 * Tests ScheduleHelper against a guide file of channels, programmes and scheduled recordings:
 * listings for a period, booking, cancelling, lookup by oid and the case of no file. Each test
 * writes GUIDE into a new install folder before it runs and removes the folder after. Every test
 * shares the one helper from getInstance, so each expected count follows from GUIDE alone.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using CALRILOR.Backend.Common;
using CALRILOR.Public;
using Xunit;

namespace CALRILOR.Tests
{
	public class ScheduleHelperTests : IDisposable
	{
		/// <summary>
		/// Around the 18:00–20:00 window used below, Early crosses its start, Late ends at its end,
		/// After starts at its end and Before ends at its start. Film spans the whole window.
		/// Recording oid 4 has no programmeOID.
		/// </summary>
		private const string GUIDE = @"<guide>
	<Channel oid='2' name='Movies' />
	<Channel oid='1' name='News 24' />
	<Programme oid='12' channelOID='1' startTime='2026-12-13T19:00:00' endTime='2026-12-13T20:00:00' title='Late' description='Ends after.' />
	<Programme oid='10' channelOID='1' startTime='2026-12-13T17:30:00' endTime='2026-12-13T18:30:00' title='Early' description='Starts before.' />
	<Programme oid='11' channelOID='1' startTime='2026-12-13T20:00:00' endTime='2026-12-13T21:00:00' title='After' description='Outside.' />
	<Programme oid='13' channelOID='1' startTime='2026-12-13T17:00:00' endTime='2026-12-13T18:00:00' title='Before' description='Outside.' />
	<Programme oid='20' channelOID='2' startTime='2026-12-13T16:00:00' endTime='2026-12-13T22:00:00' title='Film' description='Long.' />
	<ScheduledRecording oid='4' channelOID='2' startTime='2026-12-14T01:00:00' endTime='2026-12-14T02:00:00' recordingType='0' recordingGroup='0' recordingStatus='1' fileNamePrefix='' />
</guide>";

		private readonly InstallFolder install = new InstallFolder();
		private readonly ScheduleHelper schedule = ScheduleHelper.getInstance();

		public ScheduleHelperTests()
		{
			File.WriteAllText(install.guideFile, GUIDE);
		}

		public void Dispose()
		{
			install.Dispose();
		}

		private static string titles(IList programmes)
		{
			string result = "";
			// Joins titles each followed by ';' so their order shows in one string. An empty list
			// gives "".
			foreach (Programme programme in programmes) result += programme.getTitle() + ";";
			return result;
		}

		[Fact]
		public void ListingsHoldTheProgrammesThatOverlapThePeriodByChannel()
		{
			IList channels = schedule.GetListingsForTimePeriod(new DateTime(2026, 12, 13, 18, 0, 0), new DateTime(2026, 12, 13, 20, 0, 0));

			Assert.Equal(2, channels.Count);
			Assert.Equal("Movies", ((Channel)channels[0]).channelName);
			Assert.Equal("Film;", titles(((Channel)channels[0]).getProgrammeList()));
			Assert.Equal("News 24", ((Channel)channels[1]).channelName);
			// Before and After only touch an end of the window, so they are left out. Early comes
			// before Late though Late is first in the file, and Movies comes first though its oid
			// is 2.
			Assert.Equal("Early;Late;", titles(((Channel)channels[1]).getProgrammeList()));
		}

		[Fact]
		public void ABookingIsSavedAndInTheNextSchedule()
		{
			Programme late = schedule.GetProgrammeByOID(12);
			ScheduledRecording booked = schedule.SheduleRecording(1, late.getStartTime(), late.getEndTime(), late, 0, 0, null);

			// The new oid is one above the highest in the file, so 4 gives 5. With no recordings
			// it is 1, as the last test shows.
			Assert.Equal(5, booked.getOID());
			XmlDocument saved = new XmlDocument();
			saved.Load(install.guideFile);
			Assert.NotNull(saved.SelectSingleNode("/guide/ScheduledRecording[@oid='5' and @programmeOID='12' and @recordingStatus='0' and @startTime='2026-12-13T19:00:00']"));

			IList recordings = schedule.LoadRecordingSchedule();
			Assert.Equal(2, recordings.Count);
			// The manual recording from the file comes first, though it starts a day later than
			// the new booking.
			ScheduledRecording manual = (ScheduledRecording)recordings[0];
			Assert.Null(manual.getProgramme());
			Assert.Equal(1, manual.getRecordingStatus());
			Assert.Equal(new DateTime(2026, 12, 14, 1, 0, 0), manual.getStartTime());
			ScheduledRecording loaded = (ScheduledRecording)recordings[1];
			Assert.Equal("Late", loaded.getProgramme().getTitle());
			Assert.Equal(new DateTime(2026, 12, 13, 20, 0, 0), loaded.getEndTime());
		}

		[Fact]
		public void ACancelRemovesTheRecordingButLeavesALoadedList()
		{
			IList recordings = schedule.LoadRecordingSchedule();
			schedule.CancelScheduledRecording((ScheduledRecording)recordings[0]);

			// The list loaded before the cancel still holds its one item; only the file changes.
			Assert.Single(recordings);
			Assert.Empty(schedule.LoadRecordingSchedule());
			XmlDocument saved = new XmlDocument();
			saved.Load(install.guideFile);
			Assert.Null(saved.SelectSingleNode("//ScheduledRecording"));
		}

		[Fact]
		public void AnUnknownOidFindsNothing()
		{
			Assert.Null(schedule.GetProgrammeByOID(99));
			// Cancelling an oid the file lacks changes nothing and throws nothing.
			schedule.CancelScheduledRecording(new ScheduledRecording(99, null, DateTime.Now, DateTime.Now, 0));
			Assert.Single(schedule.LoadRecordingSchedule());
		}

		[Fact]
		public void AMissingFileIsAnEmptyGuideUntilTheFirstBooking()
		{
			File.Delete(install.guideFile);

			Assert.Empty(schedule.GetListingsForTimePeriod(DateTime.MinValue, DateTime.MaxValue));
			Assert.Empty(schedule.LoadRecordingSchedule());
			// The first booking creates the file, so the load that follows finds it.
			Assert.Equal(1, schedule.SheduleRecording(3, DateTime.Now, DateTime.Now.AddHours(1), null, 0, 0, "news").getOID());
			Assert.Null(((ScheduledRecording)schedule.LoadRecordingSchedule()[0]).getProgramme());
		}
	}
}
