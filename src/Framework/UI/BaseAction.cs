/*
 * Runs the page request pipeline. BaseAction is an IHttpHandler that calls OnInit, Process and
 * Render in that order, and Process dispatches ZZEventArgs to an overridable hook. The remaining
 * classes are helpers. XStatus overlays set values on request values. XLiveManagement is a
 * singleton lookup of ZZLIVEBLOCK rows. ZZCaptions caches caption text. WebPanels keeps key/value
 * state that round-trips as a string. XDepend and ZZCDF load rows by UID_CODE.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI {
	public class BaseAction : IHttpHandler {
		public StreamContext Trans;
		public string DbName = "";
		public string ZZEventArgs = "";
		public string ZZVIEW_STATUS_CODE = "";

		public bool IsReusable {
			// Returning false means a new handler instance serves each request, which the
			// per-request instance fields rely on.
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext) {
			HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			OnInit(objHttpContext);
			Process();
			Render(objTextWriter);
			// Flushing pushes anything still buffered in the writer to the response output.
			objTextWriter.Flush();
		}

		public virtual void Process() {
			// The appended comma guarantees at least two parts, so cArgs[1] always exists.
			// "UPDATE" gives ["UPDATE", ""], and "RETRIEVE,LOOKUP" gives ["RETRIEVE", "LOOKUP",
			// ""]. Only the first two parts are used.
			string[] cArgs = (ZZEventArgs + ",").Split(',');
			switch (cArgs[0]) {
				// An empty event, as on a first request, is handled as a retrieve.
				case "":
				case "RETRIEVE":
					OnRetrieve(cArgs[1]);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "ADDNEW":
					OnAddNew();
					break;
				case "UPDATE":
					OnUpdate();
					break;
				case "DELETE":
					OnDelete();
					break;
				default:
					// Any other verb goes to OnUserDef together with the second comma part.
					OnUserDef(cArgs[0], cArgs[1]);
					break;
			}
		}

		public virtual void OnRetrieve(string cDefined_Code) {
		}

		public virtual void OnDefault() {
		}

		public virtual void OnAddNew() {
		}

		public virtual void OnUpdate() {
		}

		public virtual void OnDelete() {
		}

		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) {
		}

		public virtual void OnInit(HttpContext objHttpContext) {
		}

		public virtual void Render(HtmlTextWriter objTextWriter) {
		}
	}

	public class XStatus {
		private HttpContext _Context;
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public void OnInit(HttpContext objHttpContext) {
			_Context = objHttpContext;
		}

		public string this[string cKey] {
			get {
				// A value set through the indexer overrides the request value. A key missing from
				// both, or any request key before OnInit, reads as "".
				if (_Values.ContainsKey(cKey)) return _Values[cKey];
				return (_Context == null ? null : _Context.Request[cKey]) ?? "";
			}
			set { _Values[cKey] = value; }
		}
	}

	public class XLiveManagement {
		/// <summary>
		/// One instance is shared by all callers, so DbName set by one request applies to all of
		/// them.
		/// </summary>
		private static XLiveManagement _Instance = new XLiveManagement();

		public string DbName = "";

		public static XLiveManagement getInstance() {
			return _Instance;
		}

		public VContexts this[string cZZLiveBlock] {
			get {
				List<VContexts> oRows = StreamContext.Query(DbName, "SELECT * FROM ZZLIVEBLOCK WHERE ZZLIVEBLOCK = @p0", cZZLiveBlock);
				// When no row matches, an empty VContexts is returned, and its getValue gives ""
				// for every key.
				return oRows.Count > 0 ? oRows[0] : new VContexts();
			}
		}
	}

	public class ZZCaptions {
		private VContexts _Captions = new VContexts();

		public string DbName = "";

		public void LoadCaption() {
			foreach (VContexts oRow in StreamContext.Query(DbName, "SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION")) {
				// The key is "UID_CODE.LABEL_ID". Later rows with the same key overwrite earlier
				// ones, and entries are never cleared between loads.
				_Captions.setValue(oRow.getValue("UID_CODE") + "." + oRow.getValue("LABEL_ID"), oRow.getValue("CAPTION"));
			}
		}

		public string Caption(string cUID_CODE, string cLABEL_ID) {
			string cCaption = _Captions.getValue(cUID_CODE + "." + cLABEL_ID);
			// Falls back to the label id itself when the caption is missing or empty.
			return cCaption == "" ? cLABEL_ID : cCaption;
		}
	}

	public class WebPanels {
		private VContexts _Values = new VContexts();

		public List<string> Names = new List<string>();

		public string this[string cPanel, string cKey] {
			get { return _Values.getValue(cPanel + "." + cKey); }
			set { _Values.setValue(cPanel + "." + cKey, value); }
		}

		public void setValue(string cPanel, string cKey, VContexts oValue) {
			// A nested VContexts is stored as its encoded string, and getVContexts parses it back
			// with Spliter.
			this[cPanel, cKey] = oValue.ToString();
		}

		public VContexts getVContexts(string cPanel, string cKey) {
			return new Spliter(this[cPanel, cKey]).Split();
		}

		public string State {
			get { return _Values.ToString(); }
			// Setting State replaces every value. A null state, such as a first request without
			// ZZPanels, yields an empty map.
			set { _Values = new Spliter(value).Split(); }
		}
	}

	public class dbTab {
		public string UID_CODE = "";
		public StreamContext Trans;
		public WebPanels Panels = new WebPanels();

		public void Create() {
			// Window renders one tab button per registered name.
			Panels.Names.Add(UID_CODE);
		}
	}

	public class XOption {
		public string UID_CODE = "";
		public StreamContext Trans;
	}

	public class XDepend {
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> Depends = new List<VContexts>();

		public void Process() {
			// Each call replaces Depends with a fresh query result.
			Depends = Trans.Select("SELECT * FROM ZZXDEPEND WHERE UID_CODE = @p0", UID_CODE);
		}
	}

	public class ZZCDF {
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process() {
			ZZCDFS = Trans.Select("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}
}
