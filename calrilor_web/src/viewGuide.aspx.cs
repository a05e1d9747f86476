/*
 * Renders the programme grid for a two-hour window. The page takes its start time from the session
 * values set by the top guide, or from now. It rounds that time down to a half hour, then fetches
 * each channel's listings for the window. Each channel row has a logo or name header followed by
 * programme cells whose column span equals their minutes on screen. A timeline row appears before
 * the first channel and before every fifth one after it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Win32;

using calrilor_web;
using CALRILOR.Backend.Common;
using CALRILOR.Public;

namespace calrilor_web
{
	/// <summary>
	/// The window is 120 minutes with labels every 30 minutes, and each minute is one table column
	/// (slice 1). The timeline repeats every five channel rows.
	/// </summary>
	public enum GuideParams
	{
		minuteSpan = 120,
		minuteInterval = 30,
		minuteSlice = 1,
		TimeLineRepeat = 5
	}

	public class view_guide : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table mainView;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Each channel row opens with 5 + 20 + 5 columns of header cells, followed by the 120
			// minute columns.
			int myMinutesSpan = (int)GuideParams.minuteSpan; 
			int myMinutesInterval = (int)GuideParams.minuteInterval; 
			int myMinutesSlice = (int)GuideParams.minuteSlice;
			int passingCount = 0;
			string channelLogo = "";

			DateTime myStartTime, myStart, myEnd;

			ScheduleHelper scheduleHelper = ScheduleHelper.getInstance();
			IList recordingSchedule = scheduleHelper.LoadRecordingSchedule();

			if (Session["dateStart"] != null)
			{
				// The stored date parses to midnight. It is then walked hour by hour and minute by
				// minute to the stored time.
				myStartTime = Convert.ToDateTime(Session["dateStart"].ToString());
				if (myStartTime.Hour != Convert.ToInt16(Session["hourStart"].ToString()))
				{
					while (myStartTime.Hour > Convert.ToInt16(Session["hourStart"].ToString()))
						myStartTime = myStartTime.AddHours(-1);
					
					while (myStartTime.Hour < Convert.ToInt16(Session["hourStart"].ToString()))
						myStartTime = myStartTime.AddHours(1);
				}
				if (myStartTime.Minute != Convert.ToInt16(Session["minuteStart"].ToString()))
				{
					while (myStartTime.Minute > Convert.ToInt16(Session["minuteStart"].ToString()))
						myStartTime = myStartTime.AddMinutes(-1);
					while (myStartTime.Minute < Convert.ToInt16(Session["minuteStart"].ToString()))
						myStartTime = myStartTime.AddMinutes(1);
				}
			}
			else
				myStartTime = DateTime.Now;

			// Rounds down to the interval. For example, 14:47 becomes 14:30.
			while ((myStartTime.Minute % myMinutesInterval) != 0)
				myStartTime = myStartTime.AddMinutes(-1);

			// Adds one slice, so 14:30 becomes 14:31. GetTimeLine subtracts that minute again for
			// its labels.
			myStartTime = myStartTime.AddMinutes(myMinutesSlice);

			myStart = myStartTime;
			// With a 14:31 start the window ends at 16:01, which is 90 minutes on. Programmes
			// ending at or after that point stretch to the last column.
			myEnd = myStartTime.AddMinutes(myMinutesSpan - myMinutesInterval);

			IList chList = scheduleHelper.GetListingsForTimePeriod(myStartTime, (myStartTime.AddMinutes(myMinutesSpan - myMinutesInterval)));

			// The loop runs while holding the channel list's SyncRoot. FindProgrammeClass also
			// locks the schedule's SyncRoot inside this block.
			lock (chList.SyncRoot)
			{
				mainView.CellPadding = 0;
				mainView.CellSpacing = 0;
				TableRow tr = new TableRow();
				TableCell tc = new TableCell();

				tr = new TableRow();

				foreach (Channel ch in chList)
				{
					tr = new TableRow();
					tc = new TableCell();

					tc.Text = "&nbsp;";
					tc.Width = Unit.Pixel(25);
					tc.ColumnSpan = 5;
					tr.Height = Unit.Pixel(55);

					tr.Cells.Add(tc);

				
					tc = new TableCell();
					channelLogo = FixupChannelLogo(ch.channelName.ToString());

					// An empty logo name means no image file was found, so the encoded channel
					// name is shown instead.
					if (channelLogo.Length <= 0)
						tc.Text = Server.HtmlEncode(ch.channelName.ToString());
					else
						tc.Text = "<img src=\"ShowLogo.aspx?channelLogo=" + Server.UrlEncode(channelLogo) + "\" border=\"0\" height=\"100%\" />";

					tc.CssClass = "rowHeader";
					tc.Width = Unit.Pixel(200);
					tc.VerticalAlign = VerticalAlign.Top;
					tc.ColumnSpan = 20;

					tr.Cells.Add(tc);

					tc = new TableCell();
					tc.Text = "&nbsp;";
					tc.Width = Unit.Pixel(25);
					tc.ColumnSpan = 5;

					tr.Cells.Add(tc);


					foreach (Programme p in ch.getProgrammeList())
					{
						int left = 0;
						int width = 0;

						// left and width are column positions counted from myStart. For a 14:31
						// start, a programme from 15:00 to 15:30 gives left 29 + 1 = 30 and width
						// 59 + 1 = 60, so a span of 30. A programme from 14:00 to 15:00 gives left
						// 0 and width 30.
						if (p.getStartTime() <= myStart)
							left = 0;
						else
						{
							TimeSpan t = p.getStartTime().Subtract(myStart);
							left = ((int)t.TotalMinutes) + myMinutesSlice;


						}

						// Clamps the right edge to 120. For example, a programme from 16:00 to
						// 16:30 gets left 90 and span 30, filling the grid to column 120.
						if (p.getEndTime() >= myEnd)
							width = myMinutesSpan;
						else
						{
							TimeSpan t = p.getEndTime().Subtract(myStart);
							width = ((int)t.TotalMinutes) + myMinutesSlice;
						}
									
						tc = new TableCell();
						// The cell ID and the link both use the programme OID. The link opens
						// guide_bottom in the bottom frame.
						tc.ID = p.getOID().ToString();
						tc.Text = "<a href=\"guide_bottom.aspx?oID=" +p.getOID() + "\" target=\"bottom\" onClick=\"selectShow('" + p.getOID()+ "');\">" +  Server.HtmlEncode(p.getTitle()) + "</a>";
						tc.CssClass = this.FindProgrammeClass(recordingSchedule, p);
						tc.VerticalAlign = VerticalAlign.Top;

						tc.ColumnSpan = (width-left) / myMinutesSlice;
						tr.Cells.Add(tc);


					}

					// Count 0 adds a timeline row with the date; counts 5, 10 and so on add one
					// without it. Each timeline row is added before that channel's row.
					if (passingCount == 0 || passingCount % (int)GuideParams.TimeLineRepeat == 0)
						if (passingCount == 0)
							mainView.Rows.Add(GetTimeLine(myStartTime, true, "topReverse"));
						else
							mainView.Rows.Add(GetTimeLine(myStartTime, "topReverse"));
					passingCount = passingCount + 1;
					mainView.Rows.Add(tr);
				}
			}
		}

		/// <summary>
		/// Tries the extensions jpg, jpeg, png and gif in that order and returns the channel name
		/// plus the first extension found on disk. It returns an empty string when none exists. The
		/// registry is read on every call.
		/// </summary>
		private string FixupChannelLogo(string channelName)
		{

			string myPath = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\devnz", "CALRILOR InstallDir", null).ToString() + "\\media\\channellogos\\";
			string[]  myExts = new string[4];
			string extString = "jpg~jpeg~png~gif";
			char[] Splitter ={'~'};
			myExts = extString.Split(Splitter);
			foreach (string ext in myExts)
			{
				if (System.IO.File.Exists(myPath + channelName + "." + ext))
				{
					return (channelName + "." + ext);
				}
			}
			return "";
		}

		/// <summary>
		/// Decreases spanGuess until spanGuess + spanSum is at most maxSpan. For example, (5, 2, 4)
		/// returns 2. A guess already within the limit is returned unchanged.
		/// </summary>
		private int FixupChannelSpan(int spanGuess, int spanSum, int maxSpan)
		{

			for (;spanGuess + spanSum > maxSpan; spanGuess--)
			{

			}
			return spanGuess;
		}

		private int FixupChannelSpan(int spanGuess, int spanSum)
		{
			return this.FixupChannelSpan(spanGuess, spanSum, 4);
		}

		/// <summary>
		/// Returns "recShow" only when a pending recording matches the programme's OID. In-progress
		/// and finished recordings leave the cell as "normShow".
		/// </summary>
		private string FindProgrammeClass(IList mySched, Programme myProg)
		{
			lock (mySched.SyncRoot)
			{
				foreach (ScheduledRecording rec in mySched)
					if (rec.getProgramme() != null)
						if (rec.getProgramme().getOID() == myProg.getOID() && rec.getRecordingStatus() == guide_bottom.STATUS_PENDING)
							return "recShow";
			}
			return "normShow";
		}

		private TableRow BlankRow()
		{
			return this.BlankRow("");
		}

		/// <summary>
		/// One blank cell spanning 150 columns, which is the 30 header columns plus the 120 minute
		/// columns.
		/// </summary>
		private TableRow BlankRow(string CssClass)
		{
			TableRow tr = new TableRow();
			TableCell tc = new TableCell();

			tc.Text = "&nbsp;";
			tc.ColumnSpan = 150;
			tc.CssClass = CssClass;
			tr.Cells.Add(tc);

			return tr;
		}

		/// <summary>
		/// These overloads default to no date and the "top" CSS class.
		/// </summary>
		private TableRow GetTimeLine(System.DateTime startTime)
		{
			return this.GetTimeLine(startTime, false);
		}
		private TableRow GetTimeLine(System.DateTime startTime, string CssClass)
		{
			return this.GetTimeLine(startTime, false, CssClass);
		}

		private TableRow GetTimeLine(System.DateTime startTime, bool ShowDate)
		{
			return this.GetTimeLine(startTime, ShowDate, "top");
		}

		/// <summary>
		/// Takes back the one-minute offset added in Page_Load, so 14:31 labels 14:30, 15:00, 15:30
		/// and 16:00.
		/// </summary>
		private TableRow GetTimeLine(System.DateTime startTime, bool ShowDate, string CssClass)
		{
			TableRow tr = new TableRow();
			TableCell tc = new TableCell();
			startTime = startTime.AddMinutes(-1);

			int myMinutesSpan = (int)GuideParams.minuteSpan; 
			int myMinutesSlice = (int)GuideParams.minuteSlice; 
			int myMinutesInterval = (int)GuideParams.minuteInterval;

			#region TimeLine Header
			// The three header cells span 5, 20 and 5 columns, matching the spacer, logo and
			// spacer cells of each channel row.
			tc.Text = "&nbsp;";
			tc.CssClass = CssClass;
			tc.ColumnSpan = 5;

			tr.Cells.Add(tc);


			tc = new TableCell();
			if (ShowDate)
				tc.Text = startTime.ToShortDateString();
			else
				tc.Text = "&nbsp;";

			tc.Wrap = false;
			tc.CssClass = CssClass;
			tc.HorizontalAlign =  HorizontalAlign.Right;
			tc.ColumnSpan = 20;

			tr.Cells.Add(tc);


			tc = new TableCell();
			tc.CssClass = CssClass;
			tc.Text = "&nbsp;";
			tc.Width = Unit.Pixel(10);
			tc.ColumnSpan = 5;


			tr.Cells.Add(tc);

			#endregion

			// Loop values 0, 30, 60 and 90 give four labels, each spanning 30 columns.
			for (int i = 0; i < myMinutesSpan; i = i + myMinutesInterval)
			{
				tc = new TableCell();
				tc.CssClass = CssClass;
				tc.Text = startTime.AddMinutes(i).ToShortTimeString();
				tc.ColumnSpan = myMinutesInterval / myMinutesSlice;
				tc.Wrap = false;
				tr.Cells.Add(tc);
			}

			return tr;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
