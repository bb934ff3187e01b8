/*
 * These static helpers are shared by every test class. Reset builds the settings, the connection
 * and the login in the static Globals and LoginUserData, and reloads the database, so it must run
 * before the other helpers. LoadForm, GridDatas and the rest reach the form's and the grid
 * control's private fields and handlers by reflection. Connected wraps each direct database call
 * in a connect and disconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonClassLib.Accessor;
using CommonClassLib.Initialize;
using CommonClassLib.Types.Db.DataAccess;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib.Controls;
using CommonProcessLib.DirectDbAccess.process;
using CommonProcessLib.Process;
using CommonProcessLib.Types;
using DailyReportRegister;
using DailyReportRegister.Control;
using Xunit;

// テストは一つのデータベースとプログラム共通の接続を使うので順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DailyReportRegister.Tests
{
    /// <summary>
    /// テスト用のデータベースと、プログラムと同じ組み立ての画面
    /// </summary>
    internal static class TestDb
    {
        /// <summary>
        /// The ini and SQL files are read from the test assembly's own folder, so they must sit
        /// next to the built assembly.
        /// </summary>
        private static readonly string Dir = Path.GetDirectoryName(typeof(TestDb).Assembly.Location);

        /// <summary>Program.Application_Startup と同じく設定ファイルと接続を用意し、スキーマとサンプルデータを読み込み直してログインする</summary>
        public static void Reset(int loginID = 1001)
        {
            Globals.InitParam = new InitializingInfo(Path.Combine(Dir, "DailyReportRegister.Tests.ini"));
            Globals.InitParam.Read();
            Globals.Accessor = new Accessor(Globals.InitParam);

            // Schema and sample text are joined into one Execute call, schema first, so the tables
            // exist before the inserts run.
            Connected(db => db.Execute(File.ReadAllText(Path.Combine(Dir, "schema.sql")) + File.ReadAllText(Path.Combine(Dir, "sample.sql"))));
            LoginUserData.StaffData = StaffInfo.GetData(loginID);
        }

        /// <summary>プログラムの接続で接続してから実行し、切断する</summary>
        public static T Connected<T>(Func<PostgreSQLAccess, T> action)
        {
            // The connection is closed in finally even when the action throws, and the action's
            // result is returned.
            var db = Globals.Accessor.Db.PostgreSQL;
            db.Connect();
            try
            {
                return action(db);
            }
            finally
            {
                db.Disconnect();
            }
        }

        /// <summary>画面を作り、Load を実行する（表示はしない）</summary>
        public static DailyReportRegistForm LoadForm()
        {
            var form = new DailyReportRegistForm();
            // The Load handler is called directly with a null sender, and the form is never shown.
            Invoke(form, "DailyReportRegistForm_Load", null, EventArgs.Empty);
            return form;
        }

        public static T Field<T>(object target, string name)
        {
            // Only non-public instance fields declared on the runtime type are searched. A wrong
            // name gives a null FieldInfo and a NullReferenceException, and a wrong T makes the
            // cast throw.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Invoke(object target, string name, params object[] args)
        {
            // A call such as Invoke(form, "X", null, EventArgs.Empty) passes a null sender and the
            // event args. A single list argument is wrapped as the method's only parameter.
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static DailyReportDataGridViewControl Grid(DailyReportRegistForm form)
        {
            return Field<DailyReportDataGridViewControl>(form, "dgvControl");
        }

        public static CustomComboBox Combo(DailyReportRegistForm form, string name)
        {
            return Field<CustomComboBox>(form, name);
        }

        public static string[] Names(ComboBox combo)
        {
            return combo.Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        /// <summary>グリッドに一行追加する（工程, 作業, 作業詳細, 作業指示書No, 訪問ランク, 開始, 終了, 工数ID）</summary>
        public static void AddRow(DailyReportRegistForm form, params object[] row)
        {
            Grid(form).Add(row, false);
        }

        /// <summary>登録と同じく、グリッドの日報データに社員と更新者を入れて取得する</summary>
        public static List<日報データテーブルTableDataSetType> GridDatas(DailyReportRegistForm form)
        {
            var datas = new List<日報データテーブルTableDataSetType>();
            // GetDatas fills the list through ref. SetUserData then returns it with the staff and
            // updater filled in, as registration would.
            Grid(form).GetDatas(ref datas);
            return (List<日報データテーブルTableDataSetType>)Invoke(form, "SetUserData", datas);
        }

        public static List<object> Column(string sql)
        {
            return new DbAccesser().SelectData2(sql);
        }
    }
}
