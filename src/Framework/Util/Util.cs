/*
 * Provides shared helpers. LogisticException carries a named error, and XConvert and ZZGeneral do
 * small conversions and request or config reads. ZZTrace writes to standard error. VContexts is a
 * string map whose ToString encodes each pair as Base64 of "key=value" joined by "|", and Spliter
 * reverses that encoding. Wxf is a DataTable declared column by column and filled one row at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util {
	public class LogisticException : Exception {
		public string Name = "";
		public string Logistic = "";
		public string Refx = "";

		/// <summary>
		/// The base message joins name and text, while Window renders Name and Logistic separately
		/// through captions and resources.
		/// </summary>
		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + ": " + cLogistic) {
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}

	public class Util {
		public static bool IsNullOrEmpty(string cValue) {
			return string.IsNullOrEmpty(cValue);
		}
	}

	public class XConvert {
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public string ToString(object oValue) {
			return Convert.ToString(oValue);
		}

		public string ToDateTimeString(DateTime dValue) {
			// The invariant culture keeps the date format the same whatever the server culture,
			// and the unset MinValue renders as "".
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}

	public class ZZGeneral {
		public static string Base64Encoder(string cText) {
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}

		public static string XRequest(string cName) {
			HttpContext objHttpContext = HttpContext.Current;
			// Returns "" when there is no current request or the field is absent.
			return (objHttpContext == null ? null : objHttpContext.Request[cName]) ?? "";
		}

		public static string DbName() {
			return ConfigurationManager.AppSettings["DbName"];
		}
	}

	public class ZZTrace {
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cText) {
			// Debug output needs the static flag, but Error always writes.
			if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(cFile + ": " + cText);
		}

		public static void Error(string cFile, object oError) {
			Console.Error.WriteLine(cFile + ": " + oError);
		}
	}

	public class VContexts {
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public string getValue(string cName) {
			string cValue;
			// A missing key reads as "", never null.
			return _Values.TryGetValue(cName, out cValue) ? cValue : "";
		}

		public int getInteger(string cName) {
			int iValue;
			// TryParse leaves 0 on empty or non-numeric text.
			int.TryParse(getValue(cName), out iValue);
			return iValue;
		}

		public bool getBoolean(string cName) {
			// The match is case-insensitive, so "yes" and "True" both count.
			return Array.IndexOf(new string[] { "YES", "Y", "TRUE", "1" }, getValue(cName).ToUpper()) >= 0;
		}

		public void setValue(string cName, string cValue) {
			_Values[cName] = cValue;
		}

		public override string ToString() {
			List<string> oItems = new List<string>();
			foreach (KeyValuePair<string, string> oValue in _Values) {
				// Base64 keeps any "|" or "=" inside keys and values from breaking the format. For
				// example, key "A" with value "1" is stored as the Base64 of "A=1".
				oItems.Add(ZZGeneral.Base64Encoder(oValue.Key + "=" + oValue.Value));
			}
			return string.Join("|", oItems);
		}
	}

	public class Spliter : VContexts {
		private string _Text = "";

		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64 = true;

		public Spliter(string cText) {
			_Text = cText ?? "";
		}

		public Spliter Split() {
			// Empty items are skipped. Each pair splits at the first separator, so values may
			// contain "=", and items without one are ignored.
			foreach (string cItem in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries)) {
				string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cItem)) : cItem;
				int i = cPair.IndexOf(Separatorb);
				if (i >= 0) setValue(cPair.Substring(0, i), cPair.Substring(i + 1));
			}
			return this;
		}

		public string this[string cName] {
			get { return getValue(cName); }
		}
	}

	public class XEventArgs {
		public int Top = 0;
		public NameValueCollection Data = new NameValueCollection();
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
	}

	public class Wxf : DataTable {
		private DataRow _Row;

		/// <summary>
		/// The required order is XDeclareStart, then XDeclare once per column, then XDeclareFinal.
		/// After that, each row uses AddNew, the indexer and PK_DATA, then Update.
		/// </summary>
		public void XDeclareStart() {
			Clear();
			Columns.Clear();
		}

		public void XDeclare(AttributeMapping oMapping) {
			Columns.Add(oMapping.Name, typeof(object));
		}

		public void XDeclareFinal() {
			// PK_DATA is always added as the last column, after the declared ones.
			Columns.Add("PK_DATA");
		}

		public void AddNew() {
			// The new row is not part of the table until Update adds it. Setting values before
			// AddNew has no row to write to.
			_Row = NewRow();
		}

		public object this[string cName] {
			set { _Row[cName] = value; }
		}

		public string PK_DATA {
			set { _Row["PK_DATA"] = value; }
		}

		public void Update() {
			Rows.Add(_Row);
		}
	}
}
