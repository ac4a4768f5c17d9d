/*
 * A TextBox that records a keyboard shortcut instead of text: key presses are stored in _Keys, and
 * the box shows a name built from that value. A key-down passes through ProcessCmdKey (Backspace
 * clears, plain Delete is recorded), then ProcessDialogKey (plain Tab, Enter, Escape and arrows
 * are recorded instead of moving focus), then ProcessKeyMessage (a few keys are recorded before
 * base handling), and finally OnKeyDown for everything else. On key-up, OnKeyUp discards the value
 * unless KeyInfo reports it valid and containing modifiers. Each handler that records a value
 * calls RefleshText, which writes the text and may turn the background PeachPuff; OnMouseEnter
 * reads that colour to pick its tooltip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SOLNERIX.UI
{
	/// <summary>
	/// Typing text is blocked at several layers: IsInputChar and IsInputKey return false,
	/// OnKeyPress marks characters handled, the context menu is forced empty and Multiline is
	/// forced off.
	/// </summary>
	public class HotKeyInputControl : TextBox
	{
		/// <summary>
		/// Placeholder written only by SetDescriptionString(true), which only OnCreateControl
		/// calls; after the first refresh the text comes from KeyInfo.HotKeyString.
		/// </summary>
		const string m_NothingShowString = @"[input Keys directly here]";
		/// <summary>
		/// Tooltip text chosen by OnMouseEnter while BackColor still equals the Window system
		/// colour.
		/// </summary>
		const string m_ToolTipNormalStatusMessage = @"Ctrl, Alt, Shift の組み合わせと任意の１つのキーを直接入力します。";
		/// <summary>
		/// Tooltip text chosen for any other BackColor, such as the PeachPuff that RefleshText
		/// sets.
		/// </summary>
		const string m_ToolTipErrorStatusMessage = @"入力キーの組み合わせが無効な状態では背景色が変わります。";
		/// <summary>
		/// The key handlers write this field directly rather than through the Keys setter, so each
		/// one calls RefleshText itself; RefleshText may then cut it down to its modifier bits.
		/// </summary>
		private Keys _Keys;
		/// <summary>
		/// One empty menu per control, returned by the ContextMenu getter and pushed into the base
		/// property by the setter and by OnCreateControl.
		/// </summary>
		readonly ContextMenu m_EmptyContextMenu = new ContextMenu();
		/// <summary>
		/// Searched from the top in both directions, returning at the first match, so order
		/// matters: "Pause" is reached through the Keys.Cancel entry before the Keys.Pause one.
		/// Entries with an empty name yield no text and are left out of GetInputTargetKeys.
		/// </summary>
		readonly KeyInfo[] m_KeyInfos = {
				new KeyInfo(Keys.None, string.Empty),							//00
				new KeyInfo(Keys.LButton, @"LButton"),							//01
				new KeyInfo(Keys.RButton, @"RButton"),							//02
				new KeyInfo(Keys.Cancel, @"Pause"),								//03
				new KeyInfo(Keys.MButton, @"MButton"),							//04
				new KeyInfo(Keys.XButton1, @"XButton1"),						//05
				new KeyInfo(Keys.XButton2, @"XButton2"),						//06
				new KeyInfo(Keys.Back, @"Back"),								//07
				new KeyInfo(Keys.Tab, @"Tab"),									//08
				new KeyInfo(Keys.LineFeed, string.Empty),						//09
				new KeyInfo(Keys.Clear, @"NumPad 5(Not NumLock)"),				//0A
				new KeyInfo(Keys.Return, @"Enter"),								//0B
				new KeyInfo(Keys.Return, @"Return"),							//0C
				new KeyInfo(Keys.ShiftKey, string.Empty),						//0D
				new KeyInfo(Keys.ControlKey, string.Empty),						//0E
				new KeyInfo(Keys.LWin, string.Empty),							//0F
				new KeyInfo(Keys.Menu, string.Empty),							//10
				new KeyInfo(Keys.Pause, @"Pause"),								//11
				new KeyInfo(Keys.Capital, @"CapsLock"),							//12
				new KeyInfo(Keys.Capital, @"Capital"),							//13
				new KeyInfo(Keys.KanaMode, string.Empty),					//14
				new KeyInfo(Keys.KanaMode, string.Empty),					//15
				new KeyInfo(Keys.KanaMode, @"KanaMode"),					//16
				new KeyInfo(Keys.JunjaMode, string.Empty),					//17
				new KeyInfo(Keys.FinalMode, string.Empty),						//18
				new KeyInfo(Keys.HanjaMode, @"KanjiMode"),					//19
				new KeyInfo(Keys.HanjaMode, string.Empty),					//1A
				new KeyInfo(Keys.Escape, @"Escape"),							//1B
				new KeyInfo(Keys.IMEConvert, string.Empty),						//1C
				new KeyInfo(Keys.IMENonconvert, string.Empty),					//1D
				new KeyInfo(Keys.IMEAccept, string.Empty),					//1E
				new KeyInfo(Keys.IMEAccept, string.Empty),					//1F
				new KeyInfo(Keys.IMEModeChange, string.Empty),					//20
				new KeyInfo(Keys.Space, @"Space"),								//21
				new KeyInfo(Keys.Prior, @"PageUp"),								//22
				new KeyInfo(Keys.Prior, @"PageUp"),								//23
				new KeyInfo(Keys.Next, @"PageDown"),							//24
				new KeyInfo(Keys.Next, @"PageDown"),							//25
				new KeyInfo(Keys.End, @"End"),									//26
				new KeyInfo(Keys.Home, @"Home"),								//27
				new KeyInfo(Keys.Left, @"Left"),								//28
				new KeyInfo(Keys.Up, @"Up"),									//29
				new KeyInfo(Keys.Right, @"Right"),								//2A
				new KeyInfo(Keys.Down, @"Down"),								//2B
				new KeyInfo(Keys.Select, string.Empty),							//2C
				new KeyInfo(Keys.Print, string.Empty),							//2D
				new KeyInfo(Keys.Execute, string.Empty),						//2E
				new KeyInfo(Keys.Snapshot, @"Snapshot"),						//2F
				new KeyInfo(Keys.Snapshot, @"PrintScreen"),						//30
				new KeyInfo(Keys.Insert, @"Insert"),							//31
				new KeyInfo(Keys.Delete, @"Delete"),							//32
				new KeyInfo(Keys.Help, @"Help"),								//33
				new KeyInfo(Keys.D0, @"0"),										//34
				new KeyInfo(Keys.D1, @"1"),										//35
				new KeyInfo(Keys.D2, @"2"),										//36
				new KeyInfo(Keys.D3, @"3"),										//37
				new KeyInfo(Keys.D4, @"4"),										//38
				new KeyInfo(Keys.D5, @"5"),										//39
				new KeyInfo(Keys.D6, @"6"),										//3A
				new KeyInfo(Keys.D7, @"7"),										//3B
				new KeyInfo(Keys.D8, @"8"),										//3C
				new KeyInfo(Keys.D9, @"9"),										//3D
				new KeyInfo(Keys.A, @"A"),										//3E
				new KeyInfo(Keys.B, @"B"),										//3F
				new KeyInfo(Keys.C, @"C"),										//40
				new KeyInfo(Keys.D, @"D"),										//41
				new KeyInfo(Keys.E, @"E"),										//42
				new KeyInfo(Keys.F, @"F"),										//43
				new KeyInfo(Keys.G, @"G"),										//44
				new KeyInfo(Keys.H, @"H"),										//45
				new KeyInfo(Keys.I, @"I"),										//46
				new KeyInfo(Keys.J, @"J"),										//47
				new KeyInfo(Keys.K, @"K"),										//48
				new KeyInfo(Keys.L, @"L"),										//49
				new KeyInfo(Keys.M, @"M"),										//4A
				new KeyInfo(Keys.N, @"N"),										//4B
				new KeyInfo(Keys.O, @"O"),										//4C
				new KeyInfo(Keys.P, @"P"),										//4D
				new KeyInfo(Keys.Q, @"Q"),										//4E
				new KeyInfo(Keys.R, @"R"),										//4F
				new KeyInfo(Keys.S, @"S"),										//50
				new KeyInfo(Keys.T, @"T"),										//51
				new KeyInfo(Keys.U, @"U"),										//52
				new KeyInfo(Keys.V, @"V"),										//53
				new KeyInfo(Keys.W, @"W"),										//54
				new KeyInfo(Keys.X, @"X"),										//55
				new KeyInfo(Keys.Y, @"Y"),										//56
				new KeyInfo(Keys.Z, @"Z"),										//57
				new KeyInfo(Keys.LWin, @"LWin"),								//58
				new KeyInfo(Keys.RWin, @"RWin"),								//59
				new KeyInfo(Keys.Apps, @"Apps"),								//5A
				new KeyInfo(Keys.Sleep, @"Sleep"),								//5B
				new KeyInfo(Keys.NumPad0, @"NumPad 0"),							//5C
				new KeyInfo(Keys.NumPad1, @"NumPad 1"),							//5D
				new KeyInfo(Keys.NumPad2, @"NumPad 2"),							//5E
				new KeyInfo(Keys.NumPad3, @"NumPad 3"),							//5F
				new KeyInfo(Keys.NumPad4, @"NumPad 4"),							//60
				new KeyInfo(Keys.NumPad5, @"NumPad 5"),							//61
				new KeyInfo(Keys.NumPad6, @"NumPad 6"),							//62
				new KeyInfo(Keys.NumPad7, @"NumPad 7"),							//63
				new KeyInfo(Keys.NumPad8, @"NumPad 8"),							//64
				new KeyInfo(Keys.NumPad9, @"NumPad 9"),							//65
				new KeyInfo(Keys.Multiply, @"NumPad *"),						//66
				new KeyInfo(Keys.Add, @"NumPad +"),								//67
				new KeyInfo(Keys.Separator, @"Separator"),						//68
				new KeyInfo(Keys.Subtract, @"NumPad -"),						//69
				new KeyInfo(Keys.Decimal, @"NumPad ."),							//6A
				new KeyInfo(Keys.Divide, @"NumPad /"),							//6B
				new KeyInfo(Keys.F1, @"F1"),									//6C
				new KeyInfo(Keys.F2, @"F2"),									//6D
				new KeyInfo(Keys.F3, @"F3"),									//6E
				new KeyInfo(Keys.F4, @"F4"),									//6F
				new KeyInfo(Keys.F5, @"F5"),									//70
				new KeyInfo(Keys.F6, @"F6"),									//71
				new KeyInfo(Keys.F7, @"F7"),									//72
				new KeyInfo(Keys.F8, @"F8"),									//73
				new KeyInfo(Keys.F9, @"F9"),									//74
				new KeyInfo(Keys.F10, @"F10"),									//75
				new KeyInfo(Keys.F11, @"F11"),									//76
				new KeyInfo(Keys.F12, @"F12"),									//77
				new KeyInfo(Keys.F13, @"F13"),									//78
				new KeyInfo(Keys.F14, @"F14"),									//79
				new KeyInfo(Keys.F15, @"F15"),									//7A
				new KeyInfo(Keys.F16, @"F16"),									//7B
				new KeyInfo(Keys.F17, @"F17"),									//7C
				new KeyInfo(Keys.F18, @"F18"),									//7D
				new KeyInfo(Keys.F19, @"F19"),									//7E
				new KeyInfo(Keys.F20, @"F20"),									//7F
				new KeyInfo(Keys.F21, @"F21"),									//80
				new KeyInfo(Keys.F22, @"F22"),									//81
				new KeyInfo(Keys.F23, @"F23"),									//82
				new KeyInfo(Keys.F24, @"F24"),									//83
				new KeyInfo(Keys.NumLock, @"NumLock"),							//84
				new KeyInfo(Keys.Scroll, @"ScrollLock"),						//85
				new KeyInfo(Keys.LShiftKey, string.Empty),						//86
				new KeyInfo(Keys.RShiftKey, string.Empty),						//87
				new KeyInfo(Keys.LControlKey, string.Empty),					//88
				new KeyInfo(Keys.RControlKey, string.Empty),					//89
				new KeyInfo(Keys.LMenu, string.Empty),							//8A
				new KeyInfo(Keys.RMenu, string.Empty),							//8B
				new KeyInfo(Keys.BrowserBack, string.Empty),					//8C
				new KeyInfo(Keys.BrowserForward, string.Empty),					//8D
				new KeyInfo(Keys.BrowserRefresh, string.Empty),					//8E
				new KeyInfo(Keys.BrowserStop, string.Empty),					//8F
				new KeyInfo(Keys.BrowserSearch, string.Empty),					//90
				new KeyInfo(Keys.BrowserFavorites, string.Empty),				//91
				new KeyInfo(Keys.BrowserHome, string.Empty),					//92
				new KeyInfo(Keys.VolumeMute, string.Empty),						//93
				new KeyInfo(Keys.VolumeDown, string.Empty),						//94
				new KeyInfo(Keys.VolumeUp, string.Empty),						//95
				new KeyInfo(Keys.MediaNextTrack, string.Empty),					//96
				new KeyInfo(Keys.MediaPreviousTrack, string.Empty),				//97
				new KeyInfo(Keys.MediaStop, string.Empty),						//98
				new KeyInfo(Keys.MediaPlayPause, string.Empty),					//99
				new KeyInfo(Keys.LaunchMail, string.Empty),						//9A
				new KeyInfo(Keys.SelectMedia, string.Empty),					//9B
				new KeyInfo(Keys.LaunchApplication1, string.Empty),				//9C
				new KeyInfo(Keys.LaunchApplication2, string.Empty),				//9D
				new KeyInfo(Keys.OemSemicolon, @":"),							//9E
				new KeyInfo(Keys.OemSemicolon, @"Oem1"),						//9F
				new KeyInfo(Keys.Oemplus, @";"),								//A0
				new KeyInfo(Keys.Oemcomma, @","),								//A1
				new KeyInfo(Keys.OemMinus, @"-"),								//A2
				new KeyInfo(Keys.OemPeriod, @"."),								//A3
				new KeyInfo(Keys.OemQuestion, @"/"),							//A4
				new KeyInfo(Keys.OemQuestion, @"?"),							//A5
				new KeyInfo(Keys.Oemtilde, @"@"),								//A6
				new KeyInfo(Keys.Oemtilde, @"~"),								//A7
				new KeyInfo(Keys.OemOpenBrackets, @"["),						//A8
				new KeyInfo(Keys.OemOpenBrackets, @"["),						//A9
				new KeyInfo(Keys.OemPipe, @"\"),								//AA
				new KeyInfo(Keys.OemPipe, @"Oem5"),								//AB
				new KeyInfo(Keys.OemCloseBrackets, @"]"),						//AC
				new KeyInfo(Keys.OemCloseBrackets, @"Oem6"),					//AD
				new KeyInfo(Keys.OemQuotes, @"^"),								//AE
				new KeyInfo(Keys.OemQuotes, @"Oem7"),							//AF
				new KeyInfo(Keys.Oem8, @"Oem8"),								//B0
				new KeyInfo(Keys.OemBackslash, @"\"),							//B1
				new KeyInfo(Keys.OemBackslash, @"\"),							//B2
				new KeyInfo(Keys.ProcessKey, @"E/J"),							//B3
				new KeyInfo(Keys.Packet, @"Packet"),							//B4
				new KeyInfo(Keys.Attn, @"Attn"),								//B5
				new KeyInfo(Keys.Crsel, @"Crsel"),								//B6
				new KeyInfo(Keys.Exsel, @"Exsel"),								//B7
				new KeyInfo(Keys.EraseEof, @"EraseEof"),						//B8
				new KeyInfo(Keys.Play, @"Play"),								//B9
				new KeyInfo(Keys.Zoom, @"Zoom"),								//BA
				new KeyInfo(Keys.NoName, @"NoName"),							//BB
				new KeyInfo(Keys.Pa1, @"Pa1"),									//BC
				new KeyInfo(Keys.OemClear, @"OemClear"),						//BD
				new KeyInfo(Keys.KeyCode, string.Empty),						//FFFF
				new KeyInfo(Keys.Shift, string.Empty),							//10000
				new KeyInfo(Keys.Control, string.Empty),						//20000
				new KeyInfo(Keys.Alt, string.Empty),							//40000
				new KeyInfo(Keys.Modifiers, string.Empty),						//70000
				};
		/// <summary>
		/// Created in InitializeComponent under components, so Dispose releases it along with the
		/// container; its text is reassigned on every mouse enter.
		/// </summary>
		ToolTip m_ToolTip;
		/// <summary>
		/// Owns the tooltip; it is disposed only when Dispose runs with disposing true.
		/// </summary>
		IContainer components;

		public HotKeyInputControl()
		{
			// Must run before any mouse event, because OnMouseEnter uses m_ToolTip without a null
			// check.
			InitializeComponent();
		}

		/// <summary>
		/// 入力されたキーデータです
		/// </summary>
		[Browsable(false)]
		public Keys Keys
		{
			get { return this._Keys; }
			set
			{
				this._Keys = value;
				// Before the handle exists the value is only stored; OnCreateControl then shows
				// the placeholder instead of this value, and the value stays hidden until the next
				// refresh.
				if (this.IsHandleCreated)
				{
					this.RefleshText();
				}
			}
		}

		/// <summary>
		/// 入力された KeyInfo です。
		/// </summary>
		[Browsable(false)]
		public KeyInfo KeyInfo
		{
			// Built fresh from _Keys on each read, so after RefleshText has masked _Keys the
			// result holds only the modifier bits and the name of key code zero.
			get { return new KeyInfo(this._Keys, this.GetKeyNameFromKeys(this._Keys)); }
		}

		/// <summary>
		/// 入力された KeyInfo です。
		/// </summary>
		[Browsable(false)]
		public KeyInfo KeyInfo4Bug
		{
			// Computed exactly as the KeyInfo property is, from the same field.
			get { return new KeyInfo(this._Keys, this.GetKeyNameFromKeys(this._Keys)); }
		}

		/// <summary>
		/// ContextMenu プロパティはデフォルトでは無いことを定義します
		/// </summary>
		[Browsable(false)]
		public override ContextMenu ContextMenu
		{
			// Always returns the empty menu, whatever a caller assigned.
			get { return this.m_EmptyContextMenu; }
			// The incoming value is ignored, so no other menu can be attached.
			set { base.ContextMenu = this.m_EmptyContextMenu; }
		}

		/// <summary>
		/// Multiline プロパティはデフォルトでは無いことを定義します
		/// </summary>
		[Browsable(false)]
		public override bool Multiline
		{
			get { return base.Multiline; }
			// Any assignment is turned into false, keeping the box single-line.
			set { base.Multiline = false; }
		}

		/// <summary>
		/// settings 中でテキスト入力できないことを指定します
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		protected override bool IsInputChar(char charCode)
		{
			// With false, typed characters are first offered to dialog-character processing
			// instead of being treated as input for this box.
			return false;
		}

		/// <summary>
		/// settings 中でテキスト入力できないことを指定します
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// With false, every key-down that ProcessCmdKey does not take is passed to
			// ProcessDialogKey, which is why Tab, Enter and similar keys must be caught there.
			return false;
		}

		/// <summary>
		/// ボタンイベントが発生したらすべて処理します
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Matches only a bare Backspace; Backspace with modifiers falls through and is cleared
			// in OnKeyDown, which tests KeyCode.
			if (keyData == Keys.Back)
			{
				this._Keys = Keys.None;
				this.RefleshText();
				return true;
			}
			// Only a bare Delete matches; returning true keeps the TextBox from acting on it.
			// Ctrl+Delete continues on and is recorded with its modifier in OnKeyDown.
			if (keyData == Keys.Delete)
			{
				this._Keys = keyData;
				this.RefleshText();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// ボタンイベントが発生したらすべて処理します
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The cases compare the whole keyData, so Shift+Tab or Ctrl+Up match none of them and
			// go to the base, where the form can move focus.
			switch (keyData)
			{
				case Keys.Tab:
					break;
				case Keys.Return:
					break;
				case Keys.Escape:
					break;
				case Keys.Up:
					break;
				case Keys.Down:
					break;
				case Keys.Left:
					break;
				case Keys.Right:
					break;
				default:
					return base.ProcessDialogKey(keyData);
			}
			// Recording the key and returning true keeps the container from using it to move focus
			// or to press an accept or cancel button.
			this._Keys = keyData;
			this.RefleshText();
			return true;
		}

		/// <summary>
		/// 特定のキーは硬直化するため
		/// </summary>
		/// <param name="m"></param>
		/// <returns></returns>
		protected override bool ProcessKeyMessage(ref Message m)
		{
			// Each WParam value below is stored as the Keys value of its branch, without modifier
			// bits, and returning true keeps the message from base processing and OnKeyDown.
			// WM_CHAR and WM_SYSCHAR carry a character code instead (Ctrl+S gives 0x13), so they
			// go to base processing.
			if (m.Msg == 0x102 || m.Msg == 0x106)
			{
				return base.ProcessKeyMessage(ref m);
			}
			// Key-up messages with these WParam values also return true here, so OnKeyUp never
			// runs for these four keys and its validity check never clears them.
			if ((int)m.WParam == (int)Keys.Snapshot)
			{
				this._Keys = Keys.Snapshot;
				this.RefleshText();
				return true;
			}
			if ((int)m.WParam == (int)Keys.Pause)
			{
				this._Keys = Keys.Pause;
				this.RefleshText();
				return true;
			}
			if ((int)m.WParam == (int)Keys.Scroll)
			{
				this._Keys = Keys.Scroll;
				this.RefleshText();
				return true;
			}
			// WParam 0xF0 is recorded as Keys.Capital.
			if ((int)m.WParam == 0xF0)
			{
				this._Keys = Keys.Capital;
				this.RefleshText();
				return true;
			}
			return base.ProcessKeyMessage(ref m);
		}

		/// <summary>
		/// 初期化用
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Reapplied once the control exists, so the base property holds the empty menu.
			this.ContextMenu = this.m_EmptyContextMenu;
			// Shows the placeholder without looking at _Keys.
			this.SetDescriptionString(true);
		}

		/// <summary>
		/// 入力フォーカスを得た場合
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// 入力フォーカスが失われる場合
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// 入力フォーカスが取得された場合
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// 入力フォーカスが失われた場合
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// キーが押されたときのイベントです
		/// </summary>
		/// <param name="keyEventArgs"></param>
		protected override void OnKeyDown(KeyEventArgs keyEventArgs)
		{
			// Testing KeyCode ignores modifiers, so Ctrl+Backspace also clears. base.OnKeyDown is
			// not called, so KeyDown handlers attached to this control are not raised.
			if (keyEventArgs.KeyCode == Keys.Back)
			{
				this._Keys = Keys.None;
			}
			else
			{
				// KeyData keeps the modifier bits, so Ctrl+Shift+K is stored as Control|Shift|K.
				this._Keys = keyEventArgs.KeyData;
			}
			this.RefleshText();
		}

		/// <summary>
		/// キーが押されたときのイベントです
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Marking it handled stops the TextBox from inserting the character; base.OnKeyPress
			// is not called, so KeyPress handlers are not raised.
			e.Handled = true;
		}

		/// <summary>
		/// キーが離されたときのイベントです
		/// </summary>
		/// <param name="keyEventArgs"></param>
		protected override void OnKeyUp(KeyEventArgs keyEventArgs)
		{
			// Runs on every release, including a modifier key's, and judges _Keys as it stands
			// then, possibly already reduced to modifiers by RefleshText.
			KeyInfo keyInfo = new KeyInfo(this._Keys, this.GetKeyNameFromKeys(this._Keys));
			// The validity and modifier tests belong to KeyInfo; any value that fails either one
			// is replaced by Keys.None.
			if (!keyInfo.IsValidKey || !keyInfo.ContainModifiers)
			{
				this._Keys = Keys.None;
			}
			this.RefleshText();
		}

		/// <summary>
		/// マウスのボタンが押されたときのイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// マウスがこのコントロールのクライアント領域に入ったときのイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			//範囲選択しないため
			this.Select(0, 0);
			//コントロールに対するヘルプメッセージを表示させる
			if (this.BackColor == Color.FromKnownColor(KnownColor.Window))
			{
				m_ToolTip.SetToolTip(this, HotKeyInputControl.m_ToolTipNormalStatusMessage);
			}
			else
			{
				m_ToolTip.SetToolTip(this, HotKeyInputControl.m_ToolTipErrorStatusMessage);
			}
			// Reactivated on each enter so the freshly set text is shown.
			m_ToolTip.Active = true;
		}

		/// <summary>
		/// マウスがこのコントロールのクライアント領域を離れたときのイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// マウスのカーソルが上を移動したときのイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			//範囲選択しないため
			this.Select(0, 0);
		}

		/// <summary>
		/// 指定されたキーコードから再設定します
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string GetKeyNameFromKeys(Keys key)
		{
			// Returns at the first entry whose KeyCode equals the masked key, so between entries
			// built from the same Keys value, the earlier one wins.
			foreach (KeyInfo keyInfo in m_KeyInfos)
			{
				// Only the key code bits of key are compared, so modifier bits are ignored:
				// Control|A (0x20041) masks to 0x41, matches Keys.A and gives "A".
				if (keyInfo.KeyCode == (key & Keys.KeyCode))
				{
					return keyInfo.KeyName;
				}
			}
			// An unmatched key code gives an empty string, not null.
			return string.Empty;
		}

		/// <summary>
		/// 仮想キー名から Keys を設定します
		/// </summary>
		/// <param name="virtualName"></param>
		/// <returns></returns>
		public Keys GetKeysFromVirtualName(string virtualName)
		{
			foreach (KeyInfo keyInfo in m_KeyInfos)
			{
				// string.Equals compares ordinally and case-sensitively, so "enter" matches
				// nothing while "Enter" does.
				if (keyInfo.KeyName.Equals(virtualName))
				{
					return keyInfo.Keys;
				}
			}
			// Keys.None signals that no entry carries this name.
			return Keys.None;
		}

		/// <summary>
		/// テキストキーに割り当て可能なキーを抽出します
		/// </summary>
		/// <returns></returns>
		public string[] GetInputTargetKeys()
		{
			List<string> keyNames = new List<string>();
			//順不同できるため
			foreach (KeyInfo keyInfo in this.m_KeyInfos)
			{
				// Keeps first-appearance order and skips repeats; "\" appears on three entries but
				// is listed once, and "PageUp" on two.
				if (keyInfo.KeyName != string.Empty && !keyNames.Contains(keyInfo.KeyName))
				{
					keyNames.Add(keyInfo.KeyName);
				}
			}
			return keyNames.ToArray();
		}

		/// <summary>
		/// コントロールに表示するテキストを再表示させます
		/// </summary>
		private void RefleshText()
		{
			// Reset first so that a value not flagged by canSecure clears an earlier PeachPuff.
			this.BackColor = Color.FromKnownColor(KnownColor.Window);
			// The key code is masked before lookup, so the name covers only the non-modifier key;
			// the modifiers stay in the first argument.
			KeyInfo keyInfo = new KeyInfo(this._Keys, this.GetKeyNameFromKeys(this._Keys & Keys.KeyCode));
			// Restores the normal text colour, replacing the MidnightBlue of the placeholder.
			this.SetDescriptionString(false);
			bool canSecure;
			// Text is written before _Keys is masked below, so the box keeps showing the full
			// combination while the field keeps only the modifiers.
			this.Text = keyInfo.HotKeyString(out canSecure);
			this.Select(0, 0);
			if (canSecure)
			{
				// This keeps only the modifier bits and drops the key code; for example
				// Control|A (0x20041) becomes Control (0x20000).
				this._Keys = this._Keys & Keys.Modifiers;
				// An empty result keeps the Window colour, so the normal tooltip still applies.
				if (this.Text.Length != 0)
				{
					this.BackColor = Color.FromKnownColor(KnownColor.PeachPuff);
				}
			}
		}

		/// <summary>
		/// 説明文を表示させます
		/// </summary>
		/// <param name="showText"></param>
		private void SetDescriptionString(bool showText)
		{
			// True shows the placeholder in MidnightBlue; false only restores the text colour and
			// leaves Text to the caller.
			if (showText)
			{
				this.ForeColor = Color.FromKnownColor(KnownColor.MidnightBlue);
				this.Text = m_NothingShowString;
			}
			else
			{
				this.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
			}
			// Collapses any selection so the caret sits at the start.
			this.Select(0, 0);
		}

		/// <summary>
		/// コントロールの後始末を行います
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The container exists only after InitializeComponent has run, hence the null check
			// before disposing it.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ToolTip = new ToolTip(components);
			this.SuspendLayout();
			// 
			// HotKeyInputControl
			// 
			this.ResumeLayout(false);
		}
	}
}
