/*
 * Builds and drives one web screen for item master records: an entry form for the PARTBLM columns,
 * a quick lookup, button toolbars and a paged grid list, all hosted in one window object. OnInit
 * reads the request's status data, resolves the session's logon values, creates the shared
 * StreamContext and configures every control before handing the form, lookup and grid to the
 * window. setValue copies the form controls into the entity, and getValue copies the entity back
 * into the controls. Render builds the toolbars, writes the view status back, filters the grid
 * with the lookup text and renders the window. All three rely on OnInit having run first, because
 * Trans, the captions and the status data are only set up there.
 */
using System;
using System.Collections.Generic;
using System.Web;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using UI = Ixlelin.Framework.UI;
//*提供建立、存取經營管理流程面版元件物件，及各項參數設定、選配等屬性。
namespace Ixlelin.UserPanel
{
   /// <summary>
   /// UID02201A 建立、存取經營管理流程面版元件物件，
   /// 及各項參數設定、選配等屬性。
   /// </summary>

    public class UID02201AV
    {
        /// <summary>
        /// Source tag passed to the ZZTrace calls in OnInit and Render.
        /// </summary>
        const string ZFILE_NAME = "UID02201AV";
        #region CLASS VARIABLE DECLARATION AND HOUSE-KEEPING
        /// <summary>
        /// Handed to the grid panel's ZZMUKI_EDITION property in OnInit; it is not read anywhere
        /// else here.
        /// </summary>
        const string IXLELIN_EDITION = "MIN";
        
        //UI Objects
        
        private UI.XForm oXForm;
        
        /// <summary>
        /// Created once in OnInit from DbName and then handed to nearly every helper: the
        /// converter, permissions, tab, window, lookup, option, dependency and custom field
        /// loaders, the toolbars and the grid. Anything that uses it before OnInit sees null.
        /// </summary>
        private StreamContext Trans;
        /// <summary>
        /// This starting instance is replaced in OnInit by the panels that dbTab creates. getValue
        /// and Render then write keyed values into it under the panel name "UID02201A".
        /// </summary>
        private UI.WebPanels objWebPanels = new UI.WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();

        /// <summary>
        /// 使用於 物件連結功能設定。
        /// </summary>
        private string _ATVT_CODE = "";
        /// <summary>
        /// Screen code used as the key for caption lookups, permission checks, toolbar and option
        /// loading, and the grid. OnInit assigns the same value again.
        /// </summary>
        private string UID_CODE = "UID02201A";
        
        private string _DbName = "";
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Exposed only through the DATA_STATUS_CODE property. The toolbars in Render read the
        /// entity's DATA_STATUS_CODE instead of this field.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        /// <summary>
        /// Filled in OnInit from the status data. If that is empty, the language stored in the live
        /// block is used.
        /// </summary>
        private string _LOGON_LANG = "";        
        private string _ZZLiveBlock = "";
        /// <summary>
        /// Status bag for the current request, loaded from the HttpContext in OnInit. setValue
        /// reads "IsPostBack" from it. Render writes the view status and stage back into it and
        /// passes the whole bag to the window as WindowsStatus.
        /// </summary>
        private UI.XStatus _STATUS_DATA = new UI.XStatus();
        private string _ZZEventOpts = "";
        /// <summary>
        /// Read from the status data in OnInit. Render passes it to the window and the grid and
        /// stores it back.
        /// </summary>
        private string _ZZVIEW_STATUS_CODE = "";
        /// <summary>
        /// View stage code. Render copies it into the panels, the print toolbar, the stage caption,
        /// the window and the grid.
        /// </summary>
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        /// <summary>
        /// Taken from the live block named by ZZLiveBlock in OnInit. It is used for the
        /// SECURITY_CODE access check.
        /// </summary>
        private string _ZZLOGON_ID = "";
        
        /// <summary>
        /// Quick lookup box. Its Text is the search value that Render turns into a grid where
        /// clause, and the ZZLookup property reads and writes it.
        /// </summary>
        private UI.WebLookup _WebLookup = new UI.WebLookup();
        /// <summary>
        /// Column chooser for the quick lookup. Its Text is either one "PARTBLM.&lt;column&gt;"
        /// key, the ZZLOOKUP_ANY_COLUMN key, or a ";"-separated list. Render branches on which of
        /// these it holds.
        /// </summary>
        private UI.WebOption _WebOption = new UI.WebOption();
        /// <summary>
        /// Top-level container. OnInit adds the panels, lookup, form and grid to it, Render adds
        /// the toolbars, and its Render call produces the page output.
        /// </summary>
        private UI.Window      oWindow = new  UI.Window();
        /// <summary>
        /// Replaced in Render by the buttons that dbToolbar produces.
        /// </summary>
        private UI.WebBTNS     objWebBTNS = new UI.WebBTNS();
        
        /// <summary>
        /// Moves values between control text and entity properties in setValue and getValue. OnInit
        /// gives it the live block and Trans.
        /// </summary>
        private XConvert           _Convert = new XConvert();
        
        /// <summary>
        /// Replaced and loaded in OnInit. Every caption below is looked up by screen code plus a
        /// label key.
        /// </summary>
        private ZZCaptions         _Captions = new ZZCaptions();
        /// <summary>
        /// Editable entry controls. Each objPARTBLM_X maps to the entity property X in setValue and
        /// getValue, and in OnInit it is named "Txt_PARTBLM_X".
        /// </summary>
        private UI.WebTextBox  objPARTBLM_ITEM_NO = new UI.WebTextBox();
        private UI.WebTextBox  objPARTBLM_ITEM_NAME01 = new UI.WebTextBox();
        private UI.WebTextBox  objPARTBLM_ITEM_NAME05 = new UI.WebTextBox();
        private UI.WebTextBox  objPARTBLM_ITEM_NAME02 = new UI.WebTextBox();
        private UI.WebTextBox  objPARTBLM_ITEM_ABBR_NAME = new UI.WebTextBox();
        private UI.WebTextBox  objPARTBLM_ITEM_TP_CODE = new UI.WebTextBox();
        /// <summary>
        /// Picker buttons attached to the code text boxes in OnInit. Each picker shares its
        /// UGET_CODE with its box and with the box's blur script.
        /// </summary>
        private UI.WebBrowser  objPARTBLM_ITEM_TP_CODEBrw = new UI.WebBrowser();
        private UI.WebTextBox  objPARTBLM_CAT_CODE = new UI.WebTextBox();
        private UI.WebBrowser  objPARTBLM_CAT_CODEBrw = new UI.WebBrowser();
        private UI.WebTextBox  objPARTBLM_CLASS_CODE = new UI.WebTextBox();
        private UI.WebBrowser  objPARTBLM_CLASS_CODEBrw = new UI.WebBrowser();
        private UI.WebTextBox  objPARTBLM_UOM_ENG = new UI.WebTextBox();
        private UI.WebBrowser  objPARTBLM_UOM_ENGBrw = new UI.WebBrowser();
        private UI.WebTextBox  objPARTBLM_UOM_CODE = new UI.WebTextBox();
        private UI.WebBrowser  objPARTBLM_UOM_CODEBrw = new UI.WebBrowser();
        private UI.WebTextBox  objPARTBLM_ITEM_ALIAS_NAME = new UI.WebTextBox();
        /// <summary>
        /// Drop-down rather than a text box. Its entries come from the XOption loader with OPT_CODE
        /// "OPT_MBC_CLASS".
        /// </summary>
        private UI.WebOption   objPARTBLM_MBC_CODE = new UI.WebOption();
        private UI.WebTextBox  objPARTBLM_ITEM_DRWG_NO = new UI.WebTextBox();
        /// <summary>
        /// Checkbox whose Text is converted to a bool in setValue and formatted back in getValue.
        /// </summary>
        private UI.WebCheckBox objPARTBLM_PHANTOM_BIT = new UI.WebCheckBox();
        private UI.WebTextBox  objPARTBLM_PROJ_NO = new UI.WebTextBox();
        private UI.WebBrowser  objPARTBLM_PROJ_NOBrw = new UI.WebBrowser();
        private UI.WebTextBox  objPARTBLM_STATUS_CODE = new UI.WebTextBox();
        private UI.WebMemoBox  objPARTBLM_ITEM_RMKS = new UI.WebMemoBox();

