/*
 * Stores the bar's items by passing every list operation through to a private generic List, so
 * indexes, order and duplicates behave as they do in List. The AxiomButtonBar iterates these items
 * in order when painting and hit-testing. It also uses Count to decide whether to enable
 * scrolling.
 */
using System;
using System.Collections.Generic;

namespace DorneBex
{
	/// <summary>
	/// Used to define the elements in the AxiomButtonBar.
	/// </summary>
	public class AxiomButtonBarItemCollection : System.Collections.Generic.ICollection<AxiomButtonBarItem>,
														   System.Collections.Generic.IList<AxiomButtonBarItem>
	{
		/// <summary>
		/// Created in the constructor, so it is never null. Its order is the top-to-bottom order of
		/// the buttons.
		/// </summary>
		private List<AxiomButtonBarItem> items;

		public int IndexOf(AxiomButtonBarItem item)
		{
			return items.IndexOf(item);
		}

		public void Insert(int index, AxiomButtonBarItem item)
		{
			items.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public AxiomButtonBarItem this[int index]
		{
			get
			{
				return items[index];
			}
			set
			{
				items[index] = value;
			}
		}
		public void Add(AxiomButtonBarItem item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains(AxiomButtonBarItem item)
		{
			return items.Contains(item);
		}

		public void CopyTo(AxiomButtonBarItem[] array, int arrayIndex)
		{
			items.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(AxiomButtonBarItem item)
		{
			return items.Remove(item);
		}

		public System.Collections.Generic.IEnumerator<AxiomButtonBarItem> GetEnumerator()
		{
			// The cast boxes List's enumerator. Changing the list during a foreach throws, just as
			// with List.
			return (System.Collections.Generic.IEnumerator<AxiomButtonBarItem>)items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return (System.Collections.IEnumerator)items.GetEnumerator();
		}

		public AxiomButtonBarItemCollection()
		{
			items = new System.Collections.Generic.List<AxiomButtonBarItem>();
		}
	}
}
