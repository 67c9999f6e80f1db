/*
 * Holds DiskFileInfo entries in an untyped ArrayList and exposes them through both generic and
 * non-generic collection interfaces. Add and both Remove overloads lock on the list, which is also
 * returned as SyncRoot. Clear, Contains, CopyTo and enumeration do not lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Quatezo.IO
{
	public class DiskFileInfoCollection : IFileInfoCollection, ICollection, ICollection<DiskFileInfo>, IEnumerable<DiskFileInfo>, IEnumerable
	{
		private readonly ArrayList _list;
		/// <summary>
		/// Reported as UnfilteredCount; no method of this class changes it, so it can differ from
		/// Count.
		/// </summary>
		internal int unfilteredCount;
		public DiskFileInfoCollection()
		{
			_list = new ArrayList();
		}

		public void Add(DiskFileInfo item)
		{
			lock (_list) {
				if (item == null) {
					throw new ArgumentNullException("item");
				}
				_list.Add(item);
			}
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(DiskFileInfo item)
		{
			return _list.Contains(item);
		}

		public void CopyTo(Array array, int index)
		{
			_list.CopyTo(array, index);
		}

		public void CopyTo(DiskFileInfo[] array, int index)
		{
			_list.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		/// <summary>
		/// Unlike the public Remove, a null or absent item returns false instead of throwing.
		/// </summary>
		bool ICollection<DiskFileInfo>.Remove(DiskFileInfo item)
		{
			lock (_list) {
				if (item == null) {
					return false;
				}
				if (!_list.Contains(item)) {
					return false;
				}
				_list.Remove(item);
				return true;
			}
		}

		IEnumerator<DiskFileInfo> IEnumerable<DiskFileInfo>.GetEnumerator()
		{
			return GetEnumerator().ToEnumerator<DiskFileInfo>();
		}

		public void Remove(DiskFileInfo item)
		{
			lock (_list) {
				if (item == null) {
					throw new ArgumentNullException("item");
				}
				if (!_list.Contains(item)) {
					throw new ArgumentException("DiskFileInfoCollection does not contain the item.");
				}
				// ArrayList.Remove drops only the first equal entry if an item was added more than
				// once.
				_list.Remove(item);
			}
		}

		public void Remove(int index)
		{
			lock (_list) {
				if (index < 0 || index >= _list.Count) {
					throw new ArgumentOutOfRangeException("index", "Argument is out of range of valid values.");
				}
				// The item overload takes the same lock again, which Monitor allows on the same
				// thread.
				Remove((DiskFileInfo)_list[index]);
			}
		}

		public int Count {
			get {
				return _list.Count;
			}
		}

		int IFileInfoCollection.UnfilteredCount {
			get {
				return unfilteredCount;
			}
		}

		public bool IsSynchronized {
			get {
				return false;
			}
		}

		public DiskFileInfo this[int index] {
			get {
				return (DiskFileInfo)_list[index];
			}
		}

		public object SyncRoot {
			get {
				return _list;
			}
		}

		bool ICollection<DiskFileInfo>.IsReadOnly {
			get {
				return false;
			}
		}
	}
}
