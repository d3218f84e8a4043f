/*
 * Holds one row of the ZNCOMPTM table as a mapped record. Each public property carries an
 * AttributeMapping that names its table and column. EntityMap.getInstance reads those attributes
 * by reflection to build the column-to-property map and the table name that criteria use when they
 * build SQL. The properties are plain get/set wrappers with no validation. Strings start as empty
 * rather than null, dates as DateTime.MinValue and the integer at zero, so a new, unfilled
 * instance reads as blank values.
 */
using System;

using Dot.StreamObject;

//10004: Table Name: ZNCOMPTM

namespace Ixlelin.Entity {
	/// <summary>
	/// Deriving from EntityObject is what lets the static EntityMap.Column(table, name) find this
	/// type when it scans the assembly for a table named ZNCOMPTM.
	/// </summary>
	public class ZNCOMPTMEntity : EntityObject {
		private System.String _COMP_CODE = "";
		/// <summary>
		/// EntityMap keys its column dictionary by this ColumnName string. Callers of OrderBy or
		/// Condition must therefore pass "COMP_CODE" with the same spelling and case, or the term
		/// is dropped.
		/// </summary>
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_CODE")]
		public System.String COMP_CODE {
			get { return _COMP_CODE; }
			set {
				_COMP_CODE = value;
			}
		}

		private System.String _ABBR_NAME = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ABBR_NAME")]
		public System.String ABBR_NAME {
			get { return _ABBR_NAME; }
			set {
				_ABBR_NAME = value;
			}
		}

		private System.String _COMP_NAME01 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_NAME01")]
		public System.String COMP_NAME01 {
			get { return _COMP_NAME01; }
			set {
				_COMP_NAME01 = value;
			}
		}

		/// <summary>
		/// The eight address columns COMP_ADR01 to COMP_ADR08 are mapped one by one. Each is a
		/// separate dictionary entry in EntityMap and a separate term if used in a Condition.
		/// </summary>
		private System.String _COMP_ADR01 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR01")]
		public System.String COMP_ADR01 {
			get { return _COMP_ADR01; }
			set {
				_COMP_ADR01 = value;
			}
		}

		private System.String _COMP_ADR02 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR02")]
		public System.String COMP_ADR02 {
			get { return _COMP_ADR02; }
			set {
				_COMP_ADR02 = value;
			}
		}

		private System.String _COMP_ADR03 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR03")]
		public System.String COMP_ADR03 {
			get { return _COMP_ADR03; }
			set {
				_COMP_ADR03 = value;
			}
		}

		private System.String _COMP_ADR04 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR04")]
		public System.String COMP_ADR04 {
			get { return _COMP_ADR04; }
			set {
				_COMP_ADR04 = value;
			}
		}

		private System.String _COMP_ADR05 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR05")]
		public System.String COMP_ADR05 {
			get { return _COMP_ADR05; }
			set {
				_COMP_ADR05 = value;
			}
		}

		private System.String _COMP_ADR06 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR06")]
		public System.String COMP_ADR06 {
			get { return _COMP_ADR06; }
			set {
				_COMP_ADR06 = value;
			}
		}

		private System.String _COMP_ADR07 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR07")]
		public System.String COMP_ADR07 {
			get { return _COMP_ADR07; }
			set {
				_COMP_ADR07 = value;
			}
		}

		private System.String _COMP_ADR08 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_ADR08")]
		public System.String COMP_ADR08 {
			get { return _COMP_ADR08; }
			set {
				_COMP_ADR08 = value;
			}
		}

		/// <summary>
		/// MinValue marks the date as unset. XConvert.ToDateTimeString turns exactly this value
		/// into an empty string rather than a printed date.
		/// </summary>
		private DateTime _ZADD_DATE = DateTime.MinValue;
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE {
			get { return _ZADD_DATE; }
			set {
				_ZADD_DATE = value;
			}
		}

		private System.String _ZADD_USER = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZADD_USER")]
		public System.String ZADD_USER {
			get { return _ZADD_USER; }
			set {
				_ZADD_USER = value;
			}
		}

		/// <summary>
		/// This uses the same unset convention as ZADD_DATE: MinValue until a value is assigned.
		/// </summary>
		private DateTime _ZCHG_DATE = DateTime.MinValue;
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE {
			get { return _ZCHG_DATE; }
			set {
				_ZCHG_DATE = value;
			}
		}

		private System.String _ZCHG_USER = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZCHG_USER")]
		public System.String ZCHG_USER {
			get { return _ZCHG_USER; }
			set {
				_ZCHG_USER = value;
			}
		}

		/// <summary>
		/// The six ZSECURITY_CODE columns are independent strings, each starting empty.
		/// </summary>
		private System.String _ZSECURITY_CODE1 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_CODE1")]
		public System.String ZSECURITY_CODE1 {
			get { return _ZSECURITY_CODE1; }
			set {
				_ZSECURITY_CODE1 = value;
			}
		}

		private System.String _ZSECURITY_CODE2 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_CODE2")]
		public System.String ZSECURITY_CODE2 {
			get { return _ZSECURITY_CODE2; }
			set {
				_ZSECURITY_CODE2 = value;
			}
		}

		private System.String _ZSECURITY_CODE3 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_CODE3")]
		public System.String ZSECURITY_CODE3 {
			get { return _ZSECURITY_CODE3; }
			set {
				_ZSECURITY_CODE3 = value;
			}
		}

		private System.String _ZSECURITY_CODE4 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_CODE4")]
		public System.String ZSECURITY_CODE4 {
			get { return _ZSECURITY_CODE4; }
			set {
				_ZSECURITY_CODE4 = value;
			}
		}

		private System.String _ZSECURITY_CODE5 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_CODE5")]
		public System.String ZSECURITY_CODE5 {
			get { return _ZSECURITY_CODE5; }
			set {
				_ZSECURITY_CODE5 = value;
			}
		}

		private System.String _ZSECURITY_CODE6 = "";
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_CODE6")]
		public System.String ZSECURITY_CODE6 {
			get { return _ZSECURITY_CODE6; }
			set {
				_ZSECURITY_CODE6 = value;
			}
		}

		/// <summary>
		/// This is the only integer column in the entity, and it defaults to zero.
		/// </summary>
		private int _ZSECURITY_RIGHT = 0;
		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT {
			get { return _ZSECURITY_RIGHT; }
			set {
				_ZSECURITY_RIGHT = value;
			}
		}
	}//ZNCOMPTMEntity
}
