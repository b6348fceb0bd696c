/*
 * Builds one page of a grid from a ZZUSQL query definition and writes it as an HTML table with
 * paging buttons. OnInit picks the page from the request, AddXWhereClause queues search terms, and
 * Process loads the page's rows into Wxf and notes whether a further row exists. Render then
 * writes the rows, a hidden page field and the buttons; it reads Wxf and _More, so Process must
 * run first. The query comes from ZZSQLStatement, so the user's access rights limit the rows.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The grid of the query USQL_CODE, one page of PageSize rows (the page kept in VIEW_STATUS);
	/// each row posts RETRIEVE;PICKUP with its PK_DATA, and the row whose PK_DATA is Pointer_Value is marked.
	/// </summary>
	public class WebCellsPanel
	{
		/// <summary>
		/// Each entry holds kind, columns and value, replayed onto the query in Process once
		/// ZZSQLStatement has built it.
		/// </summary>
		private List<string[]> _Where = new List<string[]>();
		/// <summary>
		/// True when Process found a row past this page; Render then offers the next-page button.
		/// </summary>
		private bool _More = false;

		public string ZZMUKI_EDITION = "";
		public string Name = "";
		public string ZZLiveBlock = "";
		public string UID_CODE = "";
		public string USQL_CODE = "";
		public string STATUS_CODE = "";
		public string DbName = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string ZZEventArgs = "";
		public string Pointer_Value = "";
		public bool IsRender = false;
		public bool WxfLook_Up = false;
		public int PageSize = 15;
		public StreamContext Trans;
		public VContexts VIEW_STATUS = new VContexts();
		public Wxf Wxf = new Wxf();

		/// <summary>The live block of the request; the page: the one a paging button posts, else the one kept.</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			ZZLiveBlock = objHttpContext.Request["ZZLiveBlock"] ?? "";
			// A paging button's _MOVE value wins over the kept _PAGE hidden field; when neither is
			// posted, the page is 1.
			VIEW_STATUS["PAGE"] = objHttpContext.Request[Name + "_MOVE"] ?? objHttpContext.Request[Name + "_PAGE"] ?? "1";
		}

		public void AddXWhereClause(string cKind, string cColumns, string cValue)
		{
			_Where.Add(new string[] { cKind, cColumns, cValue });
		}

		public void Process()
		{
			// Values below 1 become 1, and the clamped value is stored back for Render.
			int nPage = Math.Max(1, VIEW_STATUS.getInteger("PAGE"));
			VIEW_STATUS["PAGE"] = nPage.ToString();
			ZZSQLStatement objStatement = new ZZSQLStatement();
			objStatement.Trans = Trans;
			objStatement.UID_CODE = UID_CODE;
			objStatement.ZZLiveBlock = ZZLiveBlock;
			// Fetches one row past the page so a next page can be detected: page 2 with PageSize
			// 15 gives LIMIT 31.
			objStatement.Restrict = nPage * PageSize + 1;
			objStatement.Process(USQL_CODE);
			ZZQLite oZZQLite = objStatement.oZZQLite;
			foreach (string[] arrWhere in _Where) oZZQLite.AddXWhereClause(arrWhere[0], arrWhere[1], arrWhere[2]);
			oZZQLite.Make();

			QueryRows objRows = new QueryRows(Trans);
			objRows.CommandText = oZZQLite.SQLStatement;
			objRows.Open();
			Wxf = new Wxf();
			Wxf.XDeclareStart();
			foreach (AttributeMapping objMapping in oZZQLite.AttributeMappings) Wxf.XDeclare(objMapping);
			Wxf.XDeclareFinal();
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = Trans;
			for (int n = 0; !objRows.EOF; n++, objRows.MoveNext())
			{
				// Rows before the page are skipped; on page 2 that is n from 0 to 14.
				if (n < (nPage - 1) * PageSize) continue;
				// Reaching index nPage * PageSize (30 on page 2) means another row exists, so
				// _More is set and reading stops.
				_More = n >= nPage * PageSize;
				if (_More) break;
				string cPKData = "";
				Wxf.AddNew();
				for (int i = 0; i < Wxf.Columns.Count; i++)
				{
					AttributeMapping objMapping = Wxf.Columns[i];
					Wxf[objMapping.Name] = objRows[i];
					// Asks per cell whether the column is a key; KeyColumns caches per table, so
					// only the first lookup queries the catalog.
					objZZCOLUMN.getDefault(objMapping.TableName, objMapping.ColumnName);
					// PK_DATA joins, with '|', the Base64 of COLUMN=value for each key column in
					// declared order.
					if (objZZCOLUMN.PK_COLUMN_BIT) cPKData += (cPKData == "" ? "" : "|") + ZZGeneral.Base64Encoder(objMapping.ColumnName + "=" + objRows[i]);
				}
				Wxf.PK_DATA = cPKData;
				Wxf.Update();
			}
			objRows.Close();
		}

		internal void Render(HtmlTextWriter w, ZZCaptions objCaptions)
		{
			w.Write("<table class=\"" + AComponent.HtmlEncode(Name) + "\"><tr>");
			foreach (AttributeMapping objMapping in Wxf.Columns) w.Write("<th>" + AComponent.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + objMapping.ColumnName)) + "</th>");
			w.Write("</tr>");
			foreach (Dictionary<string, object> objRow in Wxf.Rows)
			{
				string cPKData = (string)objRow["PK_DATA"];
				// Marks the row whose PK_DATA equals Pointer_Value.
				w.Write(cPKData == Pointer_Value ? "<tr class=\"pointer\">" : "<tr>");
				for (int i = 0; i < Wxf.Columns.Count; i++)
				{
					string cValue = Convert.ToString(objRow[Wxf.Columns[i].Name]);
					// The first column becomes a button posting RETRIEVE;PICKUP with the row's
					// PK_DATA; the other cells are encoded text.
					w.Write("<td>" + (i == 0 ? Window.Button(cValue, "RETRIEVE;PICKUP", "VIEW", cPKData) : AComponent.HtmlEncode(cValue)) + "</td>");
				}
				w.Write("</tr>");
			}
			int nPage = VIEW_STATUS.getInteger("PAGE");
			w.Write("</table>");
			// Posts the current page back so OnInit keeps it when no paging button is pressed.
			AComponent.Hidden(w, Name + "_PAGE", nPage.ToString());
			// Each paging button posts the target page under _MOVE, which OnInit prefers over
			// _PAGE.
			if (nPage > 1) w.Write("<button type=\"submit\" name=\"" + AComponent.HtmlEncode(Name) + "_MOVE\" value=\"" + (nPage - 1) + "\">&lt;</button>");
			if (_More) w.Write("<button type=\"submit\" name=\"" + AComponent.HtmlEncode(Name) + "_MOVE\" value=\"" + (nPage + 1) + "\">&gt;</button>");
		}
	}
}
