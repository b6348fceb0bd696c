/*
 * Runs a single-record edit screen for PARTBLM items by passing the view's entity to the
 * UID02201AM model and copying the result back into the view. OnInit must run first, because
 * Process opens its writable StreamContext on the DbName that OnInit copies from the view. Process
 * then gives that context to the model, calls base.Process, rolls back on any exception and always
 * closes the context. Each handler publishes the returned entity, status and stage only on
 * success, but always hands the exception list to the view. UID02201AE carries the mapped PARTBLM
 * columns plus status, security and audit fields.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Summary description for UID02201AUI.
	/// </summary>
	public class UID02201AUI : BaseAction
	{
		/// <summary>
		/// Source tag passed to every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02201AC";
		private const string IXLELIN_EDITION = "MIN";

		//..........................Tab:Edit...........................

		XEventArgs		_XEventArgs			= new XEventArgs();
		/// <summary>
		/// Shared model; Process sets its Trans and ZZLiveBlock before any handler can use it.
		/// </summary>
		UID02201AM		_UID02201AM			= new UID02201AM();
		WebLookup 		objWebLookup		= new WebLookup();
		WebOption 		objWebOption 		= new WebOption();
		/// <summary>
		/// Of this panel, only VIEW_STATUS is touched, and only when ACTIVETAB restores it.
		/// </summary>
		WebCellsPanel   oWebWxfPanel		= new WebCellsPanel();
		ZZCaptions 		_Captions 			= new ZZCaptions();

		/// <summary>
		/// View that supplies the entity and panel state and receives results and exceptions.
		/// </summary>
		UID02201AV      _UID02201AV         = new UID02201AV();

		public UID02201AUI()
		{
		}

		/// <summary>
		/// Sets up search input according to cDefined_Code and then always calls Retrieves. Codes
		/// other than LOOKUP, PICKUP and ACTIVETAB, such as the "NEXT" sent by OnDelete, go to
		/// Retrieves with no extra setup.
		/// </summary>
		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;// Local use only

			// ue is given the key in the PICKUP and ACTIVETAB cases before it is passed to
			// Retrieves.
			UID02201AE ue = _UID02201AV.Entity;
			UID02201AE re = null;

			// A LOOKUP takes one of three forms, chosen by ZZWebOption. An empty option searches
			// ITEM_NO, the marker "ZZLOOKUP_ANY_COLUMN" searches a fixed column list, and any
			// other value is used as the column name itself. Each form saves the lookup text and
			// column in panel state so that ACTIVETAB can restore them.
			if (cDefined_Code == "LOOKUP")
			{
				if (_UID02201AV.ZZWebOption != "")
				{
					if (_UID02201AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02201AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02201AV.ZZWebOption;
						_UID02201AV.ZZPanels["UID02201A", "lookup"] = _UID02201AV.ZZLookup;
						_UID02201AV.ZZPanels["UID02201A", "column"] = _UID02201AV.ZZWebOption;
					}
					else
					{
						// Each entry is prefixed with ";", so the result starts with a separator:
						// ";PARTBLM.ITEM_NO;PARTBLM.ITEM_NAME01;...". It lists 16 columns, and
						// PHANTOM_BIT is not among them.
						string cString = "";

						cString +=                            ";PARTBLM.ITEM_NO";
						cString +=                            ";PARTBLM.ITEM_NAME01";
						cString +=                            ";PARTBLM.ITEM_NAME05";
						cString +=                            ";PARTBLM.ITEM_NAME02";
						cString +=                            ";PARTBLM.ITEM_ABBR_NAME";
						cString +=                            ";PARTBLM.ITEM_TP_CODE";
						cString +=                            ";PARTBLM.CAT_CODE";
						cString +=                            ";PARTBLM.CLASS_CODE";
						cString +=                            ";PARTBLM.UOM_ENG";
						cString +=                            ";PARTBLM.UOM_CODE";
						cString +=                            ";PARTBLM.ITEM_ALIAS_NAME";
						cString +=                            ";PARTBLM.MBC_CODE";
						cString +=                            ";PARTBLM.ITEM_DRWG_NO";
						cString +=                            ";PARTBLM.PROJ_NO";
						cString +=                            ";PARTBLM.STATUS_CODE";
						cString +=                            ";PARTBLM.ITEM_RMKS";

						_XEventArgs.Data["LOOKUP_DATA"] = _UID02201AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cString;
						_UID02201AV.ZZPanels["UID02201A", "lookup"] = _UID02201AV.ZZLookup;
						// The marker is saved instead of the expanded list, so a restored lookup
						// comes back through this branch.
						_UID02201AV.ZZPanels["UID02201A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02201AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "ITEM_NO";
					_UID02201AV.ZZPanels["UID02201A", "lookup"] = _UID02201AV.ZZLookup;
					// ZZWebOption is empty here, so the saved column is empty too, and a restore
					// falls back to the ITEM_NO search.
					_UID02201AV.ZZPanels["UID02201A", "column"] = _UID02201AV.ZZWebOption;
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				// ZZEventOpts is split into key=value pairs on '|' and '=' with base64 decoding
				// on, and only ITEM_NO is read from it.
				Spliter s = new Spliter(_UID02201AV.ZZEventOpts); s.Separator = '|'; s.Separatorb = '=';
				s.DecodeBase64 = true;
				s.Split();
				ue.ITEM_NO = s["ITEM_NO"];
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				// ACTIVETAB reloads the lookup, column, stage, view status and key that were saved
				// under the "UID02201A" panel.
				_UID02201AV.ZZLookup = _UID02201AV.ZZPanels["UID02201A", "lookup"];
				_UID02201AV.ZZWebOption = _UID02201AV.ZZPanels["UID02201A", "column"];
				_UID02201AV.ZZEventStage = _UID02201AV.ZZPanels["UID02201A", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02201AV.ZZPanels.getVContexts("UID02201A", "view_status");
				ue.ITEM_NO = _UID02201AV.ZZPanels["UID02201A", "XITEM_NO"];
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 " );

			re = _UID02201AM.Retrieves(_XEventArgs, ue);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + re.DATA_STATUS_CODE );

			foreach(LogisticException le in re.Exceptions) ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " +le.Name + " - " + le.Logistic+  " - " + le.Refx );


			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + re.Exceptions.Count );

			ZZTrace.Debug(ZFILE_NAME, re.ITEM_NO);

			// Both branches accept only a "Verified" result. Any other status leaves the view's
			// entity and codes as they were.
			if (cDefined_Code == "LOOKUP")
			{
				if ( re.DATA_STATUS_CODE == "Verified")
				{
					_UID02201AV.Entity = re;
					_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
					_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;
				}
			}
			else
			{	
				if ( re.DATA_STATUS_CODE == "Verified" )
				{
					_UID02201AV.Entity = re;
					_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
					_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;
				}
			}
			// Exceptions are passed on whether or not the entity was accepted, so the view can
			// show why a retrieve failed.
			_UID02201AV.Exceptions = re.Exceptions;
		}


		/// <summary>
		/// Asks the model to fill defaults into the current entity.
		/// </summary>
		public override void OnDefault()
		{
			UID02201AE re = _UID02201AM.Default(_UID02201AV.Entity); 

			if (re.Exceptions.Count == 0) 
			{
				// The commit happens only when there are no exceptions. Without exceptions there
				// is no rollback here either, and Process closes the context afterwards.
				this.Trans.Commit();
				_UID02201AV.Entity = re;
				_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
				_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;
			}
			_UID02201AV.Exceptions = re.Exceptions;
		}

		/// <summary>
		/// Same commit-on-success pattern as OnDefault, with the status and exceptions traced
		/// first.
		/// </summary>
		public override void OnUpdate()
		{
			UID02201AE re = _UID02201AM.Update(_UID02201AV.Entity); 

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + re.DATA_STATUS_CODE );
			foreach(LogisticException le in re.Exceptions) ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " +le.Name + " - " + le.Logistic+  " - " + le.Refx );
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + re.Exceptions.Count );

			if (re.Exceptions.Count == 0) 
			{
				this.Trans.Commit();
				_UID02201AV.Entity = re;
				_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
				_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;
			}
			_UID02201AV.Exceptions = re.Exceptions;
		}
		/// <summary>
		/// Same pattern as OnUpdate, but the model's AddNew creates the record.
		/// </summary>
		public override void OnAddNew()
		{
			UID02201AE re = _UID02201AM.AddNew(_UID02201AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + re.DATA_STATUS_CODE );
			foreach(LogisticException le in re.Exceptions) ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " +le.Name + " - " + le.Logistic+  " - " + le.Refx );
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + re.Exceptions.Count );

			if (re.Exceptions.Count == 0) 
			{
				this.Trans.Commit();
				_UID02201AV.Entity = re;
				_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
				_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;
			}
			_UID02201AV.Exceptions = re.Exceptions;
		}
		/// <summary>
		/// After a successful delete, the screen moves on to a record fetched by OnRetrieve("NEXT")
		/// rather than showing re.
		/// </summary>
		public override void OnDelete()
		{

			UID02201AE re = _UID02201AM.Delete(_UID02201AV.Entity); 

			if (re.Exceptions.Count == 0) 
			{
				this.Trans.Commit();
				OnRetrieve("NEXT");
				_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
				_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;
			}
			_UID02201AV.Exceptions = re.Exceptions;
		}



		/// <summary>
		/// Passes a custom action to the model with the action code, the defined code, the current
		/// view status and the sender name. Unlike the other handlers, it does not commit.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;

			// The view status is read before the success branch overwrites it with ZZEventStatus.
			_XEventArgs.STATUS_CODE  = _UID02201AV.ZZVIEW_STATUS_CODE; // Current View Status
			_XEventArgs.Sender = "UID02201A";
			UID02201AE re = _UID02201AM.UserDefine(_XEventArgs, _UID02201AV.Entity);

			if (re.Exceptions.Count == 0) 
			{
				_UID02201AV.Entity = re;
				_UID02201AV.ZZVIEW_STATUS_CODE = _UID02201AV.ZZEventStatus;
				_UID02201AV.ZZVIEW_STAGEU_CODE = _UID02201AV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
			_UID02201AV.Exceptions = re.Exceptions;
		}


		/// <summary>
		/// Wraps the event in one transaction and turns any failure into an entry in the view's
		/// exception list instead of letting it escape.
		/// </summary>
		public override void Process()
		{
			try
			{
				// NOTE: This lines MUST be on situ
				this.Trans = new StreamContext (this.DbName);
				// The context is made writable so that handlers can update, add and delete.
				this.Trans.Writeable = true;

				// Trans and ZZLiveBlock must be set before Initialize is called on the model.
				_UID02201AM.Trans = this.Trans;
				_UID02201AM.ZZLiveBlock = _UID02201AV.ZZLiveBlock;
				_UID02201AM.Initialize();

				// Will be executed event
				base.Process();
				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch(LogisticException le)
			{
				// A LogisticException is added as it is. Any other exception is wrapped below with
				// sender "UID02201A" and its message.
				_UID02201AV.Exceptions.Add(le);
				ZZTrace.Error(ZFILE_NAME, le);
				// A failing rollback is only logged, so the first error stays the one shown to the
				// user.
				try {this.Trans.RollBack();}
				catch(Exception e1) {ZZTrace.Error(ZFILE_NAME, e1);}
			}
			catch(Exception e)
			{
				_UID02201AV.Exceptions.Add(new LogisticException("UID02201A", e.Message));
				ZZTrace.Error(ZFILE_NAME, e);
				try {this.Trans.RollBack();}
				catch(Exception e1) {ZZTrace.Error(ZFILE_NAME, e1);}
			}
			finally 
			{
				// Runs after either a commit or a rollback. If the StreamContext constructor
				// itself threw, Trans is whatever it was before.
				this.Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");					
			}
		}

		//..........................Persistence:Process...........................

		public override void OnInit(System.Web.HttpContext objHttpContext)
		{
			// The view is initialised from the request first, because the database name, event
			// args, view status and logon id are read from it next.
			_UID02201AV.OnInit(objHttpContext);

			this.DbName = _UID02201AV.DbName;
			this.ZZEventArgs  = _UID02201AV.ZZEventArgs;
			this.ZZVIEW_STATUS_CODE  = _UID02201AV.ZZVIEW_STATUS_CODE;
			_UID02201AM.ZZLOGON_ID = _UID02201AV.ZZLOGON_ID;

			// Called after the settings are copied across.
			_UID02201AV.setValue();
		}

		public override void Render(HtmlTextWriter objTextWriter)
		{
			// getValue runs before the view writes its HTML.
			_UID02201AV.getValue();
			_UID02201AV.Render(objTextWriter);
		}
	}

	/// <summary>
	/// Entity exchanged between the view and the model for one PARTBLM row.
	/// </summary>
	public class UID02201AE : EntityObject
	{
		/// <summary>
		/// Each AttributeMapping ties a property to a PARTBLM column.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NO")]
		public string ITEM_NO {get{return _ITEM_NO;}set{_ITEM_NO = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME01")]
		public string ITEM_NAME01 {get{return _ITEM_NAME01;}set{_ITEM_NAME01 = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME05")]
		public string ITEM_NAME05 {get{return _ITEM_NAME05;}set{_ITEM_NAME05 = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME02")]
		public string ITEM_NAME02 {get{return _ITEM_NAME02;}set{_ITEM_NAME02 = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_ABBR_NAME")]
		public string ITEM_ABBR_NAME {get{return _ITEM_ABBR_NAME;}set{_ITEM_ABBR_NAME = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_TP_CODE")]
		public string ITEM_TP_CODE {get{return _ITEM_TP_CODE;}set{_ITEM_TP_CODE = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="CAT_CODE")]
		public string CAT_CODE {get{return _CAT_CODE;}set{_CAT_CODE = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="CLASS_CODE")]
		public string CLASS_CODE {get{return _CLASS_CODE;}set{_CLASS_CODE = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_ENG")]
		public string UOM_ENG {get{return _UOM_ENG;}set{_UOM_ENG = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_CODE")]
		public string UOM_CODE {get{return _UOM_CODE;}set{_UOM_CODE = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_ALIAS_NAME")]
		public string ITEM_ALIAS_NAME {get{return _ITEM_ALIAS_NAME;}set{_ITEM_ALIAS_NAME = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="MBC_CODE")]
		public string MBC_CODE {get{return _MBC_CODE;}set{_MBC_CODE = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_DRWG_NO")]
		public string ITEM_DRWG_NO {get{return _ITEM_DRWG_NO;}set{_ITEM_DRWG_NO = value;}}
		/// <summary>
		/// PHANTOM_BIT is the only mapped column that is not a string.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="PHANTOM_BIT")]
		public bool PHANTOM_BIT {get{return _PHANTOM_BIT;}set{_PHANTOM_BIT = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="PROJ_NO")]
		public string PROJ_NO {get{return _PROJ_NO;}set{_PROJ_NO = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="STATUS_CODE")]
		public string STATUS_CODE {get{return _STATUS_CODE;}set{_STATUS_CODE = value;}}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_RMKS")]
		public string ITEM_RMKS {get{return _ITEM_RMKS;}set{_ITEM_RMKS = value;}}

		/// <summary>
		/// Starts as "Unproven" and must read "Verified" for OnRetrieve to accept the entity.
		/// </summary>
		public string DATA_STATUS_CODE  {get{return _DATA_STATUS_CODE ;}set{_DATA_STATUS_CODE  = value;}}
		public string DATA_ATVT_CODE    {get{return _DATA_ATVT_CODE;}set{_DATA_ATVT_CODE  = value;}}

		public string ATVT_CODE {get{return _ATVT_CODE;}set{_ATVT_CODE = value;}}

		public string P_DATA {get{return _P_DATA;}set{_P_DATA = value;}}
		public Wxf Wxf {get{return _Wxf;}set{_Wxf = value;}}

		/// <summary>
		/// Computed with no setter: the key "A1" becomes the base64 form of "ITEM_NO=A1".
		/// </summary>
		public string PK_DATA {get{return ZZGeneral.Base64Encoder("ITEM_NO=" + ITEM_NO);}}

		public string USECURITY_CODE1  {get{return _USECURITY_CODE1;}set{_USECURITY_CODE1 = value;}}
		public string USECURITY_CODE2  {get{return _USECURITY_CODE2;}set{_USECURITY_CODE2 = value;}}
		public string USECURITY_CODE3  {get{return _USECURITY_CODE3;}set{_USECURITY_CODE3 = value;}}
		public string USECURITY_CODE4  {get{return _USECURITY_CODE4;}set{_USECURITY_CODE4 = value;}}
		public string USECURITY_CODE5  {get{return _USECURITY_CODE5;}set{_USECURITY_CODE5 = value;}}
		public string USECURITY_CODE6  {get{return _USECURITY_CODE6;}set{_USECURITY_CODE6 = value;}}
		/// <summary>
		/// Defaults to 50 when not set.
		/// </summary>
		public int USECURITY_RIGHT {get{return _USECURITY_RIGHT;}set{_USECURITY_RIGHT = value;}}
		public string UZADD_DATE {get{return _UZADD_DATE;}set{_UZADD_DATE = value;}}
		public string UZADD_USER {get{return _UZADD_USER;}set{_UZADD_USER = value;}}
		public string UZCHG_DATE {get{return _UZCHG_DATE;}set{_UZCHG_DATE = value;}}
		public string UZCHG_USER {get{return _UZCHG_USER;}set{_UZCHG_USER = value;}}

		private string _ITEM_NO 	= "";
		private string _ITEM_NAME01 	= "";
		private string _ITEM_NAME05 	= "";
		private string _ITEM_NAME02 	= "";
		private string _ITEM_ABBR_NAME 	= "";
		private string _ITEM_TP_CODE 	= "";
		private string _CAT_CODE 	= "";
		private string _CLASS_CODE 	= "";
		private string _UOM_ENG 	= "";
		private string _UOM_CODE 	= "";
		private string _ITEM_ALIAS_NAME 	= "";
		private string _MBC_CODE 	= "";
		private string _ITEM_DRWG_NO 	= "";
		private bool _PHANTOM_BIT 	= false;
		private string _PROJ_NO 	= "";
		private string _STATUS_CODE 	= "";
		private string _ITEM_RMKS 	= "";

		/// <summary>
		/// Public list that starts empty; every handler treats a count of zero as success.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

		private string _DATA_ATVT_CODE = "";
		private string _DATA_STATUS_CODE    = "Unproven";
		private string _ATVT_CODE = "";

		private string _P_DATA = "";
		private Wxf _Wxf = new Wxf();

		private string _USECURITY_CODE1 	= "";
		private string _USECURITY_CODE2 	= "";
		private string _USECURITY_CODE3 	= "";
		private string _USECURITY_CODE4 	= "";
		private string _USECURITY_CODE5 	= "";
		private string _USECURITY_CODE6 	= "";
		private int    _USECURITY_RIGHT     = 50;
		private string _UZADD_DATE = "";
		private string _UZADD_USER = "";
		private string _UZCHG_DATE = "";
		private string _UZCHG_USER = "";
	}
}
