/*
 * Gives the info classes one access path. Db exposes the shared PostgreSQL accessor. Connected
 * brackets a call with Connect and Disconnect, and Select and SelectOne go through it.
 * SelectOneInTransaction calls Db directly, so the caller must already have connected and begun
 * the transaction.
 */
using System;
using System.Collections.Generic;
using CommonClassLib.Types.Db.DataAccess;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 各情報クラスが使う問合せ。名前に InTransaction の付くものは呼出し側が開いた接続とトランザクションの中で実行する
    /// </summary>
    internal static class Query
    {
        internal static PostgreSQLAccess Db
        {
            get { return Globals.Accessor.Db.PostgreSQL; }
        }

        /// <summary>接続してから実行し、切断する</summary>
        internal static T Connected<T>(Func<PostgreSQLAccess, T> action)
        {
            Db.Connect();
            try
            {
                return action(Db);
            }
            finally
            {
                // The finally block disconnects even when the query throws, so a failed query does
                // not leave the connection open.
                Db.Disconnect();
            }
        }

        internal static List<T> Select<T>(string sql, params object[] args) where T : new()
        {
            return Connected(db => db.Select<T>(sql, args));
        }

        internal static T SelectOne<T>(string sql, params object[] args) where T : class, new()
        {
            return FirstOrNull(Select<T>(sql, args));
        }

        internal static T SelectOneInTransaction<T>(string sql, params object[] args) where T : class, new()
        {
            return FirstOrNull(Db.Select<T>(sql, args));
        }

        private static T FirstOrNull<T>(List<T> list) where T : class
        {
            // An empty list gives null. Otherwise the first element is returned and any further
            // rows are ignored.
            return list.Count == 0 ? null : list[0];
        }
    }
}
