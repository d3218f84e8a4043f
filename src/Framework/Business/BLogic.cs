/*
 * Reads permission, setting, default and column-metadata rows through a shared StreamContext, and
 * builds the SELECT for a grid from stored column lists. Each BLogic subclass runs parameterised
 * queries on Trans, so Trans (and ZZLOGON_ID where it is used) must be set before any method is
 * called. ZZSQLStatement.Process loads ordered column mappings into a fresh ZZQLite. Callers then
 * add filters with AddXWhereClause and call Make to produce SQLStatement.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business {
	/// <summary>
	/// Shared state for every subclass below; each of their query methods dereferences Trans.
	/// </summary>
	public class BLogic {
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string ZZLOGON_ID = "";
	}

	public class ZZHDKeyLib : BLogic {
	}

	public class ZZDocsPermission : BLogic {
		/// <summary>
		/// True when at least one ZZDOCSRIGHT row matches all three values; a refused right is
		/// simply the absence of a row.
		/// </summary>
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE) {
			return Trans.Select("SELECT RIGHT_CODE FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}

	public class ZZDataPermission : BLogic {
		public string TABLE_NAME = "";
		public VContexts ACCESS_AUTH = new VContexts();

		/// <summary>
		/// Reads ZZLOGON_ID and TABLE_NAME, so set both first; the first matching row is kept, and
		/// with no match ACCESS_AUTH becomes a fresh empty VContexts.
		/// </summary>
		public void DataAccessRight() {
			List<VContexts> oRows = Trans.Select("SELECT * FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
			ACCESS_AUTH = oRows.Count > 0 ? oRows[0] : new VContexts();
		}

		/// <summary>
		/// Adds one equality per non-empty SECURITY_CODE1 to SECURITY_CODE6; a row with only
		/// SECURITY_CODE1 = 'A' adds just ZSECURITY_CODE1 = 'A'. Call DataAccessRight first, or the
		/// field's initial empty context is used.
		/// </summary>
		public void AccessCondition(Condition objCondition) {
			for (int i = 1; i <= 6; i++) {
				if (ACCESS_AUTH.getValue("SECURITY_CODE" + i) != "") objCondition.Equals("ZSECURITY_CODE" + i, ACCESS_AUTH.getValue("SECURITY_CODE" + i));
			}
		}

		/// <summary>
		/// Updates and deletes get the same security filter as reads, so rows outside the user's
		/// codes cannot be matched.
		/// </summary>
		public void UpdateCondition(Condition objCondition) {
			AccessCondition(objCondition);
		}

		public void DeleteCondition(Condition objCondition) {
			AccessCondition(objCondition);
		}
	}

	public class ZZSetting : BLogic {
		/// <summary>
		/// The user's row and the blank global row both qualify; ORDER BY LOGON_ID DESC sorts
		/// 'ADMIN' before '', so a user row overrides the global one. With no row at all, cDefault
		/// is read instead.
		/// </summary>
		public bool getBoolean(string cSETTING_CODE, string cDefault) {
			VContexts oSetting = new VContexts();
			oSetting.setValue("SETTING_VALUE", cDefault);
			List<VContexts> oRows = Trans.Select("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", cSETTING_CODE, ZZLOGON_ID);
			if (oRows.Count > 0) oSetting = oRows[0];
			return oSetting.getBoolean("SETTING_VALUE");
		}
	}

	public class ZZDefault : BLogic {
		public string UID_CODE = "";

		/// <summary>
		/// A non-empty value is returned unchanged; only an empty one triggers the ZZDEFAULT lookup
		/// for UID_CODE, and with no row it stays empty.
		/// </summary>
		public string getDefault(string cCOLUMN_NAME, string cValue) {
			if (cValue != "") return cValue;
			List<VContexts> oRows = Trans.Select("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cCOLUMN_NAME);
			return oRows.Count > 0 ? oRows[0].getValue("DEFAULT_VALUE") : cValue;
		}
	}

	public class ZZCOLUMN : BLogic {
		public bool PK_COLUMN_BIT = false;

		public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME) {
			List<VContexts> oRows = Trans.Select("SELECT PK_COLUMN_BIT FROM ZZCOLUMN WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1", cTABLE_NAME, cCOLUMN_NAME);
			// False both when the row is missing and when it stores false.
			PK_COLUMN_BIT = oRows.Count > 0 && oRows[0].getBoolean("PK_COLUMN_BIT");
		}
	}

	public class ZZSQLStatement : BLogic {
		public string UID_CODE = "";
		public int Restrict = 0;
		public ZZQLite oZZQLite = new ZZQLite();

		/// <summary>
		/// Replaces oZZQLite on each call, so filters added before are lost. Rows come in ORDINAL
		/// order, and a mapping whose table and column EntityMap.Column does not resolve is
		/// dropped. The first kept mapping therefore fixes the FROM table and the sort column in
		/// Make.
		/// </summary>
		public void Process(string cUSQL_CODE) {
			oZZQLite = new ZZQLite();
			oZZQLite.Restrict = Restrict;
			foreach (VContexts oRow in Trans.Select("SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cUSQL_CODE)) {
				AttributeMapping oMapping = new AttributeMapping();
				oMapping.TableName = oRow.getValue("TABLE_NAME");
				oMapping.ColumnName = oRow.getValue("COLUMN_NAME");
				oMapping.Name = oRow.getValue("NAME");
				if (EntityMap.Column(oMapping.TableName, oMapping.ColumnName) != null) oZZQLite.AttributeMappings.Add(oMapping);
			}
		}
	}

	public class ZZQLite {
		/// <summary>
		/// Each entry is one parenthesised OR group; Make joins the groups with AND.
		/// </summary>
		private List<string> _Wheres = new List<string>();

		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		public int Restrict = 0;
		public string SQLStatement = "";

		/// <summary>
		/// cColumns is split on ';' and each name is resolved against the first mapping's table,
		/// with unresolved names skipped. Columns "A;B" and text "x" add (instr(a, 'x') &gt; 0 OR
		/// instr(b, 'x') &gt; 0). Quotes in cText are doubled.
		/// </summary>
		public void AddXWhereClause(string cKind, string cColumns, string cText) {
			if (string.IsNullOrEmpty(cColumns) || string.IsNullOrEmpty(cText) || AttributeMappings.Count == 0) return;
			List<string> oOr = new List<string>();
			foreach (string cColumn in cColumns.Split(';')) {
				string cName = EntityMap.Column(AttributeMappings[0].TableName, cColumn);
				if (cName != null) oOr.Add("instr(" + cName + ", '" + cText.Replace("'", "''") + "') > 0");
			}
			if (oOr.Count > 0) _Wheres.Add("(" + string.Join(" OR ", oOr) + ")");
		}

		public void Make() {
			// This placeholder stays when there are no mappings, so the caller still gets valid
			// SQL that returns no rows.
			SQLStatement = "SELECT NULL LIMIT 0";
			if (AttributeMappings.Count == 0) return;
			List<string> oColumns = new List<string>();
			foreach (AttributeMapping oMapping in AttributeMappings) {
				oColumns.Add(oMapping.TableName + "." + oMapping.ColumnName);
			}
			// Two ZNCOMPTM mappings with Restrict 15 give SELECT ZNCOMPTM.COMP_CODE,
			// ZNCOMPTM.ABBR_NAME FROM ZNCOMPTM ORDER BY ZNCOMPTM.COMP_CODE LIMIT 15.
			SQLStatement = "SELECT " + string.Join(", ", oColumns) + " FROM " + AttributeMappings[0].TableName;
			if (_Wheres.Count > 0) SQLStatement += " WHERE " + string.Join(" AND ", _Wheres);
			SQLStatement += " ORDER BY " + oColumns[0];
			if (Restrict > 0) SQLStatement += " LIMIT " + Restrict;
		}
	}
}
