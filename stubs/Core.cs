// A stand-in for the Welririx framework: results, local strings, the data layer (in memory), the page menu
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Table = System.Collections.Generic.SortedList<object, Welririx.Core.DataObjects.BusObj>;

namespace Welririx.Core
{
	public enum ResultSeverity { Success, Warning, Error }

	public class Result
	{
		public static readonly Result Success = new Result(0, ResultSeverity.Success, "");
		public static readonly Result NoDataFound = new Result(100, ResultSeverity.Warning, "No data found.");
		public readonly int Code;
		public readonly string Message;
		public readonly bool IsSuccess;

		public Result(int code, ResultSeverity severity, string message)
		{
			Code = code;
			IsSuccess = severity != ResultSeverity.Error;
			Message = message;
		}

		public bool IsNoDataFound { get { return Code == NoDataFound.Code; } }
	}

	public static class Strings
	{
		public static void LoadLocalString(ref string value, object owner, string id, string[] args)
		{
			value = string.Format(new ResourceManager(owner.GetType()).GetString(id), args);
		}
	}
}

namespace Welririx.Core.DataObjects
{
	public interface IBusObj
	{
		Result LoadByKey();
		Result Add();
		Result Update();
		Result Delete();
		void BeginTransaction(string name = null);
		void CommitTransaction(string name = null);
		void RollBackTransaction(string name = null);
	}

	// the rows of each class in key order
	public abstract class BusObj : IBusObj
	{
		private static readonly Dictionary<string, Table> m_Tables = new Dictionary<string, Table>();
		private Table m_Kept;

		protected abstract object Key { get; }

		internal static Table Rows(string className)
		{
			if (!m_Tables.ContainsKey(className))
				m_Tables[className] = new Table();
			return m_Tables[className];
		}

		private Table MyRows { get { return Rows(GetType().FullName); } }

		public Result LoadByKey()
		{
			BusObj row;
			if (!MyRows.TryGetValue(Key, out row))
				return Result.NoDataFound;
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				field.SetValue(this, field.GetValue(row));
			return Result.Success;
		}

		public Result Add()
		{
			return MyRows.ContainsKey(Key) ? new Result(1, ResultSeverity.Error, "The key is taken.") : Update();
		}

		public Result Update()
		{
			MyRows[Key] = (BusObj)MemberwiseClone();
			return Result.Success;
		}

		public Result Delete()
		{
			MyRows.Remove(Key);
			return Result.Success;
		}

		public void BeginTransaction(string name = null)
		{
			m_Kept = new Table(MyRows);
		}

		public void CommitTransaction(string name = null)
		{
			m_Kept = null;
		}

		public void RollBackTransaction(string name = null)
		{
			m_Tables[GetType().FullName] = m_Kept;
		}
	}
}

namespace Welririx.Shared.Applications
{
	public class BusObjPageItem
	{
		public readonly string Page, BusObjName, Title;

		public BusObjPageItem(string page, string busObjName, string title)
		{
			Page = page;
			BusObjName = busObjName;
			Title = title;
		}
	}

	public class BusObjPageCollection : System.Collections.Generic.List<BusObjPageItem> { }
}

// imported by the applet, unused
namespace Welririx.Core.ServerApplication { internal class Unused { } }
namespace Welririx.Core.UserAdministration { internal class Unused { } }
namespace Welririx.Core.UserAdministration.Security { internal class Unused { } }
namespace Welririx.Control { internal class Unused { } }
