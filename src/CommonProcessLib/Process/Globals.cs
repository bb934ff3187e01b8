using CommonClassLib.Accessor;
using CommonClassLib.Initialize;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// プログラム全体で共有する設定と接続
    /// </summary>
    public static class Globals
    {
        /// <summary>実行ファイルと同じフォルダに置く設定ファイルの名前</summary>
        public const string InitFileName = "DailyReportRegister.ini";

        /// <summary>設定ファイルの内容</summary>
        public static InitializingInfo InitParam;

        /// <summary>データベース接続</summary>
        public static Accessor Accessor;
    }
}
