/*
 * Holds the clipboard settings of an Option: a watch interval and two flags. The constructor calls
 * SetDefaultValue, so a new instance starts at 500 ms with both flags off.
 */
namespace galtanex.QuickAction
{
    public class Clipboard
    {
        private readonly Option _Parent;
        public Clipboard(Option parent)
        {
            _Parent = parent;

            SetDefaultValue();
        }

        //クリップボード監視の時間
        public int WatchingTime { get; set; }

        //EexecutionAction終了後にそのままにしておくテキスト（クリップボード）をすべて削除
        public bool ToEmptyClipboardAfterEexecution{ get; set; }

        //クリップボードテキストを隠す
        public bool HideClipboardText { get; set; }

        public void SetDefaultValue()
        {
            WatchingTime = 500; //クリップボードの自動取込時間[ms]
            ToEmptyClipboardAfterEexecution = false;
            HideClipboardText = false;
        }
    }
}
