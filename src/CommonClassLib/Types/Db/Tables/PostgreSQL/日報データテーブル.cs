/*
 * Pairs the row type for 日報データテーブル, whose nullable members are 工数ID, 作業詳細ID and the two times,
 * with FieldType constants for part of its columns.
 */
using System;
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 日報データテーブルの一行（日報データ）
    /// </summary>
    public class 日報データテーブルTableDataSetType
    {
        /// <summary>
        /// Nullable, unlike 社員ID, so a row can exist with no value here.
        /// </summary>
        public int? 工数ID { get; set; }
        public int 社員ID { get; set; }
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        public int? 作業詳細ID { get; set; }
        public string 作業指示書No { get; set; }
        public string 訪問ランクID { get; set; }
        public DateTime? 開始時刻 { get; set; }
        public DateTime? 終了時刻 { get; set; }
        public int 最終更新者 { get; set; }
        public DateTime 最終更新日時 { get; set; }
    }

    /// <summary>
    /// 日報データテーブルの列
    /// </summary>
    public static class 日報データテーブルTableFieldsType
    {
        /// <summary>
        /// Only five of the row's eleven columns have constants here: 工数ID, 社員ID, 開始時刻, 終了時刻 and
        /// 作業指示書No.
        /// </summary>
        public static readonly FieldType 工数ID = new FieldType("工数ID");
        public static readonly FieldType 社員ID = new FieldType("社員ID");
        public static readonly FieldType 開始時刻 = new FieldType("開始時刻");
        public static readonly FieldType 終了時刻 = new FieldType("終了時刻");
        public static readonly FieldType 作業指示書No = new FieldType("作業指示書No");
    }
}
