/*
 * Row type for 工数詳細マスター. It has a parameterless constructor and a full constructor that copies
 * each of its 23 arguments into the property of the same name.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数詳細マスターの一行（工数の作業ごとの内訳）
    /// </summary>
    public class 工数詳細マスターTableDataSetType
    {
        /// <summary>
        /// Needed to meet the new() constraint of TableAccessor&lt;T&gt;. Without it,
        /// 工数詳細マスターTableAccessor no longer compiles.
        /// </summary>
        public 工数詳細マスターTableDataSetType()
        {
        }

        /// <summary>
        /// Arguments are in the same order as the properties below. Every one except 工数詳細ID is
        /// nullable, so only the key needs a real value.
        /// </summary>
        public 工数詳細マスターTableDataSetType(int 工数詳細ID, int? 工数ID, int? 業務ID, int? 業務詳細ID,
                                               int? NO1, string 区分１, int? NO2, string 区分２, int? NO3, string 区分３,
                                               int? NO4, string 区分４, int? NO5, string 区分５, string 備考,
                                               int? 稼動_時, int? 稼動_分, DateTime? 開始時間, DateTime? 終了時間,
                                               DateTime? Minus調整時間, DateTime? Plus調整時間, bool? 分類不可, int? チャージID)
        {
            this.工数詳細ID = 工数詳細ID;
            this.工数ID = 工数ID;
            this.業務ID = 業務ID;
            this.業務詳細ID = 業務詳細ID;
            this.NO1 = NO1;
            this.区分１ = 区分１;
            this.NO2 = NO2;
            this.区分２ = 区分２;
            this.NO3 = NO3;
            this.区分３ = 区分３;
            this.NO4 = NO4;
            this.区分４ = 区分４;
            this.NO5 = NO5;
            this.区分５ = 区分５;
            this.備考 = 備考;
            this.稼動_時 = 稼動_時;
            this.稼動_分 = 稼動_分;
            this.開始時間 = 開始時間;
            this.終了時間 = 終了時間;
            this.Minus調整時間 = Minus調整時間;
            this.Plus調整時間 = Plus調整時間;
            this.分類不可 = 分類不可;
            this.チャージID = チャージID;
        }

        /// <summary>
        /// The only non-nullable member. Insert sends it as well, so a new row carries whatever is
        /// set here, which is 0 by default.
        /// </summary>
        public int 工数詳細ID { get; set; }
        public int? 工数ID { get; set; }
        public int? 業務ID { get; set; }
        public int? 業務詳細ID { get; set; }
        public int? NO1 { get; set; }
        public string 区分１ { get; set; }
        public int? NO2 { get; set; }
        public string 区分２ { get; set; }
        public int? NO3 { get; set; }
        public string 区分３ { get; set; }
        public int? NO4 { get; set; }
        public string 区分４ { get; set; }
        public int? NO5 { get; set; }
        public string 区分５ { get; set; }
        public string 備考 { get; set; }
        public int? 稼動_時 { get; set; }
        public int? 稼動_分 { get; set; }
        /// <summary>
        /// One of the four values SelectByKey2 matches, together with 工数ID, NO3 and NO4.
        /// </summary>
        public DateTime? 開始時間 { get; set; }
        public DateTime? 終了時間 { get; set; }
        public DateTime? Minus調整時間 { get; set; }
        public DateTime? Plus調整時間 { get; set; }
        public bool? 分類不可 { get; set; }
        public int? チャージID { get; set; }
    }
}
