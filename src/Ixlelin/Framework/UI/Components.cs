using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A field of a screen. Editable where the view status is in STATUS_CODE (a comma list),
	/// else read-only but still posted; HIDDEN makes it a hidden input.
	/// </summary>
	public abstract class AComponent
	{
		public string Name = "";
		public string Text = "";
		public string Caption = "";
		public string OnBlurEvents = "";
		public string STATUS_CODE = "";
		public int Length = 0;
		public int Height = 0;
		public int Decimal_Point = 0;
		public int COLSPAN = 1;
		public int ROWSPAN = 1;
		public int Index = 0;
		public bool Compulsory = false;
		public bool NEW_LINE = false;
		public bool NEW_CELL = false;
		public bool LINE_REVEAL = false;
		/// <summary>The fields that depend on this one (XDepend), ';' between them.</summary>
		public string XDEPEND = "";

		internal bool Editable(string cVIEW_STATUS_CODE)
		{
			// An empty view status counts as VIEW. With "ADDNEW,EDIT", the field is editable in
			// ADDNEW and EDIT but not in VIEW. The match is exact, so a space after a comma never
			// matches.
			return Array.IndexOf(STATUS_CODE.Split(','), cVIEW_STATUS_CODE == "" ? "VIEW" : cVIEW_STATUS_CODE) >= 0;
		}

		internal virtual void RenderInput(HtmlTextWriter w, bool bEdit, StreamContext Trans)
		{
			Input(w, bEdit, "");
		}

		protected void Input(HtmlTextWriter w, bool bEdit, string cAttributes)
		{
			// A read-only input keeps its name and value so it still posts, but it gets no onblur
			// and no dependents.
			w.Write("<input name=\"" + HtmlEncode(Name) + "\" value=\"" + HtmlEncode(Text) + "\"" + (Length > 0 ? " maxlength=\"" + Length + "\"" : "")
				+ cAttributes + (bEdit ? Events() : " readonly") + ">");
		}

		/// <summary>onblur and the dependents, on an editable field.</summary>
		protected string Events()
		{
			return (OnBlurEvents != "" ? " onblur=\"" + HtmlEncode(OnBlurEvents) + "\"" : "") + (XDEPEND != "" ? " data-xdepend=\"" + HtmlEncode(XDEPEND) + "\"" : "");
		}

		/// <summary>A control that can't be read-only: disabled, its value posted by a hidden input.</summary>
		protected string Locked(bool bEdit)
		{
			// A disabled control posts nothing, so the caller writes a hidden input under Name.
			// The control itself gets no name, so the value is not posted twice.
			return bEdit ? " name=\"" + HtmlEncode(Name) + "\"" + Events() : " disabled";
		}

		internal static string HtmlEncode(string cText) { return HttpUtility.HtmlEncode(cText ?? ""); }

		internal static void Hidden(HtmlTextWriter w, string cName, string cValue)
		{
			w.Write("<input type=\"hidden\" name=\"" + HtmlEncode(cName) + "\" value=\"" + HtmlEncode(cValue) + "\">");
		}
	}

	/// <summary>A text box; its Browser offers the codes of ACTIVE_FIELD as a datalist.</summary>
	public class WebTextBox : AComponent
	{
		public WebBrowser Browser;
		public string UGET_CODE = "";

		internal override void RenderInput(HtmlTextWriter w, bool bEdit, StreamContext Trans)
		{
			// Only an editable field with a Browser whose ACTIVE_FIELD holds a '.' gets the
			// datalist. Only the parts before and after the first '.' are used.
			if (Browser == null || !bEdit || Browser.ACTIVE_FIELD.IndexOf('.') < 0)
			{
				base.RenderInput(w, bEdit, Trans);
				return;
			}
			string[] arrField = Browser.ACTIVE_FIELD.Split('.');
			Input(w, true, " list=\"" + HtmlEncode(Name) + "_list\"");
			w.Write("<datalist id=\"" + HtmlEncode(Name) + "_list\">");
			foreach (VContexts objRow in VContexts.Load(Trans, "SELECT DISTINCT " + arrField[1] + " AS CODE FROM " + arrField[0] + " ORDER BY 1"))
			{
				w.Write("<option value=\"" + HtmlEncode(objRow["CODE"]) + "\">");
			}
			w.Write("</datalist>");
		}
	}

	public class WebDateBox : WebTextBox
	{
	}

	public class WebFloatBox : WebTextBox
	{
	}

	public class WebMemoBox : AComponent
	{
		internal override void RenderInput(HtmlTextWriter w, bool bEdit, StreamContext Trans)
		{
			w.Write("<textarea name=\"" + HtmlEncode(Name) + "\"" + (bEdit ? Events() : " readonly") + ">" + HtmlEncode(Text) + "</textarea>");
		}
	}

	/// <summary>A check box: posts "True" when ticked.</summary>
	public class WebCheckBox : AComponent
	{
		internal override void RenderInput(HtmlTextWriter w, bool bEdit, StreamContext Trans)
		{
			// The hidden input posts "True" or "False". An unticked box posts nothing.
			bool bChecked = new Util.XConvert().ToBoolean(Text);
			if (!bEdit) Hidden(w, Name, bChecked.ToString());
			w.Write("<input type=\"checkbox\" value=\"True\"" + (bChecked ? " checked" : "") + Locked(bEdit) + ">");
		}
	}

	/// <summary>A select of its Option list (value, caption).</summary>
	public class WebOption : AComponent
	{
		public List<KeyValuePair<string, string>> Option = new List<KeyValuePair<string, string>>();
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";

		public void Add(string cValue, string cCaption)
		{
			Option.Add(new KeyValuePair<string, string>(cValue, cCaption));
		}

		internal override void RenderInput(HtmlTextWriter w, bool bEdit, StreamContext Trans)
		{
			if (!bEdit) Hidden(w, Name, Text);
			// The empty choice is offered only when the field is not Compulsory.
			w.Write("<select" + Locked(bEdit) + ">" + (Compulsory ? "" : "<option value=\"\"></option>"));
			bool bFound = Text == "";
			foreach (KeyValuePair<string, string> objOption in Option)
			{
				bFound |= objOption.Key == Text;
				w.Write("<option value=\"" + HtmlEncode(objOption.Key) + "\"" + (objOption.Key == Text ? " selected" : "") + ">" + HtmlEncode(objOption.Value) + "</option>");
			}
			// A value missing from Option is added as the selected choice, so it is shown and
			// posted back unchanged.
			if (!bFound) w.Write("<option value=\"" + HtmlEncode(Text) + "\" selected>" + HtmlEncode(Text) + "</option>");
			w.Write("</select>");
		}
	}

	/// <summary>A value shown as text; not posted.</summary>
	public class WebCaption : AComponent
	{
		internal override void RenderInput(HtmlTextWriter w, bool bEdit, StreamContext Trans)
		{
			w.Write("<span id=\"" + HtmlEncode(Name) + "\">" + HtmlEncode(Text) + "</span>");
		}
	}

	/// <summary>A hidden field.</summary>
	public class WebHideBox : AComponent
	{
		public WebHideBox()
		{
			// Render writes this field as a hidden input. It is editable only when the view status
			// is "HIDDEN".
			STATUS_CODE = "HIDDEN";
		}
	}

	/// <summary>The browser beside a text box: ACTIVE_FIELD (TABLE.COLUMN) gives its codes.</summary>
	public class WebBrowser
	{
		public string UGET_CODE = "";
		public string Data_Viewer = "";
		public string ACTIVE_FIELD = "";
	}

	/// <summary>The lookup box; XWebOption is its choice of column.</summary>
	public class WebLookup
	{
		public string Name = "Txt_Quick_Lookup";
		public string Text = "";
		public string UGET_CODE = "";
		public string DbName = "";
		public StreamContext Trans;
		public WebOption XWebOption = new WebOption();
	}
}
