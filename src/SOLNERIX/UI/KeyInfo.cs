namespace SOLNERIX.UI
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Key 정보를 저장 및 관리합니다.
    /// </summary>
    public class KeyInfo
    {
        /// <summary>
        /// KeyInfo 클래스를 초기화합니다. 이 생성자는 Key 정보를 초기화합니다.
        /// </summary>
        /// <param name="key">Key 정보</param>
        public KeyInfo(Keys key)
        {
            Keys = key;
            // The name comes from KeyCode alone, so modifier bits are dropped: Ctrl+A gives "A",
            // and a key code of 0 gives "None".
            KeyName = Enum.GetName(typeof(Keys), KeyCode);
        }

        /// <summary>
        /// KeyInfo 클래스를 초기화합니다. 이 생성자는 Key 정보를 초기화합니다.
        /// </summary>
        /// <param name="key">Key 정보</param>
        /// <param name="virtualKeyName">가상 Key 정보 이름</param>
        public KeyInfo(Keys key, string virtualKeyName)
        {
            Keys = key;
            // A null name is stored as empty, so IsValidKey rejects it and HotKeyString leaves it
            // out.
            KeyName = virtualKeyName ?? string.Empty;
        }

        /// <summary>
        /// Key 정보를 가져옵니다.
        /// </summary>
        public Keys Keys { get; }

        /// <summary>
        /// 키보드 키 코드를 가져옵니다.
        /// </summary>
        public Keys KeyCode => Keys & Keys.KeyCode;

        /// <summary>
        /// 키 조합을 가져옵니다.
        /// </summary>
        public int Modifiers => (int)(Keys & Keys.Modifiers);

        /// <summary>
        /// 윈도우에서 사용하는 키 조합을 가져옵니다.
        /// </summary>
        public int NativeModifiers
        {
            get
            {
                // Bit values are Alt 1, Ctrl 2 and Shift 4, so Ctrl+Shift gives 6. The Windows key
                // is never added.
                var temp = 0;
                if ((Keys & Keys.Alt) != 0)
                {
                    temp++;
                }

                if ((Keys & Keys.Control) != 0)
                {
                    temp += 2;
                }

                if ((Keys & Keys.Shift) != 0)
                {
                    temp += 4;
                }

                return temp;
            }
        }

        /// <summary>
        /// 가상 키 이름을 가져옵니다. 가상 이름은 문자열 리소스 혹은 개별 정의된 키 이름을 사용합니다.
        /// </summary>
        public string KeyName { get; }

        /// <summary>
        /// 키 조합이 포함되어 있는지 확인합니다.
        /// </summary>
        public bool ContainModifiers => (Keys & Keys.Modifiers) != 0;

        /// <summary>
        /// Ctrl가 포함된 키 조합인지 확인합니다.
        /// </summary>
        public bool ContainCtrl => (Keys & Keys.Control) != 0;

        /// <summary>
        /// Alt가 포함된 키 조합인지 확인합니다.
        /// </summary>
        public bool ContainAlt => (Keys & Keys.Alt) != 0;

        /// <summary>
        /// Shift가 포함된 키 조합인지 확인합니다.
        /// </summary>
        public bool ContainShift => (Keys & Keys.Shift) != 0;

        /// <summary>
        /// Windows 키가 포함된 키 조합인지 확인합니다.
        /// </summary>
        public bool ContainWindows => KeyCode == Keys.LWin || KeyCode == Keys.RWin;

        /// <summary>
        /// 키 조합이 유효한지를 가져옵니다.
        /// </summary>
        /// <remarks>
        /// <para>키 코드와 키 이름을 사용하여 유효성 여부를 판단합니다.</para>
        /// </remarks>
        public bool IsValidKey
        {
            get
            {
                if (KeyCode == 0)
                {
                    return false;
                }

                // A name of "None" passed to the second constructor counts as invalid, just like
                // key code 0.
                if (KeyName == string.Empty || KeyName.Equals("None"))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 단축키 조합이 보기 쉽게 변화한 문자열(e.g. Ctrl + Alt + Delete)을 가져옵니다.
        /// </summary>
        /// <param name="invalid">키 조합이 유효하지 않은 경우 true를 반환합니다.</param>
        public string HotKeyString(out bool invalid)
        {
            invalid = false;
            var result = string.Empty;

            // Parts always come in the order Ctrl, Alt, Shift, then the key, whatever order they
            // were pressed. Ctrl+Shift+F3 gives "Ctrl+Shift+F3".
            if (ContainCtrl)
            {
                AddString(ref result, "Ctrl");
            }

            if (ContainAlt)
            {
                AddString(ref result, "Alt");
            }

            if (ContainShift)
            {
                AddString(ref result, "Shift");
            }

            AddString(ref result, KeyName);

            // The text is still returned when the key is invalid. Ctrl alone gives "Ctrl" with
            // invalid set to true.
            if (!IsValidKey)
            {
                invalid = true;
            }

            return result;
        }

        private static void AddString(ref string text, string add)
        {
            // Empty and "None" names are skipped, so no stray "+" is added.
            if (add.Length == 0 || add.Equals("None"))
            {
                return;
            }

            if (text.Length != 0)
            {
                text += "+";
            }

            text += add;
        }
    }
}
