/*
 * Holds background download items in a SortedList keyed by an integer priority, so Pop returns the
 * item with the smallest key first. Items are looked up by their LocalFileName.
 * SetItemToFirstPriority moves an item to the front by shifting values while the keys stay put,
 * and Remove drops an item by object match.
 */
using System.Collections;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class BackgroundDownloadList<T> where T : BackgroundDownloadQueueItem
    {
        public BackgroundDownloadList()
        {

        }
        /// <summary>
        /// Keys are unique: calling Add with a priority that is already present makes SortedList
        /// throw an ArgumentException.
        /// </summary>
        SortedList _backgroundDownloadList = new SortedList();
        public int Count
        {
            get { return _backgroundDownloadList.Count; }
        }

        public void Add(T t, int priority)
        {
            _backgroundDownloadList.Add(priority, t);
        }

        /// <summary>
        /// Takes index 0, which holds the smallest key; the list must not be empty, or the indexer
        /// throws.
        /// </summary>
        public T Pop()
        {
            T t = (T)_backgroundDownloadList.GetValueList()[0];
            _backgroundDownloadList.RemoveAt(0);
            return t;
        }

        public bool Contains(string assetName)
        {
            IList valueList = _backgroundDownloadList.GetValueList();
            for (int i = 0; i < _backgroundDownloadList.Count; i++)
            {
                if (((T)valueList[i]).LocalFileName == assetName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 把指定资源的元素提升为优先级最高
        /// </summary>
        /// <param name="assetName"></param>
        public void SetItemToFirstPriority(string assetName)
        {
            IList valueList = _backgroundDownloadList.GetValueList();
            for (int i = 0; i < _backgroundDownloadList.Count; i++)
            {
                if (i <= 0 || ((T)valueList[i]).LocalFileName != assetName) continue;
                var oldItem = valueList[i];
                // Shifts each earlier value one slot later, then puts the match at index 0. Keys
                // do not move, so with keys 1,2,3 holding A,B,C, promoting C gives C,A,B and C
                // takes key 1.
                for (int j = i; j > 0; j--)
                {
                    _backgroundDownloadList.SetByIndex(j, _backgroundDownloadList.GetValueList()[j - 1]);
                }

                _backgroundDownloadList.SetByIndex(0, oldItem);
            }
        }

        public void Remove(T t)
        {
            // IndexOfValue uses Equals, and BackgroundDownloadQueueItem declares none, so a plain
            // item is found only when it is the same instance.
            int index = _backgroundDownloadList.IndexOfValue(t);
            if (index >= 0)
                _backgroundDownloadList.RemoveAt(index);
        }
    }
}
