using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>What every piece of business logic is handed: the transaction and the signed-in user.</summary>
	public class BLogic
	{
		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string ZZLOGON_ID = "";
	}

	/// <summary>An event's arguments; Data[name] is "" for a name never set.</summary>
	public class XEventArgs
	{
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
		public int Top = 1;
		public VContexts Data = new VContexts();
	}

	/// <summary>A rule that the data broke: the field (Name), the message code (Logistic) and what it refers to.</summary>
	public class LogisticException : Exception
	{
		public string Name;
		public string Logistic;
		public string Refx;

		public LogisticException(string cName, string cLogistic, string cRefx = "") : base(cName + ": " + cLogistic)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}

	/// <summary>A screen's action: Process() hands ZZEventArgs to its handler.</summary>
	public class BaseAction
	{
		public StreamContext Trans;
		public string DbName = "";
		public string ZZEventArgs = "";
		public string ZZVIEW_STATUS_CODE = "";

		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnAddNew() { }
		public virtual void OnUpdate() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

		/// <summary>RETRIEVE[;CODE], DEFAULT, ADDNEW, UPDATE, DELETE, USERDEF;ACTION;CODE; "" does nothing.</summary>
		public virtual void Process()
		{
			string[] arrArgs = (ZZEventArgs ?? "").Split(';');
			switch (arrArgs[0])
			{
				case "RETRIEVE": OnRetrieve(arrArgs.Length > 1 ? arrArgs[1] : ""); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				case "USERDEF": OnUserDef(arrArgs.Length > 1 ? arrArgs[1] : "", arrArgs.Length > 2 ? arrArgs[2] : ""); break;
			}
		}
	}
}
