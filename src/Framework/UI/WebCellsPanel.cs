/*
 * Loads one page of query results into the Wxf table for grid display. OnInit reads the page
 * number posted for this panel. Process builds the SQL through ZZSQLStatement and ZZQLite, adding
 * the stored where clauses. It then reads rows in order, keeps only those on the current page, and
 * records for each kept row a PK_DATA key built from its primary-key columns.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI {
	public class WebCellsPanel {
		private List<string[]> _Wheres = new List<string[]>();

		public string ZZMUKI_EDITION = "";
		public string Name = "";
		public string UID_CODE = "";
		public string USQL_CODE = "";
		public string STATUS_CODE = "";
		public string DbName = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string ZZEventArgs = "";
		public string Pointer_Value = "";
		public bool IsRender = false;
		public bool WxfLook_Up = false;
		public bool NextPage = false;
		public int PageSize = 0;
		public StreamContext Trans;
		public VContexts VIEW_STATUS = new VContexts();
		public Wxf Wxf = new Wxf();

		public void OnInit(HttpContext objHttpContext) {
			VIEW_STATUS.setValue("PAGE", objHttpContext.Request[Name + "_PAGE"] ?? "");
		}

		public void AddXWhereClause(string cKind, string cColumns, string cText) {
			_Wheres.Add(new string[] { cKind, cColumns, cText });
		}

		public void Process() {
			// A lookup always restarts at page 1. Otherwise a missing or non-numeric page parses
			// as 0 and is raised to 1.
			int iPage = ZZEventArgs == "RETRIEVE,LOOKUP" ? 1 : Math.Max(1, VIEW_STATUS.getInteger("PAGE"));
			VIEW_STATUS.setValue("PAGE", iPage.ToString());

			ZZSQLStatement _SQLStatement = new ZZSQLStatement();
			_SQLStatement.Trans = Trans;
			_SQLStatement.UID_CODE = UID_CODE;
			// The limit reads one row past the page. Page 2 with PageSize 10 gives 21 rows, and
			// the extra row shows that a next page exists.
			_SQLStatement.Restrict = iPage * PageSize + 1;
			_SQLStatement.Process(USQL_CODE);
			ZZQLite objZZQLite = _SQLStatement.oZZQLite;
			foreach (string[] cWhere in _Wheres) {
				objZZQLite.AddXWhereClause(cWhere[0], cWhere[1], cWhere[2]);
			}
			objZZQLite.Make();

			QueryRows oQueryRows = new QueryRows(Trans);
			oQueryRows.CommandText = objZZQLite.SQLStatement;
			oQueryRows.Open();

			Wxf.XDeclareStart();
			foreach (AttributeMapping _AttributeMapping in objZZQLite.AttributeMappings) {
				Wxf.XDeclare(_AttributeMapping);
			}
			Wxf.XDeclareFinal();
			ZZCOLUMN _ZZCOLUMN = new ZZCOLUMN();
			_ZZCOLUMN.Trans = Trans;
			for (int iRow = 0; !oQueryRows.EOF; iRow++) {
				// With page 2 and PageSize 10, rows 10 to 19 are kept, and row 20 sets NextPage.
				// The flag holds its value from the last row read, so fewer than 21 rows leaves it
				// false.
				NextPage = iRow >= iPage * PageSize;
				if (iRow >= (iPage - 1) * PageSize && !NextPage) {
					string PK_DATA = "";
					Wxf.AddNew();
					int i = 0;
					foreach (AttributeMapping _AttributeMapping in objZZQLite.AttributeMappings) {
						// Values are taken by position, so AttributeMappings must be in the same
						// order as the query's columns and as the Wxf columns declared above.
						Wxf[_AttributeMapping.Name] = oQueryRows[i];
						_ZZCOLUMN.getDefault(_AttributeMapping.TableName, _AttributeMapping.ColumnName);
						if (_ZZCOLUMN.PK_COLUMN_BIT) {
							// Each key column is encoded as Base64 of "COLUMN=value" and joined
							// with "|". This is the same format VContexts.ToString produces, so
							// Spliter can read it back.
							PK_DATA += (PK_DATA != "" ? "|" : "") + ZZGeneral.Base64Encoder(_AttributeMapping.ColumnName + "=" + oQueryRows[i]);
						}
						i++;
					}
					Wxf.PK_DATA = PK_DATA;
					Wxf.Update();
				}
				oQueryRows.MoveNext();
			}
			oQueryRows.Close();
		}
	}
}
