/*
 * Lists every scheduled recording as one table row and lets the user cancel one. When the
 * dontrecord query value is present, the matching recording is cancelled first. The schedule is
 * then walked under its SyncRoot lock to build each row's text and the link that fits its status.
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
	public class manage_recordings : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table schedView;

		private void Page_Load(object sender, System.EventArgs e)
		{
			ScheduleHelper scheduleHelper = ScheduleHelper.getInstance();
			IList mySched = scheduleHelper.LoadRecordingSchedule();
			bool recOK = false;

			// Cancels only the first recording whose OID equals the query value; recOK blocks any
			// further matches.
			if (Request.QueryString["dontrecord"] != null)
			{
				lock (mySched.SyncRoot) 
				{ 
					foreach (ScheduledRecording rec in mySched)
						if (rec.getOID() == Convert.ToInt32(Request.QueryString["dontrecord"]))
							if ( recOK == false)
							{
								scheduleHelper.CancelScheduledRecording(rec);
								recOK = true;
							}
				}
			}


			// These first instances are replaced on every loop pass below.
			TableRow tr = new TableRow();
			TableCell tc = new TableCell();
			lock (mySched.SyncRoot) 
			{ 
				foreach (ScheduledRecording rec in mySched)
				{
					tr = new TableRow();
					tc = new TableCell();

					// A recording without a programme uses its own start and end times. A
					// programme's title and description are HTML-encoded.
					if (rec.getProgramme() == null)
						tc.Text = "<font color=\"#E9DB00\">Manual Recording</font><br />Scheduled to record at:<br /><br />" + rec.getStartTime() + " to " + rec.getEndTime();
					else
						tc.Text = "<font color=\"#E9DB00\">" + Server.HtmlEncode(rec.getProgramme().getTitle()) + "</font><br />" + Server.HtmlEncode(rec.getProgramme().getDescription()) + "<br /><br />" + rec.getProgramme().getStartTime() + " to " + rec.getProgramme().getEndTime();


					// With no query value, Convert.ToInt32 of null yields 0, so this compares each
					// OID to 0. Statuses other than pending, in progress and completed get no
					// extra text.
					if (rec.getOID() == Convert.ToInt32(Request.QueryString["dontrecord"]))
						tc.Text = tc.Text + "<br />Stopping.";
					else if (rec.getRecordingStatus() == guide_bottom.STATUS_PENDING)
						tc.Text = tc.Text + "<br />[<a href=\"manage_recordings.aspx?dontrecord=" + rec.getOID() + "\">Don't Record</a> ]";
					else if (rec.getRecordingStatus() == guide_bottom.STATUS_IN_PROGRESS)
						tc.Text = tc.Text + "<br />IN PROGRESS -- [ <a href=\"manage_recordings.aspx?dontrecord=" + rec.getOID() + "\">Cancel Recording</a> ]";
					else if (rec.getRecordingStatus() == guide_bottom.STATUS_COMPLETED)
						tc.Text = tc.Text + "<br />Available -- [ <a href=\"#\">Stream Programme</a> ]";


					// One cell per row, so the table is a single column.
					tc.CssClass = "normShow";
					tr.Cells.Add(tc);

					schedView.Rows.Add(tr);

				}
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
