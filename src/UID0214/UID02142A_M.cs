/*
 * Maintains ZNCOMPTM records keyed by COMP_CODE, passing data in and out through UID02142AE
 * entities. Initialize gives the base ZZLiveBlock, Trans and ZZLOGON_ID to helper objects for
 * defaults, data and document permissions, settings and conversion, which the other methods then
 * use. Search fills a Wxf list from the QID02142A statement, and Retrieves loads one record for
 * navigation or lookup. AddNew, Update and Delete write through Trans after a document permission
 * check. Business problems are added as LogisticException items to the entity's Exceptions,
 * usually followed by an early return, so callers must inspect that list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Each public operation takes a UID02142AE instance and returns that same instance, filling
    /// either its fields or its Exceptions list, so one object carries both the input and the
    /// result.
    /// </summary>
    public class UID02142AM : BLogic
    {
        /// <summary>
        /// Prefix passed to ZZTrace.Debug so that trace lines written by Retrieves can be told
        /// apart from others.
        /// </summary>
        private const string ZFILE_NAME = "UID02142AM";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Reassigned on each Update and Delete call to hold that call's criteria; no other member
        /// reads it.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// Shared by Retrieves, Update and Delete, and each of them first replaces it with a fresh
        /// condition from its own CriteriaRetrieve. Filters from one call therefore never carry
        /// into the next, as long as that order is kept.
        /// </summary>
        private Condition objCondition;

        /// <summary>
        /// Supplies the per-field values used by Default; its UID_CODE is set in the constructor
        /// and its connection fields in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Row-level permission helper bound to ZNCOMPTM. It narrows queries through
        /// AccessCondition, UpdateCondition and DeleteCondition, and it supplies the security codes
        /// stamped on new rows.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Screen-level permission helper, checked at the start of Search and Retrieves with the
        /// ACCESS right and of AddNew, Update and Delete with their own rights.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Read by Retrieves for the ZZOrderByAsc setting, which sets the sort direction used by
        /// every navigation case.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the stored audit dates into strings for the entity.
        /// </summary>
        private XConvert _Convert = new XConvert();

        public UID02142AM()
        {
            // Set at construction, so objDefault already carries the screen code before Initialize
            // adds the connection fields.
            objDefault.UID_CODE = "UID02142A";
        }

        /// <summary>
        /// The other methods depend on the helpers wired here, so call this after the base
        /// ZZLiveBlock, Trans and ZZLOGON_ID are set and before any operation.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = base.ZZLiveBlock;
            objDefault.Trans = this.Trans;
            objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = this.Trans;
            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = this.Trans;
            _DataPermission.TABLE_NAME = "ZNCOMPTM";
            _DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            // Runs only after TABLE_NAME and ZZLOGON_ID are assigned on the lines above; moving it
            // earlier would load the rights with those fields unset.
            _DataPermission.DataAccessRight();
            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = this.Trans;
            _Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            _Setting.Trans = this.Trans;
        }

        /// <summary>
        /// 檢查傳入/入參數
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE Verify(UID02142AE _Entity)
        {
			// Trims the key first, so a code made only of spaces becomes empty and is reported as
			// missing below. Later steps store and search on the trimmed value.
			_Entity.COMP_CODE = _Entity.COMP_CODE.Trim();
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                // Problems are added rather than returned at once, so one call can report both
                // COMP_CODE and ABBR_NAME.
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
            }
            // ABBR_NAME is checked as given, without trimming.
            if (Util.IsNullOrEmpty(_Entity.ABBR_NAME))
            {
                _Entity.Exceptions.Add(new LogisticException("ABBR_NAME", "DataMiss", ""));
            }
            return _Entity;
        }
        /// <summary>
        /// Returns a new list in the same order. Its items are the same objects passed in, which
        /// the single-entity Verify changes in place (trimmed key, added exceptions).
        /// </summary>
        public List<UID02142AE> Verify(List<UID02142AE> _Entitys)
        {
            List<UID02142AE> _Rtn_Entitys = new List<UID02142AE>();
            foreach (UID02142AE _Entity in _Entitys)
            {
                _Rtn_Entitys.Add(this.Verify(_Entity));
            }
            return _Rtn_Entitys;
        }

        /// <summary>
        /// 帶入預設值
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE Default(UID02142AE _Entity)
        {
            // Each field is sent to objDefault.getDefault with its own name and current value, and
            // the result replaces it. Only these eleven fields are handled.
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.ABBR_NAME = objDefault.getDefault("ABBR_NAME", _Entity.ABBR_NAME);
            _Entity.COMP_NAME01 = objDefault.getDefault("COMP_NAME01", _Entity.COMP_NAME01);
            _Entity.COMP_ADR01 = objDefault.getDefault("COMP_ADR01", _Entity.COMP_ADR01);
            _Entity.COMP_ADR02 = objDefault.getDefault("COMP_ADR02", _Entity.COMP_ADR02);
            _Entity.COMP_ADR03 = objDefault.getDefault("COMP_ADR03", _Entity.COMP_ADR03);
            _Entity.COMP_ADR04 = objDefault.getDefault("COMP_ADR04", _Entity.COMP_ADR04);
            _Entity.COMP_ADR05 = objDefault.getDefault("COMP_ADR05", _Entity.COMP_ADR05);
            _Entity.COMP_ADR06 = objDefault.getDefault("COMP_ADR06", _Entity.COMP_ADR06);
            _Entity.COMP_ADR07 = objDefault.getDefault("COMP_ADR07", _Entity.COMP_ADR07);
            _Entity.COMP_ADR08 = objDefault.getDefault("COMP_ADR08", _Entity.COMP_ADR08);
            return _Entity;
        }
        /// <summary>
        /// Same pattern as the list Verify: a new list holding the same entities, each passed
        /// through the single-entity Default in order.
        /// </summary>
        public List<UID02142AE> Default(List<UID02142AE> _Entitys)
        {
            List<UID02142AE> _Rtn_Entitys = new List<UID02142AE>();
            foreach (UID02142AE _Entity in _Entitys)
            {
                _Rtn_Entitys.Add(this.Default(_Entity));
            }
            return _Rtn_Entitys;
        }

        /// <summary>
        /// 搜尋資料清單
        /// </summary>
        /// <param name="objEventArgs">命令交換物件參數</param>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE Search(XEventArgs objEventArgs, UID02142AE _Entity)
        {
            // Without the ACCESS right, the entity comes back with NotAccessRight and no Wxf.
            if (!_DocsPermission.AccessRight("UID02142A", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02142A", "NotAccessRight", ""));
                return _Entity;
            }

            ZZSQLStatement _SQLStatement = new ZZSQLStatement();
            _SQLStatement.Trans = this.Trans;
            _SQLStatement.UID_CODE = "UID02142A";
            _SQLStatement.ZZLiveBlock = base.ZZLiveBlock;
            // Asks the statement for one row more than the caller's Top.
            _SQLStatement.Restrict = objEventArgs.Top + 1;
            // ZZSQLStatement processes QID02142A for this screen. The resulting ZZQLite provides
            // both the SQL text and the AttributeMappings used to declare and fill the columns
            // below.
            _SQLStatement.Process("QID02142A");
            ZZQLite objZZQLite = _SQLStatement.oZZQLite;
            // Three caller-supplied pairs from Data (T1/V1, T2/V2, T3/V3) become where clauses,
            // and Make then assembles the final SQLStatement from them.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objZZQLite.Make();

            QueryRows oQueryRows = new QueryRows(this.Trans);
            oQueryRows.CommandText = objZZQLite.SQLStatement;
            oQueryRows.Top = 10;
            oQueryRows.Open();

            // Wxf columns are declared once from AttributeMappings, between XDeclareStart and
            // XDeclareFinal, before any row is added.
            Wxf _Wxf = new Wxf();
            _Wxf.XDeclareStart();
            foreach (AttributeMapping _AttributeMapping in objZZQLite.AttributeMappings)
            {
                _Wxf.XDeclare(_AttributeMapping);
            }
            _Wxf.XDeclareFinal();
            ZZCOLUMN _ZZCOLUMN = new ZZCOLUMN();
            _ZZCOLUMN.Trans = this.Trans;
            String PK_DATA;
            while (!oQueryRows.EOF)
            {
                // PK_DATA is reset for each row, so key text from one row never joins the next.
                PK_DATA = "";
                _Wxf.AddNew();

                // Column i of the result row is read for the i-th mapping, so the query's column
                // order must match the order of AttributeMappings.
                int i = 0;
                foreach (AttributeMapping _AttributeMapping in objZZQLite.AttributeMappings)
                {
                    Object _Value = oQueryRows[i];
                    _Wxf[_AttributeMapping.Name] = _Value;
                    // Looks up the mapped table column so that PK_COLUMN_BIT tells whether it
                    // belongs to the primary key.
                    _ZZCOLUMN.getDefault(_AttributeMapping.TableName, _AttributeMapping.ColumnName);
                    if (_ZZCOLUMN.PK_COLUMN_BIT)
                    {
                        if (PK_DATA != "")
                        {
                            PK_DATA += "|";
                        }
                        // Key parts are encoded and then joined with "|". For key columns A and B
                        // with values 1 and 2, the result is Base64Encoder("A=1") + "|" +
                        // Base64Encoder("B=2"). A row with no key columns keeps an empty PK_DATA.
                        PK_DATA += ZZGeneral.Base64Encoder(_AttributeMapping.ColumnName + "=" + _Value);
                    }
                    i++;
                }
                _Wxf.PK_DATA = PK_DATA;

                // AddNew, the field assignments and Update run as a set for each row before the
                // cursor moves on.
                _Wxf.Update();
                oQueryRows.MoveNext();
            }
            oQueryRows.Close();
            // The filled Wxf is returned on the same entity.
            _Entity.Wxf = _Wxf;
            return _Entity;
        }

        /// <summary>
        /// 取回一筆或多筆符合條件的資料
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE Retrieves(XEventArgs objEventArgs, UID02142AE _Entity)
        {
            // Same ACCESS check as Search: without the right, NotAccessRight is returned and
            // nothing is loaded.
            if (!_DocsPermission.AccessRight("UID02142A", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02142A", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02142AE> oEntitys = new List<UID02142AE>();
            // Top caps the number of rows fetched, but only the first returned row is copied
            // below, so the sort order chosen in the switch decides the result.
            CriteriaRetrieve oCriteriaRetrieve = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
            oCriteriaRetrieve.Top = objEventArgs.Top;
            objCondition = oCriteriaRetrieve.NewCondition();
            // OrderByAsc decides both the comparison and the sort direction in every navigation
            // case below.
            Boolean OrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST sorts in the configured direction and LAST in the opposite one, so the
                // first returned row is the start or the end of the list.
                case "FIRST":
                    oCriteriaRetrieve.OrderBy("COMP_CODE", OrderByAsc);
                    break;
                case "LAST":
                    oCriteriaRetrieve.OrderBy("COMP_CODE", !OrderByAsc);
                    break;
                // NEXT starts from P_DATA when it is set, and otherwise from the current
                // COMP_CODE. Example: codes A01, A02, A03, ascending, A02 current; the filter is
                // greater than A02, sorted ascending, so A03 comes first. In descending mode the
                // comparison flips, so the next row in that order is still first.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (OrderByAsc)
                        {
                            objCondition.GreaterThan("COMP_CODE", _Entity.COMP_CODE);
                        }
                        else
                        {
                            objCondition.LessThan("COMP_CODE", _Entity.COMP_CODE);
                        }
                    }
                    else
                    {
                        if (OrderByAsc)
                        {
                            objCondition.GreaterThan("COMP_CODE", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("COMP_CODE", _Entity.P_DATA);
                        }
                    }
                    oCriteriaRetrieve.OrderBy("COMP_CODE", OrderByAsc);
                    break;
                // PREV filters the other way and sorts opposite to the configured direction, so
                // the nearest earlier row comes first. With A01, A02, A03 ascending and A02
                // current, it keeps codes below A02 sorted descending, giving A01.
                case "PREV":
                    if (OrderByAsc)
                    {
                        objCondition.LessThan("COMP_CODE", _Entity.COMP_CODE);
                    }
                    else
                    {
                        objCondition.GreaterThan("COMP_CODE", _Entity.COMP_CODE);
                    }
                    oCriteriaRetrieve.OrderBy("COMP_CODE", !OrderByAsc);
                    break;
                // CANCEL adds no key filter, so it loads the first row in the configured order.
                case "CANCEL":
                    oCriteriaRetrieve.OrderBy("COMP_CODE", OrderByAsc);
                    break;
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    // LOOKUP_COLUMN_NAME may name several columns separated by ";", and each is
                    // matched against the same LOOKUP_DATA.
                    String LookUpColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String LookUpData = objEventArgs.Data["LOOKUP_DATA"];

                    LookUpColumnName = LookUpColumnName + ";";
                    String[] LookUpArray = LookUpColumnName.Split(new char[] { ';' });

                    for (int i = 0; i < LookUpArray.Length; i++)
                    {
                        String LookUpColumn = LookUpArray[i];
                        // When Data holds more than one entry, each column gets its own child
                        // condition from objCondition. Otherwise the expressions are added to
                        // objCondition itself.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objCondition1 = objCondition.NewCondition();
                            objCondition1.Expression(LookUpColumn, LookUpData);
                        }
                        else
                        {
                            objCondition.Expression(LookUpColumn, LookUpData);
                        }
                    }

                    oCriteriaRetrieve.OrderBy("COMP_CODE", OrderByAsc);
                    break;
                // Other codes, ACTIVETAB among them, match the exact COMP_CODE when one is given.
                // An empty code adds no key filter.
                default:
                    if (_Entity.COMP_CODE != "")
                    {
                        objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
                    }
                    oCriteriaRetrieve.OrderBy("COMP_CODE", OrderByAsc);
                    break;
            }
            // Data access rules are added to the same condition after the case filters, so every
            // case is narrowed by the user's row-level rights.
            this._DataPermission.AccessCondition(objCondition);
            List<ZNCOMPTMEntity> oZNCOMPTMEntitys = this.Trans.RetrieveEntitys<ZNCOMPTMEntity>(oCriteriaRetrieve);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + oZNCOMPTMEntitys.Count);
            // An empty result gives DataEOF for NEXT, DataBOF for PREV and DataBlank for FIRST or
            // LAST. For LOOKUP and ACTIVETAB, an empty result returns the entity untouched and
            // without an exception.
            if (oZNCOMPTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (oZNCOMPTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (oZNCOMPTMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (oZNCOMPTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else if (oZNCOMPTMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else
            {
                if (oZNCOMPTMEntitys.Count == 0)
                {
                    // With nothing found, CANCEL still marks the entity Verified without changing
                    // its fields. Any other remaining code returns it unchanged.
                    if (objEventArgs.UDEF_CODE == "CANCEL")
                    {
                        _Entity.DATA_STATUS_CODE = "Verified";
                    }
                }
                else
                {
                    // Only the first row is copied into the entity.
                    ZNCOMPTMEntity oZNCOMPTMEntity = oZNCOMPTMEntitys[0];
                    ZZTrace.IXLELIN_DEBUG_LOG = true;

                    _Entity.COMP_CODE = oZNCOMPTMEntity.COMP_CODE;
                    _Entity.ABBR_NAME = oZNCOMPTMEntity.ABBR_NAME;
                    _Entity.COMP_NAME01 = oZNCOMPTMEntity.COMP_NAME01;
                    _Entity.COMP_ADR01 = oZNCOMPTMEntity.COMP_ADR01;
                    _Entity.COMP_ADR02 = oZNCOMPTMEntity.COMP_ADR02;
                    _Entity.COMP_ADR03 = oZNCOMPTMEntity.COMP_ADR03;
                    _Entity.COMP_ADR04 = oZNCOMPTMEntity.COMP_ADR04;
                    _Entity.COMP_ADR05 = oZNCOMPTMEntity.COMP_ADR05;
                    _Entity.COMP_ADR06 = oZNCOMPTMEntity.COMP_ADR06;
                    _Entity.COMP_ADR07 = oZNCOMPTMEntity.COMP_ADR07;
                    _Entity.COMP_ADR08 = oZNCOMPTMEntity.COMP_ADR08;

                    // Audit dates are converted to strings by _Convert, while the users and the
                    // six security codes are copied as they are.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(oZNCOMPTMEntity.ZADD_DATE);
                    _Entity.UZADD_USER = oZNCOMPTMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oZNCOMPTMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = oZNCOMPTMEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = oZNCOMPTMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = oZNCOMPTMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = oZNCOMPTMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = oZNCOMPTMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = oZNCOMPTMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = oZNCOMPTMEntity.ZSECURITY_CODE6;
                    // The status becomes Verified only on this path, where a row was copied, and
                    // in the CANCEL case above.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            return _Entity;
        }

        /// <summary>
        /// 新增一筆資料
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE AddNew(UID02142AE _Entity)
        {
            // Requires the ADDNEW right; without it, NotAddnewRight is returned and nothing is
            // written.
            if (!_DocsPermission.AccessRight("UID02142A", this.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02142A", "NotAddnewRight", ""));
                return _Entity;
            }

            // ATVT_CODE records the operation before Verify runs.
            _Entity.ATVT_CODE = "ADDNEW";
            // Verify trims COMP_CODE, so both the duplicate check and the saved row use the
            // trimmed key.
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            ZNCOMPTMEntity oZNCOMPTMEntity = new ZNCOMPTMEntity();
            ZZHDKeyLib _ZZHDKeyLib = new ZZHDKeyLib();
            _ZZHDKeyLib.Trans = this.Trans;

            oZNCOMPTMEntity.COMP_CODE = _Entity.COMP_CODE;
            // The new entity, with only its key set, is used as a probe. If RetrieveEntity marks
            // it Verified, a row with this COMP_CODE already exists, and DataExist is returned
            // with the code.
            this.Trans.RetrieveEntity(oZNCOMPTMEntity);
            if (oZNCOMPTMEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataExist", _Entity.COMP_CODE));
                return _Entity;
            }

            oZNCOMPTMEntity.ZADD_DATE = DateTime.Now;
            oZNCOMPTMEntity.ZADD_USER = this.ZZLOGON_ID;

            // Rights are reloaded for ZNCOMPTM just before the security codes and SECURITY_RIGHT
            // are read from ACCESS_AUTH and stamped on the new row.
            _DataPermission.TABLE_NAME = "ZNCOMPTM";
            _DataPermission.DataAccessRight();
            oZNCOMPTMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            oZNCOMPTMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            oZNCOMPTMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            oZNCOMPTMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            oZNCOMPTMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            oZNCOMPTMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            oZNCOMPTMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            // The entity receives the add stamp and security codes from the new row before the
            // save. The change date and user are copied from whatever the new entity holds.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(oZNCOMPTMEntity.ZADD_DATE);
            _Entity.UZADD_USER = oZNCOMPTMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oZNCOMPTMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = oZNCOMPTMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = oZNCOMPTMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = oZNCOMPTMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = oZNCOMPTMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = oZNCOMPTMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = oZNCOMPTMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = oZNCOMPTMEntity.ZSECURITY_CODE6;

            oZNCOMPTMEntity.COMP_CODE = _Entity.COMP_CODE;
            oZNCOMPTMEntity.ABBR_NAME = _Entity.ABBR_NAME;
            oZNCOMPTMEntity.COMP_NAME01 = _Entity.COMP_NAME01;
            oZNCOMPTMEntity.COMP_ADR01 = _Entity.COMP_ADR01;
            oZNCOMPTMEntity.COMP_ADR02 = _Entity.COMP_ADR02;
            oZNCOMPTMEntity.COMP_ADR03 = _Entity.COMP_ADR03;
            oZNCOMPTMEntity.COMP_ADR04 = _Entity.COMP_ADR04;
            oZNCOMPTMEntity.COMP_ADR05 = _Entity.COMP_ADR05;
            oZNCOMPTMEntity.COMP_ADR06 = _Entity.COMP_ADR06;
            oZNCOMPTMEntity.COMP_ADR07 = _Entity.COMP_ADR07;
            oZNCOMPTMEntity.COMP_ADR08 = _Entity.COMP_ADR08;

            // The entity is marked Verified only after SaveChanges returns.
            this.Trans.SaveChanges(oZNCOMPTMEntity);
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }
        
        /// <summary>
        /// 修改一筆資料
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE Update(UID02142AE _Entity)
        {
            // Requires the UPDATE right; without it, NotUpdateRight is returned.
            if (!_DocsPermission.AccessRight("UID02142A", this.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02142A", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";
            // An empty key is flagged here before Verify runs. Verify adds its own findings to the
            // same list, so a single return reports them together.
            if (_Entity.COMP_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
            // UpdateCondition narrows the lookup to rows this user may change, so a row outside
            // those limits shows up as DataNotFd rather than as a permission error.
            this._DataPermission.UpdateCondition(objCondition);
            EntityObject oEntityObject = this.Trans.RetrieveEntity(objRetrieveEntity);
            if (oEntityObject != null)
            {
                ZNCOMPTMEntity oZNCOMPTMEntity = (ZNCOMPTMEntity)oEntityObject;
                // A null result and an unverified one both mean no matching row, and both give
                // DataNotFd.
                if (oZNCOMPTMEntity.Verified)
                {
                    // Only the change stamp is set here. The add date, add user and security codes
                    // keep their stored values and are echoed back after the save.
                    oZNCOMPTMEntity.ZCHG_DATE = DateTime.Now;
                    oZNCOMPTMEntity.ZCHG_USER = this.ZZLOGON_ID;

                    // COMP_CODE is written back with the value the row was found by, so an update
                    // never changes the key.
                    oZNCOMPTMEntity.COMP_CODE = _Entity.COMP_CODE;
                    oZNCOMPTMEntity.ABBR_NAME = _Entity.ABBR_NAME;
                    oZNCOMPTMEntity.COMP_NAME01 = _Entity.COMP_NAME01;
                    oZNCOMPTMEntity.COMP_ADR01 = _Entity.COMP_ADR01;
                    oZNCOMPTMEntity.COMP_ADR02 = _Entity.COMP_ADR02;
                    oZNCOMPTMEntity.COMP_ADR03 = _Entity.COMP_ADR03;
                    oZNCOMPTMEntity.COMP_ADR04 = _Entity.COMP_ADR04;
                    oZNCOMPTMEntity.COMP_ADR05 = _Entity.COMP_ADR05;
                    oZNCOMPTMEntity.COMP_ADR06 = _Entity.COMP_ADR06;
                    oZNCOMPTMEntity.COMP_ADR07 = _Entity.COMP_ADR07;
                    oZNCOMPTMEntity.COMP_ADR08 = _Entity.COMP_ADR08;

                    this.Trans.SaveChanges(oZNCOMPTMEntity);
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(oZNCOMPTMEntity.ZADD_DATE);
                    _Entity.UZADD_USER = oZNCOMPTMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oZNCOMPTMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = oZNCOMPTMEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = oZNCOMPTMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = oZNCOMPTMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = oZNCOMPTMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = oZNCOMPTMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = oZNCOMPTMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = oZNCOMPTMEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// 刪除一筆資料
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE Delete(UID02142AE _Entity)
        {
            // Requires the DELETE right; without it, NotDeleteRight is returned.
            if (!_DocsPermission.AccessRight("UID02142A", this.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02142A", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";
            // Unlike Update, an empty key returns at once, and Verify is not run.
            if (_Entity.COMP_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
            // DeleteCondition limits the match to rows this user may delete; any other row is
            // reported as DataNotFd.
            this._DataPermission.DeleteCondition(objCondition);
            EntityObject oEntityObject = this.Trans.RetrieveEntity(objRetrieveEntity);
            if (oEntityObject != null)
            {
                if (oEntityObject.Verified)
                {
                    // On success, the entity comes back with no exception and no status change.
                    this.Trans.DeleteEntity(oEntityObject);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// 自行定義業務程式
        /// </summary>
        /// <param name="_Entity">資料邏輯實體物件參數</param>
        public UID02142AE UserDefine(XEventArgs cMethod, UID02142AE _Entity)
        {
            // Returns the entity unchanged; cMethod is not read.
            return _Entity;
        }
    }
}
