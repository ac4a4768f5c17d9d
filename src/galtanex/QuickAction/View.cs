/*
 * Holds the window appearance settings: frame, clipboard control, topmost, opacity and toolbar
 * text options. The constructor only applies SetDefaultValue and does not keep the Option passed
 * to it. ReverseOpacity is a plain int defaulting to 20, with no range limit here.
 */
namespace galtanex.QuickAction
{
    public class View
    {
        public View(Option parent)
        {
            SetDefaultValue();
        }
        //ウインドウフレームなし
        public bool DoNotShowWindowFrame { get; set; }
        //クリップボードをを表示 
        public bool ShowClipbordControl { get; set; }
        //常に手前に表示する 
        public bool ShowTopMost { get; set; }
        //透明度
        public int ReverseOpacity { get; set; }
        //ツールバーのボタンに文字列を表示する
        public bool ViewTextOnToolbarButton { get; set; }

        //ツールバーのアクションのみ文字列を追加する
        public bool ViewTextOnToolbarButtonOnlyAction { get; set; }

        //初期値（すでにOptionファイルがある場合、更新されないので注意）
        public void SetDefaultValue()
        {
            DoNotShowWindowFrame = true;
            ShowClipbordControl = true;
            ShowTopMost = false;
            ReverseOpacity = 20;
            ViewTextOnToolbarButton = true;
            ViewTextOnToolbarButtonOnlyAction = true;
        }
    }
}
