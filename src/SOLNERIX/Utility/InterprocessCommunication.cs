/*
 * Coordinates copies of the same program running at once: it finds another process with the
 * current process's name, brings a window to the front, and passes a window message id between
 * copies. A sender calls SendToAnotherInstance, which sends the id to the main window of every
 * other process with the same name, with its own process id as WParam. The receiver hands each
 * window message to ReceiveFromAnotherInstance, which raises ReceiveAction for a matching id.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace SOLNERIX.Utility
{
    public class InterprocessCommunication
    {
        /// <summary>
        /// Show-window command that restores a minimized window to its earlier size and position.
        /// </summary>
        private const int SW_RESTORE = 9;

        public delegate void ActionEventHandler(Message message);

        /// <summary>
        /// ウィンドウをウェイクアップ・フォアグラウンドにします。
        /// </summary>
        /// <param name="hWnd">ウィンドウのハンドルです。</param>
        public static void WakeupWindow(IntPtr hWnd)
        {
            if (NativeMethod.IsIconic(hWnd))
            {
                NativeMethod.ShowWindowAsync(hWnd, SW_RESTORE);
            }
            NativeMethod.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// 実行中のアプリケーションのプロセスを取得します。
        /// </summary>
        /// <returns>実行中のアプリケーションのプロセスです。なければnullを返します。</returns>
        public static Process GetRunningProcess()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            foreach (Process process in processes)
            {
                // GetProcessesByName includes the current process, so it is skipped by id; the
                // first other match is returned, or null when no other copy is running.
                if ((process.Id != current.Id) &&
                    (string.Compare(process.ProcessName, current.ProcessName, true) == 0))
                {
                    return process;
                }
            }

            return null;
        }

        /// <summary>
        /// 同じアプリケーションの他のプロセスにメッセージを送信します。
        /// </summary>
        /// <param name="messageId">メッセージのIDです。</param>
        public static void SendToAnotherInstance(int messageId)
        {
            Process thisProcess = Process.GetCurrentProcess();
            Process[] allProcesses = Process.GetProcesses();
            foreach (Process process in allProcesses)
            {
                // Only other processes with the same name, ignoring case, are sent the message.
                if ((process.Id != thisProcess.Id) && 
                    (string.Compare(process.ProcessName, thisProcess.ProcessName, true) == 0))
                {
                    // SendMessage waits until the target window has handled the message, so the
                    // other copies are reached one after another.
                    NativeMethod.SendMessage(process.MainWindowHandle, (uint)messageId, (IntPtr)thisProcess.Id, IntPtr.Zero);
                }
                process.Dispose();
            }
        }

        /// <summary>
        /// 他のプロセスから、メッセージを読み込みます。
        /// </summary>
        /// <param name="message">読み込んだメッセージです。</param>
        /// <param name="messageId">読み込むメッセージのIDです。</param>
        public static void ReceiveFromAnotherInstance(ref Message message, int messageId)
        {
            // A message carrying this process's own id as WParam is ignored.
            if (message.WParam != new IntPtr(Process.GetCurrentProcess().Id))
            {
                if (message.Msg == messageId)
                {
                    InvokeDoAction(message);
                }
            }
        }

        /// <summary>
        /// リスナがメッセージを受け取ったときに呼び出されます。
        /// </summary>
        public static event ActionEventHandler ReceiveAction;

        /// <summary>
        /// リスナがメッセージを受け取ったときの呼び出しです。
        /// </summary>
        /// <param name="message">受け取ったメッセージです。</param>
        private static void InvokeDoAction(Message message)
        {
            if (ReceiveAction != null)
            {
                // The handler runs on the thread that received the message, after a 100 ms pause;
                // with no handler attached the message is dropped.
                Thread.Sleep(100);
                ReceiveAction(message);
            }
        }
    }
}
