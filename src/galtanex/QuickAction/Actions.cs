/*
 * Keeps an ordered list of actions for an Option, plus the name of the selected one, and serves as
 * its own enumerator. ActiveAction finds ActiveName by a linear search and falls back to the first
 * entry. Enumeration uses one position field on the instance itself: GetEnumerator resets it and
 * returns the same object, so two loops over one Actions at once share a single position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
using System.Windows.Forms;
namespace galtanex.QuickAction
{
    public class Actions : IEnumerator<Action>, IDisposable, IEnumerator, IEnumerable<Action>, IEnumerable
    {
        //保存しているアクションファイルのFileGuidを保存しておくReadWriteの動作用。
        public string ActiveGuid { get; set; }

        //読込されているアクションファイルの表示名を保存しておく。
        //未読込の場合は、''を入れておく。
        public string ActiveName { get; set; }

        //選ばれているアクションを返す。見つからない場合は先頭の要素、空の場合はnullを返す
        public Action ActiveAction
        {
            // Names are compared exactly and case-sensitively; if two actions share the name, the
            // first in list order is returned.
            get
            {
                foreach (Action i in _ActionList)
                {
                    if (i.Name == ActiveName)
                    {
                        return i;
                    }
                }
                if (_ActionList.Count > 0)
                {
                    return _ActionList[0]; //見つからないときは先頭の要素を返す　
                }
                return null;
            }
        }
        //アクションリストに保存されている要素数を返却する
        public int Count
        {
            get { return _ActionList.Count; }
        }
        //アクション用のリスト。テキストとかパラメータとかを含んでいる
        private readonly List<Action> _ActionList = new List<Action>();

        private readonly Option _Parent;
        public Actions(Option parent)
        {
            _Parent = parent;
            SetDefaultValue();
        }

        public void SetDefaultValue()
        {
            _ActionList.Clear();
            ActiveName = string.Empty;
        }

        /// <summary>
        /// Builds a new Actions holding field-by-field copies of each Action in the same order, so
        /// changing a copied action leaves the original untouched. The copies get this instance's
        /// parent Option.
        /// </summary>
        public Actions Clone()
        {
            Actions clone = new Actions(this._Parent);
            clone.Clear();

            foreach (var sourceAction in this._ActionList)
            {
                Action newAction = new Action(this._Parent) 
                        { Guid = sourceAction.Guid, Name = sourceAction.Name, Uri = sourceAction.Uri, Type = sourceAction.Type, Arguments = sourceAction.Arguments, Enable = sourceAction.Enable, Edited = sourceAction.Edited, HotKey = sourceAction.HotKey };
                clone.Add(newAction);
            }
            // ActiveName is taken through ActiveAction, not copied directly, so a stored name that
            // matches nothing becomes the first action's name in the clone; an empty list leaves
            // the clone's name empty.
            if (this.ActiveAction != null)
            {
                clone.ActiveName = this.ActiveAction.Name;
            }

            return clone;
        }

        //インデックスを指定して情報を取得（外部からの取扱）
        public Action this[int index]
        {
            get
            {
                // Out-of-range indexes raise InvalidProgramException rather than the list's own
                // ArgumentOutOfRangeException.
                if (index < 0 || index >= _ActionList.Count)
                {
                    throw new InvalidProgramException("内部エラーです。作者にお知らせください。\n_ActionList[index]");
                }
                return _ActionList[index];
            }
        }
        public void Add(Action action)
        {
            this._ActionList.Add(action);
        }

        public void Clear()
        {
            this._ActionList.Clear();
            ActiveName = string.Empty;
        }

        //指定された文字列が含まれているかどうかを数える
        public bool Contains(string name)
        {
            // Same exact, case-sensitive Name match as ActiveAction; returns on the first hit.
            foreach (var i in _ActionList)
            {
                if (i.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        //指定された文字列をもつ要素を削除する
        public void Remove(Action action)
        {
            // Action does not override Equals, so this removes the first entry that is the same
            // object, not one with equal fields.
            _ActionList.Remove(action);
        }
        //iの位置に要素を追加する
        public void Insert(int i,Action action)
        {
            _ActionList.Insert(i, action);
        }


        //IEnumerable派生による独自処理ここから--------------------------------------------------
        //IEnumerator

        private int _IePos = -1;
        /// <summary>
        /// When the position passes the end it is reset to -1 before returning false, so the next
        /// loop over this instance starts from the first element again.
        /// </summary>
        public bool MoveNext()
        {
            this._IePos++;
            if (this._ActionList.Count <= this._IePos)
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
        Action IEnumerator<Action>.Current
        {
            get
            {
                return this.Current as Action;
            }
        }
        public object Current
        {
            get
            {
                // Reading this before the first MoveNext indexes -1 and throws
                // ArgumentOutOfRangeException.
                return this._ActionList[this._IePos];
            }
        }
        //IEnumerable
        IEnumerator<Action> IEnumerable<Action>.GetEnumerator()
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
