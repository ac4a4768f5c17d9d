/*
 * Runs the program as a single instance. A MultipleRun keyed on the product name checks for
 * another copy. If one is running, that copy's main window is brought forward and this process
 * returns without showing anything. Otherwise the main form runs, and the MultipleRun is disposed
 * only after Application.Run returns.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SOLNERIX.Utility;

namespace galtanex.QuickAction
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            using (MultipleRun multipleRun = new MultipleRun(Application.ProductName))
            {
                if (!multipleRun.Check())
                {
                    //既に起動しているQuickActionのウィンドウを前面に出す
                    Process process = InterprocessCommunication.GetRunningProcess();
                    if (process != null)
                    {
                        InterprocessCommunication.WakeupWindow(process.MainWindowHandle);
                    }
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
        }
    }
}
