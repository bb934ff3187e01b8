/*
 * Opens the daily-report form only after startup succeeds. Startup loads the initialization file
 * next to the executable, builds the shared accessor from it, and loads the logged-in staff member
 * from the ID given as the first command-line argument. Any failure is shown in a message box and
 * the form is never run, so the process exits.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using CommonProcessLib.Process;
using System.IO;
using CommonClassLib;
using CommonClassLib.Initialize;
using CommonClassLib.Accessor;
using CommonProcessLib.Types;

namespace DailyReportRegister
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Application_Startup())
                Application.Run(new DailyReportRegistForm());
        }

        static bool Application_Startup()
        {
            try
            {
                var dirPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), Globals.InitFileName);
                Globals.InitParam = new InitializingInfo(dirPath);
                Globals.InitParam.Read();
                Globals.Accessor = new Accessor(Globals.InitParam);

                var commandArgs = System.Environment.GetCommandLineArgs();
                // GetCommandLineArgs puts the executable path at index 0, so a length of 1 means
                // no ID was passed; a non-numeric ID makes int.Parse throw, which reaches the same
                // message box.
                if (commandArgs.Length == 1)
                {
                    // 引数が足りない場合
                    throw new Exception("ログイン画面から起動して下さい。");
                }
                LoginUserData.StaffData = StaffInfo.GetData(int.Parse(commandArgs[1]));

                return true;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
    }
}
