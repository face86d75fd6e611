/*
 * Renders the applet's view to standard output inside an ASP.NET host and prints its page menu. It
 * then turns each input line into a one-row grid post for the applet's add, update or delete rule,
 * and after each command prints any error, any message and the full holiday list, until input
 * ends.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using Welririx.Core;
using Welririx.Resources;
using Welririx.Shared.Applications;
using Welririx.UI.Web.Controls;

/// <summary>
/// Does the Welririx server's part: shows the applet's view and menu, then posts the typed grid edits
/// </summary>
public class HolidayLookupHost : MarshalByRefObject
{
	public static void Main()
	{
		// The site root is the folder above the one holding the executable, and the view's URL is
		// resolved from there.
		string site = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "../");
		((HolidayLookupHost)ApplicationHost.CreateApplicationHost(typeof(HolidayLookupHost), "/", site)).Run();
	}

	public void Run()
	{
		HolidayLookupApplet applet = new HolidayLookupApplet();
		applet.InitView();
		Page page = new Page();
		// Adding the view during Init puts it in the control tree before the page renders.
		page.Init += delegate { page.Controls.Add(page.LoadControl(applet.ViewUrl)); };
		HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", Console.Out));
		page.ProcessRequest(HttpContext.Current);
		HttpContext.Current.Response.Flush();

		BusObjPageCollection pages;
		applet.GetMainBusObjPageCollection(out pages);
		foreach (BusObjPageItem item in pages)
			Console.WriteLine("page: {0} ({1})", item.Title, item.BusObjName);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// The line splits into at most three parts, so comments may hold spaces: "add
			// 2026-01-01 New Year" gives add, 2026-01-01 and "New Year".
			string[] words = line.Split(new char[] { ' ' }, 3);
			// A line with no date becomes two empty words, which fall through to the usage branch.
			if (words.Length < 2)
				words = new string[] { "", "" };
			GridState state = new GridState();
			GridRow row = new GridRow();
			row.Cells["Holiday.HolidayDate"] = new GridCell { Value = words[1] };
			row.Cells["Holiday.Comments"] = new GridCell { Value = words.Length > 2 ? words[2] : "" };
			applet.SetControlValue("Grid1", state);
			applet.VContext.SourceID = "Grid1";
			// Cleared so that a message from the previous command is not printed again.
			applet.Message = null;
			Result result;
			switch (words[0])
			{
				case "add":
					state.AddedRows.Add(row);
					result = applet.AddHolidayRule();
					break;
				case "update":
					state.UpdatedRows.Add(row);
					result = applet.UpdateHolidayRule();
					break;
				case "delete":
					state.DeletedKeys.Add(words[1]);
					result = applet.DeleteHolidayRule();
					break;
				default:
					Console.WriteLine("use: add|update DATE COMMENTS, delete DATE");
					continue;
			}
			if (!result.IsSuccess)
				Console.WriteLine("error {0}: {1}", result.Code, result.Message.Split('\n')[0]);
			if (applet.Message != null)
				Console.WriteLine("message: " + applet.Message);
			foreach (IHoliday holiday in applet.SearchResults)
				Console.WriteLine("{0:yyyy-MM-dd}  {1}", holiday.HolidayDate, holiday.Comments);
		}
	}
}