        /// <summary>
        /// Read-only captions for the six security codes, the right, the stage and the audit
        /// add/change values. OnInit puts them on the form only when the logon user passes the
        /// SECURITY_CODE check, but getValue fills their Text in every case.
        /// </summary>
        private UI.WebCaption  objPARTBLM_USECURITY_CODE1 = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_USECURITY_CODE2 = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_USECURITY_CODE3 = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_USECURITY_CODE4 = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_USECURITY_CODE5 = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_USECURITY_CODE6 = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_UZADD_DATE = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_UZADD_USER = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_UZCHG_DATE = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_UZCHG_USER = new UI.WebCaption();
        private UI.WebCaption  objPARTBLM_USECURITY_RIGHT = new UI.WebCaption();
        /// <summary>
        /// Its text comes from the view stage code in Render, not from the entity.
        /// </summary>
        private UI.WebCaption  objPARTBLM_USTAGE_CODE = new UI.WebCaption();
        /// <summary>
        /// Hidden field that OnInit always adds. Its Index 102002 places it just after the item
        /// number's 102000.
        /// </summary>
        private UI.WebHideBox  objDATA_VFS_UXDIR_CODE = new UI.WebHideBox();
        /// <summary>
        /// Always added through AuthObject, whatever the permission result. Its Text is fixed to
        /// the screen code.
        /// </summary>
        private UI.WebCaption  objPARTBLM_XUID_CODE = new UI.WebCaption();
        
        /// <summary>
        /// Paged grid list, 15 rows per page, bound to the "QID02201A" query code. Render gives it
        /// the lookup where clause and the pointer to the current entity, then processes it.
        /// </summary>
        private WebCellsPanel _WebCellsPanel         = new WebCellsPanel();

        /// <summary>
        /// Record behind the form. The Entity property can replace it, and setValue, getValue and
        /// Render always use whichever instance is current.
        /// </summary>
        private UID02201AE       _UID02201AEntity = new UID02201AE();
        /// <summary>
        /// Collects the custom field components that OnInit builds from the ZZCDF definitions.
        /// setValue and getValue do not move values for them.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        
        /// <summary>
        /// The same list object is handed to the window in Render, so entries added here before
        /// that call reach the rendered window.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        #endregion
        /// <summary>
        /// 設定、取得簡易查詢區表單的所有輸入框。
        /// </summary>
        public void setValue()
        {

            // Copies the editable controls into the entity. The security, audit and custom field
            // values are not assigned here, so the entity keeps whatever it already holds for
            // them. The item number is read from its text box first.
            _UID02201AEntity.ITEM_NO = _Convert.ToString(objPARTBLM_ITEM_NO.Text);
            // On a first request (IsPostBack empty), a non-empty "lnk_PARTBLM_ITEM_NO" value
            // overrides the text box. For example, a request carrying lnk_PARTBLM_ITEM_NO=A100
            // sets ITEM_NO to "A100". On a postback, the typed text box value is kept.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_PARTBLM_ITEM_NO") != "")
                {
                    _UID02201AEntity.ITEM_NO = ZZGeneral.XRequest("lnk_PARTBLM_ITEM_NO");
                }
            }
            
            _UID02201AEntity.ITEM_NAME01 = _Convert.ToString(objPARTBLM_ITEM_NAME01.Text);
            _UID02201AEntity.ITEM_NAME05 = _Convert.ToString(objPARTBLM_ITEM_NAME05.Text);
            _UID02201AEntity.ITEM_NAME02 = _Convert.ToString(objPARTBLM_ITEM_NAME02.Text);
            _UID02201AEntity.ITEM_ABBR_NAME = _Convert.ToString(objPARTBLM_ITEM_ABBR_NAME.Text);
            _UID02201AEntity.ITEM_TP_CODE = _Convert.ToString(objPARTBLM_ITEM_TP_CODE.Text);
            _UID02201AEntity.CAT_CODE = _Convert.ToString(objPARTBLM_CAT_CODE.Text);
            _UID02201AEntity.CLASS_CODE = _Convert.ToString(objPARTBLM_CLASS_CODE.Text);
            _UID02201AEntity.UOM_ENG = _Convert.ToString(objPARTBLM_UOM_ENG.Text);
            _UID02201AEntity.UOM_CODE = _Convert.ToString(objPARTBLM_UOM_CODE.Text);
            _UID02201AEntity.ITEM_ALIAS_NAME = _Convert.ToString(objPARTBLM_ITEM_ALIAS_NAME.Text);
            _UID02201AEntity.MBC_CODE = _Convert.ToString(objPARTBLM_MBC_CODE.Text);
            _UID02201AEntity.ITEM_DRWG_NO = _Convert.ToString(objPARTBLM_ITEM_DRWG_NO.Text);
            // What counts as true depends entirely on _Convert.ToBoolean applied to the checkbox
            // text. getValue writes the bool back through _Convert.ToString, so both conversions
            // have to agree for the value to survive a round trip.
            _UID02201AEntity.PHANTOM_BIT = _Convert.ToBoolean(objPARTBLM_PHANTOM_BIT.Text);
            _UID02201AEntity.PROJ_NO = _Convert.ToString(objPARTBLM_PROJ_NO.Text);
            _UID02201AEntity.STATUS_CODE = _Convert.ToString(objPARTBLM_STATUS_CODE.Text);
            _UID02201AEntity.ITEM_RMKS = _Convert.ToString(objPARTBLM_ITEM_RMKS.Text);
        }
        /// <summary>
        /// 設定、取得簡易查詢區表單的所有輸入框。
        /// </summary>
        public void getValue()
        {
            // Besides filling the text box, the item number is published into the panel collection
            // under "XITEM_NO" of panel "UID02201A". Render writes the view status and stage into
            // that same panel.
            objWebPanels["UID02201A", "XITEM_NO"] =_Convert.ToString(_UID02201AEntity.ITEM_NO);
            objPARTBLM_ITEM_NO.Text =_Convert.ToString(_UID02201AEntity.ITEM_NO);
            objPARTBLM_ITEM_NAME01.Text =_Convert.ToString(_UID02201AEntity.ITEM_NAME01);
            objPARTBLM_ITEM_NAME05.Text =_Convert.ToString(_UID02201AEntity.ITEM_NAME05);
            objPARTBLM_ITEM_NAME02.Text =_Convert.ToString(_UID02201AEntity.ITEM_NAME02);
            objPARTBLM_ITEM_ABBR_NAME.Text =_Convert.ToString(_UID02201AEntity.ITEM_ABBR_NAME);
            objPARTBLM_ITEM_TP_CODE.Text =_Convert.ToString(_UID02201AEntity.ITEM_TP_CODE);
            objPARTBLM_CAT_CODE.Text =_Convert.ToString(_UID02201AEntity.CAT_CODE);
            objPARTBLM_CLASS_CODE.Text =_Convert.ToString(_UID02201AEntity.CLASS_CODE);
            objPARTBLM_UOM_ENG.Text =_Convert.ToString(_UID02201AEntity.UOM_ENG);
            objPARTBLM_UOM_CODE.Text =_Convert.ToString(_UID02201AEntity.UOM_CODE);
            objPARTBLM_ITEM_ALIAS_NAME.Text =_Convert.ToString(_UID02201AEntity.ITEM_ALIAS_NAME);
            objPARTBLM_MBC_CODE.Text =_Convert.ToString(_UID02201AEntity.MBC_CODE);
            objPARTBLM_ITEM_DRWG_NO.Text =_Convert.ToString(_UID02201AEntity.ITEM_DRWG_NO);
            // The bool is turned back into checkbox text with _Convert.ToString, which is the
            // counterpart of the ToBoolean call in setValue.
            objPARTBLM_PHANTOM_BIT.Text =_Convert.ToString(_UID02201AEntity.PHANTOM_BIT);
            objPARTBLM_PROJ_NO.Text =_Convert.ToString(_UID02201AEntity.PROJ_NO);
            objPARTBLM_STATUS_CODE.Text =_Convert.ToString(_UID02201AEntity.STATUS_CODE);
            objPARTBLM_ITEM_RMKS.Text =_Convert.ToString(_UID02201AEntity.ITEM_RMKS);
            // The security and audit captions take the entity strings directly, without _Convert.
            // They are filled even when OnInit did not add them to the form.
            objPARTBLM_USECURITY_CODE1.Text = _UID02201AEntity.USECURITY_CODE1;
            objPARTBLM_USECURITY_CODE2.Text = _UID02201AEntity.USECURITY_CODE2;
            objPARTBLM_USECURITY_CODE3.Text = _UID02201AEntity.USECURITY_CODE3;
            objPARTBLM_USECURITY_CODE4.Text = _UID02201AEntity.USECURITY_CODE4;
            objPARTBLM_USECURITY_CODE5.Text = _UID02201AEntity.USECURITY_CODE5;
            objPARTBLM_USECURITY_CODE6.Text = _UID02201AEntity.USECURITY_CODE6;
            // The security right is the only value here formatted with its own ToString rather
            // than passed as is or through _Convert.
            objPARTBLM_USECURITY_RIGHT.Text = _UID02201AEntity.USECURITY_RIGHT.ToString();
            objPARTBLM_UZADD_DATE.Text = _UID02201AEntity.UZADD_DATE;
            objPARTBLM_UZADD_USER.Text = _UID02201AEntity.UZADD_USER;
            objPARTBLM_UZCHG_DATE.Text = _UID02201AEntity.UZCHG_DATE;
            objPARTBLM_UZCHG_USER.Text = _UID02201AEntity.UZCHG_USER;
            /*------------------------*/
        }
        /// <summary>
        /// Builds the whole screen for one request. The order is status data, then session values,
        /// then Trans, then captions, then panels, lookup, form fields, custom fields,
        /// permission-gated captions, dependencies and grid, with the window's own OnInit last.
        /// Later steps use objects set up by earlier ones, so the order should be kept when adding
        /// steps.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            UID_CODE = "UID02201A";
            // DbName is fixed here from ZZGeneral, overwriting any value set through the property
            // before OnInit.
            DbName = ZZGeneral.DbName();            

