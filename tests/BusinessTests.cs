/*
 * Checks the company master's rules end to end, through page requests from Site or by calling the
 * model directly. Each test starts from a freshly built database. The tests cover document rights
 * in ZZDOCSRIGHT, row security from ZZDATARIGHT, required fields, ZZDEFAULT values, ZZSETTING
 * precedence, and the model's Search over several filters.
 */
using System;
using Xunit;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;

namespace Ixlelin.Tests {
	public class BusinessTests : Site {
		[Fact]
		public void RightsRefuseActions() {
			Companies("A100");
			// Removing these two rights leaves no right to open the screen, so the page refuses,
			// shows an empty code and hides the security field.
			Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE IN ('ACCESS', 'SECURITY_CODE')");
			string cPage = Page("");
			Assert.Contains("Company Master: you have no right to open this screen", cPage);
			Assert.Equal("", Field(cPage, CODE));
			Assert.DoesNotContain("Security Code 1", cPage);
			// With every right gone, add, change and delete are each refused, and the final assert
			// shows the one stored row untouched.
			Sql("DELETE FROM ZZDOCSRIGHT");
			Assert.Contains("you have no right to add", Page("ZZEventArgs=ADDNEW&" + CODE + "=B200&" + ABBR + "=B"));
			Assert.Contains("you have no right to change", Page("ZZEventArgs=UPDATE&" + CODE + "=A100&" + ABBR + "=B"));
			Assert.Contains("you have no right to delete", Page("ZZEventArgs=DELETE&" + CODE + "=A100"));
			Assert.Equal("A100abbr", Sql("SELECT group_concat(ABBR_NAME) FROM ZNCOMPTM"));
		}

		[Fact]
		public void SecurityRightShowsAuditLines() {
			Companies("A100");
			// Audit and security columns are set straight in the table to check that the page
			// shows them as read-only spans.
			Sql("UPDATE ZNCOMPTM SET ZSECURITY_CODE1 = 'S1', ZADD_USER = 'BOB'");
			string cPage = Page("");
			Assert.Contains("<th rowspan=\"1\">Security Code 1</th><td colspan=\"1\" rowspan=\"1\"><span id=\"Txt_ZNCOMPTM_USECURITY_CODE1\">S1</span>", cPage);
			Assert.Contains("<th rowspan=\"1\">Added By</th><td colspan=\"1\" rowspan=\"1\"><span id=\"Txt_ZNCOMPTM_UZADD_USER\">BOB</span>", cPage);
		}

		[Fact]
		public void RowRightsLimitCompanies() {
			Companies("A100", "B200", "C300");
			// B200 gets code B and the rest A, while ADMIN's ZZDATARIGHT row allows only A. So
			// NEXT from A100 skips to C300, update and delete of B200 report not found, and its
			// abbreviation stays.
			Sql("UPDATE ZNCOMPTM SET ZSECURITY_CODE1 = CASE COMP_CODE WHEN 'B200' THEN 'B' ELSE 'A' END");
			Sql("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'ZNCOMPTM', 'A', 70)");
			Assert.Equal("C300", Field(Page("ZZEventArgs=RETRIEVE,NEXT&" + CODE + "=A100"), CODE));
			Assert.Contains("Company Code: not found", Page("ZZEventArgs=UPDATE&" + CODE + "=B200&" + ABBR + "=X"));
			Assert.Contains("Company Code: not found", Page("ZZEventArgs=DELETE&" + CODE + "=B200"));
			Assert.Equal("B200abbr", Sql("SELECT ABBR_NAME FROM ZNCOMPTM WHERE COMP_CODE = 'B200'"));
			// A new company is stamped with ADMIN's security code and right value from the
			// ZZDATARIGHT row.
			Page("ZZEventArgs=ADDNEW&" + CODE + "=D400&" + ABBR + "=D");
			Assert.Equal("A|70", Sql("SELECT ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM ZNCOMPTM WHERE COMP_CODE = 'D400'"));
		}

		[Fact]
		public void ChecksRefuseMissingFields() {
			// Missing either required field blocks the insert, so the table stays empty.
			Assert.Contains("Company Code: must be filled in", Page("ZZEventArgs=ADDNEW&" + ABBR + "=X"));
			Assert.Contains("Abbreviation: must be filled in", Page("ZZEventArgs=ADDNEW&" + CODE + "=A100"));
			Assert.Equal("0", Sql("SELECT count(*) FROM ZNCOMPTM"));
			// The '+' signs decode to spaces, and the stored E500 shows the code is trimmed.
			Page("ZZEventArgs=ADDNEW&" + CODE + "=+E500+&" + ABBR + "=E");
			Assert.Equal("E500", Sql("SELECT COMP_CODE FROM ZNCOMPTM"));
		}

		[Fact]
		public void NewFillsDefaults() {
			Sql("INSERT INTO ZZDEFAULT VALUES ('UID02142A', 'COMP_NAME01', 'New Company')");
			// The DEFAULT event discards the typed code and abbreviation and fills COMP_NAME01
			// from the ZZDEFAULT row.
			string cPage = Page("ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW&" + CODE + "=A100&" + ABBR + "=Old");
			Assert.Equal("", Field(cPage, CODE));
			Assert.Equal("", Field(cPage, ABBR));
			Assert.Equal("New Company", Field(cPage, "Txt_ZNCOMPTM_COMP_NAME01"));
		}

		[Fact]
		public void OrderSettingUserRowWins() {
			Companies("A100", "C300");
			// A global NO reverses browsing, so FIRST is C300. The later ADMIN row YES wins
			// because ZZSetting.getBoolean sorts user rows first.
			Sql("INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'NO')");
			Assert.Equal("C300", Field(Page("ZZEventArgs=RETRIEVE,FIRST"), CODE));
			Assert.Equal("A100", Field(Page("ZZEventArgs=RETRIEVE,NEXT&" + CODE + "=C300"), CODE));
			Sql("INSERT INTO ZZSETTING VALUES ('ADMIN', 'ZZOrderByAsc', 'YES')");
			Assert.Equal("A100", Field(Page("ZZEventArgs=RETRIEVE,FIRST"), CODE));
		}

		[Fact]
		public void SearchReturnsMatchingRows() {
			Companies("A100", "B200", "C300");
			// Search is exercised on the model with its own context, closed before the asserts.
			StreamContext oTrans = new StreamContext("Ixlelin");
			UID02142AM oModel = new UID02142AM();
			oModel.Trans = oTrans;
			oModel.ZZLOGON_ID = "ADMIN";
			oModel.Initialize();
			XEventArgs oArgs = new XEventArgs();
			oArgs.Top = 10;
			// "00 Ltd" matches all three names and "B2" only B200abbr, so a single result shows
			// the filters combine with AND.
			oArgs.Data["T1"] = "ZNCOMPTM.COMP_NAME01";
			oArgs.Data["V1"] = "00 Ltd";
			oArgs.Data["T2"] = "ABBR_NAME";
			oArgs.Data["V2"] = "B2";
			Wxf oWxf = oModel.Search(oArgs, new UID02142AE()).Wxf;
			oTrans.Close();
			// PK_DATA is compared with an entity holding only COMP_CODE, so it is expected to
			// depend on the key alone.
			UID02142AE oEntity = new UID02142AE();
			oEntity.COMP_CODE = "B200";
			Assert.Single(oWxf.Rows);
			Assert.Equal("B200 Ltd", oWxf.Rows[0]["COMP_NAME01"]);
			Assert.Equal(oEntity.PK_DATA, oWxf.Rows[0]["PK_DATA"]);
		}
	}
}
