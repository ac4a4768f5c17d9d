/*
 * Runs user-defined actions on the current clipboard text from a small toolbar window, its tray
 * icon menu or global hot keys. The constructor fills the shared Option and Activity objects from
 * an XML settings file in the user's application data folder. It then creates three timers and
 * starts a worker thread that downloads actions and only raises a completion flag. Load applies
 * the view settings and registers hot keys, and Shown starts clipboard polling and the foreground
 * timer. That timer, or a click on the drop-down, consumes the flag and rebuilds the action list.
 * Settings are saved when the form closes and when the option dialog returns OK; hot keys are
 * released before that dialog opens and registered again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

using SOLNERIX.FileSystem;
using SOLNERIX.UI;

namespace galtanex.QuickAction
{
	/// <summary>
	/// このプログラムのメイン ウィンドウの管理を行います。
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// Activity holds the run state handed to the settings file, the dialogs and each executor.
		/// Its Location is the saved window position, restored at Load and by the foreground timer.
		/// </summary>
		private readonly Activity _Activity = null; //現在の実行状態を保存することができます。
		/// <summary>
		/// Option holds all user settings. The same instance goes to SettingFile, the dialogs,
		/// NowActions and ActionExecutor, so changes a dialog makes are seen here with no copy
		/// back.
		/// </summary>
		private readonly Option _Option = null;

		/// <summary>
		/// Ticks every 200 ms once shown. Each tick pulls an off-screen window back to the saved
		/// place and applies a finished download.
		/// </summary>
		private readonly Timer _ForgroundTimer;
		/// <summary>
		/// Its interval is read from Option after LoadSettingsFile, so it uses the loaded watching
		/// time.
		/// </summary>
		private readonly Timer _MonitoringClipBoardTimer;
		/// <summary>
		/// One-shot timer: toolbar hover enables it, and the first tick disables it and activates
		/// the form.
		/// </summary>
		private readonly Timer _MouseHoverTimer;

		private readonly string _SettingsPath = null;

		/// <summary>
		/// Last trimmed clipboard text and the input every action run receives. It starts empty, so
		/// the first non-empty clipboard read counts as a change.
		/// </summary>
		private string _ClipBoardText = string.Empty;
		/// <summary>
		/// A new timer is created on each press of the move button.
		/// </summary>
		private Timer _MouseMoveTimer;
		/// <summary>
		/// Negated offset of the press point inside the grabbed control. Adding a cursor position
		/// to it gives the new window origin.
		/// </summary>
		private Point _MovingStartPoint = new Point(0, 0);
		/// <summary>
		/// Written by the download thread through NowActionsComplete; read and cleared on the UI
		/// thread after the drop-down is rebuilt.
		/// </summary>
		private bool _NowActionsComplete = false;
		private System.ComponentModel.IContainer components;

		private ToolStrip _ToolStrip;
		private ToolStripButton _ToolButton_ExecuteAction;
		private ToolStripSeparator _ToolStrip_Separator2;
		private ToolStripButton _ToolButton_Option;
		private ToolStripButton _ToolButton_TopMost;
		private ToolStripSeparator _ToolStrip_Separator3;
		private ToolStripButton _toolButtonHelp;
		private ToolStripDropDownButton _DropDownButton_SelectActionName;
		private NotifyIcon _NotifyIcon;
		private ContextMenuStrip _ContextMenu;
		private ToolStripMenuItem _NotifyIcon_ShowExecuteActionDialog;
		private ToolStripMenuItem _NotifyIcon_ShowOption;
		private ToolStripMenuItem _NotifyIcon_AboutDialog;
		private ToolStripMenuItem _NotifyIcon_AppExit;
		private ToolStripSeparator _ToolStrip_Separator;
		private ToolStripSeparator _ToolStrip_Separator1;
		private ToolStripMenuItem _NotifyIcon_ExecuteAction;
		private ToolStripButton _ToolButton_EditForm;
		private Label _Label_ClipboardText;
		private ToolStripButton _ToolButtonMoveApplication;
		private ToolStripButton _ToolButtonClose;
		/// <summary>
		/// Hooked to this form's messages; raises HotKeyEvent with the registered HotKey as its
		/// parameter.
		/// </summary>
		private HotKeyManeger _HotKeyManeger;

		/// <summary>
		/// メイン フォームのインスタンスを初期化します。
		/// </summary>
		public MainForm()
		{
			//
			// デザイナ フォームを利用するのに必要です。
			//
			InitializeComponent();

			//未処理の例外アラート
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			// Both objects must exist before LoadSettingsFile fills them and before the timer
			// setup below reads WatchingTime.
			this._Option = new Option();
			this._Activity = new Activity();

			string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			this._SettingsPath = applicationData + @"\galtanex\QuickAction\Settings.xml";

			// Must precede the clipboard timer setup, or the interval would come from default
			// settings.
			LoadSettingsFile();

			//ClipBoardの監視を開始

			this._MonitoringClipBoardTimer = new Timer();
			this._MonitoringClipBoardTimer.Interval = this._Option.Clipboard.WatchingTime;
			this._MonitoringClipBoardTimer.Tick += new EventHandler(this._MonitoringClipBoardTimer_Tick);
			this._MouseHoverTimer = new Timer();
			this._MouseHoverTimer.Interval = 1;
			this._MouseHoverTimer.Tick += new EventHandler(this.MouseHoverTimerTick);
			this._ForgroundTimer = new Timer();
			this._ForgroundTimer.Interval = 200;
			this._ForgroundTimer.Tick += new EventHandler(this.ForgroundTimerTick);

			//テンプレートをDownload
			System.Threading.Thread thread = new System.Threading.Thread(DownloadNowActions);
			// Only a flag crosses back to the UI thread; the drop-down is rebuilt later by UI code
			// that polls the flag.
			thread.Start();
		}

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// メインフォームのリソースを破棄します。
		/// </summary>
		/// <param name="disposing">実行後にマネージメント リソースを破棄する場合は true、破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the NotifyIcon and ContextMenuStrip, so disposing it
			// also removes the tray icon.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region ' Windows フォーム デザイナで生成されたコード '

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。   
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			_ToolStrip = new ToolStrip();
			_ToolButtonMoveApplication = new ToolStripButton();
			_DropDownButton_SelectActionName = new ToolStripDropDownButton();
			_ToolStrip_Separator1 = new ToolStripSeparator();
			_ToolButton_ExecuteAction = new ToolStripButton();
			_ToolButton_EditForm = new ToolStripButton();
			_ToolStrip_Separator2 = new ToolStripSeparator();
			_ToolButton_TopMost = new ToolStripButton();
			_ToolButton_Option = new ToolStripButton();
			_ToolStrip_Separator3 = new ToolStripSeparator();
			_toolButtonHelp = new ToolStripButton();
			_ToolButtonClose = new ToolStripButton();
			_NotifyIcon = new NotifyIcon(components);
			_ContextMenu = new ContextMenuStrip(components);
			_NotifyIcon_ExecuteAction = new ToolStripMenuItem();
			_NotifyIcon_ShowExecuteActionDialog = new ToolStripMenuItem();
			_ToolStrip_Separator = new ToolStripSeparator();
			_NotifyIcon_ShowOption = new ToolStripMenuItem();
			_NotifyIcon_AboutDialog = new ToolStripMenuItem();
			_NotifyIcon_AppExit = new ToolStripMenuItem();
			_Label_ClipboardText = new Label();
			_HotKeyManeger = new HotKeyManeger();
			_ToolStrip.SuspendLayout();
			_ContextMenu.SuspendLayout();
			SuspendLayout();
			_ToolStrip.Dock = DockStyle.None;
			_ToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_ToolStrip.Items.AddRange(new ToolStripItem[] {_ToolButtonMoveApplication, _DropDownButton_SelectActionName, _ToolStrip_Separator1, _ToolButton_ExecuteAction, _ToolButton_EditForm, _ToolStrip_Separator2, _ToolButton_TopMost, _ToolButton_Option, _ToolStrip_Separator3, _toolButtonHelp, _ToolButtonClose});
			_ToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			_ToolStrip.Location = new Point(0, 1);
			_ToolStrip.Name = "_ToolStrip";
			_ToolStrip.Size = new Size(356, 25);
			_ToolStrip.TabIndex = 0;
			_ToolStrip.Text = "MainToolBar";
			_ToolStrip.MouseHover += new EventHandler(this._ToolStrip_MouseHover);
			//
			//_ToolButtonMoveApplication
			//
			_ToolButtonMoveApplication.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_ToolButtonMoveApplication.Image = ((Image)(resources.GetObject("_ToolButtonMoveApplication.Image")));
			_ToolButtonMoveApplication.ImageTransparentColor = Color.Magenta;
			_ToolButtonMoveApplication.Name = "_ToolButtonMoveApplication";
			_ToolButtonMoveApplication.Size = new Size(23, 22);
			_ToolButtonMoveApplication.ToolTipText = "QuickAction - ウィンドウを移動します。";
			_ToolButtonMoveApplication.MouseDown += new MouseEventHandler(this._ToolButtonMoveApplication_MouseDown);
			//
			//_DropDownButton_SelectActionName
			//
			_DropDownButton_SelectActionName.Image = ((Image)(resources.GetObject("_DropDownButton_SelectActionName.Image")));
			_DropDownButton_SelectActionName.ImageTransparentColor = Color.Magenta;
			_DropDownButton_SelectActionName.Name = "_DropDownButton_SelectActionName";
			_DropDownButton_SelectActionName.Size = new Size(102, 22);
			_DropDownButton_SelectActionName.Text = "ActionName";
			_DropDownButton_SelectActionName.DropDownItemClicked += new ToolStripItemClickedEventHandler(this._DropDownButton_SelectActionName_DropDownItemClicked);
			_DropDownButton_SelectActionName.Click += new EventHandler(this._DropDownButton_SelectActionName_Click);
			//
			//_ToolStrip_Separator1
			//
			_ToolStrip_Separator1.Name = "_ToolStrip_Separator1";
			_ToolStrip_Separator1.Size = new Size(6, 25);
			//
			//_ToolButton_ExecuteAction
			//
			_ToolButton_ExecuteAction.Image = ((Image)(resources.GetObject("_ToolButton_ExecuteAction.Image")));
			_ToolButton_ExecuteAction.ImageTransparentColor = Color.Magenta;
			_ToolButton_ExecuteAction.Name = "_ToolButton_ExecuteAction";
			_ToolButton_ExecuteAction.Size = new Size(95, 22);
			_ToolButton_ExecuteAction.Text = "アクション実行";
			_ToolButton_ExecuteAction.ToolTipText = "選択されたアクションを実行します。";
			_ToolButton_ExecuteAction.Click += new EventHandler(this._ToolButton_ExecuteAction_Click);
			//
			//_ToolButton_EditForm
			//
			_ToolButton_EditForm.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_ToolButton_EditForm.Image = ((Image)(resources.GetObject("_ToolButton_EditForm.Image")));
			_ToolButton_EditForm.ImageTransparentColor = Color.Magenta;
			_ToolButton_EditForm.Name = "_ToolButton_EditForm";
			_ToolButton_EditForm.Size = new Size(23, 22);
			_ToolButton_EditForm.Text = "アクションの編集と実行";
			_ToolButton_EditForm.ToolTipText = "アクションの編集と実行をします。";
			_ToolButton_EditForm.Click += new EventHandler(this._ToolButton_EditForm_Click);
			//
			//_ToolStrip_Separator2
			//
			_ToolStrip_Separator2.Name = "_ToolStrip_Separator2";
			_ToolStrip_Separator2.Size = new Size(6, 25);
			//
			//_ToolButton_TopMost
			//
			_ToolButton_TopMost.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_ToolButton_TopMost.Image = ((Image)(resources.GetObject("_ToolButton_TopMost.Image")));
			_ToolButton_TopMost.ImageTransparentColor = Color.Magenta;
			_ToolButton_TopMost.Name = "_ToolButton_TopMost";
			_ToolButton_TopMost.Size = new Size(23, 22);
			_ToolButton_TopMost.Text = "最前面に表示";
			_ToolButton_TopMost.ToolTipText = "このウィンドウを常に最前面に表示します。";
			_ToolButton_TopMost.Click += new EventHandler(this._ToolButton_TopMost_Click);
			//
			//_ToolButton_Option
			//
			_ToolButton_Option.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_ToolButton_Option.Image = ((Image)(resources.GetObject("_ToolButton_Option.Image")));
			_ToolButton_Option.ImageTransparentColor = Color.Magenta;
			_ToolButton_Option.Name = "_ToolButton_Option";
			_ToolButton_Option.Size = new Size(23, 22);
			_ToolButton_Option.Text = "設定";
			_ToolButton_Option.ToolTipText = "設定（オプション）ダイアログを表示します。";
			_ToolButton_Option.Click += new EventHandler(this._ToolButton_Option_Click);
			//
			//_ToolStrip_Separator3
			//
			_ToolStrip_Separator3.AccessibleName = "sd";
			_ToolStrip_Separator3.Name = "_ToolStrip_Separator3";
			_ToolStrip_Separator3.Size = new Size(6, 25);
			//
			//_toolButtonHelp
			//
			_toolButtonHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_toolButtonHelp.Image = ((Image)(resources.GetObject("_toolButtonHelp.Image")));
			_toolButtonHelp.ImageTransparentColor = Color.Magenta;
			_toolButtonHelp.Name = "_toolButtonHelp";
			_toolButtonHelp.Size = new Size(23, 22);
			_toolButtonHelp.Text = "ヘルプ";
			_toolButtonHelp.ToolTipText = "QuickAction の使い方を表示します。";
			_toolButtonHelp.Click += new EventHandler(this._ToolButton_AboutDialog_Click);
			//
			//_ToolButtonClose
			//
			_ToolButtonClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_ToolButtonClose.Image = ((Image)(resources.GetObject("_ToolButtonClose.Image")));
			_ToolButtonClose.ImageTransparentColor = Color.Magenta;
			_ToolButtonClose.Name = "_ToolButtonClose";
			_ToolButtonClose.Size = new Size(23, 22);
			_ToolButtonClose.ToolTipText = "ウィンドウを閉じます。";
			_ToolButtonClose.Click += new EventHandler(this._ToolButtonClose_Click);
			//
			//_NotifyIcon
			//
			_NotifyIcon.ContextMenuStrip = _ContextMenu;
			_NotifyIcon.Icon = ((Icon)(resources.GetObject("_NotifyIcon.Icon")));
			_NotifyIcon.Text = "QuickAction";
			_NotifyIcon.Visible = true;
			_NotifyIcon.MouseClick += new MouseEventHandler(this._NotifyIcon_MouseClick);
			_NotifyIcon.MouseDoubleClick += new MouseEventHandler(this._NotifyIcon_MouseDoubleClick);
			//
			//_ContextMenu
			//
			_ContextMenu.Items.AddRange(new ToolStripItem[] {_NotifyIcon_ExecuteAction, _NotifyIcon_ShowExecuteActionDialog, _ToolStrip_Separator, _NotifyIcon_ShowOption, _NotifyIcon_AboutDialog, _NotifyIcon_AppExit});
			_ContextMenu.Name = "_ContextMenu";
			_ContextMenu.Size = new Size(292, 120);
			//
			//_NotifyIcon_ExecuteAction
			//
			_NotifyIcon_ExecuteAction.Name = "_NotifyIcon_ExecuteAction";
			_NotifyIcon_ExecuteAction.Size = new Size(291, 22);
			_NotifyIcon_ExecuteAction.Text = "アクティブなアクションを実行する(&E)";
			_NotifyIcon_ExecuteAction.Click += new EventHandler(this._NotifyIcon_ExecuteAction_Click);
			//
			//_NotifyIcon_ShowExecuteActionDialog
			//
			_NotifyIcon_ShowExecuteActionDialog.Name = "_NotifyIcon_ShowExecuteActionDialog";
			_NotifyIcon_ShowExecuteActionDialog.Size = new Size(291, 22);
			_NotifyIcon_ShowExecuteActionDialog.Text = "アクティブなアクションの編集と実行を開く(&D)...";
			_NotifyIcon_ShowExecuteActionDialog.Click += new EventHandler(this._NotifyIcon_ShowExecuteActionDialog_Click);
			//
			//_ToolStrip_Separator
			//
			_ToolStrip_Separator.Name = "_ToolStrip_Separator";
			_ToolStrip_Separator.Size = new Size(288, 6);
			//
			//_NotifyIcon_ShowOption
			//
			_NotifyIcon_ShowOption.Name = "_NotifyIcon_ShowOption";
			_NotifyIcon_ShowOption.Size = new Size(291, 22);
			_NotifyIcon_ShowOption.Text = "オプション(&O)...";
			_NotifyIcon_ShowOption.Click += new EventHandler(this._NotifyIcon_ShowOption_Click);
			//
			//_NotifyIcon_AboutDialog
			//
			_NotifyIcon_AboutDialog.Name = "_NotifyIcon_AboutDialog";
			_NotifyIcon_AboutDialog.Size = new Size(291, 22);
			_NotifyIcon_AboutDialog.Text = "QuickAction について(&A)...";
			_NotifyIcon_AboutDialog.Click += new EventHandler(this._NotifyIcon_AboutDialog_Click);
			//
			//_NotifyIcon_AppExit
			//
			_NotifyIcon_AppExit.Name = "_NotifyIcon_AppExit";
			_NotifyIcon_AppExit.Size = new Size(291, 22);
			_NotifyIcon_AppExit.Text = "QuickAction を終了(&X)";
			_NotifyIcon_AppExit.Click += new EventHandler(this._NotifyIcon_AppExit_Click);
			//
			//_Label_ClipboardText
			//
			_Label_ClipboardText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			_Label_ClipboardText.AutoEllipsis = true;
			_Label_ClipboardText.BorderStyle = BorderStyle.FixedSingle;
			_Label_ClipboardText.Location = new Point(12, 28);
			_Label_ClipboardText.Name = "_Label_ClipboardText";
			_Label_ClipboardText.Size = new Size(353, 67);
			_Label_ClipboardText.TabIndex = 1;
			_Label_ClipboardText.Text = "(Clipboard Text)";
			_Label_ClipboardText.UseMnemonic = false;
			//
			//_HotKeyManeger
			//
			this._HotKeyManeger.HookMessagingForm = this;
			this._HotKeyManeger.HotKeyEvent += new HotKeyEventHandler(this._HotKeyManeger_HotKeyEvent);
			//
			//MainForm
			//
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(377, 104);
			Controls.Add(this._ToolStrip);
			Controls.Add(this._Label_ClipboardText);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Name = "MainForm";
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "QuickAction";
			FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
			FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
			Load += new EventHandler(this.MainForm_Load);
			Shown += new EventHandler(this.MainForm_Shown);
			MouseDown += new MouseEventHandler(this.MainForm_MouseDown);
			MouseMove += new MouseEventHandler(this.MainForm_MouseMove);
			_ToolStrip.ResumeLayout(false);
			_ToolStrip.PerformLayout();
			_ContextMenu.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		/// <summary>
		/// 使用するアクションの一覧がダウンロードされたとき発生します。
		/// </summary>
		private void NowActionsComplete(object sender, EventArgs e)
		{
			// Runs on the download thread, so it only sets the flag; ForgroundTimerTick or a
			// drop-down click does the UI work.
			this._NowActionsComplete = true;
		}

		/// <summary>
		/// ウィンドウが表示されたとき発生します。
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Polling begins only once the form is first shown, after Load has applied the
			// settings.
			this._MonitoringClipBoardTimer.Enabled = true;
			this._ForgroundTimer.Enabled = true;
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			this.Icon = Properties.Resources.QuickAction;

			//ウィンドウの描画
			this.SetDesktopLocation(this._Activity.Location.X, this._Activity.Location.Y);
			// ReverseOpacity is a transparency percentage: 30 gives Opacity 0.7, and 0 gives a
			// fully opaque window.
			this.Opacity = 1 - (this._Option.View.ReverseOpacity / 100d);

			//最初にウィンドウを隠す。
			this._NotifyIcon.Visible = false;
			// The window is hidden at startup only in the branch where the tray icon is shown, so
			// a way back to the window remains.
			if (this._Option.General.ShowNotifyIcon)
			{
				this._NotifyIcon.Visible = true;

				if (this._Option.General.OnlyShowNotifyIconAtStartup)
				{
					//常にシステム トレイアイコンのみを表示することを有効にしていたら、ウィンドウを消す
					this.Visible = false;
					this.ShowInTaskbar = false;
				}
			}

			// Order matters: ViewToolbarButtons sets widths first, then ChangeViewControl may
			// resize a frameless window to the toolbar's size.
			this.UpdateDropDownActions();
			this.ChangeTopMostState(this._Option.View.ShowTopMost);
			this.ViewToolbarButtons();

			this.ChangeViewControl();

			//ホットキー受付開始
			this.StartHotKey();
		}

		/// <summary>
		/// メインフォームが閉じる前に発生します。
		/// </summary>
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only the four reasons in the last group save settings and release hot keys. None,
			// MDI and owner closes throw InvalidProgramException, and any other reason throws
			// ArgumentOutOfRangeException.
			switch (e.CloseReason)
			{
				case CloseReason.None:
					throw new InvalidProgramException();

				case CloseReason.MdiFormClosing:
					throw new InvalidProgramException();

				case CloseReason.FormOwnerClosing:
					throw new InvalidProgramException();

				default:
					throw new ArgumentOutOfRangeException();

				case CloseReason.WindowsShutDown:
				case CloseReason.UserClosing:
				case CloseReason.TaskManagerClosing:
				case CloseReason.ApplicationExitCall:
					this.SaveSettingsFile();
					this._HotKeyManeger.Termination();
					break;
			}
		}

		//メインフォームが閉じたあとに発生するイベント
		//メインフォームをアクティブにしてみたｔき、メインフォームがアクティブにならないので追加しました。《2005/4/18》
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Hides the tray icon so it does not stay in the tray after the form has closed.
			this._NotifyIcon.Visible = false;
		}

		private void DownloadNowActions()
		{
			try
			{
				// Runs on the worker thread. The handler is attached before Download so the
				// completion event cannot be missed.
				NowActions nowActions = new NowActions(this._Option, this._Activity);
				nowActions.NowActionsCompleteEvent += new NowActions.NowActionsEventHandler(this.NowActionsComplete);
				nowActions.Download();
			}
			catch (Exception e)
			{
				// This runs on the download thread, so the box has no owner form.
				MessageBox.Show(e.Message + "\n" + e.StackTrace);
			}
		}

		/// <summary>
		/// Attached in the constructor for UI-thread exceptions. It reports the error, hides the
		/// tray icon and exits the application.
		/// </summary>
		protected virtual void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			//エラーの表示と後処理(後処理もできず落ちる場合もあり。)
			using (StringWriter writer = new StringWriter())
			{
				writer.WriteLine("プログラムで内部エラーが発生しました。プログラムを終了します。");
				writer.WriteLine(e.Exception.Message);
				writer.WriteLine(e.Exception.StackTrace);
				MessageBox.Show(this, writer.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			this._NotifyIcon.Visible = false;
			Application.Exit();
		}

		/// <summary>
		/// ファイルからデーター付 XML を読み込みます。
		/// </summary>
		private void LoadSettingsFile()
		{
			// Startup-folder shortcut that points at the running executable.
			SOLNERIX.FileSystem.Shortcut shortcut = new SOLNERIX.FileSystem.Shortcut(Environment.GetFolderPath(Environment.SpecialFolder.Startup) + @"\QuickAction.lnk"
				, Application.ExecutablePath);

			SettingFile settingFile = new SettingFile(this._Activity, this._Option);

			try
			{
				//ファイルを読み込む。
				if (File.Exists(this._SettingsPath))
				{
					settingFile.LoadContents(this._SettingsPath);
				}

				// The shortcut is created or deleted on every launch to match the setting. The
				// shown code touches it only here, so a changed setting takes effect at the next
				// start.
				if (this._Option.General.RunAutomaticallyWhenYouStartWindows)
				{
					//Windows と一緒に起動ONならショートカットを作る
					shortcut.Create();
				}
				else
				{
					shortcut.Delete();
				}
			}
			catch (Exception e)
			{
				// A read or shortcut error is shown, and startup continues with whatever was
				// already loaded.
				MessageBox.Show(e.Message + "\n" + e.StackTrace);
			}
		}

		/// <summary>
		/// 現在の設定をファイルに XML として保存します。
		/// </summary>
		private void SaveSettingsFile()
		{
			try
			{
				// A position with either coordinate at or below -5000 is not stored; a minimized
				// window reports about -32000. The last good position is kept instead.
				if (this.Location.X > -5000)
				{
					if (this.Location.Y > -5000)
					{
						this._Activity.Location = this.Location;
					}
				}

				SettingFile settingFile = new SettingFile(this._Activity, this._Option);
				settingFile.SaveContents(this._SettingsPath);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + "\n" + e.StackTrace);
			}
		}

		/// <summary>
		/// ドロップダウンの中身（アクション）を更新します。
		/// </summary>
		protected void UpdateDropDownActions()
		{
			//ドロップダウンの更新
			if (this._Option.Actions.Count == 0)
			{
				return;
			}

			this._DropDownButton_SelectActionName.DropDownItems.Clear();

			//現在アクティブになっているアクションが使用不能の場合、アクションリストの最初のアクションに書き換える
			bool activeExists = false;

			// The active action counts as present only if it is enabled; matching is by name.
			foreach (Action thisAction in this._Option.Actions)
			{
				if (thisAction.Enable)
				{
					if (thisAction.Name == this._Option.Actions.ActiveAction.Name)
					{
						activeExists = true;
						break;
					}
				}
			}

			if (activeExists == false)
			{
				// Falls back to the action at index 0.
				this._Option.Actions.ActiveName = this._Option.Actions[0].Name;
			}

			//ドロップダウン ボタンのアクションリストをつくる。
			foreach (Action thisAction in this._Option.Actions)
			{
				if (thisAction.Enable)
				{
					// Items carry only the name. Click handlers map back by name, so with
					// duplicate names the first match in the list wins.
					this._DropDownButton_SelectActionName.DropDownItems.Add(thisAction.Name);
				}
			}

			this._DropDownButton_SelectActionName.Text = this._Option.Actions.ActiveAction.Name;
		}


		/// <summary>
		/// ドロップダウンがクリックされて、テンプレートをDownloadしたとき、テンプレのリストを更新する
		/// </summary>
		private void _DropDownButton_SelectActionName_Click(object sender, EventArgs e)
		{
			// Rebuilds once per completed download, then clears the flag.
			if (this._NowActionsComplete)
			{
				this.UpdateDropDownActions();
				this._NowActionsComplete = false;
			}
		}


		/// <summary>
		/// ツール バーに テキスト ラベルを表示するか
		/// </summary>
		private void ViewToolbarButtons()
		{
			//ToolStrip にある、すべてのボタン
			foreach (object item in this._ToolStrip.Items)
			{
				// Only ToolStripButton items change; the drop-down button and separators keep
				// their style.
				if (item is ToolStripButton)
				{
					//Button に Text（ラベル）を表示する
					((ToolStripButton)item).DisplayStyle = this._Option.View.ViewTextOnToolbarButton ?
						ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
				}
			}

			//アクションだけに Text（ラベル）を表示する
			if (this._Option.View.ViewTextOnToolbarButtonOnlyAction && this._Option.View.ViewTextOnToolbarButton)
			{
				foreach (object item in this._ToolStrip.Items)
				{
					if (item is ToolStripButton)
					{
						((ToolStripButton)item).DisplayStyle = ToolStripItemDisplayStyle.Image;
					}
				}

				this._ToolButton_ExecuteAction.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			}

			//ウィンドウ枠を残す設定にしているなら、枠の大きさをつくる
			if (this._Option.View.DoNotShowWindowFrame == false)
			{
				//どのアクションかを見る。（プログラム上、ラベルが出ない状態でサイズ調整にすると、アクションが表示されてしまう。）
				if (this._Option.View.ViewTextOnToolbarButton)
				{
					if (this._Option.View.ViewTextOnToolbarButtonOnlyAction)
					{
						//各ぴったりの幅
						this.Size = new Size(400, this.Size.Height);
					}
					else
					{
						//各ぴったりの幅
						this.Size = new Size(700, this.Size.Height);
					}
				}
				else
				{
					//並べたボタンぴったりの幅にする。
					this.Size = new Size(320, this.Size.Height);
				}
			}
		}

		/// <summary>
		/// アクティブなアクションを実行する。
		/// </summary>
		protected void RunActiveAction()
		{
			// A new executor is created for each run and receives the current clipboard text,
			// which may be empty.
			ActionExecutor executor = new ActionExecutor(this._Activity, this._Option);
			executor.Run(this._Option.Actions.ActiveAction, this._ClipBoardText);
		}

		/// <summary>
		/// 常に最前面に表示するか変更する。
		/// </summary>
		/// <param name="newState">新しい状態(trueなら最前面、falseなら通常表示)</param>
		protected void ChangeTopMostState(bool newState)
		{
			// Writing back to Option means the state is saved with the settings. Syncing Checked
			// makes the next button click invert the current state.
			this._Option.View.ShowTopMost = newState;
			this.TopMost = newState;
			this._ToolButton_TopMost.Checked = newState;
		}

		/// <summary>
		/// アクションの編集と実行ダイアログを表示する
		/// </summary>
		protected void ViewTheEditAndRunFormBeforeEexecution()
		{
			EditActionExecutorDialog dialog = new EditActionExecutorDialog(this._Activity, this._Option);

			// The drop-down is refreshed only on OK, since the dialog can change the actions or
			// the active one.
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				//ドロップダウンを更新する。
				this.UpdateDropDownActions();
			}
		}

		/// <summary>
		/// オプション ダイアログを開く
		/// </summary>
		protected void ShowOptionDialog()
		{
			// Hot keys are released while the dialog is open. They are registered again at the end
			// on every path except the closing branch.
			this._HotKeyManeger.Termination();
			OptionDialog dialog = new OptionDialog(this._Activity, this._Option);

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// Saved as soon as OK is pressed; each view setting below is then reapplied.
				this.SaveSettingsFile();

				//ドロップダウンを更新する。
				this.UpdateDropDownActions();

				//常に最前面に表示するか再設定
				this.ChangeTopMostState(this._Option.View.ShowTopMost);

				//ラベルを表示するか再設定
				this.ViewToolbarButtons();

				//トレイアイコンを表示するか再設定
				this._NotifyIcon.Visible = this._Option.General.ShowNotifyIcon;

				//透明度を再設定
				this.Opacity = 1 - (this._Option.View.ReverseOpacity / 100d);

				//枠の表示状態を再設定
				this.ChangeViewControl();

				//ウィンドウ枠をい残す設定にしているなら、枠の大きさをつくる
				if (this._Option.View.DoNotShowWindowFrame == false)
				{
					//　枠を残しているならボタンふたつ分スペースをつくる。
					if (this.Size.Height < 70)
					{
						// Adds 40 pixels when the frame is kept and the height is below 70, e.g.
						// 50 becomes 90, leaving room for the clipboard label.
						this.Size = new Size(this.Size.Width, this.Size.Height + 40);
					}
				}

				//クリップボードのテキストを隠す・隠さないを反映し、再描画する。
				this.UpdateClipboardTextHidden();

				// With neither a tray icon nor a visible window, nothing could reopen the form, so
				// it closes. FormClosing then saves again and releases hot keys.
				if (this._Option.General.ShowNotifyIcon == false
					 && this.Visible == false)
				{
					//システム トレイ アイコンもウィンドウも表示しない設定だったら、保存して終了
					this.Close();
					// Skips StartHotKey because the form is closing.
					return;
				}
			}

			this.StartHotKey();
		}

		private void StartHotKey()
		{
			//現在のHotKeyを解除する。
			this._HotKeyManeger.Initialize();

			foreach (Action action in this._Option.Actions)
			{
				//ホットキーが設定されているアクションだけに登録
				if (action.HotKey != Keys.None)
				{
					// KeyInfo splits the Keys value into native modifier flags and a key code. The
					// Action is attached as the parameter so the hot key handler can find it.
					KeyInfo keyInfo = new KeyInfo(action.HotKey);

					this._HotKeyManeger.Regist(new HotKey(keyInfo.NativeModifiers, keyInfo.KeyCode, 0, action));
				}
			}
		}

		/// <summary>
		/// QuickActionについてを開く
		/// </summary>
		protected void ShowAboutDialog()
		{
			AboutBox about = new AboutBox();

			about.ShowDialog(this);
		}

		private void _DropDownButton_SelectActionName_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Sets the active name from the clicked item's text, then rebuilds the list and
			// reapplies ChangeViewControl, which also activates the form.
			this._Option.Actions.ActiveName = e.ClickedItem.Text;
			this.UpdateDropDownActions();
			this.ChangeViewControl();

			// Runs at once only when this setting is on and there is clipboard text.
			if (this._Option.General.ExetuteSelectedAction)
			{
				//クリックされたときに実行する設定なら実行する
				if (string.IsNullOrEmpty(this._ClipBoardText) == false)
				{
					this.RunActiveAction();
				}
			}
		}

		#region ツールバーのメニューイベントリスナ

		private void _ToolButton_ExecuteAction_Click(object sender, EventArgs e)
		{
			//編集の状態が開いていたら、そっちを実行する
			if (this._Option.General.ViewTheEditAndRunFormBeforeEexecution)
			{
				this.ViewTheEditAndRunFormBeforeEexecution();
			}
			else
			{
				this.RunActiveAction();
			}
		}

		private void _ToolButton_EditForm_Click(object sender, EventArgs e)
		{
			this.ViewTheEditAndRunFormBeforeEexecution();
		}

		private void _ToolButton_TopMost_Click(object sender, EventArgs e)
		{
			// Toggles from the button's current check state.
			this.ChangeTopMostState(!(this._ToolButton_TopMost.Checked));
		}


		private void _ToolButton_Option_Click(object sender, EventArgs e)
		{
			this.ShowOptionDialog();
		}

		private void _ToolButton_AboutDialog_Click(object sender, EventArgs e)
		{
			this.ShowAboutDialog();
		}

		#endregion

		private void UpdateClipboardTextHidden()
		{
			// The label first gets the real text. If hiding is on, it becomes one asterisk per
			// character, e.g. "abc" becomes "***".
			this._Label_ClipboardText.Text = this._ClipBoardText;

			if (this._Option.Clipboard.HideClipboardText)
			{
				string tempText = string.Empty;

				for (int i = 0; i < this._ClipBoardText.Length; i++)
				{
					tempText += "*";
				}

				this._Label_ClipboardText.Text = tempText;
			}
		}

		#region クリップボード系

		/// <summary>
		/// クリップボード監視タイマーの Tick イベントハンドル。クリップボードの内容を監視し、ウィンドウとタスク トレイアイコンに表示します。
		/// </summary>
		private void _MonitoringClipBoardTimer_Tick(object sender, EventArgs e)
		{
			string newClipBoardText;
			try
			{
				newClipBoardText = System.Windows.Forms.Clipboard.GetText();
			}
			catch (Exception)
			{
				//このとき、アプリケーションを一回閉じて、コピーしてこのアプリに戻すと、スレッド 0x15a0 は、OLE 呼び出しがある
				//COINIT_APARTMENTTHREADED としてアパート モデルに入っていなければなりません。 が出るときがある。
				return;
			}

			// Trimming before the compare means whitespace-only changes are ignored, and actions
			// receive the trimmed text.
			newClipBoardText = newClipBoardText.Trim();

			// Only a change updates the label and the tray tooltip.
			if (newClipBoardText.CompareTo(this._ClipBoardText) != 0)
			{
				//現在のクリップボードのテキストと違うなら、フォーム上に表示し、内部の変数にクリップボードのテキストを保存
				this._ClipBoardText = newClipBoardText;

				//ラベルに表示
				this._Label_ClipboardText.Text = newClipBoardText;

				this.UpdateClipboardTextHidden();

				//トレイアイコンのツールチップに クリップボードの内容を表示 (63 文字が上限)
				//自分自身が消えることを防ぐため、(すべてウィンドウがなくなると、アプリケーションが終了するルーチンが機能している。
				string notifyText = string.Format("{0} - {1}", (this._Option.Actions.ActiveAction == null) ? string.Empty : this._Option.Actions.ActiveAction.Name, //ツールチップにアクション名をつける
					newClipBoardText);

				// WinForms rejects NotifyIcon.Text longer than 63 characters, so the text is cut
				// to 60. For example, "Search - " followed by 100 characters keeps its first 60.
				if (notifyText.Length > 60)
				{
					notifyText = notifyText.Substring(0, 60);
				}

				this._NotifyIcon.Text = notifyText;
			}
		}

		#endregion

		#region システムトレイアイコンのメニュー イベントリスナ

		private void _NotifyIcon_MouseClick(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				//LeftClick:
				case MouseButtons.Left:
					// Left click toggles the window and its taskbar button. ChangeViewControl then
					// reapplies the frame settings, which can reset ShowInTaskbar.
					if (this.Visible == false)
					{
						this.ShowInTaskbar = true;
						this.BringToFront();
						this.Visible = true;
					}
					else
					{
						this.ShowInTaskbar = false;
						this.Visible = false;
					}

					this.ChangeViewControl();
					break;

				case MouseButtons.Right:
					//RightClick:
					this.InitializeContextMenu();
					this.AddActionContextMenu();
					break;
			}
		}

		private void _NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a right-button double click runs the action or opens the dialog.
			if (e.Button == MouseButtons.Right)
			{
				//編集の状態が開いていたら、そっちを実行する
				if (this._Option.General.ViewTheEditAndRunFormBeforeEexecution)
				{
					EditActionExecutorDialog dialog = new EditActionExecutorDialog(this._Activity, this._Option);
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						this.UpdateDropDownActions();
					}
				}
				else
				{
					this.RunActiveAction();
				}
			}
		}

		private void _NotifyIcon_ExecuteAction_Click(object sender, EventArgs e)
		{
			if (this._Option.General.ViewTheEditAndRunFormBeforeEexecution)
			{
				//編集の状態が開いていたら、そっちを実行する
				EditActionExecutorDialog dialog = new EditActionExecutorDialog(this._Activity, this._Option);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.UpdateDropDownActions();
				}
			}
			else
			{
				this.RunActiveAction();
			}
		}

		private void _NotifyIcon_ShowExecuteActionDialog_Click(object sender, EventArgs e)
		{
			EditActionExecutorDialog dialog = new EditActionExecutorDialog(this._Activity, this._Option);
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				//ドロップダウンを更新する。
				this.UpdateDropDownActions();
			}
		}

		private void _NotifyIcon_ShowOption_Click(object sender, EventArgs e)
		{
			this.ShowOptionDialog();
		}

		private void _NotifyIcon_AboutDialog_Click(object sender, EventArgs e)
		{
			this.ShowAboutDialog();
		}

		private void _NotifyIcon_AppExit_Click(object sender, EventArgs e)
		{
			// Close runs FormClosing, which saves settings and releases hot keys, before
			// Application.Exit.
			this.Close();

			//このタイミングだと、例外出ないけど、
			Application.Exit();
		}

		#endregion

		/// <summary>
		/// システム トレイ アイコンで左クリックを有効にします。
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			const int WM_SYSCOMMAND = 274;      //the Specified message :WindowsAPI
			const int SC_MINIMIZE = 61472;      //the Specified value  :WindowsAPI(最小化)
			const int SC_CLOSE = 61536;      //the Specified value  :WindowsAPI(閉じる)
			const int SC_RESTORE = 61728;       //the Specified value  :WindowsAPI(通常に戻す)
			const int SC_MAXIMIZE = 61488;      //the Specified value  :WindowsAPI(最大化)

			//Windowに起きたイベントでもあるかい？
			if (m.Msg == WM_SYSCOMMAND)
			{
				// Windows uses the low four bits of wParam internally, so they are masked off
				// before comparing with the SC_ values.
				switch ((int)m.WParam & 0xFFF0)
				{
					case SC_MAXIMIZE: //最大化はそのまま処理する
						break;

					case SC_CLOSE: //閉じるとき
						// With close-to-minimize on, the window is hidden to the tray or the
						// message is rewritten into a minimize. With it off, the window is hidden
						// when a tray icon exists; otherwise the application exits.
						if (this._Option.General.CloseWindowToMinimizeOperation)
						{
							//挙動を最小化に変更設定になっていたら
							if (this._Option.General.ShowNotifyIcon == true)
							{
								//タスク トレイ アイコンを表示している設定になっていたら
								if (this._Option.General.ToMinimizeWindowToNotifyIcon)
								{
									//挙動を最小化に変更設定になっていたら
									//ウィンドウをしまう
									this.ShowInTaskbar = false;
									this.Visible = false;
									// Returning skips base.WndProc, so the close message is
									// swallowed and the form stays alive.
									return;
								}
								else
								{
									//挙動を最小化に変更設定になっていたら
									//ウィンドウを最小化する。
									m.WParam = new IntPtr(SC_MINIMIZE);
								}
							}
							else
							{
								//挙動を最小化に変更設定になっていたら
								//ウィンドウを最小化する。
								m.WParam = new IntPtr(SC_MINIMIZE);
							}
						}
						else
						{
							//挙動が最小化以外の設定だったら
							if (this._Option.General.ShowNotifyIcon == true)
							{
								//安全なProgram Closing
								this.ShowInTaskbar = false;
								this.Visible = false;
								return;
							}
							else
							{
								Application.Exit();
							}
						}
						break;

					// Hiding only when minimizing to the tray; the message still reaches
					// base.WndProc and minimizes the window.
					case SC_MINIMIZE: //最小化ボタン
						if (this._Option.General.ShowNotifyIcon == true)
						{
							if (this._Option.General.ToMinimizeWindowToNotifyIcon)
							{
								this.Visible = false;
								this.ShowInTaskbar = false;
							}
							else
							{
								this.ShowInTaskbar = true;
							}
						}
						break;

					// Shows the window and taskbar button before base.WndProc restores it.
					case SC_RESTORE:
						this.Visible = true;
						this.ShowInTaskbar = true;
						this.BringToFront();
						break;
				}
			}

			//結合先のフレームメソッド呼び
			base.WndProc(ref m);
		}

		#region ' 右クリックメニュー '

		/// <summary>
		/// アクションの実行のメニューを追加する。
		/// </summary>
		private void AddActionContextMenu()
		{
			//アクションのリスト追加
			ToolStripSeparator actionseparator = new ToolStripSeparator();
			// The separator goes in at 0 first. Each action is then inserted at a rising index, so
			// actions A and B give A, B, separator, fixed items.
			this._ContextMenu.Items.Insert(0, actionseparator);

			//リストの位置
			int actionPosition = 0;

			foreach (Action thisAction in this._Option.Actions)
			{
				if (thisAction.Enable)
				{
					ToolStripItem actionMenu = new ToolStripMenuItem(thisAction.Name);
					actionMenu.Click += new EventHandler(this._NotifyIcon_RunAction);
					this._ContextMenu.Items.Insert(actionPosition, actionMenu);
					actionPosition++;
				}
			}
		}

		/// <summary>
		/// メニューを取り出して、コンポーネントのメニュー コレクションに格納する。（メニューのフレーム作り）
		/// </summary>
		private void InitializeContextMenu()
		{
			//とってくる前に、メニュー クリア
			this._ContextMenu.Items.Clear();

			//取っておいたメニューを新規メニュー コレクションに装填
			this._ContextMenu.Items.AddRange(new ToolStripItem[] {this._NotifyIcon_ExecuteAction,
			this._NotifyIcon_ShowExecuteActionDialog,
			this._ToolStrip_Separator,
			this._NotifyIcon_ShowOption,
			this._NotifyIcon_AboutDialog,
			this._NotifyIcon_AppExit});
		}

		/// <summary>
		/// アクションの実行（メニューのクリック イベントハンドラ
		/// </summary>
		private void _NotifyIcon_RunAction(object sender, EventArgs e)
		{
			ToolStripMenuItem thisMenu = (ToolStripMenuItem)sender;
			Action action = null;

			// Looks up the action by the menu text; the first matching name wins.
			foreach (Action _action in this._Option.Actions)
			{
				if (thisMenu.Text == _action.Name)
				{
					action = _action;
					break;
				}
			}

			ActionExecutor executor = new ActionExecutor(this._Activity, this._Option);
			executor.Run(action, this._ClipBoardText);
		}

		#endregion

		#region ' フォーカス動作をマウスオーバーで '

		/// <summary>
		/// マウスオーバー時に発生します。
		/// </summary>
		private void _ToolStrip_MouseHover(object sender, EventArgs e)
		{
			this._MouseHoverTimer.Enabled = true;
		}

		/// <summary>
		/// マウスオーバー時に少し待ってから、フォーカスを当てるタイマーの Tick  イベントハンドル。
		/// </summary>
		private void MouseHoverTimerTick(object sender, EventArgs e)
		{
			this._MouseHoverTimer.Enabled = false;
			// Activates only on the first tick, because the timer disables itself.
			this.Activate();
		}
		#endregion

		/// <summary>
		/// ウィンドウが表示されてるとき、定期的に発生します。
		/// </summary>
		private void ForgroundTimerTick(object sender, EventArgs e)
		{
			//外部からプロセスで、X・Yにアクセスするので、画面外にウィンドウがいっているとき
			//極座標 -32000のとき、ウィンドウを保存位置にもってくる。
			if (this.Location.X < -5000 || this.Location.Y < -5000)
			{
				// Moves a window that is far off-screen back to the saved location.
				this.Top = this._Activity.Location.Y;
				this.Left = this._Activity.Location.X;
			}

			// Applies the download only when an active action exists. Otherwise the flag stays set
			// and is tried again on the next tick.
			if (this._NowActionsComplete)
			{
				if (this._Option.Actions.ActiveAction != null)
				{
					this._DropDownButton_SelectActionName.Text = this._Option.Actions.ActiveAction.Name;
					this.UpdateDropDownActions();
					this._NowActionsComplete = false;
				}
			}
		}

		#region ' 移動ハンドラ '

		private void _ToolButtonMoveApplication_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Stores the negated press point. Pressing at (10,5) gives (-10,-5), and a cursor
				// at (300,200) then places the window at (290,195).
				this._MovingStartPoint = new Point(-(e.X), -(e.Y));

				// The tick follows the cursor while the left button is held and disables the timer
				// once it is released.
				this._MouseMoveTimer = new Timer();
				this._MouseMoveTimer.Interval = 1;
				this._MouseMoveTimer.Tick += new EventHandler(this.MouseMoveTimerTick);
				this._MouseMoveTimer.Enabled = true;
			}
		}

		private void MouseMoveTimerTick(object sender, EventArgs e)
		{
			// Control.MouseButtons reads the current button state, so dragging continues even when
			// the cursor leaves the button.
			if (MouseButtons == MouseButtons.Left)
			{
				this.SetDesktopLocation(this._MovingStartPoint.X + MousePosition.X
					, this._MovingStartPoint.Y + MousePosition.Y);
			}
			else
			{
				this._MouseMoveTimer.Enabled = false;
			}
		}

		private void MainForm_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this._MovingStartPoint = new Point(-(e.X), -(e.Y));
			}
		}

		private void MainForm_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// e is in client coordinates, so the window moves by the cursor's change since the
				// press. A press at (10,5) and a move to (15,5) shifts Left by 5.
				this.SetDesktopLocation(this.Left + this._MovingStartPoint.X + e.X
					, this.Top + this._MovingStartPoint.Y + e.Y);
			}
		}

		#endregion

		//閉じる
		private void _ToolButtonClose_Click(object sender, EventArgs e)
		{
			//トレイアイコンが表示されるなら、隠す
			if (this._Option.General.ShowNotifyIcon)
			{
				// With a tray icon the window is only hidden; otherwise settings are saved and the
				// form closes.
				this.Visible = false;
			}
			else
			{
				this.SaveSettingsFile();
				this.Close();
			}
		}

		/// <summary>
		/// ウィンドウ枠（タイトル バーなどの中身）を隠すか隠さないかを画面に反映します。
		/// </summary>
		private void ChangeViewControl()
		{
			// Frameless mode shows the custom move and close buttons and removes the border and
			// taskbar button. It sizes the window to the toolbar, plus 40 pixels when the
			// clipboard control is shown.
			if (this._Option.View.DoNotShowWindowFrame)
			{
				this._ToolButtonMoveApplication.Visible = true;
				this._ToolButtonClose.Visible = true;
				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;

				if (this._Option.View.ShowClipbordControl)
				{
					this.Size = new Size(this._ToolStrip.Size.Width
						, this._ToolStrip.Size.Height + 40);
				}
				else
				{
					this.Size = this._ToolStrip.Size;
				}
			}
			else
			{
				this._ToolButtonMoveApplication.Visible = false;
				this._ToolButtonClose.Visible = false;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				// A framed window gets a taskbar button only when there is no tray icon.
				this.ShowInTaskbar = (this._Option.General.ShowNotifyIcon == false);
			}
			this.Activate();
		}

		private void _HotKeyManeger_HotKeyEvent(object sender, int commandId, object param)
		{
			// param is the HotKey registered in StartHotKey, and its Parameter is the Action to
			// run.
			HotKey hotKey = param as HotKey;

			Action action = hotKey.Parameter as Action;

			ActionExecutor executor = new ActionExecutor(this._Activity, this._Option);
			executor.Run(action, this._ClipBoardText);
		}


	}
}