            // Status data has to be loaded from the context before any of the reads below. The
            // screen and query codes are then stored into it for the rest of the request.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02201A";
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // Created only once DbName is known. Every helper configured below receives this
            // instance.
            Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // The live management object is a shared instance. Its DbName is set before it is
            // indexed by the live block to read the logon id.
            XLiveManagement lmgt = XLiveManagement.getInstance();
            lmgt.DbName = DbName;
            ZZLOGON_ID = lmgt[ZZLiveBlock].getValue("LOGON_ID");


            // Language fallback: the status data value wins, and the live block is consulted only
            // when that value is empty.
            if (LOGON_LANG == "") { LOGON_LANG = lmgt[ZZLiveBlock].getValue("LOGON_LANG"); }
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // Permissions get Trans here, before the SECURITY_CODE check later in this method uses
            // them.
            _Captions = new  ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;
            /*------------------------*/
            UI.dbTab objdbTab = new UI.dbTab();
            // dbTab builds the panel set for this screen code. Its Panels replace the instance
            // created with the field.
            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;
            
            // The window receives the freshly built panels, plus the transaction, live block and
            // language it needs for rendering.
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock; //***¡¡系統必要物件，不可拿掉!!*****
            oWindow.LOGON_LANG = LOGON_LANG;  //***¡¡系統必要物件，不可拿掉!!*****
            
