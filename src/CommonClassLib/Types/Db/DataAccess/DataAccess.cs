/*
 * Wraps one Npgsql connection to PostgreSQL and at most one open transaction on it. DbAccess
 * builds a PostgreSQLAccess from a connection string. Callers must call Connect before any query,
 * because every command is created on the Connection property, and Disconnect afterwards. One
 * TransactionAccess is created per PostgreSQLAccess and reused. While Begin has set its Current
 * transaction, every command from CreateCommand joins it, until Commit or Rollback clears it.
 * Select maps columns onto properties, SelectRows returns raw values and Execute runs statements,
 * all with positional parameters named p0, p1 and so on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace CommonClassLib.Types.Db.DataAccess
{
    /// <summary>
    /// プログラムが使うデータベース接続
    /// </summary>
    public class DbAccess
    {
        public DbAccess(string connectionString)
        {
            this.PostgreSQL = new PostgreSQLAccess(connectionString);
        }

        /// <summary>PostgreSQL への接続</summary>
        public PostgreSQLAccess PostgreSQL { get; private set; }
    }

    /// <summary>
    /// PostgreSQL への一つの接続と、その上のトランザクション
    /// </summary>
    public class PostgreSQLAccess
    {
        private readonly string connectionString;
        /// <summary>
        /// Created with this wrapper and kept for its lifetime; Commit, Rollback and Disconnect
        /// reset its Current, so the same object serves every later transaction on this connection.
        /// </summary>
        private readonly TransactionAccess transaction;

        public PostgreSQLAccess(string connectionString)
        {
            this.connectionString = connectionString;
            this.transaction = new TransactionAccess(this);
        }

        /// <summary>
        /// Null until Connect and again after Disconnect.
        /// </summary>
        internal NpgsqlConnection Connection { get; private set; }

        /// <summary>接続する</summary>
        public void Connect()
        {
            this.Connection = new NpgsqlConnection(this.connectionString);
            // Open runs at once, so a bad connection string or an unreachable server throws here
            // rather than at the first query.
            this.Connection.Open();
        }

        /// <summary>切断する（終わっていないトランザクションは取り消す）</summary>
        public void Disconnect()
        {
            // Disconnect before Connect, or a second Disconnect, does nothing.
            if (this.Connection == null) return;
            try
            {
                // Any transaction still open is rolled back; the finally block disposes and clears
                // the connection even when that rollback throws.
                this.transaction.Rollback();
            }
            finally
            {
                this.Connection.Dispose();
                this.Connection = null;
            }
        }

        /// <summary>この接続のトランザクション</summary>
        public TransactionAccess Transaction()
        {
            return this.transaction;
        }

        /// <summary>SELECT の結果を列名と同じ名前のプロパティに詰めて返す</summary>
        public List<T> Select<T>(string sql, params object[] args) where T : new()
        {
            var list = new List<T>();
            // Properties are read once per call and matched to each column by name, ignoring case,
            // so a column "id" fills a property "ID".
            var properties = typeof(T).GetProperties();
            using (var command = this.CreateCommand(sql, args))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var property = Array.Find(properties, p => string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                        // Columns without a matching property and NULL values are skipped, so
                        // those properties keep whatever new T() gave them.
                        if (property == null || reader.IsDBNull(i)) continue;
                        // Convert.ChangeType cannot target Nullable<T> itself, so an int? property
                        // receives the value converted to int.
                        var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(row, Convert.ChangeType(reader.GetValue(i), type));
                    }
                    list.Add(row);
                }
            }
            return list;
        }

        /// <summary>SELECT の結果を行ごとの列値（null は DBNull）で返す</summary>
        public List<List<object>> SelectRows(string sql, params object[] args)
        {
            var rows = new List<List<object>>();
            using (var command = this.CreateCommand(sql, args))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // GetValues fills the array in column order, with DBNull.Value for SQL NULL.
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(new List<object>(values));
                }
            }
            return rows;
        }

        /// <summary>更新系の SQL を実行し、対象の行数を返す</summary>
        public int Execute(string sql, params object[] args)
        {
            using (var command = this.CreateCommand(sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        private NpgsqlCommand CreateCommand(string sql, object[] args)
        {
            // Passing the current transaction, or null when none is open, makes each command run
            // inside a transaction begun through Transaction().Begin.
            var command = new NpgsqlCommand(sql, this.Connection, this.transaction.Current);
            for (int i = 0; i < args.Length; i++)
            {
                // Arguments are bound by position as p0, p1 and so on, so the SQL refers to them
                // as @p0, @p1; a null argument is sent as SQL NULL.
                command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            }
            return command;
        }
    }

    /// <summary>
    /// 接続上のトランザクション
    /// </summary>
    public class TransactionAccess
    {
        private readonly PostgreSQLAccess owner;

        internal TransactionAccess(PostgreSQLAccess owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Null when no transaction is open; set by Begin and cleared by Commit and Rollback.
        /// </summary>
        internal NpgsqlTransaction Current { get; private set; }

        public void Begin()
        {
            // The parameterless Begin uses READ COMMITTED.
            this.Begin(IsolationLevel.ReadCommitted);
        }

        public void Begin(IsolationLevel level)
        {
            // Begin needs Connect first, since it starts the transaction on the owner's open
            // connection.
            this.Current = this.owner.Connection.BeginTransaction(level);
        }

        public void Commit()
        {
            // Commit needs an open transaction: with Current null this line throws
            // NullReferenceException.
            this.Current.Commit();
            this.Current = null;
        }

        public void Rollback()
        {
            // With no open transaction Rollback does nothing, which lets Disconnect call it
            // unconditionally.
            if (this.Current == null) return;
            try
            {
                this.Current.Rollback();
            }
            finally
            {
                // Current is cleared even if the database rollback throws, so later commands no
                // longer join the failed transaction.
                this.Current = null;
            }
        }
    }
}
