/*
 * Holds per-session state: the form's location, a list of recently used texts and the Guids of
 * removed actions. RecentlyTexts keeps up to MaxCount distinct trimmed strings, newest first by
 * default. Add moves an existing string to the front or back, or drops the last entry when the
 * list is full. Turning IsAddRecently off clears the list and makes Add ignore input. Like
 * Actions, RecentlyTexts enumerates itself through one shared position field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
using System.Drawing;

namespace galtanex.QuickAction
{
    public class Activity
    {
        public Activity()
        {
            //数値型は、コンストラクタ指定しない場合、デフォルト値は0となる
            //bool型は、コンストラクタ指定しない場合、デフォルト値はfalseとなる
            RecentlyTexts = new RecentlyTexts(this);    //直近に使ったテキストの控え
            DeletedActions = new List<string>();        //削除されたユーザーアクションのGuidをログ
        }
        //起動時のフォームの座標
        public Point Location { get; set; }
        //直近に使ったテキストの控え
        public RecentlyTexts RecentlyTexts { get; set; }
        //削除されたユーザーアクションのGuid
        public List<string> DeletedActions { get; set; }
    }
    //記録されているテキストのすべてを保持（履歴機能、補完機能）
    //保可能テキストは、MaxCount個
    //追加ルール：OFFの場合取り込まない、重複したデータは失い先頭に追加。MaxCountの場合、末尾のデータを失う
    //記録する一覧の並び順で重要な場合と重要でない場合がある。
    public class RecentlyTexts : IEnumerator<string>, IDisposable, IEnumerator, IEnumerable<string>, IEnumerable
    {
        //保持できる最大数
        public static int MAX_RECENTLYTEXT_COUNT = 16;

        private readonly Activity _Parent;
        //記録をとるかどうかの印
        //falseの場合、Optionファイルに保存しない。起動時に読み込まない
        private bool _IsAddRecently;
        public bool IsAddRecently
        {
            get { return _IsAddRecently; }
            set
            {
                _IsAddRecently = value;
                if (!_IsAddRecently)
                {
                    _RecentlyTexts.Clear(); //Offの場合は、消してしめす。
                }
            }
        }
        //記録する最大数
        private int _MaxCount = MAX_RECENTLYTEXT_COUNT;
        public int MaxCount
        {
            get { return _MaxCount; }
            // Shrinking trims the tail and keeps the first value entries; e.g. 10 texts with
            // MaxCount set to 4 removes indexes 4 to 9. Growing leaves the list as it is. A
            // negative value makes RemoveRange throw.
            set
            {
                _MaxCount = value;
                if (_RecentlyTexts.Count > _MaxCount)
                {
                    _RecentlyTexts.RemoveRange(value, _RecentlyTexts.Count - value);
                }
            }
        }
        //直近で利用したテキストの控え　
        private readonly List<string> _RecentlyTexts = new List<string>();

        public RecentlyTexts(Activity parent)
        {
            _Parent = parent;
            // _RecentlyTexts is already created by its field initializer here, which the MaxCount
            // and IsAddRecently setters called from SetDefaultValue rely on.
            SetDefaultValue();
        }

        //初期値をかける
        public void SetDefaultValue()
        {
            _RecentlyTexts.Clear();
            MaxCount = MAX_RECENTLYTEXT_COUNT;
            IsAddRecently = true;
        }

        //インデックスを指定して情報を取得（外部からの取扱）
        public string this[int index]
        {
            get
            {
                if (index < 0 || index >= _RecentlyTexts.Count)
                {
                    throw new InvalidProgramException("内部エラーです。作者にお知らせください。\nRecentlyTexts[index]");
                }
                return _RecentlyTexts[index];
            }
        }

        //最後に追加する。　true:最後に追加or false:先頭に追加
        public void Add(string text, bool append)
        {
            if (!IsAddRecently)
            {
                return; //フラグがOffのときは、記録しない
            }

            // Trimming comes before the duplicate check, so " abc" and "abc" count as the same
            // entry. A null text throws here.
            text = text.Trim(); //前後の空行などを削除
            if (text == string.Empty)
            {
                return; //空のときは、記録しない
            }

            // A duplicate is taken out and re-added, so the count stays the same and nothing at
            // the tail is lost.
            if (Contains(text))
            {
                Remove(text);   //重複したものは先頭に上がってくる
            }

            else if (_RecentlyTexts.Count == MaxCount)
            {
                // Only a new text arriving when the list is exactly full drops an entry; e.g. with
                // MaxCount 16 and 16 entries, index 15 is removed before the new text goes in.
                // With append true the new text then takes that last place.
                _RecentlyTexts.RemoveAt(MaxCount - 1);
            }

            if (append)
            {//最後に追加する
                _RecentlyTexts.Add(text);
            }
            else
            {//最前に追加の
                _RecentlyTexts.Insert(0, text);
            }

        }
        public void Add(string text)
        {
            Add(text, false);//先頭に記録する通常設定
        }


        //取込んだ文字列を消去する。
        public void Clear()
        {
            _RecentlyTexts.Clear();
        }
        //指定された文字列が含まれているかどうかを数える
        public bool Contains(string text)
        {
            foreach (var i in _RecentlyTexts)
            {
                if (i == text)
                {
                    return true;
                }
            }
            return false;
        }
        //指定された文字列をもつ要素を削除する
        public void Remove(string text)
        {
            // Removes only the first equal string; Add keeps entries distinct, so there is at most
            // one.
            _RecentlyTexts.Remove(text);
        }
        //IEnumerable派生による独自処理ここから--------------------------------------------------
        //IEnumerator

        private int _IePos = -1;
        public bool MoveNext()
        {
            this._IePos++;
            // Passing the end resets the position to -1 before returning false, so a later loop
            // starts again at the first text.
            if (this._RecentlyTexts.Count <= this._IePos)
            {
                Reset();
                return false;
            }
            return true;
        }
        public void Reset()
        {
            this._IePos = -1;
        }
        string IEnumerator<string>.Current
        {
            get
            {
                return this.Current as string;
            }
        }
        public object Current
        {
            get
            {
                // Reading this before the first MoveNext indexes -1 and throws
                // ArgumentOutOfRangeException.
                return this._RecentlyTexts[this._IePos];
            }
        }
        //IEnumerable
        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            ((IEnumerator)this).Reset();
            // Returns this same object, so every caller shares one cursor.
            return this;
        }
        public IEnumerator GetEnumerator()
        {
            ((IEnumerator)this).Reset();
            return this;
        }
        public void Dispose()
        {/*何もしない*/}
        //独自処理　ここまで　--------------------------------------------------
    }
}
