/*
 * Creates a single DbAccess from the connection string of an InitializingInfo and exposes it as
 * Db, so Read must already have run on that info.
 */
using CommonClassLib.Initialize;
using CommonClassLib.Types.Db.DataAccess;

namespace CommonClassLib.Accessor
{
    /// <summary>
    /// 設定ファイルの接続情報からデータベースへの接続を用意する
    /// </summary>
    public class Accessor
    {
        public Accessor(InitializingInfo info)
        {
            this.Db = new DbAccess(info.ConnectionString);
        }

        /// <summary>データベース接続</summary>
        public DbAccess Db { get; private set; }
    }
}
