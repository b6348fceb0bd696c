/*
 * Builds a screen's single HTML page and carries its state from request to request. XStatus copies
 * a fixed set of status names from the request, and dbTab restores the panel values from one
 * encoded hidden field. Window.OnInit fills the XForm's field components and the lookup from the
 * posted values, and Render then writes the page. Render writes the status and panels back as
 * hidden fields, but leaves the event names to each button's own post address. Render only reads
 * what OnInit and the Add methods have set, so they come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>The window's status, read from the posted form or the query string; the Window writes it back.</summary>
	public class XStatus
	{
		/// <summary>
		/// These are the names OnInit copies from the request. Each one is always set afterwards,
		/// as "" when the request lacks it, so Render writes a hidden field for each name that is
		/// not an event name.
		/// </summary>
		private static string[] NAMES = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts",
			"ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };
		internal VContexts Values = new VContexts();

		public string this[string cName]
		{
			get { return Values[cName]; }
			set { Values[cName] = value; }
		}

		public void OnInit(HttpContext objHttpContext)
		{
			// HttpRequest's indexer searches the query string, then the form, cookies and server
			// variables, so a value in the post address wins over a hidden field of the same name.
			foreach (string cName in NAMES) Values[cName] = objHttpContext.Request[cName] ?? "";
		}
	}

	/// <summary>The fields of a screen, and its security and audit captions (AuthObject) in a block of their own.</summary>
	public class XForm
	{
		/// <summary>
		/// Only Objects are filled from the post by Window.OnInit and marked by AddXDepend; Auths
		/// are rendered as a table of their own.
		/// </summary>
		internal List<AComponent> Objects = new List<AComponent>();
		internal List<AComponent> Auths = new List<AComponent>();

		public string UID_CODE = "";
		public string DbName = "";

		public void AddObject(AComponent objComponent) { Objects.Add(objComponent); }

		public void AuthObject(AComponent objComponent) { Auths.Add(objComponent); }

		/// <summary>Marks the fields that others depend on.</summary>
		public void AddXDepend(Dictionary<string, string> objDepends)
		{
			foreach (AComponent objComponent in Objects)
			{
				// The match is by component Name; names with no component in Objects are ignored.
				if (objDepends.ContainsKey(objComponent.Name)) objComponent.XDEPEND = objDepends[objComponent.Name];
			}
		}
	}

	/// <summary>Values that go from request to request, by panel and name.</summary>
	public class WebPanels
	{
		internal VContexts Values = new VContexts();

		public string this[string cPanel, string cName]
		{
			// The key joins panel and name with a dot; for example, panel "Q" and name "Field" are
			// stored under "Q.Field".
			get { return Values[cPanel + "." + cName]; }
			set { Values[cPanel + "." + cName] = value; }
		}

		/// <summary>
		/// A whole VContexts is stored as one string (base64 NAME=value pieces joined by '|'), and
		/// getVContexts decodes it back.
		/// </summary>
		public void setValue(string cPanel, string cName, VContexts objContexts) { this[cPanel, cName] = objContexts.Encode(); }

		public VContexts getVContexts(string cPanel, string cName) { return VContexts.Decode(this[cPanel, cName]); }
	}

	/// <summary>The screen's tab: Create() makes its Panels and reloads them from the posted form.</summary>
	public class dbTab
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public WebPanels Panels = new WebPanels();

		public void Create()
		{
			Panels = new WebPanels();
			// This reads the hidden field that Window.Render writes as "ZZPanels_" plus its
			// UID_CODE, so both UID_CODEs must match for panel values to survive a post.
			Panels.Values = VContexts.Decode(ZZGeneral.XRequest("ZZPanels_" + UID_CODE));
		}
	}

	/// <summary>
	/// The page: one form that posts to the same address. Each button posts its ZZEventArgs and ZZEventStatus
	/// in the address it posts to; the rest of the status and the panels go as hidden fields.
	/// </summary>
	public class Window
	{
		/// <summary>
		/// RefreshData does nothing unless the named element carries data-xdepend. Otherwise it
		/// reposts the form with event DEFAULT and the current ZZVIEW_STATUS_CODE as the status, so
		/// the screen keeps its status while its defaults are refilled.
		/// </summary>
		private const string SCRIPT = "function RefreshData(uget,mode,name){var e=document.getElementsByName(name)[0];"
			+ "if(!e||!e.getAttribute('data-xdepend'))return;var f=e.form;"
			+ "f.action='?ZZEventArgs=DEFAULT&ZZEventStatus='+encodeURIComponent(f.elements['ZZVIEW_STATUS_CODE'].value);f.submit();}";
		/// <summary>
		/// These are left out of the hidden fields, so the next request's event comes only from the
		/// address the clicked button posts to.
		/// </summary>
		private static string[] EVENT_NAMES = { "ZZEventArgs", "ZZEventStatus", "ZZEventOpts" };
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private XForm _Form = new XForm();
		private WebCellsPanel _Cells;
		/// <summary>
		/// AddToolBar appends to this list, so several calls add up.
		/// </summary>
		private WebBTNS _Buttons = new WebBTNS();

		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string LOGON_LANG = "";
		public string DbName = "";
		public string UID_CODE = "";
		public string Template = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();

		public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }

		public void AddLookUp(WebLookup objLookup) { _Lookup = objLookup; }

		public void AddWebForm(XForm objForm) { _Form = objForm; }

		public void AddWxfPanel(WebCellsPanel objCells) { _Cells = objCells; }

		public void AddToolBar(WebBTNS objButtons) { _Buttons.AddRange(objButtons); }

		/// <summary>Fills each field from its posted value; a screen that goes into ADDNEW starts from a blank record.</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest objRequest = objHttpContext.Request;
			// This is true only when the event asks for ADDNEW and the page was not already in
			// ADDNEW. For example, posting ZZEventStatus=ADDNEW from VIEW drops the posted
			// ITEM_NO, but a second post from ADDNEW keeps it.
			bool bBlank = objRequest["ZZEventStatus"] == "ADDNEW" && objRequest["ZZVIEW_STATUS_CODE"] != "ADDNEW";
			foreach (AComponent objComponent in _Form.Objects)
			{
				// When bBlank is set, each field keeps the Text it already had, and the posted
				// value is ignored.
				if (!bBlank) objComponent.Text = objRequest[objComponent.Name] ?? "";
			}
			if (_Lookup != null)
			{
				_Lookup.Text = objRequest[_Lookup.Name] ?? "";
				_Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
			}
		}

		public void Render(HtmlTextWriter w)
		{
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = DbName;
			objCaptions.LoadCaption();
			// An empty status shows as VIEW; cView picks the toolbar buttons and decides which
			// fields are editable.
			string cView = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			string cTitle = objCaptions.Caption(UID_CODE, "lbl_" + UID_CODE);

			w.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + AComponent.HtmlEncode(cTitle) + "</title><script>" + SCRIPT
				+ "</script><style>tr.pointer{background:#fe9}</style></head><body><form method=\"post\" action=\"?\">");
			foreach (KeyValuePair<string, string> objItem in WindowsStatus.Values.Items)
			{
				// IsPostBack is written as "1" whatever was read, so every post from this page
				// counts as a postback.
				if (Array.IndexOf(EVENT_NAMES, objItem.Key) < 0) AComponent.Hidden(w, objItem.Key, objItem.Key == "IsPostBack" ? "1" : objItem.Value);
			}
			AComponent.Hidden(w, "ZZPanels_" + UID_CODE, _Panels.Values.Encode());

			w.Write("<div class=\"tab\">" + Button(cTitle, "RETRIEVE;ACTIVETAB", "VIEW", "") + " <b>" + AComponent.HtmlEncode(cView) + "</b></div><div class=\"toolbar\">");
			foreach (VContexts objButton in _Buttons)
			{
				// VIEW_STATUS is a comma list compared item by item without trimming. For example,
				// "VIEW,UPDATE" shows the button in UPDATE but not in ADDNEW.
				if (Array.IndexOf(objButton["VIEW_STATUS"].Split(','), cView) >= 0)
				{
					w.Write(Button(objButton["CAPTION"], objButton["EVENT_ARGS"], objButton["EVENT_STATUS"], ""));
				}
			}
			w.Write("</div>");

			if (_Lookup != null)
			{
				WebOption objOption = _Lookup.XWebOption;
				w.Write("<div class=\"lookup\"><input name=\"" + AComponent.HtmlEncode(_Lookup.Name) + "\" value=\"" + AComponent.HtmlEncode(_Lookup.Text) + "\">");
				if (objOption.STATUS_CODE == "HIDDEN")
				{
					// A hidden option posts its Text, or, when that is empty, the key of its first
					// option; with no options it posts "".
					AComponent.Hidden(w, objOption.Name, objOption.Text != "" || objOption.Option.Count == 0 ? objOption.Text : objOption.Option[0].Key);
				}
				else
				{
					objOption.RenderInput(w, true, Trans);
				}
				w.Write(Button(objCaptions.Caption(UID_CODE, "lbl_ZZLOOKUP"), "RETRIEVE;LOOKUP", "VIEW", "") + "</div>");
			}

			w.Write("<ul class=\"messages\">");
			foreach (LogisticException le in Exceptions)
			{
				// Each message reads as the caption of "lbl_" plus the exception's Name, then the
				// caption of its Logistic, then Refx when there is one.
				w.Write("<li>" + AComponent.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + le.Name) + " " + objCaptions.Caption(UID_CODE, le.Logistic)
					+ (string.IsNullOrEmpty(le.Refx) ? "" : " " + le.Refx)) + "</li>");
			}
			w.Write("</ul>");

			RenderBlock(w, _Form.Objects, cView, "form");
			RenderBlock(w, _Form.Auths, cView, "auth");
			// The grid is written only when one was added and it asks to be rendered.
			if (_Cells != null && _Cells.IsRender) _Cells.Render(w, objCaptions);
			w.Write("</form></body></html>");
		}

		/// <summary>A button that posts the form with the event and the status it takes on success.</summary>
		internal static string Button(string cCaption, string cEventArgs, string cEventStatus, string cEventOpts)
		{
			// formaction overrides the form's action for this button only. The values are
			// URL-encoded (';' becomes percent-encoded), '&' is written as &amp; because it sits
			// inside an attribute, and ZZEventOpts is left out when empty.
			return "<button type=\"submit\" formaction=\"?ZZEventArgs=" + HttpUtility.UrlEncode(cEventArgs) + "&amp;ZZEventStatus=" + HttpUtility.UrlEncode(cEventStatus)
				+ (cEventOpts == "" ? "" : "&amp;ZZEventOpts=" + HttpUtility.UrlEncode(cEventOpts)) + "\">" + AComponent.HtmlEncode(cCaption) + "</button>";
		}

		/// <summary>The fields in Index order: NEW_LINE starts a row, NEW_CELL a cell, with COLSPAN and ROWSPAN.</summary>
		private void RenderBlock(HtmlTextWriter w, List<AComponent> objComponents, string cView, string cClass)
		{
			w.Write("<table class=\"" + cClass + "\">");
			bool bRow = false, bCell = false;
			// OrderBy is stable, so components with equal Index keep their list order.
			foreach (AComponent c in objComponents.OrderBy(c => c.Index))
			{
				// Hidden components are written where they fall and open no row or cell.
				if (c.STATUS_CODE == "HIDDEN")
				{
					AComponent.Hidden(w, c.Name, c.Text);
					continue;
				}
				// The first visible component always opens a row and a cell, even without NEW_LINE
				// or NEW_CELL. For example, A, then B with NEW_CELL, then C with NEW_LINE gives
				// <tr><td>A</td><td>B</td></tr><tr><td>C.
				if (c.NEW_LINE || !bRow)
				{
					w.Write((bCell ? "</td>" : "") + (bRow ? "</tr>" : "") + "<tr>");
					bRow = true;
					bCell = false;
				}
				if (c.NEW_CELL || !bCell)
				{
					w.Write((bCell ? "</td>" : "") + "<td colspan=\"" + c.COLSPAN + "\" rowspan=\"" + c.ROWSPAN + "\">");
					bCell = true;
				}
				w.Write("<label>" + AComponent.HtmlEncode(c.Caption) + (c.Compulsory ? " *" : "") + "</label> ");
				c.RenderInput(w, c.Editable(cView), Trans);
				w.Write(" ");
			}
			// Only what was opened is closed, so an empty or all-hidden block is just an empty
			// table.
			w.Write((bCell ? "</td>" : "") + (bRow ? "</tr>" : "") + "</table>");
		}
	}
}
