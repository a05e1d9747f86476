/*
 * Builds the guide's date and time pickers and works out the start time the guide grid should
 * show. A form post takes priority, then query values from the back and forward links, then the
 * current time. The chosen date and time are stored under the session keys dateStart, hourStart
 * and minuteStart. Finally the page builds back and forward links two hours either side of the
 * start time.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace calrilor_web
{
	public class guide_top : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList dateJump;
		protected System.Web.UI.WebControls.HyperLink linkBack;
		protected System.Web.UI.WebControls.HyperLink linkForward;
		protected System.Web.UI.WebControls.DropDownList timeJump;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Starts as the current time. Only the branches below that read the form or query
			// values overwrite it.
			System.DateTime myDate = DateTime.Now;
			char[] splitter ={':'};

			// A postback caused by the pickers, not by a back or forward link.
			if (IsPostBack && (Request.QueryString["timeJump"] == null) && (Request.QueryString["dateJump"] == null))
			{
				// These session values are written again from the same selections further down.
				SetVars();
				
				myDate = Convert.ToDateTime(Request.Form["dateJump"]);
			
				// Picker values have the form hour, colon, minute without padding, for example
				// "13:30" or "9:0".
				int myHour = Convert.ToInt16(Request.Form["timeJump"].ToString().Split(splitter)[0]);
				int myMinute = Convert.ToInt16(Request.Form["timeJump"].ToString().Split(splitter)[1]);
			
				// Steps the parsed date one hour, then one minute, at a time to the requested
				// time. For example, midnight and "13:30" gives thirteen hour steps and thirty
				// minute steps, reaching 13:30 on the same day.
				while (myDate.Hour > myHour)
					myDate = myDate.AddHours(-1);
			
				while (myDate.Hour < myHour)
					myDate = myDate.AddHours( 1);
			
				while (myDate.Minute > myMinute)
					myDate = myDate.AddMinutes(-1);
			
				while (myDate.Minute < myMinute)
					myDate = myDate.AddMinutes( 1);
			
			
			}
			else
			{
				// Sixteen dates from yesterday through fourteen days ahead, with text and value
				// both in the short date format.
				for (int i = -1; i <= 14; i++)
				{
					System.Web.UI.WebControls.ListItem dateItem = new ListItem(myDate.AddDays(i).Date.ToShortDateString(), myDate.AddDays(i).Date.ToShortDateString());
					dateJump.Items.Add(dateItem);
				}
			
				// Forty-eight half-hour entries. For example, hours 0 and min 0 gives value "0:0"
				// and text "12:00 AM".
				for (int hours = 0; hours < 24; hours++)
				{
					for (int min = 0; min < 60; min = min + 30)
					{
						ListItem timeItem = new ListItem(decodeTime(hours, min), hours.ToString() + ":" + min.ToString());
						timeJump.Items.Add(timeItem);
					}
				} 
			}

			// The selected date comes from the posted form first, then the query, then today.
			if (Request.Form["dateJump"] != null)
				dateJump.SelectedValue = Request.Form["dateJump"];
			else if (Request.QueryString["dateJump"] != null)
			{
				// The back and forward links may lead past the listed days.
				if (dateJump.Items.FindByValue(Request.QueryString["dateJump"]) == null)
					dateJump.Items.Add(Request.QueryString["dateJump"]);
				dateJump.SelectedValue = Request.QueryString["dateJump"].ToString();
			}
			else dateJump.SelectedValue = DateTime.Now.ToShortDateString();

			if (Request.Form["timeJump"] != null)
				timeJump.SelectedValue = Request.Form["timeJump"];
			else if (Request.QueryString["timeJump"] != null)
				timeJump.SelectedValue = Request.QueryString["timeJump"].ToString();
			else
			{
				// Rounds the current time down to a half hour so it matches a list value. For
				// example, 14:47 becomes 14:30 and selects "14:30"; 9:00 selects "9:0".
				while (myDate.Minute % 30 != 0)
					myDate = myDate.AddMinutes(-1);
				timeJump.SelectedValue = myDate.Hour.ToString() + ":" + myDate.Minute.ToString();
			} 


			// The back and forward links carry both values in the query and no form fields, so the
			// start time is rebuilt from the query.
			if (Request.QueryString["timeJump"] != null && Request.QueryString["dateJump"] != null && Request.Form["timeJump"] == null && Request.Form["dateJump"] == null)
			{
				myDate = Convert.ToDateTime(Request.QueryString["dateJump"]);

				int myHour = Convert.ToInt16(Request.QueryString["timeJump"].ToString().Split(splitter)[0]);
				int myMinute = Convert.ToInt16(Request.QueryString["timeJump"].ToString().Split(splitter)[1]);

				while (myDate.Hour > myHour)
					myDate = myDate.AddHours(-1);

				while (myDate.Hour < myHour)
					myDate = myDate.AddHours( 1);

				while (myDate.Minute > myMinute)
					myDate = myDate.AddMinutes(-1);

				while (myDate.Minute < myMinute)
					myDate = myDate.AddMinutes( 1);
			}
			else if (Request.Form["timeJump"] != null && Request.Form["dateJump"] != null)
			{
				
				myDate = Convert.ToDateTime(Request.Form["dateJump"]);

				int myHour = Convert.ToInt16(Request.Form["timeJump"].ToString().Split(splitter)[0]);
				int myMinute = Convert.ToInt16(Request.Form["timeJump"].ToString().Split(splitter)[1]);

				while (myDate.Hour > myHour)
					myDate = myDate.AddHours(-1);

				while (myDate.Hour < myHour)
					myDate = myDate.AddHours( 1);

				while (myDate.Minute > myMinute)
					myDate = myDate.AddMinutes(-1);

				while (myDate.Minute < myMinute)
					myDate = myDate.AddMinutes( 1);
			}

			// view_guide reads these three keys to position its grid, so they must be written
			// before that frame loads.
			Session["dateStart"]   = dateJump.SelectedValue.ToString();
			Session["hourStart"]   = timeJump.SelectedValue.ToString().Split(splitter)[0];
			Session["minuteStart"] = timeJump.SelectedValue.ToString().Split(splitter)[1];


			// The back link shows and targets two hours earlier. For example, a 00:30 start gives
			// 22:30 on the previous date.
			linkBack.Text = "<< " + decodeTime(Convert.ToInt16(myDate.AddHours(-2).Hour), Convert.ToInt16(myDate.AddHours(-2).Minute));
			linkBack.NavigateUrl = "guide_top.aspx?dateJump=" + myDate.AddHours(-2).ToShortDateString() + "&timeJump=" + myDate.AddHours(-2).Hour.ToString() + ":" + myDate.AddHours(-2).Minute.ToString() + "";

			// The forward link targets two hours later, in the same date and time formats the
			// query branches parse.
			linkForward.Text = decodeTime(Convert.ToInt16(myDate.AddHours(2).Hour), Convert.ToInt16(myDate.AddHours(2).Minute)) + " >>";
			linkForward.NavigateUrl =  "guide_top.aspx?dateJump=" + myDate.AddHours(2).ToShortDateString() + "&timeJump=" + myDate.AddHours(2).Hour.ToString() + ":" + myDate.AddHours(2).Minute.ToString() + "";
		}

		/// <summary>
		/// Converts a 24-hour time to 12-hour text with AM or PM. For example, (0, 0) gives "12:00
		/// AM", (12, 30) gives "12:30 PM" and (13, 5) gives "1:05 PM".
		/// </summary>
		private string decodeTime(int hours, int minutes)
		{
			string AMPM;
			
			if (hours >= 12) 
				AMPM = "PM";
			else
				AMPM = "AM";
			
			if (AMPM.CompareTo("PM") == 0)
			{
				if (hours > 12)
					hours = hours - 12;
			}
			else if (hours == 0)
				hours = 12;
			
			// Pads the minutes to two digits. For example, 5 becomes "05" and 30 stays "30".
			string myMinutes = "0" + minutes.ToString();
			
			myMinutes = myMinutes.Substring(myMinutes.Length - 2);
			
			return hours.ToString() + ":" + myMinutes + " " + AMPM;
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

		/// <summary>
		/// Copies the current picker selections into the same session keys that Page_Load writes at
		/// its end.
		/// </summary>
		private void SetVars()
		{
			char[] splitter ={':'};
			Session["dateStart"]   = dateJump.SelectedValue.ToString();
			Session["hourStart"]   = timeJump.SelectedValue.ToString().Split(splitter)[0];
			Session["minuteStart"] = timeJump.SelectedValue.ToString().Split(splitter)[1];
		}
	}
}
