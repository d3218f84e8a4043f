using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Mono.Data.Sqlite;
using Ixlelin.Framework.Util;

namespace Dot.StreamObject {
	public class StreamContext {
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		/// <summary>
		/// The connection string's |DataDirectory| token becomes the AppDomain DataDirectory, or
		/// the base directory, with exactly one trailing slash. The connection opens here, so every
		/// instance needs Close.
		/// </summary>
		public StreamContext(string cDbName) {
			string cDataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
			if (cDataDirectory == null) cDataDirectory = AppDomain.CurrentDomain.BaseDirectory;
			string cConnection = ConfigurationManager.ConnectionStrings[cDbName].ConnectionString;
			_Connection = new SqliteConnection(cConnection.Replace("|DataDirectory|", cDataDirectory.TrimEnd('/') + "/"));
			_Connection.Open();
		}

		/// <summary>
		/// Only true has an effect, and only when no transaction is open; assigning false leaves
		/// any transaction running.
		/// </summary>
		public bool Writeable {
			set {
				if (value && _Transaction == null) _Transaction = _Connection.BeginTransaction();
			}
		}

		/// <summary>
		/// Expects a transaction begun through Writeable; after committing it starts a new one so
		/// later writes stay transactional.
		/// </summary>
		public void Commit() {
			_Transaction.Commit();
			_Transaction = _Connection.BeginTransaction();
		}

		public void RollBack() {
			if (_Transaction != null) _Transaction.Rollback();
			// Cleared even when there was none, so later commands run outside a transaction until
			// Writeable is set again.
			_Transaction = null;
		}

		public void Close() {
			// Uncommitted work is discarded before the connection closes.
			RollBack();
			_Connection.Close();
		}

		internal SqliteCommand Command(string cSQL, IList<object> oArgs) {
			SqliteCommand oCommand = new SqliteCommand(cSQL, _Connection, _Transaction);
			for (int i = 0; i < oArgs.Count; i++) {
				oCommand.Parameters.AddWithValue("@p" + i, oArgs[i]);
			}
			return oCommand;
		}

		public List<VContexts> Select(string cSQL, params object[] oArgs) {
			List<VContexts> oRows = new List<VContexts>();
			using (SqliteDataReader oReader = Command(cSQL, oArgs).ExecuteReader()) {
				while (oReader.Read()) {
					VContexts oRow = new VContexts();
					for (int i = 0; i < oReader.FieldCount; i++) {
						// Every value becomes a string keyed by column name; a NULL column reads
						// back as an empty string.
						oRow.setValue(oReader.GetName(i), Convert.ToString(oReader.GetValue(i)));
					}
					oRows.Add(oRow);
				}
			}
			return oRows;
		}

		/// <summary>
		/// Opens a one-off context and closes it in the finally block, even when the query throws.
		/// </summary>
		public static List<VContexts> Query(string cDbName, string cSQL, params object[] oArgs) {
			StreamContext oTrans = new StreamContext(cDbName);
			try {
				return oTrans.Select(cSQL, oArgs);
			} finally {
				oTrans.Close();
			}
		}

		private List<string> Keys(EntityMap oMap) {
			List<string> oKeys = new List<string>();
			foreach (VContexts oRow in Select("PRAGMA table_info(" + oMap.TABLE_NAME + ")")) {
				if (oRow.getInteger("pk") > 0) oKeys.Add(oRow.getValue("name"));
			}
			return oKeys;
		}

		private string KeyWhere(EntityObject oEntity, EntityMap oMap, List<object> oArgs) {
			List<string> oTerms = new List<string>();
			foreach (string cKey in Keys(oMap)) {
				oTerms.Add(cKey + " = @p" + oArgs.Count);
				oArgs.Add(oMap.Columns[cKey].GetValue(oEntity, null));
			}
			return " WHERE " + string.Join(" AND ", oTerms);
		}

		private List<EntityObject> Retrieve(EntityMap oMap, string cWhere, List<object> oArgs, List<string> oOrders, int iTop) {
			List<EntityObject> oEntitys = new List<EntityObject>();
			// The column list follows Columns.Keys and the read loop follows Columns.Values; both
			// come from the same dictionary in the same order, so reader index i matches property
			// i.
			string cSQL = "SELECT " + string.Join(", ", oMap.Columns.Keys) + " FROM " + oMap.TABLE_NAME + cWhere;
			if (oOrders.Count > 0) cSQL += " ORDER BY " + string.Join(", ", oOrders);
			if (iTop > 0) cSQL += " LIMIT " + iTop;
			using (SqliteDataReader oReader = Command(cSQL, oArgs).ExecuteReader()) {
				while (oReader.Read()) {
					EntityObject oEntity = (EntityObject)Activator.CreateInstance(oMap.EntityType);
					int i = 0;
					foreach (PropertyInfo oProperty in oMap.Columns.Values) {
						// NULL columns leave the property at its default; other values are
						// converted to the property's type.
						if (!oReader.IsDBNull(i)) oProperty.SetValue(oEntity, Convert.ChangeType(oReader.GetValue(i), oProperty.PropertyType), null);
						i++;
					}
					oEntity.Verified = true;
					oEntitys.Add(oEntity);
				}
			}
			return oEntitys;
		}

