/*
 * Builds and renders one data-entry screen for records keyed by COMP_CODE, each with an
 * abbreviation, a name and eight address lines, plus a paged grid, a quick-search lookup and
 * optional custom-defined fields. OnInit must run first: it reads the request status, opens the
 * StreamContext shared by every component, resolves the logon, and registers form, lookup and grid
 * with a single Window. setValue copies the text boxes into the entity and getValue copies the
 * entity back into the controls. Render then builds the toolbar, turns the lookup input into a
 * grid filter, writes the view status back and emits the window's HTML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using Resources;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	public class UID02142AV
	{
		/// <summary>
		/// Source name passed to every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02142AV";
		/// <summary>
		/// Handed to the grid panel as its ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		
		private XForm oXForm;
		private StreamContext Trans;
		/// <summary>
		/// Replaced in OnInit by the panels that dbTab builds for this screen, so anything set on
		/// this first instance before then is lost.
		/// </summary>
		private WebPanels	   objWebPanels = new WebPanels();
		private XEventArgs		objXEventArgs = new XEventArgs();
		private ZZDocsPermission	     _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Per-request status store: filled from the HttpContext in OnInit, read for event and view
		/// codes, written back in Render, and finally handed to the window as WindowsStatus.
		/// </summary>
		private XStatus		     _STATUS_DATA = new XStatus();
		private WebLookup	     _WebLookup = new WebLookup();
		private WebOption		     _WebOption = new WebOption();
		private Window		     oWindow = new Window();
		private WebBTNS		     objWebBTNS = new WebBTNS();
		private WebCellsPanel	     _WebCellsPanel = new WebCellsPanel();	
		/// <summary>
		/// The security, audit, stage and screen-id captions are filled by getValue and Render, but
		/// only the screen-id caption is always placed on the form; the others are added only when
		/// the access check in OnInit passes.
		/// </summary>
		private WebCaption 		     objZNCOMPTM_USECURITY_CODE1 = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USECURITY_CODE2 = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USECURITY_CODE3 = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USECURITY_CODE4 = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USECURITY_CODE5 = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USECURITY_CODE6 = new WebCaption();
		private WebCaption 		     objZNCOMPTM_UZADD_DATE = new WebCaption();
		private WebCaption 		     objZNCOMPTM_UZADD_USER = new WebCaption();
		private WebCaption 		     objZNCOMPTM_UZCHG_DATE = new WebCaption();
		private WebCaption 		     objZNCOMPTM_UZCHG_USER = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USECURITY_RIGHT = new WebCaption();
		private WebCaption 		     objZNCOMPTM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box; OnInit places it with Index 102002, right after the code field's 102000.
		/// </summary>
		private WebHideBox 		     objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption 		     objZNCOMPTM_XUID_CODE = new WebCaption();
		
		/// <summary>
		/// Public so callers can add errors before Render, which passes this same list to the
		/// window.
		/// </summary>
		public List<LogisticException>  Exceptions = new List<LogisticException>();
		
		/// <summary>
		/// Collects the components built from custom-field rows in OnInit, in the same order they
		/// are added to the form.
		/// </summary>
		private List<AComponent>	_ZZCDFElect = new List<AComponent>();
		private string _ATVT_CODE = "";
		/// <summary>
		/// Screen identifier used as the key for captions, panels, permissions and custom fields;
		/// OnInit assigns the same value again.
		/// </summary>
		private string UID_CODE = "UID02142A";
        
		private string _DbName = "";
		/// <summary>
		/// Starts as "NONE"; the toolbars in Render read the entity's DATA_STATUS_CODE, not this
		/// field.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		
		private XConvert		_Convert = new XConvert();
		private ZZCaptions		_Captions = new ZZCaptions();
		/// <summary>
		/// Record shared between the controls and callers: setValue fills it from the form,
		/// getValue pushes it back, and the Entity property exposes or replaces it.
		/// </summary>
		private UID02142AE		_UID02142AEntity = new UID02142AE();
		private WebTextBox		objZNCOMPTM_COMP_CODE = new WebTextBox();
		private WebTextBox		objZNCOMPTM_ABBR_NAME = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_NAME01 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR01 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR02 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR03 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR04 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR05 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR06 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR07 = new WebTextBox();
		private WebTextBox		objZNCOMPTM_COMP_ADR08 = new WebTextBox();
		
		/// <summary>
		/// Copies each text box into the entity through _Convert.ToString. On a first request the
		/// status has no IsPostBack value, so a non-empty lnk_ZNCOMPTM_COMP_CODE request value
		/// replaces whatever the code box held.
		/// </summary>
		public void setValue()
		{	_UID02142AEntity.COMP_CODE = _Convert.ToString(objZNCOMPTM_COMP_CODE.Text);
			if (_STATUS_DATA["IsPostBack"] == "")
			{	if (ZZGeneral.XRequest("lnk_ZNCOMPTM_COMP_CODE")!="")
				{	_UID02142AEntity.COMP_CODE = ZZGeneral.XRequest("lnk_ZNCOMPTM_COMP_CODE");
				}
			}
			// Unlike the code, the other fields always come from their text boxes, even on a first
			// request.
			_UID02142AEntity.ABBR_NAME = _Convert.ToString(objZNCOMPTM_ABBR_NAME.Text);
			_UID02142AEntity.COMP_NAME01 = _Convert.ToString(objZNCOMPTM_COMP_NAME01.Text);
			_UID02142AEntity.COMP_ADR01 = _Convert.ToString(objZNCOMPTM_COMP_ADR01.Text);
			_UID02142AEntity.COMP_ADR02 = _Convert.ToString(objZNCOMPTM_COMP_ADR02.Text);
			_UID02142AEntity.COMP_ADR03 = _Convert.ToString(objZNCOMPTM_COMP_ADR03.Text);
			_UID02142AEntity.COMP_ADR04 = _Convert.ToString(objZNCOMPTM_COMP_ADR04.Text);
			_UID02142AEntity.COMP_ADR05 = _Convert.ToString(objZNCOMPTM_COMP_ADR05.Text);
			_UID02142AEntity.COMP_ADR06 = _Convert.ToString(objZNCOMPTM_COMP_ADR06.Text);
			_UID02142AEntity.COMP_ADR07 = _Convert.ToString(objZNCOMPTM_COMP_ADR07.Text);
			_UID02142AEntity.COMP_ADR08 = _Convert.ToString(objZNCOMPTM_COMP_ADR08.Text);
		}
		/// <summary>
		/// Besides filling the controls, publishes the record code under the panel key XCOMP_CODE
		/// so other panels of this screen can see it.
		/// </summary>
		public void getValue()
		{	objWebPanels["UID02142A", "XCOMP_CODE"] = _Convert.ToString(_UID02142AEntity.COMP_CODE);
			objZNCOMPTM_COMP_CODE.Text = _Convert.ToString(_UID02142AEntity.COMP_CODE);
			objZNCOMPTM_ABBR_NAME.Text = _Convert.ToString(_UID02142AEntity.ABBR_NAME);
			objZNCOMPTM_COMP_NAME01.Text = _Convert.ToString(_UID02142AEntity.COMP_NAME01);
			objZNCOMPTM_COMP_ADR01.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR01);
			objZNCOMPTM_COMP_ADR02.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR02);
			objZNCOMPTM_COMP_ADR03.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR03);
			objZNCOMPTM_COMP_ADR04.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR04);
			objZNCOMPTM_COMP_ADR05.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR05);
			objZNCOMPTM_COMP_ADR06.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR06);
			objZNCOMPTM_COMP_ADR07.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR07);
			objZNCOMPTM_COMP_ADR08.Text = _Convert.ToString(_UID02142AEntity.COMP_ADR08);
			// Security and audit captions take the entity values directly rather than through
			// _Convert. Only USECURITY_RIGHT needs ToString, so that property is not already a
			// string.
			objZNCOMPTM_USECURITY_CODE1.Text = _UID02142AEntity.USECURITY_CODE1;
			objZNCOMPTM_USECURITY_CODE2.Text = _UID02142AEntity.USECURITY_CODE2;
			objZNCOMPTM_USECURITY_CODE3.Text = _UID02142AEntity.USECURITY_CODE3;
			objZNCOMPTM_USECURITY_CODE4.Text = _UID02142AEntity.USECURITY_CODE4;
			objZNCOMPTM_USECURITY_CODE5.Text = _UID02142AEntity.USECURITY_CODE5;
			objZNCOMPTM_USECURITY_CODE6.Text = _UID02142AEntity.USECURITY_CODE6;
			objZNCOMPTM_USECURITY_RIGHT.Text = _UID02142AEntity.USECURITY_RIGHT.ToString();
			objZNCOMPTM_UZADD_DATE.Text = _UID02142AEntity.UZADD_DATE;
			objZNCOMPTM_UZADD_USER.Text = _UID02142AEntity.UZADD_USER;
			objZNCOMPTM_UZCHG_DATE.Text = _UID02142AEntity.UZCHG_DATE;
			objZNCOMPTM_UZCHG_USER.Text = _UID02142AEntity.UZCHG_USER;
		}
		/// <summary>
		/// Steps are ordered: the status must be read before the live block and language are known,
		/// and Trans must exist before any component receives it. oWindow.OnInit runs last, once
		/// every panel, lookup, form and grid has been added.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{	UID_CODE = "UID02142A";
			// DbName must be set before the StreamContext below is built from it.
			DbName = ZZGeneral.DbName();
			_STATUS_DATA.OnInit(objHttpContext);
			// Publishes this screen's id and query code into the shared status so later components
			// can read them.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02142A";
			// Copies event and view codes from the request status into this object's properties;
			// Render later reads the view codes and writes them back.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			// This one StreamContext is shared by converter, permissions, tab, window, settings,
			// lookup, dependencies, custom fields and grid.
			Trans = new StreamContext(DbName);

			//StartUp: Trace
			ZZTrace.Debug(ZFILE_NAME, "...123456...---"+ZZLiveBlock);

			// Shared live-session manager; ZZLiveBlock selects the session whose LOGON_ID and
			// language are read.
			XLiveManagement objInstance = XLiveManagement.getInstance();
			objInstance.DbName = DbName;
			ZZLOGON_ID = objInstance[ZZLiveBlock].getValue("LOGON_ID");
			// Language from the request status wins; the session's language is used only when the
			// status gave an empty one.
			if (LOGON_LANG == "") LOGON_LANG = objInstance[ZZLiveBlock].getValue("LOGON_LANG");
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			
			// A fresh caption set replaces the field initializer. LoadCaption must run before the
			// first Caption lookup, which comes later in this method.
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			
			_DocsPermission.Trans = Trans;

			// Builds the panel set for this UID and replaces objWebPanels, so getValue and Render
			// write into these panels.
			dbTab objdbTab = new dbTab();
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans = Trans;
			objdbTab.Create();
			objWebPanels = objdbTab.Panels;

			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			
			ZZSetting objSetting = new ZZSetting();
			objSetting.Trans = Trans;

			_Captions.LoadCaption();																
			// Search-column chooser for the quick lookup. It starts in VIEW status and is switched
			// to HIDDEN when the all-columns option is enabled.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE  = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			
			// Reads the ZZLOOKUP_ANY_COLUMN setting with "YES" passed as the second argument. When
			// true, an all-columns entry is added ahead of the single-column entries.
			bool ZZLOOKUP_ANY_COLUMN = objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			if (ZZLOOKUP_ANY_COLUMN)	{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// Option keys are table.column names. When the lookup is used with the all-columns
			// key, Render builds its column list from these same eleven names.
			_WebOption.Add("ZNCOMPTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
			_WebOption.Add("ZNCOMPTM.ABBR_NAME", _Captions.Caption(UID_CODE, "lbl_ABBR_NAME"));
			_WebOption.Add("ZNCOMPTM.COMP_NAME01", _Captions.Caption(UID_CODE, "lbl_COMP_NAME01"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR01", _Captions.Caption(UID_CODE, "lbl_COMP_ADR01"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR02", _Captions.Caption(UID_CODE, "lbl_COMP_ADR02"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR03", _Captions.Caption(UID_CODE, "lbl_COMP_ADR03"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR04", _Captions.Caption(UID_CODE, "lbl_COMP_ADR04"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR05", _Captions.Caption(UID_CODE, "lbl_COMP_ADR05"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR06", _Captions.Caption(UID_CODE, "lbl_COMP_ADR06"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR07", _Captions.Caption(UID_CODE, "lbl_COMP_ADR07"));
			_WebOption.Add("ZNCOMPTM.COMP_ADR08", _Captions.Caption(UID_CODE, "lbl_COMP_ADR08"));

			// Connects the lookup to the option list so Render can read both the chosen column and
			// the search text.
			_WebLookup.UGET_CODE = "QDD02142A";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);
			
			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			
			// Processed only after all form objects exist, so the dependencies it returns can be
			// attached to the form.
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;
			
			// Custom-field definitions for this screen; Process runs after the fixed fields are
			// added, and its rows become extra form components.
			ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;

			//WebForm: ----------------------------------------------
			
			objZNCOMPTM_COMP_CODE.Name = "Txt_ZNCOMPTM_COMP_CODE";
			objZNCOMPTM_COMP_CODE.OnBlurEvents = "";
			objZNCOMPTM_COMP_CODE.Length = 8;
			objZNCOMPTM_COMP_CODE.Height = 0;
			objZNCOMPTM_COMP_CODE.Decimal_Point = 0;
			objZNCOMPTM_COMP_CODE.STATUS_CODE = "ADDNEW";
			objZNCOMPTM_COMP_CODE.Compulsory = true;
			objZNCOMPTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
			objZNCOMPTM_COMP_CODE.COLSPAN = 1;
			objZNCOMPTM_COMP_CODE.ROWSPAN = 1;
			objZNCOMPTM_COMP_CODE.Index = 102000;
			objZNCOMPTM_COMP_CODE.NEW_LINE = true;
			objZNCOMPTM_COMP_CODE.NEW_CELL = true;
			objZNCOMPTM_COMP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_CODE);
			
			// Abbreviation: twelve characters, compulsory, editable when adding or updating.
			objZNCOMPTM_ABBR_NAME.Name = "Txt_ZNCOMPTM_ABBR_NAME";
			objZNCOMPTM_ABBR_NAME.OnBlurEvents = "";
			objZNCOMPTM_ABBR_NAME.Length = 12;
			objZNCOMPTM_ABBR_NAME.Height = 0;
			objZNCOMPTM_ABBR_NAME.Decimal_Point = 0;
			objZNCOMPTM_ABBR_NAME.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_ABBR_NAME.Compulsory = true;
			objZNCOMPTM_ABBR_NAME.Caption = _Captions.Caption(UID_CODE, "lbl_ABBR_NAME");
			objZNCOMPTM_ABBR_NAME.COLSPAN = 1;
			objZNCOMPTM_ABBR_NAME.ROWSPAN = 1;
			objZNCOMPTM_ABBR_NAME.Index = 103000;
			objZNCOMPTM_ABBR_NAME.NEW_LINE = true;
			objZNCOMPTM_ABBR_NAME.NEW_CELL = true;
			objZNCOMPTM_ABBR_NAME.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_ABBR_NAME);
			
			// Name: forty characters, optional.
			objZNCOMPTM_COMP_NAME01.Name = "Txt_ZNCOMPTM_COMP_NAME01";
			objZNCOMPTM_COMP_NAME01.OnBlurEvents = "";
			objZNCOMPTM_COMP_NAME01.Length = 40;
			objZNCOMPTM_COMP_NAME01.Height = 0;
			objZNCOMPTM_COMP_NAME01.Decimal_Point = 0;
			objZNCOMPTM_COMP_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_NAME01.Compulsory = false;
			objZNCOMPTM_COMP_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_NAME01");
			objZNCOMPTM_COMP_NAME01.COLSPAN = 1;
			objZNCOMPTM_COMP_NAME01.ROWSPAN = 1;
			objZNCOMPTM_COMP_NAME01.Index = 104000;
			objZNCOMPTM_COMP_NAME01.NEW_LINE = true;
			objZNCOMPTM_COMP_NAME01.NEW_CELL = true;
			objZNCOMPTM_COMP_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_NAME01);
			
			// Each of the eight address lines has the same settings: forty characters, optional,
			// editable in ADDNEW and UPDATE. Only Index differs, rising from 108000 to 115000.
			objZNCOMPTM_COMP_ADR01.Name = "Txt_ZNCOMPTM_COMP_ADR01";
			objZNCOMPTM_COMP_ADR01.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR01.Length = 40;
			objZNCOMPTM_COMP_ADR01.Height = 0;
			objZNCOMPTM_COMP_ADR01.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR01.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR01.Compulsory = false;
			objZNCOMPTM_COMP_ADR01.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR01");
			objZNCOMPTM_COMP_ADR01.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR01.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR01.Index = 108000;
			objZNCOMPTM_COMP_ADR01.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR01.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR01.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR01);
			
			objZNCOMPTM_COMP_ADR02.Name = "Txt_ZNCOMPTM_COMP_ADR02";
			objZNCOMPTM_COMP_ADR02.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR02.Length = 40;
			objZNCOMPTM_COMP_ADR02.Height = 0;
			objZNCOMPTM_COMP_ADR02.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR02.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR02.Compulsory = false;
			objZNCOMPTM_COMP_ADR02.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR02");
			objZNCOMPTM_COMP_ADR02.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR02.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR02.Index = 109000;
			objZNCOMPTM_COMP_ADR02.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR02.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR02.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR02);
			
			objZNCOMPTM_COMP_ADR03.Name = "Txt_ZNCOMPTM_COMP_ADR03";
			objZNCOMPTM_COMP_ADR03.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR03.Length = 40;
			objZNCOMPTM_COMP_ADR03.Height = 0;
			objZNCOMPTM_COMP_ADR03.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR03.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR03.Compulsory = false;
			objZNCOMPTM_COMP_ADR03.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR03");
			objZNCOMPTM_COMP_ADR03.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR03.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR03.Index = 110000;
			objZNCOMPTM_COMP_ADR03.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR03.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR03.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR03);
			
			objZNCOMPTM_COMP_ADR04.Name = "Txt_ZNCOMPTM_COMP_ADR04";
			objZNCOMPTM_COMP_ADR04.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR04.Length = 40;
			objZNCOMPTM_COMP_ADR04.Height = 0;
			objZNCOMPTM_COMP_ADR04.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR04.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR04.Compulsory = false;
			objZNCOMPTM_COMP_ADR04.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR04");
			objZNCOMPTM_COMP_ADR04.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR04.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR04.Index = 111000;
			objZNCOMPTM_COMP_ADR04.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR04.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR04.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR04);
			
			objZNCOMPTM_COMP_ADR05.Name = "Txt_ZNCOMPTM_COMP_ADR05";
			objZNCOMPTM_COMP_ADR05.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR05.Length = 40;
			objZNCOMPTM_COMP_ADR05.Height = 0;
			objZNCOMPTM_COMP_ADR05.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR05.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR05.Compulsory = false;
			objZNCOMPTM_COMP_ADR05.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR05");
			objZNCOMPTM_COMP_ADR05.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR05.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR05.Index = 112000;
			objZNCOMPTM_COMP_ADR05.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR05.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR05.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR05);
			
			objZNCOMPTM_COMP_ADR06.Name = "Txt_ZNCOMPTM_COMP_ADR06";
			objZNCOMPTM_COMP_ADR06.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR06.Length = 40;
			objZNCOMPTM_COMP_ADR06.Height = 0;
			objZNCOMPTM_COMP_ADR06.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR06.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR06.Compulsory = false;
			objZNCOMPTM_COMP_ADR06.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR06");
			objZNCOMPTM_COMP_ADR06.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR06.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR06.Index = 113000;
			objZNCOMPTM_COMP_ADR06.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR06.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR06.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR06);
			
			objZNCOMPTM_COMP_ADR07.Name = "Txt_ZNCOMPTM_COMP_ADR07";
			objZNCOMPTM_COMP_ADR07.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR07.Length = 40;
			objZNCOMPTM_COMP_ADR07.Height = 0;
			objZNCOMPTM_COMP_ADR07.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR07.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR07.Compulsory = false;
			objZNCOMPTM_COMP_ADR07.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR07");
			objZNCOMPTM_COMP_ADR07.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR07.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR07.Index = 114000;
			objZNCOMPTM_COMP_ADR07.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR07.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR07.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR07);
			
			// Last fixed field. The hidden box, custom fields and authorised captions are added
			// after this point.
			objZNCOMPTM_COMP_ADR08.Name = "Txt_ZNCOMPTM_COMP_ADR08";
			objZNCOMPTM_COMP_ADR08.OnBlurEvents = "";
			objZNCOMPTM_COMP_ADR08.Length = 40;
			objZNCOMPTM_COMP_ADR08.Height = 0;
			objZNCOMPTM_COMP_ADR08.Decimal_Point = 0;
			objZNCOMPTM_COMP_ADR08.STATUS_CODE = "ADDNEW,UPDATE";
			objZNCOMPTM_COMP_ADR08.Compulsory = false;
			objZNCOMPTM_COMP_ADR08.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_ADR08");
			objZNCOMPTM_COMP_ADR08.COLSPAN = 1;
			objZNCOMPTM_COMP_ADR08.ROWSPAN = 1;
			objZNCOMPTM_COMP_ADR08.Index = 115000;
			objZNCOMPTM_COMP_ADR08.NEW_LINE = true;
			objZNCOMPTM_COMP_ADR08.NEW_CELL = true;
			objZNCOMPTM_COMP_ADR08.LINE_REVEAL = false;
			oXForm.AddObject(objZNCOMPTM_COMP_ADR08);
			
			// Loads the custom-field rows iterated below.
			objZZCDF.Process();

			// Chooses a control by CDF_TP_CODE: "D" gives a date box, "L" a check box and "N" a
			// float box. Any other value, including empty, falls back to a text box.
			foreach(VContexts objCDF in objZZCDF.ZZCDFS) {
				AComponent objComponent;
				if (objCDF.getValue("CDF_TP_CODE")=="D")
				{	objComponent = new WebDateBox();
				}
				else if (objCDF.getValue("CDF_TP_CODE")=="L")
				{	objComponent = new WebCheckBox();
				}
				else if (objCDF.getValue("CDF_TP_CODE")=="N")
				{	objComponent = new WebFloatBox();
				}
				else
				{	objComponent = new WebTextBox();
				}
				// Name is the CDF_CODE with a "Txt_CDF_" prefix, e.g. a code of AB1 yields
				// "Txt_CDF_AB1".
				objComponent.Name = "Txt_CDF_" + objCDF.getValue("CDF_CODE");
				objComponent.Length = objCDF.getInteger("CDF_LENGTH");
				objComponent.Height = 1;
				objComponent.Decimal_Point = objCDF.getInteger("DECIMAL_POINT");
				objComponent.STATUS_CODE = objCDF.getValue("STATUS_CODE");
				// A column marked nullable is optional; any other column becomes compulsory.
				objComponent.Compulsory = !objCDF.getBoolean("COLUMN_NULLABLE");
				// A non-empty LABEL_ID is resolved through the caption table; otherwise the row's
				// CDF_NAME01 is shown as is.
				if (objCDF.getValue("LABEL_ID") != "") {
						objComponent.Caption = _Captions.Caption(UID_CODE, objCDF.getValue("LABEL_ID"));
				} else {
						objComponent.Caption = objCDF.getValue("CDF_NAME01");
				}
				objComponent.COLSPAN = 1;
				objComponent.ROWSPAN = 1;
				// Index comes from the row's ORDINAL rather than a fixed constant as for the
				// built-in fields.
				objComponent.Index = objCDF.getInteger("ORDINAL");
				objComponent.NEW_LINE = true;
				objComponent.NEW_CELL = true;
				objComponent.LINE_REVEAL = false;
				
				// Each custom component goes both into _ZZCDFElect and onto the form.
				this._ZZCDFElect.Add(objComponent);
				oXForm.AddObject(objComponent);
			}

			// Only when the logon user holds the SECURITY_CODE right for this screen are the
			// security, audit and stage captions added, through AuthObject. NEW_LINE is set on the
			// first of each pair, so they line up two per line; the stage code sits beside the
			// security right because its NEW_LINE is false.
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")) {
				objZNCOMPTM_USECURITY_CODE1.NEW_LINE = true;
				objZNCOMPTM_USECURITY_CODE1.Name = "Txt_ZNCOMPTM_USECURITY_CODE1";
				objZNCOMPTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_CODE1);
				objZNCOMPTM_USECURITY_CODE2.Name = "Txt_ZNCOMPTM_USECURITY_CODE2";
				objZNCOMPTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_CODE2);
				objZNCOMPTM_USECURITY_CODE3.NEW_LINE = true;
				objZNCOMPTM_USECURITY_CODE3.Name = "Txt_ZNCOMPTM_USECURITY_CODE3";
				objZNCOMPTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_CODE3);
				objZNCOMPTM_USECURITY_CODE4.Name = "Txt_ZNCOMPTM_USECURITY_CODE4";
				objZNCOMPTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_CODE4);
				objZNCOMPTM_USECURITY_CODE5.NEW_LINE = true;
				objZNCOMPTM_USECURITY_CODE5.Name = "Txt_ZNCOMPTM_USECURITY_CODE5";
				objZNCOMPTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_CODE5);
				objZNCOMPTM_USECURITY_CODE6.Name = "Txt_ZNCOMPTM_USECURITY_CODE6";
				objZNCOMPTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_CODE6);
				objZNCOMPTM_USECURITY_RIGHT.NEW_LINE = true;
				objZNCOMPTM_USECURITY_RIGHT.Name = "Txt_ZNCOMPTM_USECURITY_RIGHT";
				objZNCOMPTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objZNCOMPTM_USECURITY_RIGHT);
				objZNCOMPTM_USTAGE_CODE.NEW_LINE = false;
				objZNCOMPTM_USTAGE_CODE.Name = "Txt_ZNCOMPTM_USTAGE_CODE";
				objZNCOMPTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objZNCOMPTM_USTAGE_CODE);
				objZNCOMPTM_UZADD_DATE.NEW_LINE = true;
				objZNCOMPTM_UZADD_DATE.Name = "Txt_ZNCOMPTM_UZADD_DATE";
				objZNCOMPTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objZNCOMPTM_UZADD_DATE);
				objZNCOMPTM_UZADD_USER.Name = "Txt_ZNCOMPTM_UZADD_USER";
				objZNCOMPTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objZNCOMPTM_UZADD_USER);
				objZNCOMPTM_UZCHG_DATE.NEW_LINE = true;
				objZNCOMPTM_UZCHG_DATE.Name = "Txt_ZNCOMPTM_UZCHG_DATE";
				objZNCOMPTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objZNCOMPTM_UZCHG_DATE);
				objZNCOMPTM_UZCHG_USER.Name = "Txt_ZNCOMPTM_UZCHG_USER";
				objZNCOMPTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objZNCOMPTM_UZCHG_USER);
			}
			
			// Always added with HIDDEN status, whatever the access check above returned.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			
			// Added through AuthObject outside the access check, with its text fixed to this
			// screen's id.
			objZNCOMPTM_XUID_CODE.NEW_LINE = true;
			objZNCOMPTM_XUID_CODE.Name = "Txt_ZNCOMPTM_XUID_CODE";
			objZNCOMPTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objZNCOMPTM_XUID_CODE.Text = "UID02142A";
			oXForm.AuthObject(objZNCOMPTM_XUID_CODE);
			_Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			
			// Runs after every field, including custom fields, has been added, so dependencies can
			// refer to any of them.
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
			// The form is registered only after its dependencies are attached.
			oWindow.AddWebForm(oXForm);
			
			// Grid uses the same query code that was put into the status as ZZUSQL_CODE and shows
			// 15 rows per page.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02142A";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			// The grid's OnInit runs before WxfLook_Up is set, so that flag is not in place while
			// OnInit runs.
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			// USQL_CODE was just set to a non-empty value, so the grid is always added here.
			if (_WebCellsPanel.USQL_CODE != "") oWindow.AddWxfPanel(_WebCellsPanel);
			
			oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);
		}
		/// <summary>
		/// Must follow OnInit, since it uses Trans, the panels and the grid created there. Normally
		/// setValue or getValue has already run so the entity's status and key are current.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter)
		{	objWebPanels.setValue("UID02142A", "view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02142A", "stage"] = ZZVIEW_STAGEU_CODE;
			// The BASIC toolbar is built against the entity's DATA_STATUS_CODE, and its buttons
			// are the ones added to the window.
			dbToolbar objToolbar = new dbToolbar();
			objToolbar.BTNS_CODE = "BASIC;";
			objToolbar.UID_CODE = UID_CODE;
			objToolbar.Trans = Trans;
			objToolbar.DATA_STATUS_CODE = _UID02142AEntity.DATA_STATUS_CODE;
			objToolbar.Process();
			objWebBTNS = objToolbar.XWebBTNS;
			
			ZZBTNS objFUNS = new ZZBTNS();
			objFUNS.BTNS_CODE = "UID02142A_FUNS;Basic_VFS";
			objFUNS.UID_CODE = UID_CODE;
			objFUNS.BTN_CLASS_CODE = "FUNS";
			objFUNS.Trans = Trans;
			objFUNS.DATA_STATUS_CODE = _UID02142AEntity.DATA_STATUS_CODE;
			objFUNS.Process();
			if (objFUNS.BTNS!=null) {}
			
			// Among the three button sets only this one receives the current view stage code.
			ZZBTNS objADVANCE = new ZZBTNS();
			objADVANCE.BTNS_CODE = "ADVANCE;UID02142A";
			objADVANCE.UID_CODE = UID_CODE;
			objADVANCE.BTN_CLASS_CODE = "PRINT";
			objADVANCE.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objADVANCE.Trans = Trans;
			objADVANCE.DATA_STATUS_CODE = _UID02142AEntity.DATA_STATUS_CODE;
			objADVANCE.Process();
			if (objADVANCE.BTNS!=null) {}
			
			oWindow.AddToolBar(objWebBTNS);
			// The stage caption always shows the current view stage, even when the access check
			// kept it off the form.
			objZNCOMPTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writing the view codes back to the status carries them to the next request, where
			// OnInit reads them again.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The entity's PK_DATA tells the grid which row is current.
			_WebCellsPanel.Pointer_Value = _UID02142AEntity.PK_DATA;
			// A filter is added only when both a search column and a search text were given; with
			// either empty the grid shows unfiltered rows.
			if (_WebCellsPanel.USQL_CODE != "")
			{	if (_WebOption.Text != "" && _WebLookup.Text != "")
				{	string ZZLOOKUP_ANY_COLUMN = "";
					
					// Builds the all-columns list, which starts with a separator because the
					// string starts empty:
					// ";ZNCOMPTM.COMP_CODE;ZNCOMPTM.ABBR_NAME;…;ZNCOMPTM.COMP_ADR08", eleven names
					// in all.
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_CODE";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.ABBR_NAME";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_NAME01";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR01";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR02";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR03";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR04";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR05";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR06";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR07";
					ZZLOOKUP_ANY_COLUMN = ZZLOOKUP_ANY_COLUMN + ";ZNCOMPTM.COMP_ADR08";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);

					// Three cases: an option text that already contains ";" is passed on as a
					// column list; the exact key ZZLOOKUP_ANY_COLUMN is replaced by the list built
					// above; any other text is treated as one column with an empty filter kind.
					if (_WebOption.Text.IndexOf(";") >=0)
					{	
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{	
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
					}
					else
					{	_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}//FI:
			}//FI:
			
			// Process must follow the where clause and view settings above so the grid query uses
			// them.
			_WebCellsPanel.Process();
			// The window receives the updated status and the shared exception list just before it
			// writes its HTML.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02142A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}
		/// <summary>
		/// Replacing the entity here changes what getValue shows and what the toolbars read in
		/// Render.
		/// </summary>
		public UID02142AE Entity { 
			get { return _UID02142AEntity; }
			set { _UID02142AEntity = value; }
		}
		/// <summary>
		/// Search text typed into the lookup; Render uses it for the filter only when ZZWebOption
		/// is also non-empty.
		/// </summary>
		public string ZZLookup {
			get { return _WebLookup.Text; } 
			set { _WebLookup.Text = value; }
		}		
		/// <summary>
		/// Selected search column key, or a ";"-separated list, or ZZLOOKUP_ANY_COLUMN; Render
		/// branches on these forms.
		/// </summary>
		public string ZZWebOption {
			get { return _WebOption.Text; } 
			set { _WebOption.Text = value; }
		}	
		/// <summary>
		/// A value set before OnInit is overwritten when OnInit replaces the panels with dbTab's.
		/// </summary>
		public WebPanels ZZPanels {
		    set { objWebPanels = value; }
			get { return objWebPanels; }
		}
		public string DbName {
			set { _DbName = value; }
			get { return _DbName; }
		}
		/// <summary>
		/// Filled by OnInit from the request status; it selects the live session and is passed to
		/// the converter and window.
		/// </summary>
		public string ZZLiveBlock {
			set { _ZZLiveBlock = value; }
			get { return _ZZLiveBlock; }
		}
		/// <summary>
		/// Filled by OnInit from the live session and used for the SECURITY_CODE access check.
		/// </summary>
		public string ZZLOGON_ID {
			set { _ZZLOGON_ID = value; }
			get { return _ZZLOGON_ID; }
		}
		public string ZZEventOpts {
			set { _ZZEventOpts = value; }
			get { return _ZZEventOpts; }
		}
		/// <summary>
		/// Read from the status in OnInit and written back to it in Render, so changing it between
		/// the two changes what the next request sees.
		/// </summary>
		public string ZZVIEW_STATUS_CODE {
			set { _ZZVIEW_STATUS_CODE = value; }
			get { return _ZZVIEW_STATUS_CODE; }
		}
		public string ZZVIEW_STAGEU_CODE {
			set { _ZZVIEW_STAGEU_CODE = value; }
			get { return _ZZVIEW_STAGEU_CODE; }
		}
		public string ZZEventStatus {
			set { _ZZEventStatus = value; }
			get { return _ZZEventStatus; }
		}
		public string ZZEventStage {
			set { _ZZEventStage = value; }
			get { return _ZZEventStage; }
		}
		public string ZZEventArgs {
			set { _ZZEventArgs = value; }
			get { return _ZZEventArgs; }
		}
		public string LOGON_LANG {
			set { _LOGON_LANG = value; }
			get { return _LOGON_LANG; }
		}
		public string ATVT_CODE {
			set { _ATVT_CODE = value; }
			get { return _ATVT_CODE; }
		}
		/// <summary>
		/// Only backs this property; the toolbars take the entity's DATA_STATUS_CODE instead.
		/// </summary>
		public string DATA_STATUS_CODE {
			set { _DATA_STATUS_CODE = value; }
			get { return _DATA_STATUS_CODE; }
		}
		
	}//CLASS
}//NAMESPACE
