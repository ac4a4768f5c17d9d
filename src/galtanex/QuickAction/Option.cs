/*
 * Root settings object that creates its General, Actions, View and Clipboard sections, passing
 * itself as parent, so a new Option starts with every section at its defaults.
 */
namespace galtanex.QuickAction
{
    public class Option
    {
        public Option()
        {
            this.General = new General(this); //一般的な設定値一覧
            this.Actions = new Actions(this); //ユーザー操作
            this.View = new View(this);       //見た目・レイアウト
            this.Clipboard = new Clipboard(this);       //クリップボード
        }
        //一般的な設定値一覧
        public General General { get; set; }

        //ユーザーアクションリスト
        public Actions Actions { get; set; }

        //ウィンドウの見た目、透明度
        public View View { get; set; }

        //クリップボード
        public Clipboard Clipboard { get; set; }
    }
}
