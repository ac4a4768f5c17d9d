/*
 * Fetches a template list of actions from the address in the app config into a file under the
 * user's roaming application data, then merges it into the user's actions. Download starts the
 * transfer. The completion handler continues only on success: it loads the file into a separate
 * Option, merges by Guid into the shared Option while honouring the Activity's deleted list, may
 * show a newer-version notice, and only then raises the completion event.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using SOLNERIX.Network;

namespace galtanex.QuickAction
{
    /// <summary>
    /// テンプレートのアクション一覧をダウンロードし、ユーザーのアクションに取り込みます。
    /// </summary>
    public class NowActions
    {
        public delegate void NowActionsEventHandler(object sender, EventArgs e);

        //ダウンロードしたテンプレートを取り込んだとき発生します。
        public event NowActionsEventHandler NowActionsCompleteEvent;

        private readonly Option _Option;
        private readonly Activity _Activity;
        private readonly string _FilePath;

        public NowActions(Option option, Activity activity)
        {
            _Option = option;
            _Activity = activity;

            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            _FilePath = applicationData + @"\galtanex\QuickAction\NowActions.xml";
        }

        /// <summary>
        /// 設定ファイルのフォルダーを作り、テンプレートのダウンロードを始めます。
        /// </summary>
        public void Download()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_FilePath));

            // The NowActionsUri app setting must exist; a missing key gives null, and the Uri
            // constructor throws before any download starts.
            var download = new DownloadFile(new Uri(ConfigurationManager.AppSettings["NowActionsUri"]), _FilePath);
            download.DownloadFileCompleted += DownloadFileCompleted;
            download.ExecuteAsync();
        }

        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            //ダウンロードに失敗したときは、アクションをそのままにする
            if (e.Cancelled || e.Error != null)
            {
                return;
            }

            // A fresh Option and a throwaway Activity receive the template, so loading it cannot
            // touch the user's settings or history.
            var template = new Option();
            try
            {
                new SettingFile(new Activity(), template).LoadContents(_FilePath);
            }
            catch (Exception)
            {
                // An unreadable template ends here: no merge, no notice and no completion event.
                return;
            }

            Merge(template.Actions);
            ShowVersionUpMessage();

            NowActionsCompleteEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// テンプレートのアクションを Guid ごとにユーザーのアクションへ取り込みます。
        /// </summary>
        private void Merge(Actions templateActions)
        {
            // Example: the template holds A, B and C, and C's Guid is in the deleted list. The
            // user holds an unedited A and, under another Guid, an action already named B. A then
            // takes the template's name, type, URI and arguments, while B and C are skipped.
            foreach (Action template in templateActions)
            {
                //ユーザーが削除したアクションは戻さない
                if (_Activity.DeletedActions.Contains(template.Guid))
                {
                    continue;
                }

                Action held = null;
                for (int i = 0; i < _Option.Actions.Count; i++)
                {
                    if (_Option.Actions[i].Guid == template.Guid)
                    {
                        held = _Option.Actions[i];
                        break;
                    }
                }

                if (held != null)
                {
                    //ユーザーが編集したアクションはそのまま。有効・無効とホットキーはユーザーのものを残す
                    if (!held.Edited)
                    {
                        held.Name = template.Name;
                        held.Type = template.Type;
                        held.Uri = template.Uri;
                        held.Arguments = template.Arguments;
                    }
                }
                else if (!_Option.Actions.Contains(template.Name))
                {
                    // The template's own Action object is added, and only when Actions.Contains
                    // reports its name as absent.
                    _Option.Actions.Add(template);
                }
            }
        }

        /// <summary>
        /// テンプレートのバージョンが実行中のものより新しければ知らせます。
        /// </summary>
        private void ShowVersionUpMessage()
        {
            if (!_Option.General.ShowVersionUpMessage)
            {
                return;
            }

            var versionElement = XDocument.Load(_FilePath).Root.Element("Version");
            var assemblyVersion = Application.ProductVersion.Split('.');
            if (versionElement != null
                && Version.TryParse(versionElement.Value, out Version templateVersion)
                && templateVersion > new Version(assemblyVersion[0] + "." + assemblyVersion[1]))
            {
                MessageBox.Show("新しいバージョン " + templateVersion + " が公開されています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