		private List<EntityObject> Retrieve(CriteriaRetrieve oCriteria, int iTop) {
			List<object> oArgs = new List<object>();
			string cWhere = oCriteria.Root.ToSQL(oArgs);
			// An empty criteria tree means no WHERE clause at all.
			return Retrieve(oCriteria.Map, cWhere == "" ? "" : " WHERE " + cWhere, oArgs, oCriteria.Orders, iTop);
		}

		/// <summary>
		/// Looks the row up by key with LIMIT 1 and copies every mapped property onto the passed
		/// object. When no row is found, only Verified changes, to false.
		/// </summary>
		public EntityObject RetrieveEntity(EntityObject oEntity) {
			EntityMap oMap = EntityMap.getInstance(oEntity.GetType());
			List<object> oArgs = new List<object>();
			List<EntityObject> oEntitys = Retrieve(oMap, KeyWhere(oEntity, oMap, oArgs), oArgs, new List<string>(), 1);
			oEntity.Verified = oEntitys.Count > 0;
			if (oEntity.Verified) {
				foreach (PropertyInfo oProperty in oMap.Columns.Values) {
					oProperty.SetValue(oEntity, oProperty.GetValue(oEntitys[0], null), null);
				}
			}
			return oEntity;
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve oCriteria) {
			List<EntityObject> oEntitys = Retrieve(oCriteria, 1);
			return oEntitys.Count > 0 ? oEntitys[0] : null;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve oCriteria) where T : EntityObject {
			// Top comes from the criteria; 0 adds no LIMIT.
			return Retrieve(oCriteria, oCriteria.Top).ConvertAll(oEntity => (T)oEntity);
		}

		public void SaveChanges(EntityObject oEntity) {
			EntityMap oMap = EntityMap.getInstance(oEntity.GetType());
			List<object> oArgs = new List<object>();
			List<string> oNames = new List<string>();
			foreach (KeyValuePair<string, PropertyInfo> oColumn in oMap.Columns) {
				// One loop serves both statements. Verified gives "col = @pN" for UPDATE,
				// otherwise a bare "@pN" for VALUES. With 3 columns and key a: UPDATE T SET a =
				// @p0, b = @p1, c = @p2 WHERE a = @p3.
				oNames.Add(oEntity.Verified ? oColumn.Key + " = @p" + oArgs.Count : "@p" + oArgs.Count);
				oArgs.Add(oColumn.Value.GetValue(oEntity, null));
			}
			if (oEntity.Verified) {
				string cSQL = "UPDATE " + oMap.TABLE_NAME + " SET " + string.Join(", ", oNames);
				Command(cSQL + KeyWhere(oEntity, oMap, oArgs), oArgs).ExecuteNonQuery();
			} else {
				string cSQL = "INSERT INTO " + oMap.TABLE_NAME + " (" + string.Join(", ", oMap.Columns.Keys) + ") VALUES (" + string.Join(", ", oNames) + ")";
				Command(cSQL, oArgs).ExecuteNonQuery();
			}
			// Set after either statement, so a second save of the same object updates rather than
			// inserts.
			oEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject oEntity) {
			EntityMap oMap = EntityMap.getInstance(oEntity.GetType());
			List<object> oArgs = new List<object>();
			Command("DELETE FROM " + oMap.TABLE_NAME + KeyWhere(oEntity, oMap, oArgs), oArgs).ExecuteNonQuery();
			// Marked unverified, so a later SaveChanges inserts the row again.
			oEntity.Verified = false;
		}
	}

	/// <summary>
	/// Forward-only reader over CommandText. Open reads the first row, and the indexer is valid
	/// only while EOF is false.
	/// </summary>
	public class QueryRows {
		private StreamContext _Trans;
		private SqliteDataReader _Reader;
		private int _Count = 0;
		private bool _EOF = true;

		public string CommandText = "";
		public int Top = 0;

		public QueryRows(StreamContext oTrans) {
			_Trans = oTrans;
		}

		public void Open() {
			// The command is built with no arguments, so CommandText cannot use parameters.
			_Reader = _Trans.Command(CommandText, new object[0]).ExecuteReader();
			MoveNext();
		}

		public bool EOF {
			get { return _EOF; }
		}

		public object this[int i] {
			get { return _Reader.GetValue(i); }
		}

		public void MoveNext() {
			// Once Top rows are passed, short-circuiting stops further reads. With Top 2: Open
			// gives row 1, MoveNext gives row 2, and the next MoveNext sees _Count 2 and sets EOF.
			_EOF = (Top > 0 && _Count >= Top) || !_Reader.Read();
			_Count++;
		}

		public void Close() {
			// Only the reader is closed; the StreamContext connection stays open.
			_Reader.Close();
		}
	}
}
