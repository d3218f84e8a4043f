/*
 * Assembles and renders a whole page as one HTML form. Callers register panels, a lookup, forms, a
 * grid panel and toolbar buttons. OnInit copies posted values back into those parts. Render writes
 * the title, tab buttons, toolbar, lookup, error list, forms, grid and hidden state fields. Each
 * button is a submit that writes ZZEventArgs and ZZEventStatus into hidden fields before posting
 * back to UID_CODE.aspx, so the next request's handler knows which action was chosen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using Resources;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI {
	public class Window {
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private List<XForm> _Forms = new List<XForm>();
		private WebCellsPanel _WxfPanel;
		private WebBTNS _BTNS = new WebBTNS();
		private ZZCaptions _Captions = new ZZCaptions();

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

		public static string Button(string cCaption, string cEventArgs, string cEventStatus, string cScript) {
			// The script depends on the form containing the ZZEventArgs and ZZEventStatus inputs
			// that Render writes at the end. cScript runs after those are set, and the whole
			// handler is attribute-encoded.
			string cOnClick = "var f=this.form;f.ZZEventArgs.value='" + cEventArgs + "';f.ZZEventStatus.value='" + cEventStatus + "';" + cScript;
			return "<input type=\"submit\" value=\"" + HttpUtility.HtmlAttributeEncode(cCaption) + "\" onclick=\"" + HttpUtility.HtmlAttributeEncode(cOnClick) + "\" />";
		}

		public void AddPanels(WebPanels objWebPanels) {
			_Panels = objWebPanels;
		}

		public void AddLookUp(WebLookup objWebLookup) {
			_Lookup = objWebLookup;
		}

		public void AddWebForm(XForm objXForm) {
			_Forms.Add(objXForm);
		}

		public void AddWxfPanel(WebCellsPanel objWebCellsPanel) {
			_WxfPanel = objWebCellsPanel;
		}

		public void AddToolBar(WebBTNS objWebBTNS) {
			_BTNS = objWebBTNS;
		}

		public void OnInit(HttpContext objHttpContext) {
			HttpRequest objRequest = objHttpContext.Request;
			// Panel state comes back from the hidden ZZPanels field that Render wrote on the
			// previous response.
			_Panels.State = objRequest["ZZPanels"];
			if (_Lookup != null) {
				_Lookup.Text = objRequest["Txt_Lookup"] ?? "";
				_Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
			}
			// For DEFAULT, posted values are not copied into the form components, so they keep the
			// Text they already have.
			if (objRequest["ZZEventArgs"] == "DEFAULT") return;
			foreach (XForm objXForm in _Forms) {
				foreach (AComponent objComponent in objXForm.Objects) {
					// A field that was not posted becomes "", so an unchecked checkbox reads as
					// empty. Captions are skipped because they post nothing.
					if (!(objComponent is WebCaption)) objComponent.Text = objRequest[objComponent.Name] ?? "";
				}
			}
		}

		private string Caption(string cLABEL_ID) {
			return HttpUtility.HtmlEncode(_Captions.Caption(UID_CODE, cLABEL_ID));
		}

		public void Render(HtmlTextWriter objTextWriter) {
			_Captions.DbName = DbName;
			// Captions are reloaded from the database on every render.
			_Captions.LoadCaption();
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>" + Caption(UID_CODE) + "</title><style>tr.pointer { font-weight: bold; }</style></head><body>");
			objTextWriter.Write("<form method=\"post\" action=\"" + UID_CODE + ".aspx\"><h1>" + Caption(UID_CODE) + "</h1><div class=\"tabs\">");
			foreach (string cPanel in _Panels.Names) {
				objTextWriter.Write(Button(_Captions.Caption(UID_CODE, cPanel), "RETRIEVE,ACTIVETAB", "VIEW", ""));
			}
			objTextWriter.Write("</div><div class=\"toolbar\">");
			foreach (VContexts oButton in _BTNS) {
				// A toolbar button appears only when its STATUS_CODE list includes the current
				// view status.
				if (AComponent.IsStatus(oButton.getValue("STATUS_CODE"), VIEW_STATUS_CODE)) {
					objTextWriter.Write(Button(_Captions.Caption(UID_CODE, oButton.getValue("LABEL_ID")), oButton.getValue("EVENT_ARGS"), oButton.getValue("EVENT_STATUS"), ""));
				}
			}
			objTextWriter.Write("</div>");
			if (_Lookup != null) _Lookup.Render(objTextWriter, _Captions.Caption(UID_CODE, "lbl_LOOKUP"));
			objTextWriter.Write("<ul class=\"exceptions\">");
			foreach (LogisticException objEx in Exceptions) {
				string cCaption = _Captions.Caption(UID_CODE, "lbl_" + objEx.Name);
				// The code first tries a caption keyed "lbl_" plus the exception name. If that
				// falls back to its own key, it tries the bare name, which in turn falls back to
				// the name. The message is the resource string for Logistic, or the raw Logistic
				// text when no resource exists.
				if (cCaption == "lbl_" + objEx.Name) cCaption = _Captions.Caption(UID_CODE, objEx.Name);
				objTextWriter.Write("<li>" + HttpUtility.HtmlEncode(cCaption + ": " + (Messages.ResourceManager.GetString(objEx.Logistic) ?? objEx.Logistic)) + "</li>");
			}
			objTextWriter.Write("</ul>");
			foreach (XForm objXForm in _Forms) {
				objXForm.Render(objTextWriter, VIEW_STATUS_CODE);
			}
			// The grid is drawn only when its STATUS_CODE list includes the current view status.
			if (_WxfPanel != null && AComponent.IsStatus(_WxfPanel.STATUS_CODE, VIEW_STATUS_CODE)) {
				RenderWxf(objTextWriter);
			}
			foreach (string cName in new string[] { "ZZLiveBlock", "LOGON_LANG", "ZZXUID_CODE", "ZZUSQL_CODE", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "ZZEventStage" }) {
				// These values are carried forward from WindowsStatus so they survive the next
				// postback.
				objTextWriter.Write(AComponent.Hidden(cName, WindowsStatus[cName]));
			}
			foreach (string cName in new string[] { "ZZEventArgs", "ZZEventStatus", "ZZEventOpts" }) {
				// These are written blank so that a button's onclick script can fill them just
				// before submit.
				objTextWriter.Write(AComponent.Hidden(cName, ""));
			}
			objTextWriter.Write(AComponent.Hidden("IsPostBack", "Y") + AComponent.Hidden("ZZPanels", _Panels.State) + "</form></body></html>");
		}

		private void RenderWxf(HtmlTextWriter objTextWriter) {
			Wxf objWxf = _WxfPanel.Wxf;
			int iPage = _WxfPanel.VIEW_STATUS.getInteger("PAGE");
			// The page number is posted back as the field "<Name>_PAGE", which
			// WebCellsPanel.OnInit reads.
			objTextWriter.Write(AComponent.Hidden(_WxfPanel.Name + "_PAGE", iPage.ToString()) + "<table class=\"grid\"><tr><th></th>");
			foreach (DataColumn oColumn in objWxf.Columns) {
				// The PK_DATA column holds row keys and is left out of the visible grid.
				if (oColumn.ColumnName != "PK_DATA") objTextWriter.Write("<th>" + Caption("lbl_" + oColumn.ColumnName) + "</th>");
			}
			objTextWriter.Write("</tr>");
			foreach (DataRow oRow in objWxf.Rows) {
				string PK_DATA = Convert.ToString(oRow["PK_DATA"]);
				// The row whose PK_DATA equals Pointer_Value is highlighted. Its pickup button
				// copies that key into ZZEventOpts and posts "RETRIEVE,PICKUP".
				objTextWriter.Write("<tr" + (PK_DATA == _WxfPanel.Pointer_Value ? " class=\"pointer\"" : "") + "><td>" + Button(_Captions.Caption(UID_CODE, "lbl_PICKUP"), "RETRIEVE,PICKUP", "VIEW", "f.ZZEventOpts.value='" + PK_DATA + "';") + "</td>");
				foreach (DataColumn oColumn in objWxf.Columns) {
					if (oColumn.ColumnName != "PK_DATA") objTextWriter.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(oRow[oColumn])) + "</td>");
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table><div class=\"pages\">");
			string cPage = "f." + _WxfPanel.Name + "_PAGE.value='{0}';";
			// On page 3, Prev sets the page field to 2 and Next sets it to 4. Prev appears only
			// after page 1, and Next only when WebCellsPanel found an extra row.
			if (iPage > 1) objTextWriter.Write(Button(_Captions.Caption(UID_CODE, "lbl_PREV_PAGE"), "RETRIEVE", VIEW_STATUS_CODE, string.Format(cPage, iPage - 1)));
			if (_WxfPanel.NextPage) objTextWriter.Write(Button(_Captions.Caption(UID_CODE, "lbl_NEXT_PAGE"), "RETRIEVE", VIEW_STATUS_CODE, string.Format(cPage, iPage + 1)));
			objTextWriter.Write("</div>");
		}
	}
}
