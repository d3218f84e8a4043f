/*
 * Holds one company row from ZNCOMPTM: each mapped property carries an AttributeMapping to its
 * column, and the other properties carry state between the model and the action. DATA_STATUS_CODE
 * starts as "Unproven", and the action accepts a retrieved entity only when it reads "Verified".
 * The action commits add, update, delete, default and user-defined work only when Exceptions is
 * empty. PK_DATA encodes the key for passing around, and the security and audit fields start
 * empty, apart from USECURITY_RIGHT, which starts at 50.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

//10004: Table Name: ZNCOMPTM

namespace Ixlelin.UserPanel{
	public class UID02142AE : EntityObject {
		private string _COMP_CODE = "";
		/// <summary>
		/// The mapping attribute links each property to its column; every mapped field starts as an
		/// empty string, so a new entity has an empty key.
		/// </summary>
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_CODE")]
		public System.String COMP_CODE {
			get { return _COMP_CODE; }
			set {
				_COMP_CODE = value;
			}
		}

		private string _ABBR_NAME = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ABBR_NAME")]
		public System.String ABBR_NAME {
			get { return _ABBR_NAME; }
			set {
				_ABBR_NAME = value;
			}
		}

		private string _COMP_NAME01 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_NAME01")]
		public System.String COMP_NAME01 {
			get { return _COMP_NAME01; }
			set {
				_COMP_NAME01 = value;
			}
		}

		private string _COMP_ADR01 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR01")]
		public System.String COMP_ADR01 {
			get { return _COMP_ADR01; }
			set {
				_COMP_ADR01 = value;
			}
		}

		private string _COMP_ADR02 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR02")]
		public System.String COMP_ADR02 {
			get { return _COMP_ADR02; }
			set {
				_COMP_ADR02 = value;
			}
		}

		private string _COMP_ADR03 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR03")]
		public System.String COMP_ADR03 {
			get { return _COMP_ADR03; }
			set {
				_COMP_ADR03 = value;
			}
		}

		private string _COMP_ADR04 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR04")]
		public System.String COMP_ADR04 {
			get { return _COMP_ADR04; }
			set {
				_COMP_ADR04 = value;
			}
		}

		private string _COMP_ADR05 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR05")]
		public System.String COMP_ADR05 {
			get { return _COMP_ADR05; }
			set {
				_COMP_ADR05 = value;
			}
		}

		private string _COMP_ADR06 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR06")]
		public System.String COMP_ADR06 {
			get { return _COMP_ADR06; }
			set {
				_COMP_ADR06 = value;
			}
		}

		private string _COMP_ADR07 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR07")]
		public System.String COMP_ADR07 {
			get { return _COMP_ADR07; }
			set {
				_COMP_ADR07 = value;
			}
		}

		private string _COMP_ADR08 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR08")]
		public System.String COMP_ADR08 {
			get { return _COMP_ADR08; }
			set {
				_COMP_ADR08 = value;
			}
		}

		/// <summary>
		/// A public list that starts empty; callers add errors here and test Count == 0 to decide
		/// whether to commit.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

		private string _DATA_ATVT_CODE = "";
		/// <summary>
		/// Remains "Unproven" unless the model changes it, and then a retrieve is not taken into
		/// the view.
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";
		private string _ATVT_CODE = "";

		private string _P_DATA = "";

		/// <summary>
		/// Each entity creates its own Wxf instance, which a setter can replace.
		/// </summary>
		private Wxf _Wxf = new Wxf();

		public String DATA_STATUS_CODE {
			get { return _DATA_STATUS_CODE; }
			set {
				_DATA_STATUS_CODE = value;
			}
		}

		public String DATA_ATVT_CODE {
			get { return _DATA_ATVT_CODE; }
			set {
				_DATA_ATVT_CODE = value;
			}
		}

		public String ATVT_CODE {
			get { return _ATVT_CODE; }
			set {
				_ATVT_CODE = value;
			}
		}

		public String P_DATA {
			get { return _P_DATA; }
			set {
				_P_DATA = value;
			}
		}

		public Wxf Wxf {
			get { return _Wxf; }
			set {
				_Wxf = value;
			}
		}

		/// <summary>
		/// Built again on each read from the current key, as "COMP_CODE=" plus the value, and then
		/// Base64-encoded; for example, key "A1" gives the encoded form of "COMP_CODE=A1", and an
		/// empty key encodes "COMP_CODE=".
		/// </summary>
		public String PK_DATA {
			get {
				string pk_data = "COMP_CODE"
					 + "=" + COMP_CODE
					;

				return ZZGeneral.Base64Encoder(pk_data);
			}//get
		}//PK_DATA

		private String _USECURITY_CODE1 = "";
		private String _USECURITY_CODE2 = "";
		private String _USECURITY_CODE3 = "";
		private String _USECURITY_CODE4 = "";
		private String _USECURITY_CODE5 = "";
		private String _USECURITY_CODE6 = "";
		/// <summary>
		/// The only numeric security field; it starts at 50, while the six security codes start
		/// empty.
		/// </summary>
		private int _USECURITY_RIGHT = 50;

		/// <summary>
		/// Audit fields kept as plain strings with no format checks in this class.
		/// </summary>
		private String _UZADD_DATE = "";
		private String _UZADD_USER = "";
		private String _UZCHG_DATE = "";
		private String _UZCHG_USER = "";

		public String USECURITY_CODE1 {
			get { return _USECURITY_CODE1; }
			set {
				_USECURITY_CODE1 = value;
			}
		}//USECURITY_CODE1

		public String USECURITY_CODE2 {
			get { return _USECURITY_CODE2; }
			set {
				_USECURITY_CODE2 = value;
			}
		}//USECURITY_CODE2

		public String USECURITY_CODE3 {
			get { return _USECURITY_CODE3; }
			set {
				_USECURITY_CODE3 = value;
			}
		}//USECURITY_CODE3

		public String USECURITY_CODE4 {
			get { return _USECURITY_CODE4; }
			set {
				_USECURITY_CODE4 = value;
			}
		}//USECURITY_CODE4

		public String USECURITY_CODE5 {
			get { return _USECURITY_CODE5; }
			set {
				_USECURITY_CODE5 = value;
			}
		}//USECURITY_CODE5

		public String USECURITY_CODE6 {
			get { return _USECURITY_CODE6; }
			set {
				_USECURITY_CODE6 = value;
			}
		}//USECURITY_CODE6

		public int USECURITY_RIGHT {
			get { return _USECURITY_RIGHT; }
			set {
				_USECURITY_RIGHT = value;
			}
		}//USECURITY_RIGHT

		public String UZADD_DATE {
			get { return _UZADD_DATE; }
			set { _UZADD_DATE = value; }
		}

		public String UZADD_USER {
			get { return _UZADD_USER; }
			set { _UZADD_USER = value; }
		}

		public String UZCHG_DATE {
			get { return _UZCHG_DATE; }
			set { _UZCHG_DATE = value; }
		}

		public String UZCHG_USER {
			get { return _UZCHG_USER; }
			set { _UZCHG_USER = value; }
		}

	}//UID02142AE

}
