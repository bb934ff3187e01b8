/*
 * Shared constants: column indexes 0 through 9, one per named work field, a count constant, and
 * the two display colors used for alert and deleted states.
 */
using System.Drawing;

namespace DailyReportRegister.Static
{
    class StaticClass
    {
        #region 定数

        /// <summary>工程ID</summary>
        public const int IDX_工程ID = 0;
        /// <summary>作業ID</summary>
        public const int IDX_作業ID = 1;
        /// <summary>作業詳細ID</summary>
        public const int IDX_作業詳細ID = 2;
        /// <summary>作業指示書No</summary>
        public const int IDX_作業指示書No = 3;
        /// <summary>訪問ランクID</summary>
        public const int IDX_訪問ランクID = 4;
        /// <summary>開始時刻</summary>
        public const int IDX_開始時刻 = 5;
        /// <summary>終了時刻</summary>
        public const int IDX_終了時刻 = 6;
        /// <summary>工数ID</summary>
        public const int IDX_工数ID = 7;
        /// <summary>削除フラグ</summary>
        public const int IDX_削除フラグ = 8;
        /// <summary>日跨ぎフラグ</summary>
        public const int IDX_日跨ぎフラグ = 9;

        /// <summary>要素数</summary>
        public const int COLS_MAX = 8;

        /// <summary>
        /// Color is a struct, not a compile-time constant, so these are static fields instead of
        /// const, and any code can reassign them.
        /// </summary>
        public static Color ALERT_COLOR = Color.Red;
        public static Color DELETE_COLOR = Color.Gray;
        #endregion
    }
}
