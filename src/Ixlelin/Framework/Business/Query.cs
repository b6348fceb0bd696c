using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>What the catalog says of a column: PK_COLUMN_BIT, whether it is in the table's primary key.</summary>
	public class ZZCOLUMN : BLogic
	{
		public bool PK_COLUMN_BIT = false;

		public void getDefault(string cTable, string cColumn)
		{
			PK_COLUMN_BIT = Trans.KeyColumns(cTable).Contains(cColumn.ToUpperInvariant());
		}
	}

	/// <summary>The key library of the document headers; the screen hands it its transaction only.</summary>
	public class ZZHDKeyLib : BLogic
	{
	}

	/// <summary>
	/// A query definition of ZZUSQL (a table and its ';' list of TABLE.COLUMN), loaded into oZZQLite, kept to the rights
	/// of the live block's user: no rows without ACCESS on UID_CODE, and only the rows that ZZDATARIGHT lets the user reach.
	/// </summary>
	public class ZZSQLStatement : BLogic
	{
		public string UID_CODE = "";
		public int Restrict = 0;
		public ZZQLite oZZQLite = new ZZQLite();

		public void Process(string cUSQL_CODE)
		{
			oZZQLite = new ZZQLite();
			oZZQLite.Restrict = Restrict;
			foreach (VContexts objRow in VContexts.Load(Trans, "SELECT TABLE_NAME, COLUMNS FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE))
			{
				oZZQLite.TABLE_NAME = objRow["TABLE_NAME"];
				foreach (string cColumn in objRow["COLUMNS"].Split(';'))
				{
					string[] arrName = cColumn.Trim().Split('.');
					if (arrName.Length != 2) continue;
					AttributeMapping objMapping = new AttributeMapping();
					objMapping.Name = cColumn.Trim();
					objMapping.TableName = arrName[0];
					objMapping.ColumnName = arrName[1];
					oZZQLite.AttributeMappings.Add(objMapping);
				}
			}
			ZZDocsPermission objDocsPermission = new ZZDocsPermission();
			objDocsPermission.Trans = Trans;
			ZZDataPermission objDataPermission = new ZZDataPermission();
			objDataPermission.Trans = Trans;
			objDataPermission.TABLE_NAME = oZZQLite.TABLE_NAME;
			objDataPermission.ZZLOGON_ID = XLiveManagement.getInstance()[ZZLiveBlock].getValue("LOGON_ID");
			VContexts objRight = objDataPermission.Right();
			if (!objDocsPermission.AccessRight(UID_CODE, objDataPermission.ZZLOGON_ID, "ACCESS")) oZZQLite.AddWhere("FALSE");
			else if (objRight != null) oZZQLite.AddWhere("ZSECURITY_RIGHT <= " + objRight.getInteger("SECURITY_RIGHT"));
		}
	}

	/// <summary>A query on its declared columns, with the where clauses added; Make() writes SQLStatement.</summary>
	public class ZZQLite
	{
		private List<string> _Where = new List<string>();

		public string TABLE_NAME = "";
		public int Restrict = 0;
		public string SQLStatement = "";
		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();

		/// <summary>
		/// Kind "": the one column contains the value; kind ZZLOOKUP_ANY_COLUMN: any column of the ';' list does.
		/// Nothing where the columns or the value are empty; undeclared columns are left out.
		/// </summary>
		public void AddXWhereClause(string cKind, string cColumns, string cValue)
		{
			if (string.IsNullOrEmpty(cColumns) || string.IsNullOrEmpty(cValue)) return;
			List<string> objTerms = new List<string>();
			foreach (string cColumn in cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
			{
				if (!AttributeMappings.Exists(m => m.Name == cColumn.Trim())) continue;
				objTerms.Add("strpos(lower(CAST(" + cColumn.Trim() + " AS text)), lower('" + cValue.Replace("'", "''") + "')) > 0");
			}
			if (objTerms.Count > 0) _Where.Add("(" + string.Join(" OR ", objTerms) + ")");
		}

		internal void AddWhere(string cWhere) { _Where.Add(cWhere); }

		public void Make()
		{
			SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.ConvertAll(m => m.Name)) + " FROM " + TABLE_NAME
				+ (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "")
				+ " ORDER BY " + AttributeMappings[0].Name + (Restrict > 0 ? " LIMIT " + Restrict : "");
		}
	}

	/// <summary>The rows of a query: its declared Columns, and Rows of name to value with their PK_DATA.</summary>
	public class Wxf
	{
		private Dictionary<string, object> _Row = new Dictionary<string, object>();

		public List<AttributeMapping> Columns = new List<AttributeMapping>();
		public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();

		public void XDeclareStart() { Columns.Clear(); }

		public void XDeclare(AttributeMapping objMapping) { Columns.Add(objMapping); }

		/// <summary>The columns are declared: the rows start.</summary>
		public void XDeclareFinal() { Rows.Clear(); }

		public void AddNew() { _Row = new Dictionary<string, object>(); }

		public object this[string cName]
		{
			get { object objValue; return _Row.TryGetValue(cName, out objValue) ? objValue : null; }
			set { _Row[cName] = value; }
		}

		public string PK_DATA
		{
			get { return (string)this["PK_DATA"] ?? ""; }
			set { this["PK_DATA"] = value; }
		}

		/// <summary>Keeps the row.</summary>
		public void Update() { Rows.Add(_Row); }
	}
}
