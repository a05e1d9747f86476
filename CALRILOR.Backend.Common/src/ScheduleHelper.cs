using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using CALRILOR.Public;

namespace CALRILOR.Backend.Common
{
	/// <summary>
	/// Summary description for ScheduleHelper.
	/// Keeps the guide and the recording schedule in guide.xml in the install folder. The file is
	/// read again on each call, since the recorder may change it, and written back after each change.
	/// </summary>
	public class ScheduleHelper : IScheduleHelper
	{
		private const int STATUS_PENDING = 0;
		private const string TIME_FORMAT = "yyyy-MM-ddTHH:mm:ss";

		private static ScheduleHelper singleton = null;
		private static object guideLock = new object();

		/// <summary>
		/// Lazy creation without locking; first caller builds the instance.
		/// </summary>
		public static ScheduleHelper getInstance()
		{
			if(singleton==null)
			{
				singleton = new ScheduleHelper();
			}
			return singleton;
		}

		/// <summary>
		/// Channels in file order, each holding its programmes that overlap the period, by start time.
		/// </summary>
		public IList GetListingsForTimePeriod(DateTime startTime, DateTime endTime)
		{
			XmlDocument document = loadGuide();
			IList channels = new ArrayList();
			Hashtable programmeLists = new Hashtable();
			foreach (XmlElement channel in document.SelectNodes("/guide/Channel"))
			{
				ArrayList programmeList = new ArrayList();
				programmeLists[int.Parse(channel.GetAttribute("oid"))] = programmeList;
				channels.Add(new Channel(channel.GetAttribute("name"), programmeList));
			}
			foreach (XmlElement element in document.SelectNodes("/guide/Programme"))
			{
				Programme programme = readProgramme(element);
				if (startTime < programme.getEndTime() && programme.getStartTime() < endTime && programmeLists.ContainsKey(programme.getChannelOID()))
					((ArrayList)programmeLists[programme.getChannelOID()]).Add(programme);
			}
			foreach (ArrayList programmeList in programmeLists.Values)
				programmeList.Sort(new StartTimeComparer());
			return channels;
		}

		public Programme GetProgrammeByOID(int oid)
		{
			return findProgramme(loadGuide(), oid.ToString());
		}

		/// <summary>
		/// Adds a pending recording under the next free oid and saves the guide. A null programme
		/// makes a manual recording.
		/// </summary>
		public ScheduledRecording SheduleRecording(int channelOID, DateTime startTime, DateTime endTime, Programme programme, int recordingType, int recordingGroup, string fileNamePrefix)
		{
			lock (guideLock)
			{
				XmlDocument document = loadGuide();
				int oid = 1;
				foreach (XmlElement element in document.SelectNodes("/guide/ScheduledRecording"))
					oid = Math.Max(oid, int.Parse(element.GetAttribute("oid")) + 1);

				XmlElement recording = document.CreateElement("ScheduledRecording");
				recording.SetAttribute("oid", oid.ToString());
				recording.SetAttribute("channelOID", channelOID.ToString());
				if (programme != null)
					recording.SetAttribute("programmeOID", programme.getOID().ToString());
				recording.SetAttribute("startTime", startTime.ToString(TIME_FORMAT, CultureInfo.InvariantCulture));
				recording.SetAttribute("endTime", endTime.ToString(TIME_FORMAT, CultureInfo.InvariantCulture));
				recording.SetAttribute("recordingType", recordingType.ToString());
				recording.SetAttribute("recordingGroup", recordingGroup.ToString());
				recording.SetAttribute("recordingStatus", STATUS_PENDING.ToString());
				recording.SetAttribute("fileNamePrefix", fileNamePrefix);
				document.DocumentElement.AppendChild(recording);
				document.Save(getGuideFileName());
				return new ScheduledRecording(oid, programme, startTime, endTime, STATUS_PENDING);
			}
		}

		/// <summary>
		/// A new list on each call, in file order, so cancelling while walking it leaves it whole.
		/// </summary>
		public IList LoadRecordingSchedule()
		{
			XmlDocument document = loadGuide();
			IList schedule = new ArrayList();
			foreach (XmlElement element in document.SelectNodes("/guide/ScheduledRecording"))
			{
				// A recording with no programmeOID is a manual recording.
				Programme programme = findProgramme(document, element.GetAttribute("programmeOID"));
				schedule.Add(new ScheduledRecording(int.Parse(element.GetAttribute("oid")), programme,
					readTime(element, "startTime"), readTime(element, "endTime"), int.Parse(element.GetAttribute("recordingStatus"))));
			}
			return schedule;
		}

		public void CancelScheduledRecording(ScheduledRecording scheduledRecording)
		{
			lock (guideLock)
			{
				XmlDocument document = loadGuide();
				XmlNode element = document.SelectSingleNode("/guide/ScheduledRecording[@oid=\"" + scheduledRecording.getOID() + "\"]");
				if (element != null)
				{
					element.ParentNode.RemoveChild(element);
					document.Save(getGuideFileName());
				}
			}
		}

		private string getGuideFileName()
		{
			return Path.Combine(Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\devnz", "CALRILOR InstallDir", null).ToString(), "guide.xml");
		}

		/// <summary>
		/// A missing file reads as an empty guide and schedule.
		/// </summary>
		private XmlDocument loadGuide()
		{
			lock (guideLock)
			{
				XmlDocument document = new XmlDocument();
				string guideFileName = getGuideFileName();
				if (File.Exists(guideFileName))
					document.Load(guideFileName);
				else
					document.AppendChild(document.CreateElement("guide"));
				return document;
			}
		}

		private Programme findProgramme(XmlDocument document, string oid)
		{
			XmlElement element = (XmlElement)document.SelectSingleNode("/guide/Programme[@oid=\"" + oid + "\"]");
			if (element == null) return null;
			return readProgramme(element);
		}

		private Programme readProgramme(XmlElement element)
		{
			return new Programme(int.Parse(element.GetAttribute("oid")), int.Parse(element.GetAttribute("channelOID")),
				readTime(element, "startTime"), readTime(element, "endTime"), element.GetAttribute("title"), element.GetAttribute("description"));
		}

		private DateTime readTime(XmlElement element, string name)
		{
			return DateTime.ParseExact(element.GetAttribute(name), TIME_FORMAT, CultureInfo.InvariantCulture);
		}

		private class StartTimeComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((Programme)x).getStartTime().CompareTo(((Programme)y).getStartTime());
			}
		}
	}
}
