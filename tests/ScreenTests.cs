/*
 * Pins the rendered HTML of the company screen: title, tab button, field markup, buttons shown per
 * status, grid rows, paging, custom fields and a user event. Rows counts grid lines by their Open
 * buttons, which lets the paging and lookup asserts check row counts.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Tests {
	public class ScreenTests : Site {
		private static int Rows(string cPage) {
			// Each grid row carries exactly one Open button, so this counts listed rows.
			return Regex.Matches(cPage, "value=\"Open\"").Count;
		}

		[Fact]
		public void OpenScreen() {
			Companies("A100");
			string cPage = Page("");
			Assert.Contains("<title>Company Master</title>", cPage);
			// Quotes inside the onclick attribute are HTML-encoded as &#39;.
			Assert.Contains("value=\"Company Master\" onclick=\"var f=this.form;f.ZZEventArgs.value=&#39;RETRIEVE,ACTIVETAB&#39;", cPage);
			Assert.Contains("<th rowspan=\"1\">Company Code *</th><td colspan=\"1\" rowspan=\"1\"><input type=\"text\" name=\"Txt_ZNCOMPTM_COMP_CODE\" value=\"A100\" maxlength=\"8\" readonly=\"readonly\" />", cPage);
			Assert.Contains("value=\"Next\"", cPage);
			Assert.Contains("value=\"Edit\"", cPage);
			Assert.DoesNotContain("value=\"Save\"", cPage);
			Assert.Contains("<input type=\"text\" name=\"Txt_Lookup\" value=\"\" />", cPage);
			Assert.Matches("<tr class=\"pointer\"><td><input [^>]*/></td><td>A100</td><td>A100abbr</td>", cPage);
			// Request omits the ZZLiveBlock=DEMO that Page adds, and the open right is refused.
			cPage = Request("ZZLiveBlock=NOPE");
			Assert.Contains("Company Master: you have no right to open this screen", cPage);
		}

		[Fact]
		public void NewThenSave() {
			// A new form shows an editable empty code, a Save button and an empty grid.
			string cPage = Page("ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW");
			Assert.Equal("ADDNEW", Field(cPage, STATUS));
			Assert.Contains("name=\"Txt_ZNCOMPTM_COMP_CODE\" value=\"\" maxlength=\"8\" />", cPage);
			Assert.Contains("value=\"Save\"", cPage);
			Assert.Equal(0, Rows(cPage));
			// A failed save keeps ADDNEW and the values already typed.
			cPage = Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&" + STATUS + "=ADDNEW&" + CODE + "=A100&Txt_ZNCOMPTM_COMP_NAME01=Typed");
			Assert.Contains("Abbreviation: must be filled in", cPage);
			Assert.Equal("ADDNEW", Field(cPage, STATUS));
			Assert.Equal("Typed", Field(cPage, "Txt_ZNCOMPTM_COMP_NAME01"));
			cPage = Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&" + STATUS + "=ADDNEW&" + CODE + "=A100&" + ABBR + "=Alpha");
			Assert.Equal("VIEW", Field(cPage, STATUS));
			Assert.Equal(1, Rows(cPage));
		}

		[Fact]
		public void EditThenCancel() {
			Companies("A100", "B200");
			// Editing makes the abbreviation editable but keeps the key code read-only.
			string cPage = Page("ZZEventArgs=RETRIEVE&ZZEventStatus=UPDATE&" + CODE + "=B200");
			Assert.Equal("UPDATE", Field(cPage, STATUS));
			Assert.Contains("name=\"Txt_ZNCOMPTM_ABBR_NAME\" value=\"B200abbr\" maxlength=\"12\" />", cPage);
			Assert.Contains("name=\"Txt_ZNCOMPTM_COMP_CODE\" value=\"B200\" maxlength=\"8\" readonly=\"readonly\" />", cPage);
			// Cancelling drops the typed abbreviation; the stored value is unchanged.
			cPage = Page("ZZEventArgs=RETRIEVE,CANCEL&ZZEventStatus=VIEW&" + STATUS + "=UPDATE&" + CODE + "=B200&" + ABBR + "=Changed");
			Assert.Equal("VIEW", Field(cPage, STATUS));
			Assert.Equal("B200abbr", Sql("SELECT ABBR_NAME FROM ZNCOMPTM WHERE COMP_CODE = 'B200'"));
		}

		[Fact]
		public void ListPagesAndFilters() {
			// Creates C001 to C017, so the first page holds 15 rows and page 2 holds the remaining
			// 2.
			for (int i = 1; i <= 17; i++) {
				Companies("C" + i.ToString("000"));
			}
			string cPage = Page("");
			Assert.Equal(15, Rows(cPage));
			Assert.Contains("value=\"Next page\"", cPage);
			Assert.DoesNotContain("value=\"Previous page\"", cPage);
			cPage = Page("ZZEventArgs=RETRIEVE&Wxf_PAGE=2&" + CODE + "=C016");
			Assert.Equal(2, Rows(cPage));
			Assert.Contains("value=\"Previous page\"", cPage);
			Assert.Matches("<tr class=\"pointer\"><td><input [^>]*/></td><td>C016</td>", cPage);
			// "C01" matches C010 to C017, which is 8 rows; that fits one page, so the requested
			// page 2 resets to 1.
			cPage = Page("ZZEventArgs=RETRIEVE,LOOKUP&Wxf_PAGE=2&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Lookup=C01");
			Assert.Equal(8, Rows(cPage));
			Assert.Equal("1", Field(cPage, "Wxf_PAGE"));
			// With no ZZUSQL rows the grid has no mappings and renders only an empty header.
			Sql("DELETE FROM ZZUSQL");
			Assert.Contains("<table class=\"grid\"><tr><th></th></tr></table>", Page(""));
		}

		[Fact]
		public void CustomFieldsByType() {
			// Custom fields with kinds D, L, N and C are expected as date, checkbox, number and
			// text inputs. STAFF, the row with 'N' in the ninth value, is expected with the
			// required marker, and NOTE takes its label from lbl_COMP_ADR01.
			Sql("INSERT INTO ZZCDF VALUES ('UID02142A', 'FOUNDED', 'D', 'Founded', '', 10, 0, 'ADDNEW', 'Y', 1), ('UID02142A', 'LISTED', 'L', 'Listed', '', 1, 0, 'ADDNEW', 'Y', 2), "
				+ "('UID02142A', 'STAFF', 'N', 'Staff', '', 6, 0, 'ADDNEW', 'N', 3), ('UID02142A', 'NOTE', 'C', 'Note', 'lbl_COMP_ADR01', 20, 0, 'ADDNEW', 'Y', 4)");
			string cPage = Page("ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW");
			Assert.Contains("<th rowspan=\"1\">Founded</th><td colspan=\"1\" rowspan=\"1\"><input type=\"date\" name=\"Txt_CDF_FOUNDED\"", cPage);
			Assert.Contains("<th rowspan=\"1\">Listed</th><td colspan=\"1\" rowspan=\"1\"><input type=\"checkbox\" name=\"Txt_CDF_LISTED\"", cPage);
			Assert.Contains("<th rowspan=\"1\">Staff *</th><td colspan=\"1\" rowspan=\"1\"><input type=\"number\" name=\"Txt_CDF_STAFF\"", cPage);
			Assert.Contains("<th rowspan=\"1\">Address 1</th><td colspan=\"1\" rowspan=\"1\"><input type=\"text\" name=\"Txt_CDF_NOTE\"", cPage);
		}

		[Fact]
		public void UserEventKeepsCompany() {
			Companies("A100");
			// A user event such as PRINT,P1 keeps the shown company, returns to VIEW and renders
			// an empty exceptions list.
			string cPage = Page("ZZEventArgs=PRINT,P1&ZZEventStatus=VIEW&" + STATUS + "=UPDATE&" + CODE + "=A100&" + ABBR + "=A100abbr");
			Assert.Equal("VIEW", Field(cPage, STATUS));
			Assert.Equal("A100", Field(cPage, CODE));
			Assert.Contains("<ul class=\"exceptions\"></ul>", cPage);
		}
	}
}
