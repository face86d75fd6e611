// A stand-in for the Welririx framework: the web controls, the grid's posted state, the search applet
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.DataObjects;
using Welririx.Shared.Applications;
using Welririx.UI.Web;

namespace Welririx.UI.Web
{
	public class ViewContext
	{
		public string SourceID;
	}
}

namespace Welririx.UI.Web.Controls
{
	public class NavigationBar : WebControl { }
	public class SearchRange : WebControl { }
	public class SearchGridLayout : WebControl { }
	public class Grid : WebControl { }

	public class GridCell
	{
		public object Value;
	}

	public class GridRow
	{
		public readonly Dictionary<string, GridCell> Cells = new Dictionary<string, GridCell>();
	}

	public class GridState
	{
		public class GridRowCollection : List<GridRow> { }

		public readonly GridRowCollection AddedRows = new GridRowCollection();
		public readonly GridRowCollection UpdatedRows = new GridRowCollection();
		public readonly ArrayList DeletedKeys = new ArrayList();
	}
}

namespace Welririx.Search
{
	public abstract class SearchApplet
	{
		private readonly Hashtable m_ControlValues = new Hashtable();
		public ViewContext VContext = new ViewContext();
		// what the server shows
		public string ViewUrl;
		public IList SearchResults = new ArrayList();
		public string Message;

		protected abstract string PageUrl { get; }
		protected string PagePath { get { return "~"; } }

		protected virtual Result SetDefaultValues()
		{
			return Result.Success;
		}

		public abstract Result InitView();

		protected Result InitView(bool unused, string url)
		{
			ViewUrl = url;
			return SetDefaultValues();
		}

		public abstract Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl);

		public void SetControlValue(string id, object value)
		{
			m_ControlValues[id] = value;
		}

		protected object GetControlValue(string id)
		{
			return m_ControlValues[id];
		}

		protected object NewComponent(string className)
		{
			return Activator.CreateInstance(GetType().Assembly.GetType(className, true));
		}

		// every row of the main business object, in key order
		protected void PerformSearch()
		{
			BusObjPageCollection pages;
			GetMainBusObjPageCollection(out pages);
			SearchResults = new List<BusObj>(BusObj.Rows(pages[0].BusObjName).Values);
		}

		protected void OpenMessageBox(string message)
		{
			Message = message;
		}

		protected void OpenErrorBox(Exception ex)
		{
			Message = ex.Message;
		}
	}
}
