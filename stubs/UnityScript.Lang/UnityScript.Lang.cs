// Stand-in for the UnityScript runtime library (its Array class and loop helpers; absent here).
using System;
using System.Collections;

namespace UnityScript.Lang {
	public class Array : ArrayList {
		public Array() { }
		public Array(params object[] items) : base(items) { }
		// As in UnityScript, a single collection argument gives its elements.
		public Array(IEnumerable items) { foreach (object o in items) Add(o); }

		public static implicit operator Array(System.Array items) {
			return items == null ? null : new Array((IEnumerable)items);
		}

		public int length {
			get { return Count; }
			set {
				if (value < Count) RemoveRange(value, Count - value);
				while (Count < value) Add(null);
			}
		}

		// Setting past the end grows the list, filling the gap with null.
		public override object this[int index] {
			get { return base[index]; }
			set {
				while (Count <= index) Add(null);
				base[index] = value;
			}
		}

		public int Push(object value) {
			Add(value);
			return Count;
		}

		public object Pop() {
			if (Count == 0) return null;
			object last = base[Count - 1];
			RemoveAt(Count - 1);
			return last;
		}

		public System.Array ToBuiltin(Type type) {
			return ToArray(type);
		}
	}

	public static class UnityRuntimeServices {
		public static IEnumerator GetEnumerator(object collection) {
			if (collection == null) return new object[0].GetEnumerator();
			if (collection is IList) return new ListEnumerator((IList)collection);
			return collection as IEnumerator ?? ((IEnumerable)collection).GetEnumerator();
		}

		// Writes a changed loop variable back into the slot it came from, when the list allows it.
		public static void Update(IEnumerator e, object value) {
			ListEnumerator le = e as ListEnumerator;
			if (le != null && !le.list.IsReadOnly && le.index < le.list.Count) le.list[le.index] = value;
		}

		class ListEnumerator : IEnumerator {
			public IList list;
			public int index = -1;
			public ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}