            ZZSetting zzSetting = new ZZSetting();
            zzSetting.Trans = Trans;
            // Captions are loaded here, before the first Caption lookup below. Every caption
            // request in this method depends on this load.
            _Captions.LoadCaption();
            /*------------------------*/
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // Setting read with "YES" as the second argument. When it is true, the
            // ZZLOOKUP_ANY_COLUMN entry is added first and the chooser's status and stage codes
            // become HIDDEN.
            bool bZZLOOKUP_ANY_COLUMN = zzSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (bZZLOOKUP_ANY_COLUMN)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // One entry per searchable PARTBLM column, keyed "PARTBLM.<column>". This list matches
            // the strColunms list built in Render, so a column added to one should be added to the
            // other. PHANTOM_BIT is in neither.
            _WebOption.Add("PARTBLM.ITEM_NO", _Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
            _WebOption.Add("PARTBLM.ITEM_NAME01", _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01"));
            _WebOption.Add("PARTBLM.ITEM_NAME05", _Captions.Caption(UID_CODE, "lbl_ITEM_NAME05"));
            _WebOption.Add("PARTBLM.ITEM_NAME02", _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02"));
            _WebOption.Add("PARTBLM.ITEM_ABBR_NAME", _Captions.Caption(UID_CODE, "lbl_ITEM_ABBR_NAME"));
            _WebOption.Add("PARTBLM.ITEM_TP_CODE", _Captions.Caption(UID_CODE, "lbl_ITEM_TP_CODE"));
            _WebOption.Add("PARTBLM.CAT_CODE", _Captions.Caption(UID_CODE, "lbl_CAT_CODE"));
            _WebOption.Add("PARTBLM.CLASS_CODE", _Captions.Caption(UID_CODE, "lbl_CLASS_CODE"));
            _WebOption.Add("PARTBLM.UOM_ENG", _Captions.Caption(UID_CODE, "lbl_UOM_ENG"));
            _WebOption.Add("PARTBLM.UOM_CODE", _Captions.Caption(UID_CODE, "lbl_UOM_CODE"));
            _WebOption.Add("PARTBLM.ITEM_ALIAS_NAME", _Captions.Caption(UID_CODE, "lbl_ITEM_ALIAS_NAME"));
            _WebOption.Add("PARTBLM.MBC_CODE", _Captions.Caption(UID_CODE, "lbl_MBC_CODE"));
            _WebOption.Add("PARTBLM.ITEM_DRWG_NO", _Captions.Caption(UID_CODE, "lbl_ITEM_DRWG_NO"));
            _WebOption.Add("PARTBLM.PROJ_NO", _Captions.Caption(UID_CODE, "lbl_PROJ_NO"));
            _WebOption.Add("PARTBLM.STATUS_CODE", _Captions.Caption(UID_CODE, "lbl_STATUS_CODE"));
            _WebOption.Add("PARTBLM.ITEM_RMKS", _Captions.Caption(UID_CODE, "lbl_ITEM_RMKS"));
            
            // The lookup is bound to its own lookup code and holds the option list, so the window
            // can render box and chooser together.
            _WebLookup.UGET_CODE = "QDD02201A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);
            /*------------------------*/
            XOption objOption = new XOption();
            objOption.UID_CODE = UID_CODE;
            objOption.Trans = Trans;
            XDepend xDepend = new XDepend();
            xDepend.UID_CODE = UID_CODE;
            xDepend.Trans = Trans;
            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;

            // Form that collects every field below. Fields are registered with AddObject and the
            // read-only captions with AuthObject.
            oXForm = new UI.XForm();
            oXForm.UID_CODE = UID_CODE;    //*¡¡系統必要，不可拿掉!!*
            oXForm.DbName = DbName;
            /*------------------------*/
            objPARTBLM_ITEM_NO.Name = "Txt_PARTBLM_ITEM_NO";
            objPARTBLM_ITEM_NO.OnBlurEvents = "";
            objPARTBLM_ITEM_NO.Length = 18;
            objPARTBLM_ITEM_NO.Height = 0;
            objPARTBLM_ITEM_NO.Decimal_Point = 0;
            objPARTBLM_ITEM_NO.STATUS_CODE = "ADDNEW";
            objPARTBLM_ITEM_NO.Compulsory = true;
            objPARTBLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NO");
            // COLSPAN 4 is used for the item number, the three names and the remarks. Every other
            // fixed field uses 1.
            objPARTBLM_ITEM_NO.COLSPAN = 4;
            objPARTBLM_ITEM_NO.ROWSPAN = 1;
            objPARTBLM_ITEM_NO.Index = 102000;
            objPARTBLM_ITEM_NO.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_NO.NEW_CELL = true;
            objPARTBLM_ITEM_NO.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_NO);
            /*------------------------*/
            objPARTBLM_ITEM_NAME01.Name = "Txt_PARTBLM_ITEM_NAME01";
            objPARTBLM_ITEM_NAME01.OnBlurEvents = "";
            objPARTBLM_ITEM_NAME01.Length = 40;
            objPARTBLM_ITEM_NAME01.Height = 0;
            objPARTBLM_ITEM_NAME01.Decimal_Point = 0;
            objPARTBLM_ITEM_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_NAME01.Compulsory = true;
            objPARTBLM_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01");
            objPARTBLM_ITEM_NAME01.COLSPAN = 4;
            objPARTBLM_ITEM_NAME01.ROWSPAN = 1;
            objPARTBLM_ITEM_NAME01.Index = 104000;
            objPARTBLM_ITEM_NAME01.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_NAME01.NEW_CELL = true;
            objPARTBLM_ITEM_NAME01.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_NAME01);
            /*------------------------*/
            objPARTBLM_ITEM_NAME05.Name = "Txt_PARTBLM_ITEM_NAME05";
            objPARTBLM_ITEM_NAME05.OnBlurEvents = "";
            objPARTBLM_ITEM_NAME05.Length = 40;
            objPARTBLM_ITEM_NAME05.Height = 0;
            objPARTBLM_ITEM_NAME05.Decimal_Point = 0;
            objPARTBLM_ITEM_NAME05.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_NAME05.Compulsory = false;
            objPARTBLM_ITEM_NAME05.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME05");
            objPARTBLM_ITEM_NAME05.COLSPAN = 4;
            objPARTBLM_ITEM_NAME05.ROWSPAN = 1;
            objPARTBLM_ITEM_NAME05.Index = 105000;
            objPARTBLM_ITEM_NAME05.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_NAME05.NEW_CELL = true;
            objPARTBLM_ITEM_NAME05.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_NAME05);
            /*------------------------*/
            objPARTBLM_ITEM_NAME02.Name = "Txt_PARTBLM_ITEM_NAME02";
            objPARTBLM_ITEM_NAME02.OnBlurEvents = "";
            objPARTBLM_ITEM_NAME02.Length = 40;
            objPARTBLM_ITEM_NAME02.Height = 0;
            objPARTBLM_ITEM_NAME02.Decimal_Point = 0;
            objPARTBLM_ITEM_NAME02.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_NAME02.Compulsory = false;
            objPARTBLM_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02");
            objPARTBLM_ITEM_NAME02.COLSPAN = 4;
            objPARTBLM_ITEM_NAME02.ROWSPAN = 1;
            objPARTBLM_ITEM_NAME02.Index = 106000;
            objPARTBLM_ITEM_NAME02.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_NAME02.NEW_CELL = true;
            objPARTBLM_ITEM_NAME02.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_NAME02);
            /*------------------------*/
            objPARTBLM_ITEM_ABBR_NAME.Name = "Txt_PARTBLM_ITEM_ABBR_NAME";
            // ABBR_NAME starts a line (NEW_LINE true) and the next field, TP_CODE, has NEW_LINE
            // false. That pattern pairs fixed fields two to a row: CAT/CLASS, UOM_ENG/UOM_CODE,
            // ALIAS/MBC, DRWG_NO/PHANTOM and PROJ/STATUS.
            objPARTBLM_ITEM_ABBR_NAME.OnBlurEvents = "";
            objPARTBLM_ITEM_ABBR_NAME.Length = 12;
            objPARTBLM_ITEM_ABBR_NAME.Height = 0;
            objPARTBLM_ITEM_ABBR_NAME.Decimal_Point = 0;
            objPARTBLM_ITEM_ABBR_NAME.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_ABBR_NAME.Compulsory = false;
            objPARTBLM_ITEM_ABBR_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_ABBR_NAME");
            objPARTBLM_ITEM_ABBR_NAME.COLSPAN = 1;
            objPARTBLM_ITEM_ABBR_NAME.ROWSPAN = 1;
            objPARTBLM_ITEM_ABBR_NAME.Index = 109000;
            objPARTBLM_ITEM_ABBR_NAME.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_ABBR_NAME.NEW_CELL = true;
            objPARTBLM_ITEM_ABBR_NAME.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_ABBR_NAME);
            /*------------------------*/
            objPARTBLM_ITEM_TP_CODE.Name = "Txt_PARTBLM_ITEM_TP_CODE";
            objPARTBLM_ITEM_TP_CODE.OnBlurEvents = "";
            objPARTBLM_ITEM_TP_CODE.Length = 8;
            objPARTBLM_ITEM_TP_CODE.Height = 0;
            objPARTBLM_ITEM_TP_CODE.Decimal_Point = 0;
            objPARTBLM_ITEM_TP_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_TP_CODE.Compulsory = false;
            objPARTBLM_ITEM_TP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_TP_CODE");
            objPARTBLM_ITEM_TP_CODE.COLSPAN = 1;
            objPARTBLM_ITEM_TP_CODE.ROWSPAN = 1;
            objPARTBLM_ITEM_TP_CODE.Index = 110000;
            objPARTBLM_ITEM_TP_CODE.NEW_LINE = false;                       //換行否
            objPARTBLM_ITEM_TP_CODE.NEW_CELL = true;
            objPARTBLM_ITEM_TP_CODE.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_TP_CODE);
            /*在文字方塊右邊加瀏覽器按鈕*/
            objPARTBLM_ITEM_TP_CODE.Browser = objPARTBLM_ITEM_TP_CODEBrw;
            objPARTBLM_ITEM_TP_CODEBrw.UGET_CODE = "ITEMTP_CODE";
            objPARTBLM_ITEM_TP_CODEBrw.Data_Viewer = "";
            objPARTBLM_ITEM_TP_CODEBrw.ACTIVE_FIELD = "ITEMTPM.ITEMTP_CODE";
            // RefreshData receives the lookup code, 'XREF' and the box's own Name. If the box is
            // renamed, the third argument must change with it.
            objPARTBLM_ITEM_TP_CODE.OnBlurEvents = "RefreshData('ITEMTP_CODE','XREF','Txt_PARTBLM_ITEM_TP_CODE');";
            objPARTBLM_ITEM_TP_CODE.UGET_CODE = "ITEMTP_CODE";
            /*------------------------*/
            objPARTBLM_CAT_CODE.Name = "Txt_PARTBLM_CAT_CODE";
            objPARTBLM_CAT_CODE.OnBlurEvents = "";
            objPARTBLM_CAT_CODE.Length = 8;
            objPARTBLM_CAT_CODE.Height = 0;
            objPARTBLM_CAT_CODE.Decimal_Point = 0;
            objPARTBLM_CAT_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_CAT_CODE.Compulsory = true;
            objPARTBLM_CAT_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CAT_CODE");
            objPARTBLM_CAT_CODE.COLSPAN = 1;
            objPARTBLM_CAT_CODE.ROWSPAN = 1;
            objPARTBLM_CAT_CODE.Index = 111000;
            objPARTBLM_CAT_CODE.NEW_LINE = true;                       //換行否
            objPARTBLM_CAT_CODE.NEW_CELL = true;
            objPARTBLM_CAT_CODE.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_CAT_CODE);
            /*在文字方塊右邊加瀏覽器按鈕*/
            objPARTBLM_CAT_CODE.Browser = objPARTBLM_CAT_CODEBrw;
            objPARTBLM_CAT_CODEBrw.UGET_CODE = "BXD20083A";
            objPARTBLM_CAT_CODEBrw.Data_Viewer = "";
            objPARTBLM_CAT_CODEBrw.ACTIVE_FIELD = "CATRTBM.CAT_CODE";
            objPARTBLM_CAT_CODE.OnBlurEvents = "RefreshData('BXD20083A','XREF','Txt_PARTBLM_CAT_CODE');";
            objPARTBLM_CAT_CODE.UGET_CODE = "BXD20083A";
            /*------------------------*/
            objPARTBLM_CLASS_CODE.Name = "Txt_PARTBLM_CLASS_CODE";
            objPARTBLM_CLASS_CODE.OnBlurEvents = "";
            objPARTBLM_CLASS_CODE.Length = 8;
            objPARTBLM_CLASS_CODE.Height = 0;
            objPARTBLM_CLASS_CODE.Decimal_Point = 0;
            objPARTBLM_CLASS_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_CLASS_CODE.Compulsory = true;
            objPARTBLM_CLASS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CLASS_CODE");
            objPARTBLM_CLASS_CODE.COLSPAN = 1;
            objPARTBLM_CLASS_CODE.ROWSPAN = 1;
            objPARTBLM_CLASS_CODE.Index = 112000;
            objPARTBLM_CLASS_CODE.NEW_LINE = false;                       //換行否
            objPARTBLM_CLASS_CODE.NEW_CELL = true;
            objPARTBLM_CLASS_CODE.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_CLASS_CODE);
            /*在文字方塊右邊加瀏覽器按鈕*/
            objPARTBLM_CLASS_CODE.Browser = objPARTBLM_CLASS_CODEBrw;
            objPARTBLM_CLASS_CODEBrw.UGET_CODE = "CLASS_CODE";
            objPARTBLM_CLASS_CODEBrw.Data_Viewer = "";
            objPARTBLM_CLASS_CODEBrw.ACTIVE_FIELD = "CLASSTM.CLASS_CODE";
            objPARTBLM_CLASS_CODE.OnBlurEvents = "RefreshData('CLASS_CODE','XREF','Txt_PARTBLM_CLASS_CODE');";
            objPARTBLM_CLASS_CODE.UGET_CODE = "CLASS_CODE";
            /*------------------------*/
            objPARTBLM_UOM_ENG.Name = "Txt_PARTBLM_UOM_ENG";
            objPARTBLM_UOM_ENG.OnBlurEvents = "";
            objPARTBLM_UOM_ENG.Length = 6;
            objPARTBLM_UOM_ENG.Height = 0;
            objPARTBLM_UOM_ENG.Decimal_Point = 0;
            objPARTBLM_UOM_ENG.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_UOM_ENG.Compulsory = true;
            objPARTBLM_UOM_ENG.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_ENG");
            objPARTBLM_UOM_ENG.COLSPAN = 1;
            objPARTBLM_UOM_ENG.ROWSPAN = 1;
            objPARTBLM_UOM_ENG.Index = 113000;
            objPARTBLM_UOM_ENG.NEW_LINE = true;                       //換行否
            objPARTBLM_UOM_ENG.NEW_CELL = true;
            objPARTBLM_UOM_ENG.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_UOM_ENG);
            /*在文字方塊右邊加瀏覽器按鈕*/
            objPARTBLM_UOM_ENG.Browser = objPARTBLM_UOM_ENGBrw;
            objPARTBLM_UOM_ENGBrw.UGET_CODE = "UGET0112A";
            objPARTBLM_UOM_ENGBrw.Data_Viewer = "";
            // This picker's ACTIVE_FIELD is UOMTBLM.UOM_CODE, the same column as the UOM_CODE
            // picker below, but it uses a different lookup code.
            objPARTBLM_UOM_ENGBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
            objPARTBLM_UOM_ENG.OnBlurEvents = "RefreshData('UGET0112A','XREF','Txt_PARTBLM_UOM_ENG');";
            objPARTBLM_UOM_ENG.UGET_CODE = "UGET0112A";
            /*------------------------*/
            objPARTBLM_UOM_CODE.Name = "Txt_PARTBLM_UOM_CODE";
            objPARTBLM_UOM_CODE.OnBlurEvents = "";
            objPARTBLM_UOM_CODE.Length = 6;
            objPARTBLM_UOM_CODE.Height = 0;
            objPARTBLM_UOM_CODE.Decimal_Point = 0;
            objPARTBLM_UOM_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_UOM_CODE.Compulsory = true;
            objPARTBLM_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
            objPARTBLM_UOM_CODE.COLSPAN = 1;
            objPARTBLM_UOM_CODE.ROWSPAN = 1;
            objPARTBLM_UOM_CODE.Index = 114000;
            objPARTBLM_UOM_CODE.NEW_LINE = false;                       //換行否
            objPARTBLM_UOM_CODE.NEW_CELL = true;
            objPARTBLM_UOM_CODE.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_UOM_CODE);
            /*在文字方塊右邊加瀏覽器按鈕*/
            objPARTBLM_UOM_CODE.Browser = objPARTBLM_UOM_CODEBrw;
            objPARTBLM_UOM_CODEBrw.UGET_CODE = "UOM_CODE";
            objPARTBLM_UOM_CODEBrw.Data_Viewer = "";
            objPARTBLM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
            objPARTBLM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_PARTBLM_UOM_CODE');";
            objPARTBLM_UOM_CODE.UGET_CODE = "UOM_CODE";
            /*------------------------*/
            objPARTBLM_ITEM_ALIAS_NAME.Name = "Txt_PARTBLM_ITEM_ALIAS_NAME";
            objPARTBLM_ITEM_ALIAS_NAME.OnBlurEvents = "";
            objPARTBLM_ITEM_ALIAS_NAME.Length = 20;
            objPARTBLM_ITEM_ALIAS_NAME.Height = 0;
            objPARTBLM_ITEM_ALIAS_NAME.Decimal_Point = 0;
            objPARTBLM_ITEM_ALIAS_NAME.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_ALIAS_NAME.Compulsory = false;
            objPARTBLM_ITEM_ALIAS_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_ALIAS_NAME");
            objPARTBLM_ITEM_ALIAS_NAME.COLSPAN = 1;
            objPARTBLM_ITEM_ALIAS_NAME.ROWSPAN = 1;
            objPARTBLM_ITEM_ALIAS_NAME.Index = 115000;
            objPARTBLM_ITEM_ALIAS_NAME.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_ALIAS_NAME.NEW_CELL = true;
            objPARTBLM_ITEM_ALIAS_NAME.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_ALIAS_NAME);
            /*------------------------*/
            objPARTBLM_MBC_CODE.Name = "Txt_PARTBLM_MBC_CODE";
            objPARTBLM_MBC_CODE.OnBlurEvents = "";
            objPARTBLM_MBC_CODE.Length = 5;
            objPARTBLM_MBC_CODE.Height = 0;
            objPARTBLM_MBC_CODE.Decimal_Point = 0;
            objPARTBLM_MBC_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_MBC_CODE.Compulsory = false;
            objPARTBLM_MBC_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_MBC_CODE");
            objPARTBLM_MBC_CODE.COLSPAN = 1;
            objPARTBLM_MBC_CODE.ROWSPAN = 1;
            objPARTBLM_MBC_CODE.Index = 116000;
            objPARTBLM_MBC_CODE.NEW_LINE = false;                       //換行否
            objPARTBLM_MBC_CODE.NEW_CELL = true;
            objPARTBLM_MBC_CODE.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_MBC_CODE);
            // OPT_CODE has to be set before Process, and the loaded Option list is then given to
            // the drop-down that was already added to the form.
            objOption.OPT_CODE = "OPT_MBC_CLASS";
            objOption.Process();
            objPARTBLM_MBC_CODE.Option = objOption.Option;
            /*------------------------*/
            objPARTBLM_ITEM_DRWG_NO.Name = "Txt_PARTBLM_ITEM_DRWG_NO";
            objPARTBLM_ITEM_DRWG_NO.OnBlurEvents = "";
            objPARTBLM_ITEM_DRWG_NO.Length = 15;
            objPARTBLM_ITEM_DRWG_NO.Height = 0;
            objPARTBLM_ITEM_DRWG_NO.Decimal_Point = 0;
            objPARTBLM_ITEM_DRWG_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_DRWG_NO.Compulsory = false;
            objPARTBLM_ITEM_DRWG_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_DRWG_NO");
            objPARTBLM_ITEM_DRWG_NO.COLSPAN = 1;
            objPARTBLM_ITEM_DRWG_NO.ROWSPAN = 1;
            objPARTBLM_ITEM_DRWG_NO.Index = 117000;
            objPARTBLM_ITEM_DRWG_NO.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_DRWG_NO.NEW_CELL = true;
            objPARTBLM_ITEM_DRWG_NO.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_DRWG_NO);
            /*------------------------*/
            objPARTBLM_PHANTOM_BIT.Name = "Txt_PARTBLM_PHANTOM_BIT";
            objPARTBLM_PHANTOM_BIT.OnBlurEvents = "";
            // Length 0 for the checkbox, the only fixed field without a character length.
            objPARTBLM_PHANTOM_BIT.Length = 0;
            objPARTBLM_PHANTOM_BIT.Height = 0;
            objPARTBLM_PHANTOM_BIT.Decimal_Point = 0;
            objPARTBLM_PHANTOM_BIT.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_PHANTOM_BIT.Compulsory = false;
            objPARTBLM_PHANTOM_BIT.Caption = _Captions.Caption(UID_CODE, "lbl_PHANTOM_BIT");
            objPARTBLM_PHANTOM_BIT.COLSPAN = 1;
            objPARTBLM_PHANTOM_BIT.ROWSPAN = 1;
            objPARTBLM_PHANTOM_BIT.Index = 118000;
            objPARTBLM_PHANTOM_BIT.NEW_LINE = false;                       //換行否
            objPARTBLM_PHANTOM_BIT.NEW_CELL = true;
            objPARTBLM_PHANTOM_BIT.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_PHANTOM_BIT);
            /*------------------------*/
            objPARTBLM_PROJ_NO.Name = "Txt_PARTBLM_PROJ_NO";
            objPARTBLM_PROJ_NO.OnBlurEvents = "";
            objPARTBLM_PROJ_NO.Length = 18;
            objPARTBLM_PROJ_NO.Height = 0;
            objPARTBLM_PROJ_NO.Decimal_Point = 0;
            objPARTBLM_PROJ_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_PROJ_NO.Compulsory = false;
            objPARTBLM_PROJ_NO.Caption = _Captions.Caption(UID_CODE, "lbl_PROJ_NO");
            objPARTBLM_PROJ_NO.COLSPAN = 1;
            objPARTBLM_PROJ_NO.ROWSPAN = 1;
            objPARTBLM_PROJ_NO.Index = 119000;
            objPARTBLM_PROJ_NO.NEW_LINE = true;                       //換行否
            objPARTBLM_PROJ_NO.NEW_CELL = true;
            objPARTBLM_PROJ_NO.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_PROJ_NO);
            /*在文字方塊右邊加瀏覽器按鈕*/
            objPARTBLM_PROJ_NO.Browser = objPARTBLM_PROJ_NOBrw;
            objPARTBLM_PROJ_NOBrw.UGET_CODE = "BXD20021A";
            objPARTBLM_PROJ_NOBrw.Data_Viewer = "";
            objPARTBLM_PROJ_NOBrw.ACTIVE_FIELD = "PROJTBM.PROJ_NO";
            objPARTBLM_PROJ_NO.OnBlurEvents = "RefreshData('BXD20021A','XREF','Txt_PARTBLM_PROJ_NO');";
            objPARTBLM_PROJ_NO.UGET_CODE = "BXD20021A";
            /*------------------------*/
            objPARTBLM_STATUS_CODE.Name = "Txt_PARTBLM_STATUS_CODE";
            objPARTBLM_STATUS_CODE.OnBlurEvents = "";
            objPARTBLM_STATUS_CODE.Length = 10;
            objPARTBLM_STATUS_CODE.Height = 0;
            objPARTBLM_STATUS_CODE.Decimal_Point = 0;
            // Empty status list, unlike the other editable fields, which list ADDNEW and/or
            // UPDATE.
            objPARTBLM_STATUS_CODE.STATUS_CODE = "";
            objPARTBLM_STATUS_CODE.Compulsory = false;
            objPARTBLM_STATUS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_STATUS_CODE");
            objPARTBLM_STATUS_CODE.COLSPAN = 1;
            objPARTBLM_STATUS_CODE.ROWSPAN = 1;
            objPARTBLM_STATUS_CODE.Index = 120000;
            objPARTBLM_STATUS_CODE.NEW_LINE = false;                       //換行否
            objPARTBLM_STATUS_CODE.NEW_CELL = true;
            objPARTBLM_STATUS_CODE.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_STATUS_CODE);
            /*------------------------*/
            objPARTBLM_ITEM_RMKS.Name = "Txt_PARTBLM_ITEM_RMKS";
            objPARTBLM_ITEM_RMKS.OnBlurEvents = "";
            // Remarks use a memo box with the largest length here, 80, and the full COLSPAN of 4.
            objPARTBLM_ITEM_RMKS.Length = 80;
            objPARTBLM_ITEM_RMKS.Height = 0;
            objPARTBLM_ITEM_RMKS.Decimal_Point = 0;
            objPARTBLM_ITEM_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            objPARTBLM_ITEM_RMKS.Compulsory = false;
            objPARTBLM_ITEM_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_RMKS");
            objPARTBLM_ITEM_RMKS.COLSPAN = 4;
            objPARTBLM_ITEM_RMKS.ROWSPAN = 1;
            objPARTBLM_ITEM_RMKS.Index = 121000;
            objPARTBLM_ITEM_RMKS.NEW_LINE = true;                       //換行否
            objPARTBLM_ITEM_RMKS.NEW_CELL = true;
            objPARTBLM_ITEM_RMKS.LINE_REVEAL = false;
            /*以TrXForm_Cls物件輸出欄位資訊*/
            oXForm.AddObject(objPARTBLM_ITEM_RMKS);
            /*------------------------*/
            objZZCDF.Process();
            foreach (VContexts objContexts in objZZCDF.ZZCDFS)
            {
                AComponent objComponent;
                // The control type is chosen by CDF_TP_CODE: "D" gives a date box, "L" a checkbox,
                // "N" a float box, and any other value, including empty, a text box. For example,
                // a row with code "X1" and type "N" becomes a WebFloatBox named "Txt_CDF_X1".
                if (objContexts.getValue("CDF_TP_CODE") == "D")
                {
                    objComponent = new WebDateBox();
                }
                else if (objContexts.getValue("CDF_TP_CODE") == "L")
                {
                    objComponent = new WebCheckBox();
                }
                else if (objContexts.getValue("CDF_TP_CODE") == "N")
                {
                    objComponent = new WebFloatBox();
                }
                else
                {
                    objComponent = new WebTextBox();
                }
                /* Panel名稱,欄位名稱,...,輸入或顯示模式	*/
                objComponent.Name = "Txt_CDF_" + objContexts.getValue("CDF_CODE");
                // Length, decimals and status list come straight from the definition row. Height
                // is 1 here, while the fixed fields use 0.
                objComponent.Length = objContexts.getInteger("CDF_LENGTH");
                objComponent.Height = 1;
                objComponent.Decimal_Point = objContexts.getInteger("DECIMAL_POINT");
                objComponent.STATUS_CODE = objContexts.getValue("STATUS_CODE");
                // A nullable column gives a non-compulsory field, and a non-nullable column gives
                // a compulsory one.
                objComponent.Compulsory = !objContexts.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is resolved through the caption table. Otherwise the row's
                // CDF_NAME01 text is used as the caption as is.
                if (objContexts.getValue("LABEL_ID") != "")
                {
                    objComponent.Caption = _Captions.Caption(UID_CODE, objContexts.getValue("LABEL_ID"));
                }
                else
                {
                    objComponent.Caption = objContexts.getValue("CDF_NAME01");
                }
                objComponent.COLSPAN = 1;
                objComponent.ROWSPAN = 1;
                // Index comes from the row's ORDINAL, whereas the fixed fields use values from
                // 102000 to 121000. Every custom field starts a new line.
                objComponent.Index = objContexts.getInteger("ORDINAL");
                objComponent.NEW_LINE = true;
                objComponent.NEW_CELL = true;
                objComponent.LINE_REVEAL = false;
                _ZZCDFElect.Add(objComponent);
                oXForm.AddObject(objComponent);
            }
            // The security and audit captions are added only when the logon user passes the
            // SECURITY_CODE access check for this screen. Otherwise they stay off the form.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                // These captions go in pairs per line: codes 1 and 2, 3 and 4, 5 and 6, right and
                // stage, add date and user, change date and user. Only the first of each pair sets
                // NEW_LINE true.
                objPARTBLM_USECURITY_CODE1.NEW_LINE = true;
                objPARTBLM_USECURITY_CODE1.Name = "Txt_PARTBLM_USECURITY_CODE1";
                objPARTBLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE1);
                
                objPARTBLM_USECURITY_CODE2.Name = "Txt_PARTBLM_USECURITY_CODE2";
                objPARTBLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE2);
                
                objPARTBLM_USECURITY_CODE3.NEW_LINE = true;
                objPARTBLM_USECURITY_CODE3.Name = "Txt_PARTBLM_USECURITY_CODE3";
                objPARTBLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE3);
                
                objPARTBLM_USECURITY_CODE4.Name = "Txt_PARTBLM_USECURITY_CODE4";
                objPARTBLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE4);
                
                objPARTBLM_USECURITY_CODE5.NEW_LINE = true;
                objPARTBLM_USECURITY_CODE5.Name = "Txt_PARTBLM_USECURITY_CODE5";
                objPARTBLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE5);
                
                objPARTBLM_USECURITY_CODE6.Name = "Txt_PARTBLM_USECURITY_CODE6";
                objPARTBLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objPARTBLM_USECURITY_CODE6);
                
                objPARTBLM_USECURITY_RIGHT.NEW_LINE = true;
                objPARTBLM_USECURITY_RIGHT.Name = "Txt_PARTBLM_USECURITY_RIGHT";
                
                objPARTBLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objPARTBLM_USECURITY_RIGHT);
                
                objPARTBLM_USTAGE_CODE.NEW_LINE = false;
                objPARTBLM_USTAGE_CODE.Name = "Txt_PARTBLM_USTAGE_CODE";
                objPARTBLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objPARTBLM_USTAGE_CODE);
                
                objPARTBLM_UZADD_DATE.NEW_LINE = true;
                objPARTBLM_UZADD_DATE.Name = "Txt_PARTBLM_UZADD_DATE";
                objPARTBLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objPARTBLM_UZADD_DATE);
                
                objPARTBLM_UZADD_USER.Name = "Txt_PARTBLM_UZADD_USER";
                objPARTBLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objPARTBLM_UZADD_USER);

                objPARTBLM_UZCHG_DATE.NEW_LINE = true;
                objPARTBLM_UZCHG_DATE.Name = "Txt_PARTBLM_UZCHG_DATE";
                objPARTBLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objPARTBLM_UZCHG_DATE);
                
                objPARTBLM_UZCHG_USER.Name = "Txt_PARTBLM_UZCHG_USER";
                objPARTBLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objPARTBLM_UZCHG_USER);
            }
            ////建立自訂隱藏欄位
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;                       //新儲存格
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;                       //換行否
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE); /*以XForm_Cls物件輸出欄位資訊*/
            objPARTBLM_XUID_CODE.NEW_LINE = true;                       //換行否
            objPARTBLM_XUID_CODE.Name = "Txt_PARTBLM_XUID_CODE";
            objPARTBLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objPARTBLM_XUID_CODE.Text = "UID02201A";
            // The screen code caption goes through AuthObject outside the permission block, so it
            // is added for every user.
            oXForm.AuthObject(objPARTBLM_XUID_CODE);
            
            // Field dependencies are processed and attached to the form before the form is handed
            // to the window.
            xDepend.Process();
            oXForm.AddXDepend(xDepend.Depends);
            oWindow.AddWebForm(oXForm);   //新增輸出欄位物件
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;            //*¡¡系統必要，不可拿掉!!*
            _WebCellsPanel.Name = "Wxf";   //*¡¡系統必要，不可拿掉!!*
            _WebCellsPanel.UID_CODE = UID_CODE;        //*¡¡系統必要，不可拿掉!!*
            _WebCellsPanel.USQL_CODE = "QID02201A";        //*¡¡系統必要，不可拿掉!!*
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            // The grid shows 15 rows per page and starts in VIEW status.
            _WebCellsPanel.PageSize = 15;
            /* 開始 WxfPanel_Cls的初始化程序 */
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // USQL_CODE was set to a non-empty code above, so the grid is added to the window
            // unless its OnInit cleared that code.
            if (_WebCellsPanel.USQL_CODE != "") { oWindow.AddWxfPanel(_WebCellsPanel); }
            oWindow.DbName = DbName;
            // The window is initialised last, after the panels, lookup, form and grid have all
            // been added to it.
            oWindow.OnInit(objHttpContext);
        }
        /// <summary>
        /// Produces the page. It builds the three toolbars, pushes the view status and stage into
        /// the status data, window and grid, and applies the quick lookup filter. It then processes
        /// the grid and renders the window, with the grid processed before the window so that the
        /// window's render runs on an already processed grid.
        /// </summary>
        public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {

            // The grid's VIEW_STATUS and the view stage are written into the same "UID02201A"
            // panel that getValue fills with XITEM_NO.
            objWebPanels.setValue("UID02201A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02201A", "stage"] = ZZVIEW_STAGEU_CODE;
            // Basic toolbar. It is enabled according to the entity's DATA_STATUS_CODE and replaces
            // objWebBTNS with its output.
            UI.dbToolbar objFUN = new UI.dbToolbar();
            objFUN.BTNS_CODE = "BASIC;";
            objFUN.UID_CODE = UID_CODE;
            objFUN.Trans = Trans;
            objFUN.DATA_STATUS_CODE = _UID02201AEntity.DATA_STATUS_CODE;
            objFUN.Process();
            objWebBTNS = objFUN.XWebBTNS;


            /*******自訂按鈕********/
            ZZBTNS objUserBTN = new ZZBTNS();
            objUserBTN.BTNS_CODE = "UID02201A_FUNS;Basic_VFS";
            objUserBTN.UID_CODE = UID_CODE;
            objUserBTN.BTN_CLASS_CODE = "FUNS";
            objUserBTN.Trans = Trans;
            objUserBTN.DATA_STATUS_CODE = _UID02201AEntity.DATA_STATUS_CODE;
            objUserBTN.Process();

            // Print buttons. Unlike the other two toolbars, this one also gets the view stage
            // code.
            ZZBTNS objZZBTNS = new ZZBTNS();
            objZZBTNS.BTNS_CODE = "ADVANCE;UID02201A";
            objZZBTNS.UID_CODE = UID_CODE;
            objZZBTNS.BTN_CLASS_CODE = "PRINT";
            objZZBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objZZBTNS.Trans = Trans;
            objZZBTNS.DATA_STATUS_CODE = _UID02201AEntity.DATA_STATUS_CODE;
            objZZBTNS.Process();

            // The toolbars are added in this order: basic, custom functions, then print.
            oWindow.AddToolBar(objWebBTNS);
            oWindow.AddToolBar(objUserBTN.XWebBTNS);
            oWindow.AddToolBar(objZZBTNS.XWebBTNS);
            // The stage caption shows the view stage code, not an entity value, and it is set only
            // here.
            objPARTBLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            // The view codes are stored back into the status data, which is later passed to the
            // window as WindowsStatus.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The grid gets the entity's PK_DATA as its pointer value, linking the list to the
            // record in the form.
            _WebCellsPanel.Pointer_Value = _UID02201AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // A where clause is added only when both the column chooser and the lookup text
                // are non-empty. An empty search value leaves the grid without a lookup filter.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Every searchable column, each prefixed with ";", so the result begins with a
                    // separator, for example ";PARTBLM.ITEM_NO;PARTBLM.ITEM_NAME01;…". This is
                    // used only when "any column" was chosen.
                    string strColunms = "";
                    strColunms += ";PARTBLM.ITEM_NO";
                    strColunms += ";PARTBLM.ITEM_NAME01";
                    strColunms += ";PARTBLM.ITEM_NAME05";
                    strColunms += ";PARTBLM.ITEM_NAME02";
                    strColunms += ";PARTBLM.ITEM_ABBR_NAME";
                    strColunms += ";PARTBLM.ITEM_TP_CODE";
                    strColunms += ";PARTBLM.CAT_CODE";
                    strColunms += ";PARTBLM.CLASS_CODE";
                    strColunms += ";PARTBLM.UOM_ENG";
                    strColunms += ";PARTBLM.UOM_CODE";
                    strColunms += ";PARTBLM.ITEM_ALIAS_NAME";
                    strColunms += ";PARTBLM.MBC_CODE";
                    strColunms += ";PARTBLM.ITEM_DRWG_NO";
                    strColunms += ";PARTBLM.PROJ_NO";
                    strColunms += ";PARTBLM.STATUS_CODE";
                    strColunms += ";PARTBLM.ITEM_RMKS";
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // Three cases. Text containing ";" is passed as a column list under
                    // ZZLOOKUP_ANY_COLUMN. Text equal to ZZLOOKUP_ANY_COLUMN is replaced by
                    // strColunms. Anything else is treated as one column with an empty first
                    // argument. For example, chooser "PARTBLM.CAT_CODE" with lookup "A" calls
                    // AddXWhereClause("", "PARTBLM.CAT_CODE", "A").
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", strColunms, _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }
            // Processed only after the where clause and pointer are set, so the filter and pointer
            // apply to this run.
            _WebCellsPanel.Process();
            //---------------基本物件---------------
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02201A";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }
        #region Properties
        /// <summary>
        /// Replacing the entity changes what getValue shows, what setValue fills, and the status
        /// and key that Render hands to the toolbars and grid.
        /// </summary>
        public UID02201AE Entity
        {
            get { return _UID02201AEntity; }
            set { _UID02201AEntity = value; }
        }

        /// <summary>
        /// Pass-throughs to the lookup and chooser Text. Setting them before Render decides the
        /// grid filter.
        /// </summary>
        public string ZZLookup { get { return _WebLookup.Text; } set { _WebLookup.Text = value; } }
        public string ZZWebOption { get { return _WebOption.Text; } set { _WebOption.Text = value; } }
        public UI.WebPanels ZZPanels
        { get { return objWebPanels; } set { objWebPanels = value; } }
        /// <summary>
        /// OnInit overwrites DbName from ZZGeneral, so a value set before OnInit does not last.
        /// </summary>
        public string DbName { get { return _DbName; } set { _DbName = value; } }
        /// <summary>
        /// The live block and logon id are filled by OnInit from the status data and live
        /// management.
        /// </summary>
        public string ZZLiveBlock { get { return _ZZLiveBlock; } set { _ZZLiveBlock = value; } }
        public string ZZLOGON_ID { get { return _ZZLOGON_ID; } set { _ZZLOGON_ID = value; } }
        /// <summary>
        /// These event and view values are copied from the status data in OnInit, so values set
        /// before OnInit are overwritten.
        /// </summary>
        public string ZZEventOpts { get { return _ZZEventOpts; } set { _ZZEventOpts = value; } }
        public string ZZVIEW_STATUS_CODE { get { return _ZZVIEW_STATUS_CODE; } set { _ZZVIEW_STATUS_CODE = value; } }
        public string ZZVIEW_STAGEU_CODE { get { return _ZZVIEW_STAGEU_CODE; } set { _ZZVIEW_STAGEU_CODE = value; } }
        public string ZZEventStatus { get { return _ZZEventStatus; } set { _ZZEventStatus = value; } }
        public string ZZEventStage { get { return _ZZEventStage; } set { _ZZEventStage = value; } }
        public string ZZEventArgs { get { return _ZZEventArgs; } set { _ZZEventArgs = value; } }
        public string LOGON_LANG { get { return _LOGON_LANG; } set { _LOGON_LANG = value; } }
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
        /// <summary>
        /// Backs _DATA_STATUS_CODE, which starts as "NONE".
        /// </summary>
        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
        #endregion
    }
}
