namespace SOLNERIX.UI
{
	/// <summary>
	/// ホットキーが押されたことを通知するイベントのハンドラです。
	/// </summary>
	/// <param name="sender">押されたホットキー。</param>
	/// <param name="commandId">ホットキーに関連付けられたコマンド値。</param>
	/// <param name="param">コマンド値に付加されたパラメータ。</param>
	public delegate void HotKeyEventHandler(object sender, int commandId, object param);
}
