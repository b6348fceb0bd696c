using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>The options of OPT_CODE (ZZOPTION), for a WebOption.</summary>
	public class XOption
	{
		public string UID_CODE = "";
		public string OPT_CODE = "";
		public StreamContext Trans;
		public List<KeyValuePair<string, string>> Option = new List<KeyValuePair<string, string>>();

		public void Process()
		{
			foreach (VContexts objRow in VContexts.Load(Trans, "SELECT OPT_VALUE, OPT_CAPTION FROM ZZOPTION WHERE OPT_CODE = @p0 ORDER BY ORDINAL", OPT_CODE))
			{
				Option.Add(new KeyValuePair<string, string>(objRow["OPT_VALUE"], objRow["OPT_CAPTION"]));
			}
		}
	}

	/// <summary>The fields of the screen and the fields that depend on each (ZZDEPEND).</summary>
	public class XDepend
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public Dictionary<string, string> Depends = new Dictionary<string, string>();

		public void Process()
		{
			foreach (VContexts objRow in VContexts.Load(Trans, "SELECT FIELD_NAME, DEPEND_NAME FROM ZZDEPEND WHERE UID_CODE = @p0", UID_CODE))
			{
				string cDepends;
				Depends.TryGetValue(objRow["FIELD_NAME"], out cDepends);
				Depends[objRow["FIELD_NAME"]] = (cDepends == null ? "" : cDepends + ";") + objRow["DEPEND_NAME"];
			}
		}
	}

	/// <summary>The custom fields of the screen (ZZCDF).</summary>
	public class ZZCDF
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = VContexts.Load(Trans, "SELECT CDF_CODE, CDF_TP_CODE, CDF_NAME01, LABEL_ID, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE,"
				+ " COLUMN_NULLABLE, ORDINAL FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>The captions (ZZCAPTION) of each screen's labels and messages.</summary>
	public class ZZCaptions
	{
		private Dictionary<string, string> _Captions = new Dictionary<string, string>();

		public string DbName = "";

		public void LoadCaption()
		{
			foreach (VContexts objRow in VContexts.Load(new StreamContext(DbName), "SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[objRow["UID_CODE"] + "." + objRow["LABEL_ID"]] = objRow["CAPTION"];
			}
		}

		/// <summary>The caption, else the label id.</summary>
		public string Caption(string cUID_CODE, string cLABEL_ID)
		{
			string cCaption;
			return _Captions.TryGetValue(cUID_CODE + "." + cLABEL_ID, out cCaption) ? cCaption : cLABEL_ID;
		}
	}

	/// <summary>Buttons: each a ZZBTNS row (CAPTION, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS, NEED_DATA, ORDINAL).</summary>
	public class WebBTNS : List<VContexts>
	{
	}

	/// <summary>
	/// The buttons of the ';' list BTNS_CODE (of BTN_CLASS_CODE where set) into XWebBTNS;
	/// one that needs a loaded record only where DATA_STATUS_CODE is Verified.
	/// </summary>
	public class ZZBTNS
	{
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string BTN_CLASS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string DATA_STATUS_CODE = "";
		public StreamContext Trans;
		public WebBTNS XWebBTNS = new WebBTNS();

		public void Process()
		{
			XWebBTNS = new WebBTNS();
			foreach (string cCode in BTNS_CODE.Split(';'))
			{
				foreach (VContexts objRow in VContexts.Load(Trans, "SELECT CAPTION, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS, NEED_DATA FROM ZZBTNS"
					+ " WHERE BTNS_CODE = @p0 AND (@p1 = '' OR BTN_CLASS_CODE = @p1) ORDER BY ORDINAL", cCode, BTN_CLASS_CODE))
				{
					if (!objRow.getBoolean("NEED_DATA") || DATA_STATUS_CODE == "Verified") XWebBTNS.Add(objRow);
				}
			}
		}
	}

	/// <summary>The screen's toolbar: the buttons of BTNS_CODE.</summary>
	public class dbToolbar : ZZBTNS
	{
	}
}
