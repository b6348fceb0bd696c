/*
 * Maps EntityObject subclasses to PostgreSQL rows through their AttributeMapping properties, and
 * QueryRows buffers a raw query's rows for forward reading. Every entity call goes through
 * Mappings, then SelectFrom or KeyWhere to build SQL with @p0.. placeholders, then Read or
 * Execute, and both of those reach a connection through Run. KeyColumns reads a table's primary
 * key from the pg_index catalog once per table name and shares the result across all contexts.
 * When Writeable, the first Run opens a connection and transaction that later calls reuse until
 * Commit, RollBack or Close drops them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Npgsql;

namespace Dot.StreamObject
{
	/// <summary>
	/// The database of connectionStrings[DbName]. Writeable: one connection and transaction,
	/// kept until Commit() / RollBack() (a new one goes on after either) and Close().
	/// Not writeable: each call opens and closes its own connection.
	/// </summary>
	public class StreamContext
	{
		/// <summary>
		/// Shared by all instances and guarded by the lock in KeyColumns; keys are table names
		/// compared ignoring case, and values are upper-cased column names.
		/// </summary>
		private static Dictionary<string, List<string>> _KeyColumns = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		private string _ConnectionString;
		/// <summary>
		/// Set only when Writeable, by the first Run, and null again after Close.
		/// </summary>
		private NpgsqlConnection _Connection;
		private NpgsqlTransaction _Transaction;

		public bool Writeable = false;

		public StreamContext(string DbName)
		{
			// A DbName missing from connectionStrings makes the indexer return null, so reading
			// ConnectionString throws NullReferenceException.
			_ConnectionString = ConfigurationManager.ConnectionStrings[DbName].ConnectionString;
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings = Mappings(objCriteria.EntityType);
			List<object> objArgs = new List<object>();
			string cSQL = SelectFrom(objMappings) + objCriteria.Build(objArgs);
			List<EntityObject> objEntitys = new List<EntityObject>();
			// Columns come back in mapping order, which Fill relies on to set each property by
			// index.
			foreach (object[] objRow in Read(cSQL, null, objArgs.ToArray()))
			{
				// EntityType needs a parameterless constructor and must derive from EntityObject,
				// else the cast throws.
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
				Fill(objEntity, objMappings, objRow);
				objEntitys.Add(objEntity);
			}
			return objEntitys;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			// Each cast throws InvalidCastException when T does not match the criteria's
			// EntityType.
			return RetrieveEntitys(objCriteria).ConvertAll(e => (T)e);
		}

		/// <summary>The first entity that the criteria find, or null.</summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> objEntitys = RetrieveEntitys(objCriteria);
			return objEntitys.Count > 0 ? objEntitys[0] : null;
		}

		/// <summary>Fills the entity from the row with its key values; Verified tells whether it was found.</summary>
		public void RetrieveEntity(EntityObject objEntity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings = Mappings(objEntity.GetType());
			List<object> objArgs = new List<object>();
			string cSQL = SelectFrom(objMappings) + " WHERE " + KeyWhere(objEntity, objMappings, objArgs);
			List<object[]> objRows = Read(cSQL, null, objArgs.ToArray());
			objEntity.Verified = objRows.Count > 0;
			if (objEntity.Verified) Fill(objEntity, objMappings, objRows[0]);
		}

		/// <summary>UPDATE by key when Verified, else INSERT (then Verified).</summary>
		public void SaveChanges(EntityObject objEntity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings = Mappings(objEntity.GetType());
			// The table comes from the first mapped property; a type with no mapped property makes
			// objMappings[0] throw ArgumentOutOfRangeException.
			List<string> objKeys = KeyColumns(objMappings[0].Value.TableName);
			List<object> objArgs = new List<object>();
			List<string> objColumns = new List<string>();
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> m in objMappings)
			{
				// On UPDATE, key columns are left out of SET and bound afterwards by KeyWhere, so
				// the numbering continues: with ID (key), NAME and QTY, SET gets NAME = @p0, QTY =
				// @p1 and WHERE gets ID = @p2.
				if (objEntity.Verified && objKeys.Contains(m.Value.ColumnName.ToUpperInvariant())) continue;
				objArgs.Add(ToDb(m.Key.GetValue(objEntity, null)));
				// On INSERT each entry is only the placeholder, matching the column list built
				// from all mappings.
				objColumns.Add(objEntity.Verified ? m.Value.ColumnName + " = @p" + (objArgs.Count - 1) : "@p" + (objArgs.Count - 1));
			}
			if (objEntity.Verified)
			{
				Execute("UPDATE " + objMappings[0].Value.TableName + " SET " + string.Join(", ", objColumns)
					+ " WHERE " + KeyWhere(objEntity, objMappings, objArgs), objArgs.ToArray());
			}
			else
			{
				Execute("INSERT INTO " + objMappings[0].Value.TableName + " (" + string.Join(", ", objMappings.ConvertAll(m => m.Value.ColumnName))
					+ ") VALUES (" + string.Join(", ", objColumns) + ")", objArgs.ToArray());
				// Marked Verified so a later SaveChanges on the same object becomes an UPDATE.
				objEntity.Verified = true;
			}
		}

		/// <summary>DELETE by key (then not Verified).</summary>
		public void DeleteEntity(EntityObject objEntity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings = Mappings(objEntity.GetType());
			List<object> objArgs = new List<object>();
			Execute("DELETE FROM " + objMappings[0].Value.TableName + " WHERE " + KeyWhere(objEntity, objMappings, objArgs), objArgs.ToArray());
			// Cleared so a later SaveChanges inserts the row again.
			objEntity.Verified = false;
		}

		public void Commit() { End(true); }

		public void RollBack() { End(false); }

		public void Close()
		{
			// After Close the next Run opens a fresh connection, plus a new transaction if
			// Writeable.
			if (_Connection != null) _Connection.Dispose();
			_Connection = null;
			_Transaction = null;
		}

		/// <summary>The primary key columns of the table, from the database catalog.</summary>
		internal List<string> KeyColumns(string cTable)
		{
			// The catalog query runs inside the lock, so each table name is read once even when
			// contexts on several threads ask together.
			lock (_KeyColumns)
			{
				if (!_KeyColumns.ContainsKey(cTable))
				{
					List<string> objKeys = new List<string>();
					// to_regclass returns NULL for an unknown table instead of raising an error,
					// so that case gives an empty key list, which is cached too.
					foreach (object[] objRow in Read("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey)"
						+ " WHERE i.indisprimary AND i.indrelid = to_regclass(lower(@p0))", null, cTable))
					{
						// Upper-cased so the Contains checks in SaveChanges, KeyWhere and ZZCOLUMN
						// match whatever the case of the mapped column name.
						objKeys.Add(((string)objRow[0]).ToUpperInvariant());
					}
					_KeyColumns[cTable] = objKeys;
				}
				return _KeyColumns[cTable];
			}
		}

		/// <summary>Runs a query with @p0.. parameters; the rows' values, null for NULL; Names gets the column names.</summary>
		internal List<object[]> Read(string cSQL, List<string> Names, params object[] objArgs)
		{
			List<object[]> objRows = new List<object[]>();
			Run(cSQL, objArgs, cmd =>
			{
				using (NpgsqlDataReader objReader = cmd.ExecuteReader())
				{
					// Names are added before any row is read, so they are filled even when the
					// query returns no rows.
					for (int i = 0; Names != null && i < objReader.FieldCount; i++) Names.Add(objReader.GetName(i));
					while (objReader.Read())
					{
						object[] objRow = new object[objReader.FieldCount];
						// DBNull becomes null here; Fill later turns it into "" or the property
						// type's default.
						for (int i = 0; i < objRow.Length; i++) objRow[i] = objReader.IsDBNull(i) ? null : objReader.GetValue(i);
						objRows.Add(objRow);
					}
				}
			});
			return objRows;
		}

		internal int Execute(string cSQL, params object[] objArgs)
		{
			int nCount = 0;
			Run(cSQL, objArgs, cmd => nCount = cmd.ExecuteNonQuery());
			return nCount;
		}

		private void Run(string cSQL, object[] objArgs, Action<NpgsqlCommand> objWork)
		{
			// Reuses the kept connection when there is one; otherwise opens a new one, which is
			// kept only when Writeable.
			NpgsqlConnection objConnection = _Connection;
			if (objConnection == null)
			{
				objConnection = new NpgsqlConnection(_ConnectionString);
				objConnection.Open();
				if (Writeable)
				{
					_Connection = objConnection;
					// The transaction begins with the connection, so every later statement of a
					// Writeable context runs in it until End or Close.
					_Transaction = objConnection.BeginTransaction();
				}
			}
			try
			{
				// _Transaction is null when not Writeable, so the command then runs outside any
				// transaction.
				using (NpgsqlCommand cmd = new NpgsqlCommand(cSQL, objConnection, _Transaction))
				{
					// Arguments are named p0, p1.. by position to match the @p placeholders; null
					// is bound as DBNull.Value, that is, SQL NULL.
					for (int i = 0; i < objArgs.Length; i++) cmd.Parameters.AddWithValue("p" + i, objArgs[i] ?? DBNull.Value);
					objWork(cmd);
				}
			}
			finally
			{
				// Only the per-call connection is disposed; a Writeable one stays open, even when
				// the work throws.
				if (!Writeable) objConnection.Dispose();
			}
		}

		private void End(bool bCommit)
		{
			// With no transaction, because nothing has run yet or it has already ended, this only
			// closes.
			if (_Transaction != null)
			{
				if (bCommit) _Transaction.Commit(); else _Transaction.Rollback();
			}
			Close();
		}

		private static string SelectFrom(List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings)
		{
			return "SELECT " + string.Join(", ", objMappings.ConvertAll(m => m.Value.ColumnName)) + " FROM " + objMappings[0].Value.TableName;
		}

		private string KeyWhere(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings, List<object> objArgs)
		{
			List<string> objTerms = new List<string>();
			List<string> objKeys = KeyColumns(objMappings[0].Value.TableName);
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> m in objMappings)
			{
				// Only mapped properties whose column is in the primary key join the WHERE, joined
				// with AND.
				if (!objKeys.Contains(m.Value.ColumnName.ToUpperInvariant())) continue;
				objArgs.Add(ToDb(m.Key.GetValue(objEntity, null)));
				objTerms.Add(m.Value.ColumnName + " = @p" + (objArgs.Count - 1));
			}
			return string.Join(" AND ", objTerms);
		}

		private static object ToDb(object objValue)
		{
			// DateTime.MinValue, the default of an unset DateTime, is written as NULL; Fill maps
			// NULL back to the default, so the round trip keeps MinValue.
			return objValue is DateTime && (DateTime)objValue == DateTime.MinValue ? null : objValue;
		}

		private static void Fill(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings, object[] objRow)
		{
			for (int i = 0; i < objMappings.Count; i++)
			{
				Type objType = objMappings[i].Key.PropertyType;
				// A NULL column gives "" for string properties and Activator.CreateInstance of the
				// type otherwise (0, false, MinValue for value types); Convert.ChangeType
				// converts, for example, a long column into an int property.
				object objValue = objRow[i] == null
					? (objType == typeof(string) ? "" : Activator.CreateInstance(objType))
					: Convert.ChangeType(objRow[i], objType);
				objMappings[i].Key.SetValue(objEntity, objValue, null);
			}
			// Any filled entity counts as stored, so SaveChanges will UPDATE it.
			objEntity.Verified = true;
		}

		private static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type objType)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings = new List<KeyValuePair<PropertyInfo, AttributeMapping>>();
			// A property carrying several AttributeMapping attributes is listed once per
			// attribute, and this order becomes the column order.
			foreach (PropertyInfo objProperty in objType.GetProperties())
			{
				foreach (AttributeMapping objMapping in objProperty.GetCustomAttributes(typeof(AttributeMapping), true))
				{
					objMappings.Add(new KeyValuePair<PropertyInfo, AttributeMapping>(objProperty, objMapping));
				}
			}
			return objMappings;
		}
	}

	/// <summary>The rows of a query, read at Open(), at most Top of them (0 = all).</summary>
	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Position = 0;

		public string CommandText = "";
		public int Top = 0;

		public QueryRows(StreamContext Trans)
		{
			_Trans = Trans;
		}

		public void Open()
		{
			// Every row is read before Top applies; Top only trims the list afterwards.
			_Rows = _Trans.Read(CommandText, null);
			// For example, Top 15 with 40 rows removes 25 rows starting at index 15.
			if (Top > 0 && _Rows.Count > Top) _Rows.RemoveRange(Top, _Rows.Count - Top);
			_Position = 0;
		}

		public bool EOF { get { return _Position >= _Rows.Count; } }

		/// <summary>
		/// Reading at EOF throws ArgumentOutOfRangeException.
		/// </summary>
		public object this[int i] { get { return _Rows[_Position][i]; } }

		public void MoveNext() { _Position++; }

		/// <summary>
		/// _Position is not reset, but the empty list makes EOF true until Open runs again.
		/// </summary>
		public void Close() { _Rows = new List<object[]>(); }
	}
}
