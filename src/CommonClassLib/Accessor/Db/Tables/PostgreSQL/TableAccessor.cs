/*
 * Generic base for reading and writing one table through a PostgreSQLAccess. Subclasses supply the
 * table name and key column. Select calls replace the cached row list that getData returns, while
 * Insert and delete calls return the count from Execute. Conditions are SQL text with @p0, @p1 …
 * placeholders, and their values are passed in order as args.
 */
using System.Collections.Generic;
using System.Linq;
using CommonClassLib.Types.Db.DataAccess;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 一つのテーブルの読み書き。接続とトランザクションは呼出し側が開いたものを使う
    /// </summary>
    /// <typeparam name="T">テーブルの行の型</typeparam>
    public abstract class TableAccessor<T> where T : new()
    {
        protected readonly PostgreSQLAccess db;
        private readonly string tableName;
        private readonly string keyName;
        /// <summary>
        /// Starts empty, so getData before any select returns an empty list rather than null.
        /// </summary>
        private List<T> datas = new List<T>();

        protected TableAccessor(PostgreSQLAccess db, string tableName, string keyName)
        {
            this.db = db;
            this.tableName = tableName;
            this.keyName = keyName;
        }

        /// <summary>最後に取得した行</summary>
        public List<T> getData()
        {
            return this.datas;
        }

        /// <summary>最後に取得した行のうち i 番目</summary>
        public T getData(int i)
        {
            // Indexes the last selected rows, so an index at or past their count throws.
            return this.datas[i];
        }

        /// <summary>主キーで取得する</summary>
        public bool SelectByKey(int key)
        {
            return this.SelectBy(this.keyName + " = @p0", key);
        }

        /// <summary>主キーで削除し、削除した行数を返す</summary>
        public int DeleteByKey(int key)
        {
            return this.DeleteBy(this.keyName + " = @p0", key);
        }

        /// <summary>一行を登録し、登録した行数を返す</summary>
        public int Insert(T data)
        {
            // Every public property of T becomes a column named after it, so the row type must
            // match the table exactly.
            var properties = typeof(T).GetProperties();
            string sql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", this.tableName,
                                       string.Join(", ", properties.Select(p => p.Name)),
                                       string.Join(", ", properties.Select((p, i) => "@p" + i)));
            return this.db.Execute(sql, properties.Select(p => p.GetValue(data)).ToArray());
        }

        protected bool SelectBy(string where, params object[] args)
        {
            // The table name and condition are inserted as text; only the values in args go
            // through the placeholders.
            this.datas = this.db.Select<T>(string.Format("SELECT * FROM {0} WHERE {1}", this.tableName, where), args);
            // Returns true even when nothing matched, so callers must check getData().Count to
            // know whether rows were found.
            return true;
        }

        protected int DeleteBy(string where, params object[] args)
        {
            return this.db.Execute(string.Format("DELETE FROM {0} WHERE {1}", this.tableName, where), args);
        }
    }
}
