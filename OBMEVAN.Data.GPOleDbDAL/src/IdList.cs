/*
 * Turns a comma-separated id string into OLE DB integer parameters for an in (...) list and uses
 * them to delete matching rows; ToParams fills the caller's parameter list, and Delete runs its
 * statement only when that list is not empty.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 逗号分隔的ID列表变为 in (...) 的参数，非整数的项略过
	/// </summary>
	internal static class IdList
	{
		/// <summary>
		/// 返回 "@id0,@id1,..."（列表中没有整数时返回空串），参数加入parameters
		/// </summary>
		public static string ToParams(string idlist, List<OleDbParameter> parameters)
		{
			List<string> names = new List<string>();
			// A null list counts as empty. For example, "3, x,7" gives "@id0,@id1" with values 3
			// and 7; the skipped entry leaves no gap because each name comes from names.Count.
			foreach (string part in (idlist ?? "").Split(','))
			{
				int id;
				if (int.TryParse(part.Trim(), out id))
				{
					string name = "@id" + names.Count;
					OleDbParameter parameter = new OleDbParameter(name, OleDbType.Integer, 4);
					parameter.Value = id;
					parameters.Add(parameter);
					names.Add(name);
				}
			}
			return string.Join(",", names);
		}

		/// <summary>
		/// delete from table where field in (idlist)；列表中没有整数时不删除，返回false
		/// </summary>
		public static bool Delete(string table, string field, string idlist)
		{
			List<OleDbParameter> parameters = new List<OleDbParameter>();
			string ids = ToParams(idlist, parameters);
			if (ids == "")
			{
				return false;
			}
			return DbHelperOleDb.ExecuteSql("delete from " + table + " where " + field + " in (" + ids + ")", parameters.ToArray()) > 0;
		}
	}
}
