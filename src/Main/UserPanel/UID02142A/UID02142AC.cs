/*
 * Handles one panel's requests against company records, with each step going through the model
 * object _UID02142AM and the view object _UID02142AV. OnInit must run first: it initialises the
 * view from the HTTP context and copies its database name, event arguments, status and logon ID
 * into this action and the model. Process then opens a writeable StreamContext, gives it to the
 * model and calls base.Process; any exception rolls the context back, and the context is closed in
 * every case. Each handler sends the view's entity to the model and copies the result back only
 * when it passes its check, while the exceptions always reach the view. Render reads the view's
 * values and then writes the output.
 */
using System;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel {
	/// <summary>
	/// 10004: Table Name: ZNCOMPTM
	/// </summary>

	public class UID02142AUI: BaseAction {
		/// <summary>
		/// Tag that marks every trace line written by this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02142AC";
		private const string IXLELIN_EDITION = "MIN";

		/// <summary>
		/// Shared request arguments: OnRetrieve and OnUserDef fill them before calling the model,
		/// and values set by one call stay on this instance for the next.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();

		private UID02142AM _UID02142AM = new UID02142AM();
		private WebLookup objWebLookup = new WebLookup();
		private WebOption objWebOption = new WebOption();
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		private ZZCaptions _Captions = new ZZCaptions();

		private UID02142AV _UID02142AV = new UID02142AV();

		public UID02142AUI() {
		}

		/// <summary>
		/// The defined code selects how the lookup data or key is prepared before retrieval; any
		/// other code, such as "NEXT" from OnDelete, goes to the model with the view's entity
		/// unchanged.
		/// </summary>
		public override void OnRetrieve(string cDefined_Code) {
			_XEventArgs.UDEF_CODE = cDefined_Code;

			UID02142AE objMyEntity = _UID02142AV.Entity;

			// Three lookup cases: an empty option searches COMP_CODE, "ZZLOOKUP_ANY_COLUMN"
			// searches a list of columns, and any other option is used as the column name; each
			// case saves lookup and column in the panel state so ACTIVETAB can restore them.
			if (cDefined_Code == "LOOKUP") {
				if (_UID02142AV.ZZWebOption != "") {
					if (_UID02142AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN") {
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02142AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02142AV.ZZWebOption;

						_UID02142AV.ZZPanels["UID02142A", "lookup"] = _UID02142AV.ZZLookup;
						_UID02142AV.ZZPanels["UID02142A", "column"] = _UID02142AV.ZZWebOption;

					} else {
						// Builds a leading-semicolon list of eleven columns, for example
						// ";ZNCOMPTM.COMP_CODE;ZNCOMPTM.ABBR_NAME;..." up to COMP_ADR08.
						String cLOOKUP_COLUMN_NAME = "";

						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_CODE";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.ABBR_NAME";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_NAME01";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR01";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR02";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR03";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR04";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR05";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR06";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR07";
						cLOOKUP_COLUMN_NAME += ";" + "ZNCOMPTM.COMP_ADR08";

						_XEventArgs.Data["LOOKUP_DATA"] = _UID02142AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLOOKUP_COLUMN_NAME;

						_UID02142AV.ZZPanels["UID02142A", "lookup"] = _UID02142AV.ZZLookup;
						// The marker is stored rather than the expanded list, so a restored lookup
						// comes back into this branch.
						_UID02142AV.ZZPanels["UID02142A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				} else {
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02142AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "COMP_CODE";

					_UID02142AV.ZZPanels["UID02142A", "lookup"] = _UID02142AV.ZZLookup;
					// Stores the empty option, not "COMP_CODE", so a restore from ACTIVETAB comes
					// back into the empty-option case.
					_UID02142AV.ZZPanels["UID02142A", "column"] = _UID02142AV.ZZWebOption;
				}
			} else if (cDefined_Code == "PICKUP") {

				// PICKUP reads the event options as pairs split on '|', with each name split from
				// its value on '=' and DecodeBase64 set, and takes only COMP_CODE from them.
				Spliter spl = new Spliter(_UID02142AV.ZZEventOpts);

				spl.Separator = '|';
				spl.Separatorb = '=';
				spl.DecodeBase64 = true;

				spl.Split();

				objMyEntity.COMP_CODE = spl[ "COMP_CODE" ];
			} else if (cDefined_Code == "ACTIVETAB") {
				// ACTIVETAB restores what an earlier LOOKUP or panel switch saved: lookup text,
				// column, stage, view status and the key under "XCOMP_CODE".
				_UID02142AV.ZZLookup = _UID02142AV.ZZPanels["UID02142A", "lookup"];
				_UID02142AV.ZZWebOption = _UID02142AV.ZZPanels["UID02142A", "column"];
				_UID02142AV.ZZEventStage = _UID02142AV.ZZPanels["UID02142A", "stage"];

				oWebWxfPanel.VIEW_STATUS = _UID02142AV.ZZPanels.getVContexts("UID02142A", "view_status");
				objMyEntity.COMP_CODE = _UID02142AV.ZZPanels["UID02142A", "XCOMP_CODE"];
			}

			ZZTrace.Debug( ZFILE_NAME, "...123456...DATA_STATUS_CODE1 " );

			UID02142AE thisEntity = _UID02142AM.Retrieves(_XEventArgs, objMyEntity );

			ZZTrace.Debug( ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + thisEntity.DATA_STATUS_CODE );

			foreach ( LogisticException objEx in thisEntity.Exceptions ) {
				ZZTrace.Debug( ZFILE_NAME, "...123456...Exceptions " + objEx.Name + " - " + objEx.Logistic + " - " + objEx.Refx );
			}

			ZZTrace.Debug( ZFILE_NAME, "...123456...Count " + thisEntity.Exceptions.Count );
			ZZTrace.Debug( ZFILE_NAME, thisEntity.COMP_CODE );

			// The view takes the retrieved entity and the event status and stage only when the
			// model marks it "Verified"; otherwise the view keeps its previous entity.
			if (cDefined_Code == "LOOKUP") {
				if (thisEntity.DATA_STATUS_CODE == "Verified") {
					_UID02142AV.Entity = thisEntity;
					_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
					_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;
				}
			} else {
				if (thisEntity.DATA_STATUS_CODE == "Verified") {
					_UID02142AV.Entity = thisEntity;
					_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
					_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;
				}
			}

			// Exceptions are passed on whether or not the retrieve was accepted, so the view can
			// show them.
			_UID02142AV.Exceptions = thisEntity.Exceptions;
		}

		/// <summary>
		/// Commits and updates the view only when the model returns no exceptions.
		/// </summary>
		public override void OnDefault() {
			UID02142AE thisEntity = _UID02142AM.Default(_UID02142AV.Entity);

			if (thisEntity.Exceptions.Count == 0) {
				Trans.Commit();

				_UID02142AV.Entity = thisEntity;
				_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
				_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;
			}

			_UID02142AV.Exceptions = thisEntity.Exceptions;
		}

		/// <summary>
		/// Same pattern as OnDefault, with tracing of the status and each exception.
		/// </summary>
		public override void OnUpdate() {
			UID02142AE thisEntity = _UID02142AM.Update(_UID02142AV.Entity);

			ZZTrace.Debug( ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + thisEntity.DATA_STATUS_CODE );

			foreach ( LogisticException objEx in thisEntity.Exceptions ) {
				ZZTrace.Debug( ZFILE_NAME, "...123456...Exceptions " + objEx.Name + " - " + objEx.Logistic + " - " + objEx.Refx );
			}

			ZZTrace.Debug( ZFILE_NAME, "...123456...Count " + thisEntity.Exceptions.Count );

			if (thisEntity.Exceptions.Count == 0) {
				Trans.Commit();

				_UID02142AV.Entity = thisEntity;
				_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
				_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;
			}

			_UID02142AV.Exceptions = thisEntity.Exceptions;
		}

		/// <summary>
		/// Same pattern as OnUpdate, applied to inserting the entity.
		/// </summary>
		public override void OnAddNew() {
			UID02142AE thisEntity = _UID02142AM.AddNew(_UID02142AV.Entity);

			ZZTrace.Debug( ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + thisEntity.DATA_STATUS_CODE );

			foreach ( LogisticException objEx in thisEntity.Exceptions ) {
				ZZTrace.Debug( ZFILE_NAME, "...123456...Exceptions " + objEx.Name + " - " + objEx.Logistic + " - " + objEx.Refx );
			}

			ZZTrace.Debug( ZFILE_NAME, "...123456...Count " + thisEntity.Exceptions.Count );

			if (thisEntity.Exceptions.Count == 0) {
				Trans.Commit();

				_UID02142AV.Entity = thisEntity;
				_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
				_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;
			}

			_UID02142AV.Exceptions = thisEntity.Exceptions;
		}

		/// <summary>
		/// After a committed delete, OnRetrieve("NEXT") reloads the view; the delete's exceptions
		/// then replace any set by that retrieve.
		/// </summary>
		public override void OnDelete() {
			UID02142AE thisEntity = _UID02142AM.Delete(_UID02142AV.Entity);

			if (thisEntity.Exceptions.Count == 0) {
				Trans.Commit();

				OnRetrieve("NEXT");
				_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
				_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;
			}

			_UID02142AV.Exceptions = thisEntity.Exceptions;
		}

		/// <summary>
		/// Passes the action, the defined code, the current view status and sender "UID02142A" to
		/// the model; nothing is committed here.
		/// </summary>
		public override void OnUserDef(String cAction_Code, string cDefined_Code) {
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			_XEventArgs.STATUS_CODE = _UID02142AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02142A";

			UID02142AE thisEntity = _UID02142AM.UserDefine(_XEventArgs, _UID02142AV.Entity);

			if (thisEntity.Exceptions.Count == 0) {
				_UID02142AV.Entity = thisEntity;
				_UID02142AV.ZZVIEW_STATUS_CODE = _UID02142AV.ZZEventStatus;
				_UID02142AV.ZZVIEW_STAGEU_CODE = _UID02142AV.ZZEventStage;

				ZZTrace.Debug( ZFILE_NAME, cAction_Code + "," + cDefined_Code );
			}

			_UID02142AV.Exceptions = thisEntity.Exceptions;
		}

		public override void Process() {

			// Order matters: the context and live block must reach the model, and the model must
			// be initialised, before base.Process runs, because the handlers use both Trans and
			// the model.
			try {
				Trans = new StreamContext(DbName);
				Trans.Writeable = true;

				_UID02142AM.Trans = Trans;
				_UID02142AM.ZZLiveBlock = _UID02142AV.ZZLiveBlock;
				_UID02142AM.Initialize();

				base.Process();

				ZZTrace.Debug( ZFILE_NAME, "Process" );

			} catch (LogisticException Ex) {
				// Business exceptions are added to the view's list so they are shown; other
				// exceptions are only traced.
				_UID02142AV.Exceptions.Add(Ex);

				ZZTrace.Error( ZFILE_NAME, Ex );

				try {
					// A failure during rollback is traced, so the original error still ends here.
					Trans.RollBack();
				} catch (Exception err) {
					ZZTrace.Error( ZFILE_NAME, err );
				}

			} catch (Exception Ex) {
				ZZTrace.Error( ZFILE_NAME, Ex );

				try {
					Trans.RollBack();
				} catch (Exception) {
				}

			} finally {
				// Runs on success and on failure, so the context is always closed.
				Trans.Close();

				ZZTrace.Debug( ZFILE_NAME, "Finally" );
			}

		}//Process

		public override void OnInit(System.Web.HttpContext objHttpContext) {
			// The view must be initialised from the request before any of its values are read
			// below.
			_UID02142AV.OnInit( objHttpContext );

			DbName = _UID02142AV.DbName;
			DbName = _UID02142AV.DbName;
			ZZEventArgs = _UID02142AV.ZZEventArgs;
			ZZVIEW_STATUS_CODE = _UID02142AV.ZZVIEW_STATUS_CODE;
			_UID02142AM.ZZLOGON_ID = _UID02142AV.ZZLOGON_ID;

			_UID02142AV.setValue();
		}

		public override void Render(System.Web.UI.HtmlTextWriter objTextWriter) {
			// Loads the values into the view before it renders.
			_UID02142AV.getValue();
			_UID02142AV.Render(objTextWriter);
		}
	}
}
