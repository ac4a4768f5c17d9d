/*
 * Guards against a second running copy by creating a named system mutex; Check reports whether
 * this process created it first, and Dispose closes its handle.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace SOLNERIX.Utility
{
	/// <summary>
	/// 多重起動を防止することができるクラスです。
	/// </summary>
	public class MultipleRun : IDisposable
	{
		Mutex _Mutex;
		readonly string _Name;

		public MultipleRun(string name)
		{
			this._Mutex = null;
			this._Name = name;
		}

		public void Dispose()
		{
			if (this._Mutex != null)
				this._Mutex.Dispose();
		}

		/// <summary>
		/// 多重起動のチェックを行います。
		/// </summary>
		/// <returns>多重起動だった場合はfalse。正常起動だった場合はtrue。</returns>
		public bool Check()
		{
			bool result;

			// If a mutex of this name already exists, result comes back false and this thread does
			// not get ownership.
			this._Mutex = new Mutex(true, this._Name, out result);

			return result;
		}
	}
}
