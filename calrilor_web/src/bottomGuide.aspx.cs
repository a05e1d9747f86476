/*
 * Shows the programme selected in the guide and its recording actions. The page reads the
 * programme OID from the query. It first applies at most one action named in the query: record
 * once, record season or cancel. It then reloads the recording schedule and chooses which links to
 * show from that programme's recording status. The status constants here are also compared by the
 * manage and view pages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CALRILOR.Backend.Common;
using CALRILOR.Public;

namespace calrilor_web
{
	public class guide_bottom : System.Web.UI.Page
	{
		/// <summary>
		/// Values compared with ScheduledRecording.getRecordingStatus(). Other pages refer to these
		/// constants through this class.
		/// </summary>
		public const int STATUS_PENDING = 0;
		public const int STATUS_IN_PROGRESS = 1;
		public const int STATUS_COMPLETED = 2;
		public const int STATUS_COMPLETED_WITH_ERROR = 3;
		public const int STATUS_PLACE_HOLDER = 4;

		/// <summary>
		/// Recording type codes passed to SheduleRecording. Only the once and season types are used
		/// on this page.
		/// </summary>
		public const int TYPE_RECORD_ONCE = 0;
		public const int TYPE_RECORD_DAILY = 1;
		public const int TYPE_RECORD_WEEKLY = 2;
		public const int TYPE_RECORD_WEEK_DAYS = 3;
		public const int TYPE_RECORD_WEEKEND_DAYS = 4;
		public const int TYPE_RECORD_SEASON = 5;

		/// <summary>
		/// Group value passed for a single recording. A season recording passes -1 instead.
		/// </summary>
		public const int GROUP_NONE = 0;

		protected System.Web.UI.WebControls.Label lblDesc;
		protected System.Web.UI.WebControls.HyperLink botLink1;
		protected System.Web.UI.WebControls.HyperLink botLink2;
		protected System.Web.UI.WebControls.Label lblTitle;

		private void Page_Load(object sender, System.EventArgs e)
		{
			bool found = false;

			if (Request.QueryString["oID"] != null)
			{
				IList mySched;

				ScheduleHelper scheduleHelper = ScheduleHelper.getInstance();
				Programme myProg = scheduleHelper.GetProgrammeByOID(Convert.ToInt32(Request.QueryString["oID"]));

				// Only the first action present is applied, checked in the order once, season,
				// then cancel.
				if (Request.QueryString["RecordOnce"] != null)
					scheduleHelper.SheduleRecording(myProg.getChannelOID(), myProg.getStartTime(), myProg.getEndTime(), myProg, TYPE_RECORD_ONCE, GROUP_NONE, null);
				else if (Request.QueryString["RecordSeason"] != null)
					scheduleHelper.SheduleRecording(myProg.getChannelOID(), myProg.getStartTime(), myProg.getEndTime(), myProg, TYPE_RECORD_SEASON, -1, null);
				else if (Request.QueryString["DontRecord"] != null)
				{
					mySched = scheduleHelper.LoadRecordingSchedule();
					lock (mySched.SyncRoot) 
					{ 
						// The found flag lets only the first recording of this programme be
						// cancelled. The loop still visits the remaining entries.
						foreach (ScheduledRecording rec in mySched)
							if (rec.getProgramme() != null && found == false)
								if ( rec.getProgramme().getOID() == myProg.getOID() && found == false )
								{
									scheduleHelper.CancelScheduledRecording(rec);
									found = true;
								} 
					}

				}
				// Resets the flag so the status search below starts fresh.
				found = false;
				lblTitle.Text = Server.HtmlEncode(myProg.getTitle());
				// Title and description are HTML-encoded, but the line break markup and the times
				// are added raw.
				lblDesc.Text = Server.HtmlEncode(myProg.getDescription()) + "<br /><br />" + myProg.getStartTime().ToShortTimeString() + " to " + myProg.getEndTime().ToShortTimeString();
			    
				// The schedule is loaded again after any action so the links reflect what was just
				// scheduled or cancelled.
				mySched = scheduleHelper.LoadRecordingSchedule();
				lock (mySched.SyncRoot) 
				{ 

					foreach (ScheduledRecording rec in mySched)
						if (rec.getProgramme() != null && found == false)
							if ( rec.getProgramme().getOID() == myProg.getOID() && found == false )
								if (rec.getRecordingStatus() != STATUS_PENDING)
								{
									botLink2.Visible = false;
									botLink1.Visible = false;
									found = true;
								}
								else
								{
									// A pending recording gets a single cancel link that reloads
									// this page with DontRecord set.
									botLink2.Visible = false;
									botLink1.Text = "Don't Record";
									botLink1.NavigateUrl = "guide_bottom.aspx?oID=" + myProg.getOID() + "&DontRecord=" + myProg.getOID() + "";
									botLink1.Visible = true;
									found = true;
								} 
				}
				// No recording exists for this programme, so both scheduling links are offered.
				if (found == false)
				{
					botLink1.Text = "Record Once";
					botLink1.NavigateUrl = "guide_bottom.aspx?oID=" + myProg.getOID() + "&RecordOnce=" + myProg.getOID() + "";
					botLink2.Text = "Record Season";
					botLink2.NavigateUrl = "guide_bottom.aspx?oID=" + myProg.getOID() + "&RecordSeason=" + myProg.getOID() + "";
					botLink1.Visible = true;
					botLink2.Visible = true;
				}
			} 
			else
			{
				// Without an oID the panel shows no text and no links.
				botLink1.Visible = false;
				botLink2.Visible = false;
				lblDesc.Text = "";
				lblTitle.Text = "";
			}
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
