/*
 * Builds a WHERE clause and an ORDER BY list for one entity type. CriteriaRetrieve owns a root
 * Condition. Callers add comparison terms to it and nest child conditions through NewCondition.
 * ToSQL then walks the tree, ANDing each node's own terms and ORing its children. It numbers
 * parameters @p0, @p1 and so on in visit order while appending their values to a shared list.
 * Column names are resolved through EntityMap, and names it does not know are dropped without
 * error.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject {
	public class CriteriaRetrieve {
		public int Top = 0;
		internal EntityMap Map;
		internal Condition Root;
		internal List<string> Orders = new List<string>();

		public CriteriaRetrieve(Type oType) {
			Map = EntityMap.getInstance(oType);
			Root = new Condition(Map);
		}

		/// <summary>
		/// Returns the same root object on every call, unlike Condition.NewCondition, which creates
		/// and attaches a fresh child each time.
		/// </summary>
		public Condition NewCondition() {
			return Root;
		}

		public void OrderBy(string cColumn, bool bAsc) {
			string cName = Map.Column(cColumn);
			// For example, OrderBy("COMP_CODE", false) appends "ZNCOMPTM.COMP_CODE DESC", and an
			// unknown column adds nothing.
			if (cName != null) Orders.Add(cName + (bAsc ? " ASC" : " DESC"));
		}
	}

	public class Condition {
		private EntityMap _Map;
		private List<string> _Terms = new List<string>();
		private List<object> _Values = new List<object>();
		private List<Condition> _Conditions = new List<Condition>();

		internal Condition(EntityMap oMap) {
			_Map = oMap;
		}

		public void Equals(string cColumn, object oValue) {
			Add(cColumn, "{0} = {1}", oValue);
		}

		public void GreaterThan(string cColumn, object oValue) {
			Add(cColumn, "{0} > {1}", oValue);
		}

		public void LessThan(string cColumn, object oValue) {
			Add(cColumn, "{0} < {1}", oValue);
		}

		public void Expression(string cColumn, string cText) {
			Add(cColumn, "instr({0}, {1}) > 0", cText);
		}

		public Condition NewCondition() {
			Condition oCondition = new Condition(_Map);
			_Conditions.Add(oCondition);
			return oCondition;
		}

		private void Add(string cColumn, string cFormat, object oValue) {
			string cName = _Map.Column(cColumn);
			if (cName == null) return;
			// Passing "{0}" as the second argument leaves a placeholder for the parameter name.
			// For example, "{0} = {1}" becomes "ZNCOMPTM.COMP_CODE = {0}" here and
			// "ZNCOMPTM.COMP_CODE = @p0" in ToSQL.
			_Terms.Add(string.Format(cFormat, cName, "{0}"));
			_Values.Add(oValue);
		}

		internal string ToSQL(List<object> oArgs) {
			List<string> oAnd = new List<string>();
			for (int i = 0; i < _Terms.Count; i++) {
				// The parameter number is the shared list's current count, so numbering continues
				// across nested conditions. For example, two root terms A and B plus one child
				// term C give "(A = @p0 AND B = @p1 AND ((C = @p2)))".
				oAnd.Add(string.Format(_Terms[i], "@p" + oArgs.Count));
				oArgs.Add(_Values[i]);
			}
			List<string> oOr = new List<string>();
			foreach (Condition oCondition in _Conditions) {
				string cSQL = oCondition.ToSQL(oArgs);
				if (cSQL != "") oOr.Add(cSQL);
			}
			if (oOr.Count > 0) oAnd.Add("(" + string.Join(" OR ", oOr) + ")");
			// A node with no terms and no non-empty children returns "", and its parent skips it.
			return oAnd.Count == 0 ? "" : "(" + string.Join(" AND ", oAnd) + ")";
		}
	}
}
