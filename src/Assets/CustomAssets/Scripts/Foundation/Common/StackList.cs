using System.Collections;
using System.Collections.Generic;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// A stack that can also remove items from the middle. Peek and Pop give default(T) when it
    /// is empty; enumeration runs from bottom to top.
    /// </summary>
    public class StackList<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(T item)
        {
            _items.Add(item);
        }

        public T Peek()
        {
            return _items.Count == 0 ? default(T) : _items[_items.Count - 1];
        }

        public T Pop()
        {
            if (_items.Count == 0) return default(T);
            var item = _items[_items.Count - 1];
            _items.RemoveAt(_items.Count - 1);
            return item;
        }

        /// <summary>Removes the topmost occurrence of the item.</summary>
        public bool Remove(T item)
        {
            int index = _items.LastIndexOf(item);
            if (index < 0) return false;
            _items.RemoveAt(index);
            return true;
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
