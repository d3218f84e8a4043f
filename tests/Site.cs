/*
 * Test base class that runs the company page in-process against a SQLite file. Each test instance
 * rebuilds test.db from the two SQL scripts, and parallel runs are disabled because every test
 * shares that file. Helpers seed companies, run raw SQL, issue requests and read form values back.
 */
using System;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;
using Ixlelin.UserPanel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests {
	public class Site {
		public const string CODE = "Txt_ZNCOMPTM_COMP_CODE";
		public const string ABBR = "Txt_ZNCOMPTM_ABBR_NAME";
		public const string STATUS = "ZZVIEW_STATUS_CODE";
		/// <summary>
		/// Always ends with exactly one slash, so file names can be appended directly.
		/// </summary>
		private static string DIRECTORY = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

		/// <summary>
		/// Runs once before any test, storing the base directory and a root virtual path in
		/// AppDomain data for the web types that Request uses.
		/// </summary>
		static Site() {
			AppDomain.CurrentDomain.SetData(".appPath", DIRECTORY);
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
		}

		public Site() {
			File.Delete(DIRECTORY + "test.db");
			Sql(File.ReadAllText(DIRECTORY + "ixlelin.sql") + File.ReadAllText(DIRECTORY + "signin.sql"));
		}

		public static string Sql(string cSQL) {
			// Returns the first column of the first row as a string, or an empty string when there
			// is no result.
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + DIRECTORY + "test.db")) {
				oConnection.Open();
				return Convert.ToString(new SqliteCommand(cSQL, oConnection).ExecuteScalar());
			}
		}

		public static void Companies(params string[] cCodes) {
			foreach (string cCode in cCodes) {
				// Each code gets abbreviation "<code>abbr", name "<code> Ltd" and address "<code>
				// Road", values the tests assert on.
				Sql("INSERT INTO ZNCOMPTM (COMP_CODE, ABBR_NAME, COMP_NAME01, COMP_ADR01) VALUES ('" + cCode + "', '" + cCode + "abbr', '" + cCode + " Ltd', '" + cCode + " Road')");
			}
		}

		public static string Page(string cQuery) {
			return Request("ZZLiveBlock=DEMO&" + cQuery);
		}

		public static string Request(string cQuery) {
			StringWriter oWriter = new StringWriter();
			// Builds a request for UID02142A.aspx with the given query; the handler writes its
			// page into oWriter.
			HttpContext oContext = new HttpContext(new HttpRequest("", "http://localhost/UID02142A.aspx", cQuery), new HttpResponse(oWriter));
			HttpContext.Current = oContext;
			new UID02142AUI().ProcessRequest(oContext);
			return oWriter.ToString();
		}

		public static string Field(string cPage, string cName) {
			int i = cPage.IndexOf("name=\"" + cName + "\" value=\"");
			if (i < 0) return null;
			// 15 is the length of name=" (6) plus " value=" (9); the value runs to the next quote,
			// and a missing field gives null.
			i += cName.Length + 15;
			return cPage.Substring(i, cPage.IndexOf('"', i) - i);
		}
	}
}
