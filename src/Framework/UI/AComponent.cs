/*
 * Builds HTML form controls as raw strings written to an HtmlTextWriter. AComponent renders a
 * header cell and a data cell, or only a hidden input when STATUS_CODE is "HIDDEN". Subclasses
 * override Input to choose the input element. XForm lays components out in a table row by row.
 * WebOption and WebLookup render a select list and a search box. ZZBTNS loads button rows from the
 * ZZBTNS table and filters them by data status. Whether a control is editable comes from IsStatus,
 * which checks the current view status against a comma list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI {
	public class AComponent {
		public string Name = "";
		public string Text = "";
		public string Caption = "";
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

		public static bool IsStatus(string cSTATUS_CODE, string cVIEW_STATUS_CODE) {
			// Wrapping both sides in commas makes only whole items match. "ADDNEW,UPDATE" with
			// "UPDATE" gives ",ADDNEW,UPDATE," containing ",UPDATE," (true), while "UPD" does not
			// match. An empty view status counts as "VIEW".
			return ("," + cSTATUS_CODE + ",").Contains("," + (cVIEW_STATUS_CODE == "" ? "VIEW" : cVIEW_STATUS_CODE) + ",");
		}

		public static string Hidden(string cName, string cValue) {
			return "<input type=\"hidden\" name=\"" + cName + "\" value=\"" + HttpUtility.HtmlAttributeEncode(cValue) + "\" />";
		}

		public void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE) {
			if (STATUS_CODE == "HIDDEN") {
				objTextWriter.Write(Hidden(Name, Text));
				return;
			}
			// A compulsory field shows " *" after its HTML-encoded caption.
			objTextWriter.Write("<th rowspan=\"" + ROWSPAN + "\">" + HttpUtility.HtmlEncode(Caption) + (Compulsory ? " *" : "") + "</th>");
			objTextWriter.Write("<td colspan=\"" + COLSPAN + "\" rowspan=\"" + ROWSPAN + "\">" + Input(IsStatus(STATUS_CODE, cVIEW_STATUS_CODE)) + "</td>");
		}

		protected virtual string Input(bool bEdit) {
			return Tag("text", bEdit, "");
		}

		protected string Tag(string cType, bool bEdit, string cMore) {
			// maxlength is emitted only when Length is positive. Extra attributes in cMore come
			// before readonly, which is added only when bEdit is false.
			return "<input type=\"" + cType + "\" name=\"" + Name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\""
				+ (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + cMore + (bEdit ? "" : " readonly=\"readonly\"") + " />";
		}
	}

	public class WebTextBox : AComponent {
		public string OnBlurEvents = "";

		protected override string Input(bool bEdit) {
			// The onblur attribute appears only when a script is set, and the script is
			// attribute-encoded.
			return Tag("text", bEdit, OnBlurEvents == "" ? "" : " onblur=\"" + HttpUtility.HtmlAttributeEncode(OnBlurEvents) + "\"");
		}
	}

	public class WebDateBox : AComponent {
		protected override string Input(bool bEdit) {
			return Tag("date", bEdit, "");
		}
	}

	public class WebFloatBox : AComponent {
		protected override string Input(bool bEdit) {
			// step="any" lets the number input accept decimals instead of whole steps only.
			return Tag("number", bEdit, " step=\"any\"");
		}
	}

	public class WebCheckBox : AComponent {
		protected override string Input(bool bEdit) {
			VContexts oValue = new VContexts();
			oValue.setValue("Text", Text);
			// The box is checked when Text is YES, Y, TRUE or 1 in any case, and it posts "Y" when
			// checked. Read-only mode blocks clicks with onclick instead of readonly.
			return "<input type=\"checkbox\" name=\"" + Name + "\" value=\"Y\"" + (oValue.getBoolean("Text") ? " checked=\"checked\"" : "") + (bEdit ? "" : " onclick=\"return false\"") + " />";
		}
	}

	public class WebCaption : AComponent {
		protected override string Input(bool bEdit) {
			// Shows Text as a span whatever bEdit is, so a caption never posts a value.
			return "<span id=\"" + Name + "\">" + HttpUtility.HtmlEncode(Text) + "</span>";
		}
	}

	/// <summary>
	/// With no override, this renders as a text input unless its STATUS_CODE is "HIDDEN".
	/// </summary>
	public class WebHideBox : AComponent {
	}

	public class XForm {
		/// <summary>
		/// These components are rendered after Objects and are not sorted by Index.
		/// </summary>
		private List<AComponent> _AuthObjects = new List<AComponent>();

		public string UID_CODE = "";
		public string DbName = "";
		public List<AComponent> Objects = new List<AComponent>();
		public List<VContexts> Depends = new List<VContexts>();

		public void AddObject(AComponent objComponent) {
			Objects.Add(objComponent);
		}

		public void AuthObject(AComponent objComponent) {
			_AuthObjects.Add(objComponent);
		}

		/// <summary>
		/// Replaces the dependency list instead of appending to it.
		/// </summary>
		public void AddXDepend(List<VContexts> oDepends) {
			Depends = oDepends;
		}

		public void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE) {
			objTextWriter.Write("<table class=\"form\"><tr>");
			// LINQ OrderBy is stable, so components with equal Index keep the order they were
			// added. NEW_LINE closes the current table row before its component starts.
			foreach (AComponent objComponent in Objects.OrderBy(o => o.Index).Concat(_AuthObjects)) {
				if (objComponent.NEW_LINE) objTextWriter.Write("</tr><tr>");
				objComponent.Render(objTextWriter, cVIEW_STATUS_CODE);
			}
			objTextWriter.Write("</tr></table>");
		}
	}

	public class WebOption {
		private List<string[]> _Options = new List<string[]>();

		public string Name = "";
		public string Text = "";
		public string STATUS_CODE = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";

		public void Add(string cValue, string cCaption) {
			_Options.Add(new string[] { cValue, cCaption });
		}

		public void Render(HtmlTextWriter objTextWriter) {
			if (STATUS_CODE == "HIDDEN") {
				// In hidden mode the value is Text when it is set, otherwise the first option's
				// value, and "" when there are no options.
				objTextWriter.Write(AComponent.Hidden(Name, Text != "" || _Options.Count == 0 ? Text : _Options[0][0]));
				return;
			}
			objTextWriter.Write("<select name=\"" + Name + "\">");
			foreach (string[] cOption in _Options) {
				// An option is selected only when its value equals Text exactly.
				objTextWriter.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(cOption[0]) + "\"" + (cOption[0] == Text ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(cOption[1]) + "</option>");
			}
			objTextWriter.Write("</select>");
		}
	}

	public class WebLookup {
		public string Text = "";
		public string UGET_CODE = "";
		public string DbName = "";
		public WebOption XWebOption = new WebOption();
		public StreamContext Trans;

		public void Render(HtmlTextWriter objTextWriter, string cCaption) {
			objTextWriter.Write("<div class=\"lookup\">");
			XWebOption.Render(objTextWriter);
			objTextWriter.Write("<input type=\"text\" name=\"Txt_Lookup\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\" />");
			// The button posts "RETRIEVE,LOOKUP", which WebCellsPanel.Process treats as a reset to
			// page 1.
			objTextWriter.Write(Window.Button(cCaption, "RETRIEVE,LOOKUP", "VIEW", "") + "</div>");
		}
	}

	public class WebBTNS : List<VContexts> {
	}

	public class ZZBTNS {
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string BTN_CLASS_CODE = "";
		public string DATA_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public StreamContext Trans;
		public WebBTNS BTNS = new WebBTNS();

		public void Process() {
			// BTNS_CODE may list several codes separated by ";", and empty entries are skipped.
			// Rows are appended in ORDINAL order per code, so calling Process twice adds
			// duplicates.
			foreach (string cBTNS_CODE in BTNS_CODE.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
				foreach (VContexts oRow in Trans.Select("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND BTN_CLASS_CODE = @p1 ORDER BY ORDINAL", cBTNS_CODE, BTN_CLASS_CODE)) {
					// A row with a blank DATA_STATUS_CODE applies to every data status. Otherwise
					// it must equal this instance's DATA_STATUS_CODE.
					if (oRow.getValue("DATA_STATUS_CODE") == "" || oRow.getValue("DATA_STATUS_CODE") == DATA_STATUS_CODE) BTNS.Add(oRow);
				}
			}
		}
	}

	public class dbToolbar : ZZBTNS {
		public dbToolbar() {
			BTN_CLASS_CODE = "TOOLBAR";
		}

		public WebBTNS XWebBTNS {
			get { return BTNS; }
		}
	}
}
