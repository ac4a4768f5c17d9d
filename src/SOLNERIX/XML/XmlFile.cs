using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SOLNERIX.XML
{
    /// <summary>
    /// xmlファイルの読み込みと保存に関わる操作を行います。
    /// </summary>
    public class XmlFile
    {
        #region 読み込む

        /// <summary>
        /// boolean型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        /// <param name="value">値を取得するためのboolean型の変数です。</param>
        public static void LoadElementValue(XElement element, ref bool value)
        {
            // Boolean.Parse accepts "True" or "False" in any case, with surrounding white space,
            // matching bool.ToString on save. Empty or other text throws FormatException, so an
            // empty element is an error rather than false.
            value = Boolean.Parse(element.Value);
        }

        /// <summary>
        /// int型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        /// <param name="value">値を取得するためのint型の変数です。</param>
        public static void LoadElementValue(XElement element, ref int value)
        {
            // Int32.Parse uses the current culture and throws on empty text, non-numbers, or
            // values outside the int range.
            value = Int32.Parse(element.Value);
        }

        /// <summary>
        /// decimal型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        /// <param name="value">値を取得するためのdecimal型の変数です。</param>
        public static void LoadElementValue(XElement element, ref decimal value)
        {
            // Decimal.Parse and decimal.ToString both use the invariant culture, so a value reads
            // back the same under any regional format.
            value = Decimal.Parse(element.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// byte[]型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        /// <param name="value">値を取得するためのbyte[]型の変数です。</param>
        public static void LoadElementValue(XElement element, ref byte[] value)
        {
            string s = element.Value;
            // Two hex characters make one byte: "0AFF" gives {0x0A, 0xFF}. With an odd length the
            // last character is ignored, e.g. "ABC" gives {0xAB}. Empty text gives an empty array.
            value = new byte[s.Length / 2];

            for (int i = 0; i < s.Length / 2; i++)
            {
                value[i] = Byte.Parse(s.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
        }

        /// <summary>
        /// string型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        /// <param name="value">値を取得するためのstring型の変数です。</param>
        public static void LoadElementValue(XElement element, ref string value)
        {
            // Value joins the text of all descendants, so nested elements are read as their
            // concatenated text.
            value = element.Value;
        }

        /// <summary>
        /// boolean型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        public static bool LoadElementBoolValue(XElement element)
        {
            bool value = false;
            LoadElementValue(element, ref value);
            return value;
        }

        /// <summary>
        /// int型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        public static int LoadElementIntValue(XElement element)
        {
            int value = 0;
            LoadElementValue(element, ref value);
            return value;
        }

        /// <summary>
        /// decimal型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        public static decimal LoadElementDecimalValue(XElement element)
        {
            decimal value = 0;
            LoadElementValue(element, ref value);
            return value;
        }
        /// <summary>
        /// string型の値を読み込みます。
        /// </summary>
        /// <param name="element">値を持っている要素です。</param>
        public static string LoadElementStringValue(XElement element)
        {
            return element.Value;
        }

        #endregion

        #region 保存する

        /// <summary>
        /// boolean型の値を基にXElement型のオブジェクトを作成します。
        /// </summary>
        /// <param name="name">要素の名前です。</param>
        /// <param name="value">値です。</param>
        public static XElement SaveElementValue(string name, bool value)
        {
            return new XElement(name) { Value = value.ToString() };
        }

        /// <summary>
        /// int型の値を基にXElement型のオブジェクトを作成します。
        /// </summary>
        /// <param name="name">要素の名前です。</param>
        /// <param name="value">値です。</param>
        public static XElement SaveElementValue(string name, int value)
        {
            return new XElement(name) { Value = value.ToString() };
        }

        /// <summary>
        /// decimal型の値を基にXElement型のオブジェクトを作成します。
        /// </summary>
        /// <param name="name">要素の名前です。</param>
        /// <param name="value">値です。</param>
        public static XElement SaveElementValue(string name, decimal value)
        {
            return new XElement(name) { Value = value.ToString(CultureInfo.InvariantCulture) };
        }
        /// <summary>
        /// byte[]型の値を基にXElement型のオブジェクトを作成します。
        /// </summary>
        /// <param name="name">要素の名前です。</param>
        /// <param name="value">値です。</param>
        public static XElement SaveElementValue(string name, byte[] value)
        {
            // Each byte becomes two upper-case hex digits, {10, 255} becomes "0AFF", which is the
            // form the loader reads back.
            string s = value.Aggregate(string.Empty, (current, b) => current + b.ToString("X2"));
            return new XElement(name) { Value = s };
        }
        /// <summary>
        /// string型の値を基にXElement型のオブジェクトを作成します。
        /// </summary>
        /// <param name="name">要素の名前です。</param>
        /// <param name="value">値です。</param>
        public static XElement SaveElementValue(string name, string value)
        {
            // The XElement.Value setter rejects null, so value must not be null.
            return new XElement(name) { Value = value };
        }

        #endregion
    }
}
