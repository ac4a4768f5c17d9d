/*
 * Launches a quick action with user-entered text: the trimmed text is put into the action's URI
 * template and started as a process. After a successful start, the activity and option objects
 * given to the constructor decide whether the text goes into the recent list and whether the
 * clipboard is cleared. Any exception is shown in a message box with the URI built so far.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace galtanex.QuickAction
{
    public class ActionExecutor
    {
        protected Activity Activity { get; }
        protected Option Option { get; }

        public ActionExecutor(Activity activity, Option option)
        {
            Activity = activity;
            Option = option;
        }

        public void Run(Action action, string param)
        {
            param = param.Trim();
            String uri = string.Empty;
            try
            {
                // Templates starting with "http" get the text URL-escaped, so "a b" becomes
                // "a%20b"; other templates insert it raw into both URI and Arguments.
                if (action.Uri.IndexOf("http") == 0)
                {
                    var escapeQuery = Uri.EscapeDataString(param);
                    uri = string.Format(action.Uri, escapeQuery);
                    Process.Start(uri);
                }
                else
                {
                    uri = string.Format(action.Uri, param);
                    Process.Start(uri, string.Format(action.Arguments, param));
                }
                // Reached only if the start did not throw, so failed launches are neither recorded
                // nor clear the clipboard.
                if (Activity.RecentlyTexts.IsAddRecently)
                {
                    Activity.RecentlyTexts.Add(param);
                }
                if (Option.Clipboard.ToEmptyClipboardAfterEexecution)
                {
                    System.Windows.Forms.Clipboard.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + uri, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
