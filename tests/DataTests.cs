/*
 * Checks record navigation and the add, update, delete and lookup flows through rendered pages.
 * Each assert reads form fields back with Site.Field or table contents with Site.Sql. The browse
 * order and the messages at either end are pinned. Saves stamp audit user and date, and failed
 * saves keep the edit status.
 */
using System;
using System.Web;
using Xunit;
using Ixlelin.Framework.Util;

namespace Ixlelin.Tests {
	public class DataTests : Site {
		[Fact]
		public void BrowseInCodeOrder() {
			// On an empty table FIRST reports that there are no records.
			Assert.Contains("Company Code: no records", Page("ZZEventArgs=RETRIEVE,FIRST"));
			// Inserted out of order to show that browsing follows the company code, not the insert
			// order.
			Companies("B200", "A100", "C300");
			Assert.Equal("A100", Field(Page("ZZEventArgs=RETRIEVE,FIRST"), CODE));
			Assert.Equal("B200", Field(Page("ZZEventArgs=RETRIEVE,NEXT&" + CODE + "=A100"), CODE));
			Assert.Equal("A100", Field(Page("ZZEventArgs=RETRIEVE,PREV&" + CODE + "=B200"), CODE));
			Assert.Equal("C300", Field(Page("ZZEventArgs=RETRIEVE,LAST"), CODE));
			Assert.Contains("Company Code: this is the last record", Page("ZZEventArgs=RETRIEVE,NEXT&" + CODE + "=C300"));
			Assert.Contains("Company Code: this is the first record", Page("ZZEventArgs=RETRIEVE,PREV&" + CODE + "=A100"));
		}

		[Fact]
		public void OpenOneCompany() {
			Companies("A100", "B200", "C300");
			string cPage = Page("lnk_ZNCOMPTM_COMP_CODE=B200");
			Assert.Equal("B200abbr", Field(cPage, ABBR));
			// PICKUP takes its target from the Base64 text in ZZEventOpts, so C300 is shown
			// although the code field says A100.
			Assert.Equal("C300", Field(Page("ZZEventArgs=RETRIEVE,PICKUP&ZZEventStatus=VIEW&" + CODE + "=A100&ZZEventOpts=" + HttpUtility.UrlEncode(ZZGeneral.Base64Encoder("COMP_CODE=C300"))), CODE));
			// The ZZPanels value returned by the page carries enough state for ACTIVETAB to reopen
			// B200.
			Assert.Equal("B200", Field(Page("ZZEventArgs=RETRIEVE,ACTIVETAB&ZZPanels=" + HttpUtility.UrlEncode(Field(cPage, "ZZPanels"))), CODE));
			// Cancelling an edit of C300 returns to VIEW and shows A100, not the edited record.
			cPage = Page("ZZEventArgs=RETRIEVE,CANCEL&ZZEventStatus=VIEW&" + STATUS + "=UPDATE&" + CODE + "=C300");
			Assert.Equal("A100", Field(cPage, CODE));
			Assert.Equal("VIEW", Field(cPage, STATUS));
		}

		[Fact]
		public void AddStoresOnce() {
			Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&" + STATUS + "=ADDNEW&" + CODE + "=A100&" + ABBR + "=Alpha");
			Assert.Equal("ADMIN", Sql("SELECT ZADD_USER FROM ZNCOMPTM WHERE COMP_CODE = 'A100'"));
			// Only the date part of the timestamp is compared with today.
			Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Sql("SELECT substr(ZADD_DATE, 1, 10) FROM ZNCOMPTM"));
			// A second add with the same code is refused, the form stays in ADDNEW, and the first
			// abbreviation remains.
			string cPage = Page("ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&" + STATUS + "=ADDNEW&" + CODE + "=A100&" + ABBR + "=Other");
			Assert.Contains("Company Code: already exists", cPage);
			Assert.Equal("ADDNEW", Field(cPage, STATUS));
			Assert.Equal("Alpha", Sql("SELECT group_concat(ABBR_NAME) FROM ZNCOMPTM"));
		}

		[Fact]
		public void UpdateChangesFields() {
			Companies("A100");
			// A successful update stores both edited fields, stamps the change user and date, and
			// returns to VIEW.
			string cPage = Page("ZZEventArgs=UPDATE&ZZEventStatus=VIEW&" + STATUS + "=UPDATE&" + CODE + "=A100&" + ABBR + "=New&Txt_ZNCOMPTM_COMP_ADR08=Far");
			Assert.Equal("VIEW", Field(cPage, STATUS));
			Assert.Equal("New|Far|ADMIN", Sql("SELECT ABBR_NAME || '|' || COMP_ADR08 || '|' || ZCHG_USER FROM ZNCOMPTM"));
			Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Sql("SELECT substr(ZCHG_DATE, 1, 10) FROM ZNCOMPTM"));
			// Updating an unknown code reports not found and keeps the UPDATE status.
			cPage = Page("ZZEventArgs=UPDATE&ZZEventStatus=VIEW&" + STATUS + "=UPDATE&" + CODE + "=Z999&" + ABBR + "=New");
			Assert.Contains("Company Code: not found", cPage);
			Assert.Equal("UPDATE", Field(cPage, STATUS));
		}

		[Fact]
		public void DeleteShowsNext() {
			Companies("A100", "B200", "C300");
			// After deleting B200 the page moves to the following record, C300.
			Assert.Equal("C300", Field(Page("ZZEventArgs=DELETE&ZZEventStatus=VIEW&" + CODE + "=B200"), CODE));
			Assert.Equal("A100,C300", Sql("SELECT group_concat(COMP_CODE) FROM ZNCOMPTM"));
			Assert.Contains("Company Code: not found", Page("ZZEventArgs=DELETE&ZZEventStatus=VIEW&" + CODE + "=B200"));
		}

		[Fact]
		public void LookupAnyOrChosenColumn() {
			Companies("A100", "B200", "C300");
			// The any-column lookup finds B200 through its address text "B200 Road".
			Assert.Equal("B200", Field(Page("ZZEventArgs=RETRIEVE,LOOKUP&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Lookup=B200+Road"), CODE));
			string cPage = Page("ZZEventArgs=RETRIEVE,LOOKUP&Txt_Lookup=C300");
			Assert.Equal("C300", Field(cPage, CODE));
			// A lookup without a chosen field uses ZZLOOKUP_ANY_COLUMN, and the choice survives
			// the ZZPanels round trip.
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", Field(Page("ZZEventArgs=RETRIEVE,ACTIVETAB&ZZPanels=" + HttpUtility.UrlEncode(Field(cPage, "ZZPanels"))), "Txt_Quick_Field"));
			// With the setting NO the lookup offers a column list; "B200 Road" finds nothing in
			// ABBR_NAME but finds B200 in COMP_ADR01.
			Sql("INSERT INTO ZZSETTING VALUES ('', 'ZZLOOKUP_ANY_COLUMN', 'NO')");
			cPage = Page("ZZEventArgs=RETRIEVE,LOOKUP&Txt_Quick_Field=ZNCOMPTM.ABBR_NAME&Txt_Lookup=B200+Road");
			Assert.Contains("<select name=\"Txt_Quick_Field\">", cPage);
			Assert.Equal("", Field(cPage, CODE));
			Assert.Equal("B200", Field(Page("ZZEventArgs=RETRIEVE,LOOKUP&Txt_Quick_Field=ZNCOMPTM.COMP_ADR01&Txt_Lookup=B200+Road"), CODE));
		}
	}
}
