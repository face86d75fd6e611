using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.DataObjects;
using Welririx.Core.ServerApplication;
using Welririx.Core.UserAdministration;
using Welririx.Core.UserAdministration.Security;
using Welririx.Shared.Applications;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Control;
using Welririx.Resources;
using System.Collections;

namespace Welririx.Resources
{
	/// <summary>
	///		Summary description for Holiday.
	///		CE-404 Resource Lookup maintenance
	///	</summary>
	
	public class HolidayLookupControl : System.Web.UI.UserControl
	{
		//Page (Top level) Controls:
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		//Search Controls:
		protected Welririx.UI.Web.Controls.SearchRange SearchRange1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange2;

		protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;
		
		//Update/Detail Controls:
		protected Welririx.UI.Web.Controls.Grid Grid1;

		#region PageLoad
		//This is called when the Page kicks in
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion PageLoad

		#region Initialization
		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion Initialization
	}

	#region HolidayLookupApplet
	public class HolidayLookupApplet : Welririx.Search.SearchApplet
	{
		// default page
		private const string m_csDefaultPage = "/HolidayLookup.ascx";

		/// <summary>
		/// This is the top level page that we will be using for our applet
		/// </summary>
		protected override string PageUrl 
		{
			get
			{
				return (PagePath + m_csDefaultPage);
			}
		}
		
		/// <summary>
		/// This function should set the default values
		/// </summary>
		/// <returns></returns>
		protected override Welririx.Core.Result SetDefaultValues()
		{
			// call the base class here
			return base.SetDefaultValues ();
		}
		
		/// <summary>
		/// Initializes the center pane
		/// </summary>
		/// <returns></returns>
		public override Welririx.Core.Result InitView()
		{
			// Uses the same page as PageUrl.
			return base.InitView(false, (PagePath + m_csDefaultPage));
		}

		/// <summary>
		/// This function is called when we have to get the collection of Maintenance pages.
		/// The collection is then used to created the menu and sequence objects
		/// </summary>
		/// <returns></returns>
		public override Welririx.Core.Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			BusObjColl = new BusObjPageCollection();
			// The component name must match the one passed to NewComponent in the action methods.
			BusObjColl.Add(new BusObjPageItem(m_csDefaultPage, "Welririx.Resources.Holiday", "Holiday"));

			return Result.Success;
		}

		#region Component Action Functions

		/// <summary>
		/// Adds the single new grid row as a holiday, keyed by its date. The date must not already
		/// exist; an existing date only shows a message.
		/// </summary>
		public Result AddHolidayRule()
		{
			Result theResult = Result.Success;
			string holidayExists = "";

			// Get the value of the context file
			object data= GetControlValue(VContext.SourceID);
			if (data is GridState)
			{
				GridState.GridRowCollection addedRows=((GridState)data).AddedRows;
				// With zero or several added rows nothing is saved and Success is returned.
				if (addedRows.Count==1)
				{		
					try
					{
						// create a new component here 
						IHoliday theObject=(IHoliday) NewComponent("Welririx.Resources.Holiday");
						
						string src=addedRows[0].Cells["Holiday.HolidayDate"].Value.ToString();
						theObject.HolidayDate=(DateTime) new DateTimeConverter().ConvertFromString(src);
						
						// The lookup doubles as an existence check: no data found means the date
						// is free to add.
						theResult=theObject.LoadByKey();	
						
						// No-data is tested before success because, as the update check shows, a
						// no-data result may also report success.
						if (theResult.IsNoDataFound)
						{
							theObject.Comments = addedRows[0].Cells["Holiday.Comments"].Value.ToString (); 
							
							// begin transaction and then save the data
							theObject.BeginTransaction("AddHolidayRule");
							theResult=theObject.Add();
							if (theResult.IsSuccess)
								theObject.CommitTransaction("AddHolidayRule");
							else theObject.RollBackTransaction("AddHolidayRule");
							// The grid is refreshed whether the add committed or rolled back.
							PerformSearch();	
						}
						else if (theResult.IsSuccess)
						{
							Strings.LoadLocalString(ref holidayExists, this, "HolidayExists", new string[0]);
							OpenMessageBox(holidayExists);
						}
					}
					catch (Exception ex)
					{
						// Unlike update and delete, a failure here is returned as an error result
						// (code 1004) instead of opening an error box.
						theResult=new Result(1004,ResultSeverity.Error,ex.ToString());
					}
				}
			}
			return theResult;
		}

		public Result UpdateHolidayRule()
		{
			Result theResult=Result.Success;

			// Get the value of the context file
			object data=GetControlValue(VContext.SourceID);
			if (data is GridState)
			{
				try
				{
					GridState.GridRowCollection updatedRows=((GridState)data).UpdatedRows;
					// Only a single updated row is handled; otherwise nothing changes and Success
					// is returned.
					if (updatedRows.Count==1)
					{
						// create a new component here 
						IHoliday theObject=(IHoliday) NewComponent("Welririx.Resources.Holiday");
						
						string src=updatedRows[0].Cells["Holiday.HolidayDate"].Value.ToString();
						theObject.HolidayDate=(DateTime) new DateTimeConverter().ConvertFromString(src);
						
						theResult=theObject.LoadByKey();	
						
						// Only the comments change; the date is the key, so a date with no record
						// leaves the lookup result to be returned.
						if ((theResult.IsSuccess) && (!theResult.IsNoDataFound))
						{
							theObject.Comments = updatedRows[0].Cells["Holiday.Comments"].Value.ToString (); 
							
							// begin transaction and then save the data
							theObject.BeginTransaction("UpdateHolidayRule");
							theResult=theObject.Update();
							if (theResult.IsSuccess)
								theObject.CommitTransaction("UpdateHolidayRule");
							else theObject.RollBackTransaction("UpdateHolidayRule");
							PerformSearch();	
						}
					}
				}
				catch (Exception ex)
				{
					OpenErrorBox(ex);
				}
			}
			return theResult;
		}


		public Result DeleteHolidayRule()
		{
			// delete occurs here
			Result theResult=Result.Success;

			// Get the value of the context file
			object data=GetControlValue(VContext.SourceID);
			if (data is GridState)
			{
				try
				{
					ArrayList deletedKeys=((GridState)data).DeletedKeys;
					
					// create a new component here 
					IHoliday theObject=(IHoliday) NewComponent("Welririx.Resources.Holiday");
					// Only the first deleted key is used. An empty list throws here and ends in
					// the error box.
					theObject.HolidayDate=(DateTime) new DateTimeConverter().ConvertFromString(deletedKeys[0].ToString()); 
					theResult=theObject.LoadByKey();	
					
					if ((theResult.IsSuccess) && (!theResult.IsNoDataFound))
					{
						// begin transaction and then save the data
						theObject.BeginTransaction();
						theResult=theObject.Delete();
						if (theResult.IsSuccess)
							theObject.CommitTransaction();
						else theObject.RollBackTransaction();
						PerformSearch();
					}
				}
				catch (Exception ex)
				{
					OpenErrorBox(ex);
				}
			}
			return theResult;
		}
		#endregion Component Action Functions
	}
	#endregion HolidayLookupApplet
}
