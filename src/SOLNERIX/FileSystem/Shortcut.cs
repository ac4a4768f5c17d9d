namespace SOLNERIX.FileSystem
{
    using System.IO;
    using System.Runtime.InteropServices;

    using IWshRuntimeLibrary;

    /// <summary>
    /// 바로가기 파일(shortcut file) 생성 및 관리를 담당합니다.
    /// </summary>
    public class Shortcut
    {
        private readonly string _ShortcutPath;
        private readonly string _ApplicationPath;

        /// <summary>
        /// 실행 파일에 전달할 인수를 가져오거나 설정합니다.
        /// </summary>
        /// <remarks>
        /// <para>초기값은 빈 문자열입니다.</para>
        /// <para>null 값을 전달 할 수 없습니다.</para>
        /// </remarks>
        public string Arguments { get; set; }

        /// <summary>
        /// 바로 가기 파일이 실행될 위치를 가져오거나 설정합니다.
        /// 만약 이 옵션을 설정하지 않으면 파일이 실행되는 위치의 폴더 경로를 사용합니다.
        /// </summary>
        /// <remarks>
        /// <para>초기값은 빈 문자열입니다.</para>
        /// <para>null 값을 전달 할 수 없습니다.</para>
        /// </remarks>
        public string WokingDirectory { get; set; }

        /// <summary>
        /// 단축키 조합을 가져오거나 설정합니다. 이 옵션을 설정하지 않으려면 빈값을 입력하거나 설정하지 말아주세요.
        /// </summary>
        /// <remarks>
        /// <para>HotKey 옵션을 설정하기 위해서 다음 형식으로 값을 입력합니다.</para>
        /// <para>Ctrl+Alt+F3(Ctrl, Alt 전용 키와 F3 키를 설정합니다.)</para>
        /// <para>Alt+Shift+F10(Alt, Shift 전용 키와 F10 키를 설정합니다.)</para>
        /// <para>Winodws 키 조합의 경우 우선적으로 작동되어 특정 키에서 조합이 무시될 수 있습니다.</para>
        /// <para>null 값을 전달 할 수 없습니다.</para>
        /// </remarks>
        public string HotKey { get; set; }

        /// <summary>
        /// 실행 파일로 정의된 프로그램의 창 형태를 결정합니다. 이 옵션을 설정하지 않으면 일반 창
        /// 형태로 실행됩니다.
        /// </summary>
        /// <remarks>
        /// <para>초기값은 1입니다.</para>
        /// <para>파일 실행 타입은 일반(1), 최소화(7), 최대화(3)입니다.</para>
        /// </remarks>
        public int WindowStyle { get; set; }

        /// <summary>
        /// 바로 가기 파일의 설명을 가져오거나 설정합니다.
        /// </summary>
        /// <remarks>
        /// <para>초기값은 빈 문자열입니다.</para>
        /// <para>null 값을 전달 할 수 없습니다.</para>
        /// </remarks>
        public string Descripiton { get; set; }

        /// <summary>
        /// 바로 가기 파일의 아이콘을 가져오거나 설정합니다. 설정되어 있지 않으면
        /// 실행 파일에 설정된 이미지를 읽습니다.
        /// </summary>
        /// <remarks>
        /// <para>초기값은 실행 파일 경로에 ",0"을 붙인 값입니다.</para>
        /// <para>null 값을 전달 할 수 없습니다.</para>
        /// </remarks>
        public string IconLocation { get; set; }

        /// <summary>
        /// Shortcut 클래스를 초기화합니다. 이 생성자는 바로가기 파일의 저장 위치와 실행할 프로그램의 경로를 초기화합니다.
        /// </summary>
        /// <param name="shortcutPath">바로 가기 파일을 저장할 위치(절대경로)</param>
        /// <param name="applicationPath">바로 가기 파일이 실행할 파일(절대 경로)</param>
        public Shortcut(string shortcutPath, string applicationPath)
        {
            Arguments = string.Empty;
            WokingDirectory = string.Empty;
            HotKey = string.Empty;
            Descripiton = string.Empty;
            IconLocation = string.Empty;

            _ShortcutPath = shortcutPath;
            _ApplicationPath = applicationPath;
            // 1 is a normal window, 3 is maximized and 7 is minimized.
            WindowStyle = 1;
            // This replaces the empty value set above. The default icon is index 0 of the target,
            // for example "C:\a.exe" becomes "C:\a.exe,0".
            IconLocation = _ApplicationPath + ",0";
        }

        /// <summary>
        /// 바로 가기 파일을 저장 경로에 생성합니다. 이미 파일이 존재하면 기존의 파일을 덮어씁니다.
        /// </summary>
        public void Create()
        {
            // 기존에 파일이 있으면 삭제한다.
            Delete();

            var shell = new WshShell();
            // If a shortcut already exists at this path, CreateShortcut loads its settings. That
            // is why the old file is deleted first, so unset values do not carry over. The cast
            // requires a .lnk path.
            var shortcut = (IWshShortcut)shell.CreateShortcut(_ShortcutPath);

            try
            {
                shortcut.TargetPath = _ApplicationPath;
                shortcut.Arguments = Arguments;

                // A null working directory also falls back to the target's folder, unlike the other
                // string properties.
                if (string.IsNullOrEmpty(WokingDirectory))
                {
                    // 디렉터리 경로가 설정되어 있지 않으면, 실행 파일 경로 폴더를 기본으로합니다.
                    shortcut.WorkingDirectory = Path.GetDirectoryName(_ApplicationPath);
                }
                else
                {
                    shortcut.WorkingDirectory = WokingDirectory;
                }

                // 핫키(= 단축키)를 설정합니다.
                shortcut.Hotkey = HotKey;
                shortcut.WindowStyle = WindowStyle;
                shortcut.Description = Descripiton;
                shortcut.IconLocation = IconLocation;

                // Nothing is written to disk until Save. Any failure here is thrown to the caller.
                shortcut.Save();
            }
            finally
            {
                // The COM objects are released even when a property or Save throws.
                if (Marshal.IsComObject(shortcut))
                {
                    Marshal.ReleaseComObject(shortcut);
                }
                if (Marshal.IsComObject(shell))
                {
                    Marshal.ReleaseComObject(shell);
                }
            }
        }

        /// <summary>
        /// 바로 가기 파일을 삭제합니다. 그러나 파일이 존재하지 않는 경우, 아무것도 하지 않습니다.
        /// </summary>
        public void Delete()
        {
            // The check also covers a missing folder, where File.Delete would throw.
            if (File.Exists(_ShortcutPath))
            {
                File.Delete(_ShortcutPath);
            }
        }
    }
}
