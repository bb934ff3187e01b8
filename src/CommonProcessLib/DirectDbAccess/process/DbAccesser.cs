/*
 * Runs ad hoc SQL through Query. SelectData and SelectData2 open and close their own connection.
 * SelectDataForTransaction relies on a connection the caller already opened. SelectData2 keeps
 * only each row's first column.
 */
using System.Collections.Generic;
using CommonProcessLib.Process;

namespace CommonProcessLib.DirectDbAccess.process
{
    /// <summary>
    /// SQL を直接実行する
    /// </summary>
    public class DbAccesser
    {
        /// <summary>接続して実行し、行ごとの列値（null は DBNull）を返す</summary>
        public List<List<object>> SelectData(string sql)
        {
            return Query.Connected(db => db.SelectRows(sql));
        }

        /// <summary>接続して実行し、各行の先頭の列値を返す</summary>
        public List<object> SelectData2(string sql)
        {
            // An empty result gives an empty list; a row with no columns would make row[0] throw.
            return this.SelectData(sql).ConvertAll(row => row[0]);
        }

        /// <summary>開いている接続とトランザクションの中で実行する</summary>
        public List<List<object>> SelectDataForTransaction(string sql)
        {
            return Query.Db.SelectRows(sql);
        }
    }
}
