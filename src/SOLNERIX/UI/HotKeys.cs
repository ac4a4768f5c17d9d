using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace SOLNERIX.UI
{
	/// <summary>
	/// １つのホットキーを定義するクラスです。
	/// </summary>
	public class HotKey : IDisposable
	{
		/// <summary>
		/// 既に破棄されているかどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// 登録されたホットキーを区別するためのユニークなIDを取得します。
		/// </summary>
		[Browsable(false)]
		public short UniqueId { get; private set; }

		/// <summary>
		/// ホットキーを修飾するキーを取得または設定します。
		/// </summary>
		[Category("ホットキー"), Description("ホットキーを修飾するキーを指定します。")]
		public int ModifierKeys { get; set; }

		/// <summary>
		/// ホットキーに割り当てるキーを取得または設定します。
		/// </summary>
		[Category("ホットキー"), Description("ホットキーに割り当てるキーを指定します。")]
		public Keys KeyCode { get; set; }

		/// <summary>
		/// ホットキーに関連付けるコマンド値を取得または設定します。
		/// </summary>
		[Category("ホットキー"), Description("ホットキーに関連付けるコマンド値を指定します。")]
		public int Command { get; set; }

		/// <summary>
		/// コマンド値に付加するパラメータを取得または設定します。
		/// </summary>
		[Category("ホットキー"), Description("コマンド値に付加するパラメータを指定します。")]
		public object Parameter { get; set; }

		/// <summary>
		/// ホットキーが有するコマンドの実行を通知するイベントです。
		/// </summary>
		[Category("ホットキー"), Description("登録されたホットキーが押されたことを通知します。")]
		public event HotKeyEventHandler PushHotKeyEvent;

		/// <summary>
		/// コマンド付きのホットキーを初期化します。
		/// </summary>
		/// <param name="modifiers">Windowsに渡す修飾キー。</param>
		/// <param name="vKey">Windowsに渡す仮想キー。</param>
		/// <param name="command">修飾キーと組み合わせられた仮想キーが押下されたとき実行されるコマンド。</param>
		public HotKey(int modifiers, Keys vKey, int command)
		{
			this.Initialze(modifiers, vKey, command, null);
		}

		/// <summary>
		/// コマンド付きのホットキーを初期化します。
		/// </summary>
		/// <param name="modifiers">Windowsに渡す修飾キー。</param>
		/// <param name="vKey">Windowsに渡す仮想キー。</param>
		/// <param name="command">修飾キーと組み合わせられた仮想キーが押下されたとき実行されるコマンド。</param>
		/// <param name="param">修飾キーと組み合わせられた仮想キーが押下されたとき実行されるコマンドに渡る引数。</param>
		public HotKey(int modifiers, Keys vKey, int command, object param)
		{
			this.Initialze(modifiers, vKey, command, param);
		}

		private void Initialze(int modifiers, Keys vKey, int command, object param)
		{
			// The atom provides the hot key id. The object's hash code in the name gives each
			// HotKey object its own atom name, and DisposeImpl deletes the atom again.
			this.UniqueId = NativeMethod.GlobalAddAtom("SOLNERIX.Keys." + Application.ProductName + this.GetHashCode());
			this.ModifierKeys = modifiers;
			this.KeyCode = vKey;
			this.Command = command;
			this.Parameter = param;
		}

		void IDisposable.Dispose()
		{
			this.DisposeImpl();
		}

		/// <summary>
		/// 破棄の本処理を行います。
		/// </summary>
		internal void DisposeImpl()
		{
			// 破棄済みでなければ
			if (!IsDisposed)
			{
				// The flag is set first, so a repeated call never deletes the atom twice.
				this.IsDisposed = true;

				NativeMethod.GlobalDeleteAtom(this.UniqueId);
			}
		}

		/// <summary>
		/// コマンド実行イベントの呼び出しを行います。
		/// </summary>
		/// <returns>true=登録されているコマンド実行メソッドが実行されました。false=対象ホットキーにコマンド実行メソッドは登録されていません。</returns>
		internal bool CauseEvent()
		{
			// ホットキーに対応するコマンド実行メソッドが登録されていなければ
			if (PushHotKeyEvent == null)
			{
				// Returning false lets the manager-level event handle the key instead.
				return false;
			}

			// コマンド実行メソッドを呼び出します
			PushHotKeyEvent(this, this.Command, this.Parameter);
			return true;
		}
	}

	/// <summary>
	/// ホットキーによる統一コマンドキーの操作を提供します。
	/// </summary>
	public class HotKeyManeger : Component, IMessageFilter
	{
		/// <summary>
		/// ホットキーを管理するマネージャのインスタンスを取得します。
		/// </summary>
		public static HotKeyManeger Instance;

		/// <summary>
		/// 既にメッセージを破棄しているかどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// ホットキーによるコマンド受信を行うメインフォームを取得または設定します。
		/// </summary>
		[Category("メッセージ"), DefaultValue(null), Description("アプリケーションのメインフォームを指定します。")]
		public Form HookMessagingForm { get; set; }

		/// <summary>
		/// 登録されたホットキーのリストを取得します。
		/// </summary>
		public readonly List<HotKey> HotKeys = new List<HotKey>();

		/// <summary>
		/// 最初のホットキーの押下を通知するための通信を行います。
		/// ※HotKeyManegerのインスタンス化は複数に持てないので、ここでのイベントは各HotKeyごとで実行することはありません。
		/// </summary>
		[Category("ホットキー"), Description("登録されたホットキーが押されたことを通知します。")]
		public event HotKeyEventHandler HotKeyEvent;

		/// <summary>
		/// ホットキーを管理するマネージャのインスタンスを生成します。
		/// </summary>
		public HotKeyManeger()
		{
			if (Instance != null)
			{
				throw new Exception("HotKeyManeger：複数のインスタンスは持てません。");
			}

			Instance = this;
			// Disposing the component unregisters every key through Termination.
			this.Disposed += this.HotKey_Disposed;
		}

		private void HotKey_Disposed(object sender, EventArgs e)
		{
			// 未破棄なら
			if (!this.IsDisposed)
			{
				this.Termination();
				this.IsDisposed = true;
				// A new manager may be created once this one is gone.
				Instance = null;
			}
		}

		/// <summary>
		/// 最初のホットキーの押下を通知するためのイベントを行います。
		/// ※HotKeyManegerのインスタンス化は複数に持てないので、ここでのイベントは各HotKeyごとで実行することはありません。
		/// </summary>
		/// <returns>true=登録されているコマンド実行メソッドが実行されました。false=対象ホットキーにコマンド実行メソッドは登録されていません。</returns>
		internal bool CauseEvent(HotKey hotKey)
		{
			// ホットキーに対応するコマンド実行メソッドが登録されていなければ
			if (this.HotKeyEvent == null)
			{
				return false;
			}

			// コマンド実行メソッドを呼び出します
			this.HotKeyEvent(hotKey, 0, hotKey);
			return true;
		}

		/// <summary>
		/// ホットキーを管理するマネージャを初期化します。
		/// </summary>
		public void Initialize()
		{
			foreach (var hotKey in this.HotKeys)
			{
				// HookMessagingForm must be set before this runs, because its handle receives the
				// hot key messages.
				NativeMethod.RegisterHotKey(this.HookMessagingForm.Handle, hotKey.UniqueId, (uint)hotKey.ModifierKeys, (uint)hotKey.KeyCode);
			}

			// WndProc 横取りための情報を登録する
			Application.AddMessageFilter(this);
		}

		/// <summary>
		/// ホットキーを管理するマネージャを終了します。終了前にこのメソッドを呼び出してください。
		/// </summary>
		public void Termination()
		{
			// WndProc 横取り処理を解除する
			Application.RemoveMessageFilter(this);

			// ホットキーの解除を行う
			foreach (var hotKey in this.HotKeys)
			{
				// 破棄済みでなければ
				if (!hotKey.IsDisposed)
				{
					// Reads HookMessagingForm.Handle, so the form must not be disposed yet when
					// Termination runs.
					NativeMethod.UnregisterHotKey(this.HookMessagingForm.Handle, hotKey.UniqueId);
					hotKey.DisposeImpl();
				}
			}

			// After the list is cleared, a second call to Termination finds nothing to release.
			this.HotKeys.Clear();
		}

		/// <summary>
		/// ホットキーを登録します。
		/// </summary>
		/// <param name="hk">登録するホットキー。</param>
		/// <returns>ホットキーが既に登録されている場合は false。それ以外は true。</returns>
		public bool Regist(HotKey hk)
		{
			NativeMethod.GetLastError();
			var ret = NativeMethod.RegisterHotKey(this.HookMessagingForm.Handle, hk.UniqueId, (uint)hk.ModifierKeys, (uint)hk.KeyCode);
			NativeMethod.GetLastError();
			if (ret)
			{
				// Only keys that registered successfully are tracked and released later.
				this.HotKeys.Add(hk);
			}

			return ret;
		}

		/// <summary>
		/// ホットキーを削除します。
		/// </summary>
		/// <param name="uniqueID">指定するホットキーの登録時に渡されるIDコード。</param>
		/// <returns>ホットキーの削除に成功したら true。それ以外は false。</returns>
		public bool Unregist(short uniqueID)
		{
			var ret = false;

			// 指定のユニークIDにマッチするホットキーを検索する
			var hotKey = this.FindHotKey(uniqueID);

			// 指定のユニークIDにマッチするホットキーがあれば
			if (hotKey != null)
			{
				lock (this.HotKeys)
				{
					// このインスタンスから削除する
					this.HotKeys.Remove(hotKey);
					hotKey.DisposeImpl();
				}

				// Returns false when no tracked key has this id.
				ret = NativeMethod.UnregisterHotKey(this.HookMessagingForm.Handle, uniqueID);
			}

			return ret;
		}

		/// <summary>
		/// ホットキーを新しいホットキーを指定して置き換えます。
		/// </summary>
		/// <param name="targetHotKeyUniqueID">削除するホットキーを指定するユニークID。</param>
		/// <param name="newHotKey">新しく登録するホットキー。</param>
		/// <returns>ホットキーの置き換えが失敗したら false。それ以外は true。</returns>
		public bool Replace(short targetHotKeyUniqueID, HotKey newHotKey)
		{
			// The old key is released first, so if the new registration fails, the old key is gone
			// and an exception is thrown.
			if (!this.Unregist(targetHotKeyUniqueID))
			{
				throw new Exception("ホットキーの解除に失敗しました。");
			}

			var ret = this.Regist(newHotKey);

			if (!ret)
			{
				throw new Exception("ホットキーの登録に失敗しました。");
			}

			return ret;
		}

		/// <summary>
		/// ホットキーを検索します。
		/// </summary>
		/// <param name="uniqueID">ホットキー検索するユニークなID。</param>
		/// <returns>引数と一致するホットキーが見つかれば対象のホットキー。見つからなければ null。</returns>
		public HotKey FindHotKey(short uniqueID)
		{
			foreach (var hotKey in this.HotKeys)
			{
				if (hotKey.UniqueId == uniqueID)
				{
					return hotKey;
				}
			}

			return null;
		}

		/// <summary>
		/// ホットキーを検索します。
		/// </summary>
		/// <param name="modifiers">ホットキー検索する修飾キー。</param>
		/// <param name="keyCode">ホットキー検索する仮想キー。</param>
		/// <returns>引数と一致するホットキーが見つかれば対象のホットキー。見つからなければ null。</returns>
		public HotKey FindHotKey(int modifiers, Keys keyCode)
		{
			foreach (var hotKey in this.HotKeys)
			{
				if (hotKey.ModifierKeys == modifiers && hotKey.KeyCode == keyCode)
				{
					return hotKey;
				}
			}

			return null;
		}

		/// <summary>
		/// ホットキーが押されて、WM_HOTKEY メッセージがディスパッチされる前に横取って実行させます。
		/// </summary>
		/// <param name="m">横取りした Windows メッセージ。</param>
		/// <returns>メッセージをほかのリスナへ。渡さない（横取る）場合は true。それ以下は false。</returns>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (m.Msg == NativeMethod.WM_HOTKEY)
			{
				// WParam carries the id given to RegisterHotKey; it is cut to short so it can be
				// compared with UniqueId.
				var uniqueId = (short)(int)m.WParam;

				foreach (var hotKey in this.HotKeys)
				{
					// ホットキーのユニークIDが押されたホットキーのユニークIDとマッチしたら
					if (hotKey.UniqueId == uniqueId)
					{
						// ホットキーのユニークIDごとに押下通知できたら次のキー処理へ
						if (hotKey.CauseEvent())
						{
							break;
						}

						// マネージャレベルに押下通知できたら次のキー処理へ
						if (this.CauseEvent(hotKey))
						{
							break;
						}

						// WndProc の呼び出し先に通知しない仕様なので廃棄通知は行わない
						// ホットキーのユニークIDごとに押下通知できない & ハンドラが null で オンメモリなのでそもそも廃棄通知に行かない
						break;
					}
				}

				// 仕様として相手方にはメッセージは通知しない
				return true;
			}

			return false;
		}
	}
}
