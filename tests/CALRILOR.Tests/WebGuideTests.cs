/*
 * Drives the running web guide end to end: the time grid, the date and time chooser, programme
 * details with booking links, the recordings list and the logo page. Each test checks HTML
 * fragments and the guide file the pages write. The host is shared by all tests in the class, so
 * each constructor opens a new session and rewrites the guide and logos first. Dates are set from
 * today and times are formatted in the current culture, so the expected text follows the machine
 * the tests run on.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace CALRILOR.Tests
{
	public class WebGuideTests : IClassFixture<WebGuideHost>
	{
		private static readonly DateTime tomorrow = DateTime.Today.AddDays(1);
		/// <summary>
		/// This ISO date prefix, joined to a time, gives each XML attribute its full timestamp.
		/// </summary>
		private static readonly string day = tomorrow.ToString("yyyy-MM-dd") + "T";
		private readonly WebGuideHost host;

		public WebGuideTests(WebGuideHost host)
		{
			this.host = host;
			host.newSession();
			// Recording status shows up as follows: 0 is booked (oid 1, Don't Record), 1 is in
			// progress (oid 2) and 2 is available (oid 3). Oid 4 has no programme and lists as a
			// manual recording. Channel names with '&' and a title holding markup test encoding.
			string guide = "<guide>"
				+ "<Channel oid='1' name='News 24' /><Channel oid='2' name='Movies' /><Channel oid='3' name='Sport &amp; More' />"
				+ "<Channel oid='4' name='Kids &amp; Teens' /><Channel oid='5' name='Music' /><Channel oid='6' name='Docs' />"
				+ "<Programme oid='10' channelOID='1' startTime='" + day + "18:00:00' endTime='" + day + "18:30:00' title='Headlines' description='The news.' />"
				+ "<Programme oid='11' channelOID='1' startTime='" + day + "18:30:00' endTime='" + day + "19:30:00' title='Weather' description='Rain.' />"
				+ "<Programme oid='12' channelOID='3' startTime='" + day + "18:00:00' endTime='" + day + "19:00:00' title='Sports Desk' description='Scores.' />"
				+ "<Programme oid='13' channelOID='2' startTime='" + day + "17:00:00' endTime='" + day + "21:00:00' title='Long Film' description='A film.' />"
				+ "<Programme oid='14' channelOID='6' startTime='" + day + "23:00:00' endTime='" + day + "23:30:00' title='Late Show' description='Later.' />"
				+ "<Programme oid='15' channelOID='6' startTime='" + day + "20:00:00' endTime='" + day + "21:00:00' title='Night Docs' description='Facts.' />"
				+ "<Programme oid='16' channelOID='4' startTime='" + day + "18:00:00' endTime='" + day + "19:00:00' title='&lt;b&gt;Cartoons&lt;/b&gt;' description='&lt;i&gt;Fun&lt;/i&gt;' />"
				+ "<ScheduledRecording oid='1' channelOID='1' programmeOID='10' startTime='" + day + "18:00:00' endTime='" + day + "18:30:00' recordingType='0' recordingGroup='0' recordingStatus='0' fileNamePrefix='' />"
				+ "<ScheduledRecording oid='2' channelOID='1' programmeOID='11' startTime='" + day + "18:30:00' endTime='" + day + "19:30:00' recordingType='0' recordingGroup='0' recordingStatus='1' fileNamePrefix='' />"
				+ "<ScheduledRecording oid='3' channelOID='2' programmeOID='13' startTime='" + day + "17:00:00' endTime='" + day + "21:00:00' recordingType='0' recordingGroup='0' recordingStatus='2' fileNamePrefix='' />"
				+ "<ScheduledRecording oid='4' channelOID='4' startTime='" + day + "22:00:00' endTime='" + day + "23:00:00' recordingType='0' recordingGroup='0' recordingStatus='0' fileNamePrefix='' />"
				+ "<ScheduledRecording oid='5' channelOID='4' programmeOID='16' startTime='" + day + "18:00:00' endTime='" + day + "19:00:00' recordingType='0' recordingGroup='0' recordingStatus='2' fileNamePrefix='' />"
				+ "</guide>";
			File.WriteAllText(host.install.guideFile, guide);
			Bitmap logo = new Bitmap(40, 20);
			// Logo files are named after their channels; only News 24 and Kids & Teens get one.
			logo.Save(host.install.path + "\\media\\channellogos\\News 24.png", System.Drawing.Imaging.ImageFormat.Png);
			logo.Save(host.install.path + "\\media\\channellogos\\Kids & Teens.png", System.Drawing.Imaging.ImageFormat.Png);
		}

		/// <summary>
		/// Chooses tomorrow and a time in guide_top as a user does, and returns the page that came back.
		/// </summary>
		private string jumpTo(string time)
		{
			Hashtable values = new Hashtable();
			values["dateJump"] = tomorrow.ToShortDateString();
			values["timeJump"] = time;
			// Fetches guide_top anew for its hidden fields, then posts it back as the timeJump
			// list would.
			return host.postBack("guide_top.aspx", host.get("guide_top.aspx"), "timeJump", values);
		}

		private static string timeLine(DateTime start)
		{
			// Gives the start time as a time line cell writes it, in the current culture's short
			// format.
			return "nowrap;\">" + start.ToShortTimeString() + "<";
		}

		[Fact]
		public void TheGridShowsEachChannelsProgrammesWithBookingsLogosAndTimeLines()
		{
			jumpTo("18:0");
			string grid = host.get("view_guide.aspx");

			// With an 18:0 jump the grid covers 18:00 to 20:00. Headlines, booked with status 0,
			// gets recShow, while Weather (status 1) and Long Film (status 2) stay normShow.
			Assert.Matches("id=\"10\" class=\"recShow\"[^>]*><a href=\"guide_bottom.aspx\\?oID=10\" target=\"bottom\" onClick=\"selectShow\\('10'\\);\">Headlines</a>", grid);
			Assert.Contains("id=\"11\" class=\"normShow\"", grid);
			Assert.Contains("id=\"13\" class=\"normShow\"", grid);
			Assert.Contains(">Sports Desk</a>", grid);
			// Night Docs starts at 20:00, the window's end, and Late Show at 23:00, so neither is
			// shown.
			Assert.DoesNotContain("Late Show", grid);
			Assert.DoesNotContain("Night Docs", grid);
			// The logo link URL-encodes the file name, turning a space into '+' and '&' into %26.
			Assert.Contains("<img src=\"ShowLogo.aspx?channelLogo=News+24.png\"", grid);
			Assert.Contains("<img src=\"ShowLogo.aspx?channelLogo=Kids+%26+Teens.png\"", grid);
			// Text from the guide is shown as text, never as markup.
			Assert.Contains(">Sport &amp; More<", grid);
			Assert.Contains(">&lt;b&gt;Cartoons&lt;/b&gt;</a>", grid);
			Assert.Contains("class=\"rowHeader\" valign=\"top\" colspan=\"20\" style=\"width:200px;\">Movies<", grid);
			// A time line above the first channel, with the date, and again above the sixth.
			MatchCollection timeLines = Regex.Matches(grid, "<td class=\"topReverse\" colspan=\"5\">");
			Assert.Equal(2, timeLines.Count);
			Assert.Contains(tomorrow.ToShortDateString(), grid);
			// Music is the fifth channel and Docs the sixth, so the second time line falls between
			// their rows.
			Assert.InRange(timeLines[1].Index, grid.IndexOf(">Music<"), grid.IndexOf(">Docs<"));
		}

		[Fact]
		public void ChoosingADateAndTimeMovesTheGridAndTheLinksMoveTwoHours()
		{
			string top = jumpTo("18:0");
			Assert.Contains(timeLine(tomorrow.AddHours(18)), host.get("view_guide.aspx"));
			Assert.Contains("<option selected=\"selected\" value=\"18:0\">6:00 PM</option>", top);
			// The arrows may come raw or HTML-encoded. Back is 18:00 less two hours, which is
			// 16:00, and forward is 20:00.
			Match back = Regex.Match(top, "id=\"linkBack\" href=\"([^\"]*)\">(<<|&lt;&lt;) 4:00 PM</a>");
			Match forward = Regex.Match(top, "id=\"linkForward\" href=\"([^\"]*)\">8:00 PM (>>|&gt;&gt;)</a>");
			Assert.True(back.Success && forward.Success, top);
			Assert.Equal("guide_top.aspx?dateJump=" + tomorrow.ToShortDateString() + "&amp;timeJump=16:0", back.Groups[1].Value);

			host.get(forward.Groups[1].Value.Replace("&amp;", "&"));
			string grid = host.get("view_guide.aspx");
			// The window is now 20:00 to 22:00, so Night Docs (20–21) is in and Headlines
			// (18–18:30) is out.
			Assert.Contains(timeLine(tomorrow.AddHours(20)), grid);
			Assert.Contains(">Night Docs</a>", grid);
			Assert.DoesNotContain("Headlines", grid);

			// Forward from the last day in the list goes on to the next day.
			DateTime last = DateTime.Today.AddDays(14);
			// From 23:00 on the last listed day, forward adds two hours, giving 01:00 on the day
			// after. The date list must then show that day as selected.
			top = host.get("guide_top.aspx?dateJump=" + last.ToShortDateString() + "&timeJump=23:0");
			forward = Regex.Match(top, "id=\"linkForward\" href=\"([^\"]*)\"");
			top = host.get(forward.Groups[1].Value.Replace("&amp;", "&"));
			Assert.Contains("<option selected=\"selected\" value=\"" + last.AddDays(1).ToShortDateString() + "\">", top);
			Assert.Contains(timeLine(last.AddDays(1).AddHours(1)), host.get("view_guide.aspx"));
		}

		[Fact]
		public void TheDetailsBelowBookAndCancelTheProgramme()
		{
			string details = host.get("guide_bottom.aspx?oID=12");
			Assert.Contains("Sports Desk", details);
			Assert.Contains("Scores.", details);
			Assert.Contains("href=\"guide_bottom.aspx?oID=12&amp;RecordOnce=12\">Record Once</a>", details);
			Assert.Contains("href=\"guide_bottom.aspx?oID=12&amp;RecordSeason=12\">Record Season</a>", details);

			// Record Once writes a recording with programmeOID 12, and the page swaps both links
			// for Don't Record.
			details = host.get("guide_bottom.aspx?oID=12&RecordOnce=12");
			Assert.Contains("href=\"guide_bottom.aspx?oID=12&amp;DontRecord=12\">Don't Record</a>", details);
			Assert.DoesNotContain("Record Season", details);
			Assert.Contains("programmeOID=\"12\"", File.ReadAllText(host.install.guideFile));
			// Jumping to 18:00 tomorrow brings Sports Desk into the grid, now marked recShow.
			jumpTo("18:0");
			Assert.Contains("id=\"12\" class=\"recShow\"", host.get("view_guide.aspx"));

			details = host.get("guide_bottom.aspx?oID=12&DontRecord=12");
			Assert.Contains(">Record Once</a>", details);
			Assert.DoesNotContain("programmeOID=\"12\"", File.ReadAllText(host.install.guideFile));

			host.get("guide_bottom.aspx?oID=12&RecordSeason=12");
			// The season booking is saved with the programme's own times and the type and group
			// values checked next.
			Assert.Contains("programmeOID=\"12\" startTime=\"" + day + "18:00:00\" endTime=\"" + day + "19:00:00\"", File.ReadAllText(host.install.guideFile));
			Assert.Contains("recordingType=\"5\" recordingGroup=\"-1\"", File.ReadAllText(host.install.guideFile));

			// A recording under way offers neither booking link.
			details = host.get("guide_bottom.aspx?oID=11");
			Assert.Contains("Weather", details);
			Assert.DoesNotContain("botLink", details);

			details = host.get("guide_bottom.aspx?oID=16");
			// Markup in the title and description is escaped on the details page too.
			Assert.Contains(">&lt;b&gt;Cartoons&lt;/b&gt;</span>", details);
			Assert.Contains(">&lt;i&gt;Fun&lt;/i&gt;<br />", details);
		}

		[Fact]
		public void ManageRecordingsListsEachKindAndCancels()
		{
			string list = host.get("manage_recordings.aspx");
			Assert.Contains("Headlines</font><br />The news.", list);
			Assert.Contains("[<a href=\"manage_recordings.aspx?dontrecord=1\">Don't Record</a> ]", list);
			Assert.Contains("IN PROGRESS -- [ <a href=\"manage_recordings.aspx?dontrecord=2\">Cancel Recording</a> ]", list);
			Assert.Contains("&lt;b&gt;Cartoons&lt;/b&gt;</font><br />&lt;i&gt;Fun&lt;/i&gt;<br />", list);
			// Each DateTime is joined with its default ToString, matching how the page writes
			// times. Status 2 shows Available with a stream link.
			Assert.Contains("Long Film</font><br />A film.<br /><br />" + tomorrow.AddHours(17) + " to " + tomorrow.AddHours(21) + "<br />Available -- [ <a href=\"#\">Stream Programme</a> ]", list);
			Assert.Contains("Manual Recording</font><br />Scheduled to record at:<br /><br />" + tomorrow.AddHours(22) + " to " + tomorrow.AddHours(23) + "<br />[<a href=\"manage_recordings.aspx?dontrecord=4\">Don't Record</a> ]", list);

			list = host.get("manage_recordings.aspx?dontrecord=4");
			// Cancelling the manual recording shows its end time followed by Stopping.; after that
			// it is gone from the file and the list.
			Assert.Contains(tomorrow.AddHours(23) + "<br />Stopping.", list);
			Assert.DoesNotContain("ScheduledRecording oid=\"4\"", File.ReadAllText(host.install.guideFile));
			Assert.DoesNotContain("Manual Recording", host.get("manage_recordings.aspx"));
		}

		[Fact]
		public void ShowLogoSendsTheLogoButNothingForAPath()
		{
			// '+' and %26 decode to the file name Kids & Teens.png, and the 40x20 size shows that
			// the saved logo came back.
			using (HttpWebResponse response = host.request("ShowLogo.aspx?channelLogo=Kids+%26+Teens.png", null))
			{
				Assert.Equal("image/png", response.ContentType);
				using (Image logo = Image.FromStream(response.GetResponseStream()))
					Assert.Equal(new Size(40, 20), logo.Size);
			}
			// A name that decodes to hold '/' or '\' gets an empty body instead of a picture.
			Assert.Equal("", host.get("ShowLogo.aspx?channelLogo=..%2FNews%2024.png"));
			Assert.Equal("", host.get("ShowLogo.aspx?channelLogo=x%5CNews%2024.png"));
		}
	}
}
