using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>Settings (ZZSETTING): the user's own row, else the one for all users (LOGON_ID '').</summary>
	public class ZZSetting : BLogic
	{
		public bool getBoolean(string cCode, string cDefault)
		{
			List<VContexts> objRows = VContexts.Load(Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0"
				+ " AND (LOGON_ID = @p1 OR LOGON_ID = '') ORDER BY LOGON_ID DESC", cCode, ZZLOGON_ID ?? "");
			return (objRows.Count > 0 ? objRows[0]["SETTING_VALUE"] : cDefault) == "YES";
		}
	}

	/// <summary>The screen's default values (ZZDEFAULT).</summary>
	public class ZZDefault : BLogic
	{
		private Dictionary<string, string> _Defaults;
		private XConvert _Convert = new XConvert();

		public string UID_CODE = "";

		/// <summary>The default where the value is empty, else the value.</summary>
		public string getDefault(string cColumn, string cValue)
		{
			return string.IsNullOrEmpty(cValue) && Defaults.ContainsKey(cColumn) ? Defaults[cColumn] : cValue;
		}

		/// <summary>The default wherever one is set, else the value.</summary>
		public bool getDefault(string cColumn, bool bValue)
		{
			return Defaults.ContainsKey(cColumn) ? _Convert.ToBoolean(Defaults[cColumn]) : bValue;
		}

		private Dictionary<string, string> Defaults
		{
			get
			{
				if (_Defaults == null)
				{
					_Defaults = new Dictionary<string, string>();
					foreach (VContexts objRow in VContexts.Load(Trans, "SELECT COLUMN_NAME, DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0", UID_CODE))
					{
						_Defaults[objRow["COLUMN_NAME"]] = objRow["DEFAULT_VALUE"];
					}
				}
				return _Defaults;
			}
		}
	}

	/// <summary>The rights of users on screens (ZZDOCSRIGHT): ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE.</summary>
	public class ZZDocsPermission : BLogic
	{
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
		{
			return VContexts.Load(Trans, "SELECT RIGHT_CODE FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
				cUID_CODE, cLOGON_ID ?? "", cRight).Count > 0;
		}
	}

	/// <summary>
	/// The rights of users on rows (ZZDATARIGHT): the security stamp of new rows, and the highest
	/// ZSECURITY_RIGHT that the user reaches in TABLE_NAME (no row: no restriction).
	/// </summary>
	public class ZZDataPermission : BLogic
	{
		public string TABLE_NAME = "";
		public VContexts ACCESS_AUTH = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Right() ?? new VContexts();
		}

		public void AccessCondition(Condition objCondition)
		{
			VContexts objRight = Right();
			if (objRight != null) objCondition.LessThan("ZSECURITY_RIGHT", objRight.getInteger("SECURITY_RIGHT") + 1);
		}

		public void UpdateCondition(Condition objCondition) { AccessCondition(objCondition); }

		public void DeleteCondition(Condition objCondition) { AccessCondition(objCondition); }

		internal VContexts Right()
		{
			List<VContexts> objRows = VContexts.Load(Trans, "SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5,"
				+ " SECURITY_CODE6, SECURITY_RIGHT FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID ?? "", TABLE_NAME);
			return objRows.Count > 0 ? objRows[0] : null;
		}
	}
}
