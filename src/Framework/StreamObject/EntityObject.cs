/*
 * Maps entity classes to table and column names by reflection and caches one map per Type.
 * getInstance scans public properties for AttributeMapping. Column qualifies a name as
 * TABLE.COLUMN only when the map knows it, and returns null otherwise.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dot.StreamObject {
	public class EntityObject {
		public bool Verified = false;
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute {
		public string TableName = "";
		public string ColumnName = "";
		public string Name = "";
	}

	public class EntityMap {
		/// <summary>
		/// This cache is static and shared by all requests, so every read and write goes through
		/// the lock in getInstance.
		/// </summary>
		private static Dictionary<Type, EntityMap> _Maps = new Dictionary<Type, EntityMap>();

		public Type EntityType;
		public string TABLE_NAME = "";
		public Dictionary<string, PropertyInfo> Columns = new Dictionary<string, PropertyInfo>();

		public static EntityMap getInstance(Type oType) {
			lock (_Maps) {
				if (!_Maps.ContainsKey(oType)) {
					EntityMap oMap = new EntityMap();
					oMap.EntityType = oType;
					foreach (PropertyInfo oProperty in oType.GetProperties()) {
						foreach (AttributeMapping oMapping in oProperty.GetCustomAttributes(typeof(AttributeMapping), true)) {
							// TABLE_NAME is overwritten for each mapped property, so the last one
							// read wins. A type with no mapped properties keeps "".
							oMap.TABLE_NAME = oMapping.TableName;
							oMap.Columns[oMapping.ColumnName] = oProperty;
						}
					}
					_Maps[oType] = oMap;
				}
				return _Maps[oType];
			}
		}

		public string Column(string cName) {
			// The table prefix is optional. Both "ZNCOMPTM.COMP_CODE" and "COMP_CODE" return
			// "ZNCOMPTM.COMP_CODE".
			if (cName.StartsWith(TABLE_NAME + ".")) cName = cName.Substring(TABLE_NAME.Length + 1);
			return Columns.ContainsKey(cName) ? TABLE_NAME + "." + cName : null;
		}

		public static string Column(string cTABLE_NAME, string cName) {
			// A dotted name overrides the table argument. The scan covers only types in
			// EntityMap's own assembly and returns the first EntityObject subclass whose table and
			// column both match.
			if (cName.Contains(".")) cTABLE_NAME = cName.Substring(0, cName.IndexOf('.'));
			foreach (Type oType in typeof(EntityMap).Assembly.GetTypes()) {
				if (oType.IsSubclassOf(typeof(EntityObject)) && getInstance(oType).TABLE_NAME == cTABLE_NAME && getInstance(oType).Column(cName) != null) {
					return getInstance(oType).Column(cName);
				}
			}
			return null;
		}
	}
}
