/*
 * Holds the general behaviour switches of an Option, such as running the selected action, showing
 * the notification icon, minimizing instead of closing and registering at Windows startup. The
 * constructor applies SetDefaultValue, so a new instance starts with the values set there; these
 * are plain properties and nothing here acts on them.
 */
namespace galtanex.QuickAction
{
    public class General
    {
        private readonly Option _Parent;

        public General(Option parent)
        {
            _Parent = parent;
            SetDefaultValue();
        }

        //実行する前にテキストを表示するかどうか
        public bool ViewTheEditAndRunFormBeforeEexecution { get; set; }
        //選択されたアクションを実行するかどうか
        public bool ExetuteSelectedAction { get; set; }

        //常駐アイコンを表示するかどうか
        public bool ShowNotifyIcon { get; set; }
        //常駐アイコンのみ表示
        public bool OnlyShowNotifyIconAtStartup { get; set; }
        //最小化に伴い常駐アイコンへ移動
        public bool ToMinimizeWindowToNotifyIcon { get; set; }
        //閉じるボタンを最小化にする
        public bool CloseWindowToMinimizeOperation { get; set; }
        //スタートアップにQuickActionを登録する
        public bool RunAutomaticallyWhenYouStartWindows { get; set; }
        //バージョンアップ時メッセージ表示
        public bool ShowVersionUpMessage { get; set; }

        /// <summary>
        /// Running the selected action, the notification icon, minimizing to it, startup
        /// registration and the version message start on; the other flags start off.
        /// </summary>
        public void SetDefaultValue()
        {
            ViewTheEditAndRunFormBeforeEexecution = false;
            ExetuteSelectedAction = true;
            ShowNotifyIcon = true;
            OnlyShowNotifyIconAtStartup = false;
            ToMinimizeWindowToNotifyIcon = true;
            CloseWindowToMinimizeOperation = false;
            RunAutomaticallyWhenYouStartWindows = true;
            ShowVersionUpMessage = true;
        }
    }
}
