/*
 * Virtualized list over a ScrollRect. Rows are ScrollBase records laid end to end along one axis,
 * and the content is sized to their total length. Only rows that overlap the viewport get a
 * GameObject, spawned from and returned to a Pool on this object. SetData loads the rows.
 * FixedUpdate watches the content position; once it has moved at least one unit, CheckTopAndBotton
 * and CheckPosition despawn rows that left the view and spawn rows that entered it. InsertData and
 * RemoveFromIndex shift both dictionaries by one key and resend row indices through SendMessage.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ObjectPool;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class ScrollCore : MonoBehaviour
    {
        [SerializeField] protected ScrollRect Scrollrect;

        /// <summary>
        /// True lays rows out left to right by Width; false stacks them top to bottom by Height.
        /// The other size plays no part in placement or content size.
        /// </summary>
        public bool IsHor;
        private RectTransform _content;
        /// <summary>
        /// _dataList keeps the row order and drives the position sums. _dataDic maps a row index to
        /// its record for visibility tests. _showRectDic maps a row index to the spawned object for
        /// rows currently shown. Insert and remove keep both dictionaries' keys equal to list
        /// positions.
        /// </summary>
        private List<ScrollBase> _dataList = new List<ScrollBase>();
        private readonly Dictionary<int, ScrollBase> _dataDic = new Dictionary<int, ScrollBase>();
        private readonly Dictionary<int, GameObject> _showRectDic = new Dictionary<int, GameObject>();
        private RectTransform _viewport;
        /// <summary>
        /// Content position along the scroll axis (x when IsHor, else y) at the last visibility
        /// pass.
        /// </summary>
        private float _oldY = -2;
        private Pool _pool;

        protected void Awake()
        {
            // The Pool must be on the same GameObject, since every spawn and despawn goes through
            // it.
            _pool = GetComponent<Pool>();
            _content = Scrollrect.content;

            // The -10 offset differs from _oldY's initial -2 by 8, which is at least 1, so the
            // first FixedUpdate after data arrives sees movement and spawns the visible rows.
            if (IsHor)
            {
                _content.localPosition = new Vector3(-10, 0, 0);
            }
            else
            {
                _content.localPosition = new Vector3(0, -10, 0);
            }
            _viewport = Scrollrect.GetComponent<RectTransform>();
        }

        private int _rectMaxHeight;
        private int _rectMaxWidth;
        private bool _hasData;

        /// <summary>
        /// Replaces all rows. Their sizes are summed into the content length along the scroll axis;
        /// for example, heights 80, 120 and 60 give content 260 units tall, with the cross-axis
        /// sizeDelta set to 0.
        /// </summary>
        public void SetData(List<ScrollBase> list)
        {
            bool hadData = this._hasData;
            Clear();

            this._hasData = true;
            // The caller's list is kept by reference, so later InsertData and RemoveFromIndex
            // calls change that same list.
            this._dataList = list;
            for (int i = 0; i < list.Count; i++)
            {
                ScrollBase rd = list[i];
                _rectMaxHeight += rd.Height;
                _rectMaxWidth += rd.Width;
                _dataDic.Add(i, rd);
            }

            _content.sizeDelta = new Vector2(IsHor ? this._rectMaxWidth : 0, IsHor ? 0 : this._rectMaxHeight);
            // On a first load nothing is spawned here, and FixedUpdate spawns the rows once the
            // content offset differs from _oldY. On a reload the pass runs at once, because the
            // content may not have moved.
            if (hadData)
            {
                Reflesh();
            }
        }
        /// <summary>
        /// Runs a visibility pass for the current content position without waiting for scrolling.
        /// </summary>
        public void Reflesh()
        {
            this.CheckTopAndBotton();
        }
        protected void OnDestory()
        {
            Clear();
        }

        /// <summary>
        /// Returns every shown object to the pool and empties the row data and size totals. The
        /// content's sizeDelta is left for the caller to set.
        /// </summary>
        private void Clear()
        {
            _hasData = false;
            // Only the reference is dropped here, so a caller's own list is left as it is.
            _dataList = new List<ScrollBase>();
            _dataDic.Clear();
            foreach (KeyValuePair<int, GameObject> keyValuePair in _showRectDic)
            {
                if (keyValuePair.Value != null)
                {
                    _pool.Despawn(keyValuePair.Value.transform);
                }
            }

            _showRectDic.Clear();
            _rectMaxHeight = 0;
            _rectMaxWidth = 0;
        }

        /// <summary>
        /// Returns the spawned object for a row, or null when that row is not currently shown.
        /// </summary>
        public GameObject GetObjByIndex(int index)
        {
            if (_showRectDic.ContainsKey(index))
            {
                return _showRectDic[index];
            }
            return null;
        }

        /// <summary>
        /// Inserts rd at position rd.Index, which must be between 0 and the current count or
        /// List.Insert throws. Later rows move down one slot. The new row's object is spawned at
        /// once whether or not it lies in the viewport; a later visibility pass despawns it if it
        /// does not.
        /// </summary>
        public void InsertData(ScrollBase rd)
        {
            _dataList.Insert(rd.Index, rd);

            // ChangeDataDic and ChangeShowDic move every key at or after rd.Index up by one before
            // the new entries take that key.
            ChangeDataDic(rd.Index, rd);
            Transform trans = rd.Trans;
            GameObject obj = _pool.Spawn(trans).gameObject;
            obj.name = trans.name;
            obj.transform.SetParent(_content);
            ChangeShowDic(rd.Index, obj);
            _rectMaxHeight += rd.Height;
            _rectMaxWidth += rd.Width;
            _content.sizeDelta = new Vector2(IsHor ? _rectMaxWidth : 0, IsHor ? 0 : _rectMaxHeight);

            RectTransform every = obj.GetComponent<RectTransform>();
            // A top-left pivot makes localPosition the row's top-left corner, which matches the
            // offsets from GetTmpWidth and GetTmpHeight.
            every.pivot = new Vector2(0, 1);
            every.localPosition = new Vector3(IsHor ? GetTmpWidth(rd.Index) : 0, IsHor ? 0 : GetTmpHeight(rd.Index));
            every.localScale = Vector3.one;
            // The new row sends its own DataIndex from the record, while shifted and later-spawned
            // rows get the ordinal computed by GetDataIndexByTrans.
            int[] id = { rd.Index, rd.DataIndex };
            if (rd.SpecialData != 0)
            {
                obj.SendMessage("SetSpecialData", rd.SpecialData, SendMessageOptions.DontRequireReceiver);
            }

            obj.SendMessage("SetIndexAndDataIndex", id, SendMessageOptions.DontRequireReceiver);
            // Rows after the insert point get new positions and indices. Only the offset along the
            // scrolling axis is changed here.
            foreach (KeyValuePair<int, GameObject> keyValuePair in this._showRectDic)
            {
                // Keys were already shifted, so Key is the row's new index, and its position is
                // summed over the updated _dataList.
                if (keyValuePair.Key > rd.Index)
                {
                    keyValuePair.Value.transform.localPosition = new Vector3(IsHor ? GetTmpWidth(keyValuePair.Key) : keyValuePair.Value.transform.localPosition.x,
                        IsHor ? keyValuePair.Value.transform.localPosition.y : GetTmpHeight(keyValuePair.Key), keyValuePair.Value.transform.localPosition.z);
                    id = new int[2];
                    id[0] = keyValuePair.Key;
                    id[1] = GetDataIndexByTrans(keyValuePair.Value.transform, keyValuePair.Key);
                    if (rd.SpecialData != 0)
                    {
                        keyValuePair.Value.SendMessage("SetSpecialData", _dataList[keyValuePair.Key].SpecialData,
                            SendMessageOptions.DontRequireReceiver);
                    }
                    keyValuePair.Value.SendMessage("SetIndexAndDataIndex", id, SendMessageOptions.DontRequireReceiver);
                    keyValuePair.Value.transform.localPosition = new Vector3(IsHor ? GetTmpWidth(keyValuePair.Key) : keyValuePair.Value.transform.localPosition.x,
                        IsHor ? keyValuePair.Value.transform.localPosition.y : GetTmpHeight(keyValuePair.Key), keyValuePair.Value.transform.localPosition.z);
                }
            }
        }
        /// <summary>
        /// Removes a row and closes the gap. Later rows move up one key, the removed row's object
        /// goes back to the pool, and later shown rows are repositioned and told their new indices.
        /// A visibility pass then fills space now inside the viewport. An index with no entry is
        /// logged and ignored.
        /// </summary>
        public void RemoveFromIndex(int index)
        {
            if (!_dataDic.ContainsKey(index))
            {
                Debug.Log("ScrollCore::: your index is wrong!! fuck you!");
                return;
            }
            ScrollBase rd = this._dataDic[index];
            _rectMaxHeight -= rd.Height;
            _rectMaxWidth -= rd.Width;
            PreDataDic(index);
            // This must happen before PreShowDic and the repositioning below. PreShowDic's
            // recursion stops at the reduced count, and the position sums must no longer include
            // the removed row.
            this._dataList.RemoveAt(index);
            if (this._showRectDic.ContainsKey(index))
            {
                // The object is despawned before PreShowDic overwrites this key with the next
                // row's object.
                _pool.Despawn(_showRectDic[index].transform);
            }
            PreShowDic(index);
            foreach (KeyValuePair<int, GameObject> keyValuePair in this._showRectDic)
            {
                // The >= test includes the row that slid into the removed slot.
                if (keyValuePair.Key >= index)
                {
                    Vector3 localPosition = keyValuePair.Value.transform.localPosition;
                    keyValuePair.Value.transform.localPosition = new Vector3(IsHor ? GetTmpWidth(keyValuePair.Key) : localPosition.x,
                        IsHor ? localPosition.y : GetTmpHeight(keyValuePair.Key), localPosition.z);
                    int[] id = { keyValuePair.Key, GetDataIndexByTrans(keyValuePair.Value.transform, keyValuePair.Key) };
                    if (rd.SpecialData != 0)
                    {
                        keyValuePair.Value.SendMessage("SetSpecialData", _dataList[keyValuePair.Key].SpecialData,
                            SendMessageOptions.DontRequireReceiver);
                    }
                    keyValuePair.Value.SendMessage("SetIndexAndDataIndex", id, SendMessageOptions.DontRequireReceiver);
                }
            }
            // Spawns rows that come into view at the far end after the shift.
            CheckTopAndBotton();
            _content.sizeDelta = new Vector2(IsHor ? _rectMaxWidth : 0, IsHor ? 0 : _rectMaxHeight);
        }

        /// <summary>
        /// Polls instead of listening to ScrollRect events. A pass runs only after the content has
        /// moved at least one unit since the last pass; for example, y moving from 100 to 100.6
        /// does nothing, while 101.2 triggers a pass.
        /// </summary>
        protected void FixedUpdate()
        {
            if (!_hasData)
            {
                return;
            }
            if (IsHor)
            {
                if (Math.Abs(_content.localPosition.x - this._oldY) < 1)
                {
                    return;
                }
            }
            else if (Math.Abs(_content.localPosition.y - this._oldY) < 1)
            {
                return;
            }
            this.CheckTopAndBotton();
        }

        /// <summary>
        /// Converts the content offset into the visible window in row coordinates. top is the
        /// viewport's leading edge and botton is top minus the viewport length, both truncated to
        /// int. Vertically, with content y at 300 and a 500-high viewport, top = -300 and botton =
        /// -800.
        /// </summary>
        void CheckTopAndBotton()
        {
            int top;
            int botton;
            //Content本地坐标始终为0,X是负数时，Content是从左往右，为正数是从右往左！
            if (IsHor)
            {
                // Recording the position here means Reflesh and RemoveFromIndex also reset
                // FixedUpdate's movement baseline.
                _oldY = _content.localPosition.x;
                top = (int)(-this._content.localPosition.x);
                botton = (int)(-_viewport.rect.width + top);
            }
            else
            {
                _oldY = _content.localPosition.y;
                top = (int)(-this._content.localPosition.y);
                botton = (int)(-_viewport.rect.height + top);
            }

            CheckPosition(top, botton);
        }

        /// <summary>
        /// Works in three passes: collect visible row keys, despawn shown rows not in that set,
        /// then spawn visible rows that have no object yet. Removals are gathered into a separate
        /// list first because _showRectDic cannot change while it is being enumerated.
        /// </summary>
        private void CheckPosition(int top, int botton)
        {
            HashSet<int> showList = new HashSet<int>();
            foreach (KeyValuePair<int, ScrollBase> scrollBase in _dataDic)
            {
                if (IsInRect(top, botton, scrollBase.Key))
                {
                    showList.Add(scrollBase.Key);
                }
            }
            List<int> removeIndex = new List<int>();
            foreach (KeyValuePair<int, GameObject> keyValuePair in this._showRectDic)
            {
                if (!showList.Contains(keyValuePair.Key))
                {
                    removeIndex.Add(keyValuePair.Key);
                }
            }
            foreach (int index in removeIndex)
            {
                _pool.Despawn(_showRectDic[index].gameObject.transform);
                _showRectDic.Remove(index);
            }
            foreach (int index in showList)
            {
                if (!_showRectDic.ContainsKey(index))
                {
                    ScrollBase data = _dataDic[index];
                    Transform trans = data.Trans;
                    GameObject obj = _pool.Spawn(trans).gameObject;
                    obj.name = trans.name;
                    obj.transform.SetParent(this._content);
                    // Sets the record's Index to its dictionary key, which SetData does not do.
                    data.Index = index;

                    RectTransform every = obj.GetComponent<RectTransform>();
                    every.localPosition = new Vector3(IsHor ? GetTmpWidth(index) : 0, IsHor ? 0 : GetTmpHeight(index));
                    every.localScale = Vector3.one;

                    // Ordinal among earlier rows that share this prefab name; for example, prefabs
                    // A, B, A, A give row 3 the value 2.
                    int[] id = { data.Index, GetDataIndexByTrans(data.Trans, data.Index) };
                    if (data.SpecialData != 0)
                    {
                        obj.SendMessage("SetSpecialData", data.SpecialData, SendMessageOptions.DontRequireReceiver);
                    }
                    obj.SendMessage("SetIndexAndDataIndex", id, SendMessageOptions.DontRequireReceiver);
                    _showRectDic.Add(data.Index, obj);
                }
            }
        }

        /// <summary>
        /// Tests whether a row overlaps the window from CheckTopAndBotton. Horizontally the edges
        /// are compared strictly, so a row that only touches an edge is hidden. Vertically &lt;=
        /// and &gt;= are used, so a touching row counts as visible.
        /// </summary>
        private bool IsInRect(int top, int botton, int index)
        {
            int width = _dataDic[index].Width;
            int height = _dataDic[index].Height;

            if (IsHor)
            {
                int left = GetTmpWidth(index);
                // top - botton is the viewport width, so the right edge is top plus that width.
                // With top 250 and width 400, a row at left 200 with width 100 ends at 300 > 250
                // and starts before 650, so it is shown.
                if (left + width > top && left < top + (top - botton))
                {
                    return true;
                }
            }
            else
            {
                // topIndex is the row's top edge, never positive, and its bottom edge is topIndex
                // - height. With top -300 and botton -800, a row at -250 with height 100 (bottom
                // -350) is shown, while a row at -100 (bottom -200) is not.
                int topIndex = GetTmpHeight(index);
                //一个item其他特效占用了
                //下边=-topIndex 上边=-topIndex+heigth 
                //判断是有交集,但考虑到物体不能完全进固定区域
                //判断条件改为：
                //==>图片上边位置>底部位置
                //==>图片下边位置<顶部位置
                if (-height + topIndex <= top && topIndex >= botton)
                {
                    return true;
                }
            }
            return false;
        }

        #region 与大小有关的方法

        /// <summary>
        /// Left edge of a row: the sum of the widths of rows 0 to index-1. For example, widths 80,
        /// 120 and 60 give 200 for index 2, and index 0 or an empty list gives 0. Each call walks
        /// the list from the start.
        /// </summary>
        protected int GetTmpWidth(int index)
        {
            int width = 0;
            for (int i = 0; i < this._dataList.Count; i++)
            {
                if (i < index)
                {
                    width += _dataList[i].Width;
                }
                else
                {
                    break;
                }
            }
            return width;
        }

        /// <summary>
        /// Top edge of a row as a negative offset from the content top, since rows stack downward;
        /// heights 80, 120 and 60 give -200 for index 2.
        /// </summary>
        protected int GetTmpHeight(int index)
        {
            int height = 0;
            for (int i = 0; i < this._dataList.Count; i++)
            {
                if (i < index)
                {
                    height += _dataList[i].Height;
                }
                else
                {
                    break;
                }
            }
            return -height;
        }

        /// <summary>
        /// Counts the rows before index whose Trans name equals trans.name, giving the row's
        /// ordinal among rows built from that prefab. Names are compared, not references.
        /// </summary>
        protected int GetDataIndexByTrans(Transform trans, int index)
        {
            int dataIndex = 0;
            for (int i = 0; i < this._dataList.Count; i++)
            {
                if (i < index)
                {
                    if (_dataList[i].Trans.name == trans.name)
                    {
                        dataIndex++;
                    }
                }
                else
                {
                    break;
                }
            }
            return dataIndex;
        }
        #endregion

        #region Dictionary操作
        /// <summary>
        /// Shifts entries after index down one key by recursion. Key index+1 moves to index, then
        /// the same happens at index+1, until the first missing key, which is removed. With keys 0
        /// to 3 and index 1, entries 2 and 3 move to 1 and 2, and key 3 is removed.
        /// </summary>
        private void PreDataDic(int index)
        {
            if (this._dataDic.ContainsKey(index + 1))
            {
                this._dataDic[index] = this._dataDic[index + 1];
                this.PreDataDic(index + 1);
            }
            else
            {
                this._dataDic.Remove(index);
            }
        }

        /// <summary>
        /// Opens a slot at index by first pushing the existing entry to index+1 recursively, so the
        /// tail moves from the end backward and each moved record's Index is updated. With keys 0
        /// to 2 and index 1, old 2 goes to 3, old 1 goes to 2, then rd takes 1.
        /// </summary>
        protected void ChangeDataDic(int index, ScrollBase rd)
        {
            if (this._dataDic.ContainsKey(index))
            {
                this.ChangeDataDic(index + 1, this._dataDic[index]);
            }
            rd.Index = index;
            this._dataDic[index] = rd;
        }

        /// <summary>
        /// Counterpart of PreDataDic for shown objects that copes with gaps. Each key takes the
        /// object from the next key, or is removed if the next key is not shown. It continues while
        /// index is below the already reduced _dataList.Count, so the old last key is cleared.
        /// </summary>
        private void PreShowDic(int index)
        {
            if (_showRectDic.ContainsKey(index + 1))
            {
                this._showRectDic[index] = this._showRectDic[index + 1];
            }
            else
            {
                this._showRectDic.Remove(index);
            }
            if (index < _dataList.Count)
            {
                this.PreShowDic(index + 1);
            }
        }

        /// <summary>
        /// Shifts shown objects at index and later up one key, walking through unshown rows with
        /// null while index+1 is below the already enlarged count. A null obj removes its key, so
        /// vacated slots keep no stale object. With shown keys 2 and 4 and an insert at 2, 2
        /// becomes 3 and 4 becomes 5.
        /// </summary>
        protected void ChangeShowDic(int index, GameObject obj)
        {
            if (_showRectDic.ContainsKey(index))
            {
                ChangeShowDic(index + 1, _showRectDic[index]);
            }
            else if (index + 1 < _dataList.Count)
            {
                ChangeShowDic(index + 1, null);
            }
            if (obj != null)
            {
                _showRectDic[index] = obj;
            }
            else
            {
                _showRectDic.Remove(index);
            }
        }
        #endregion
    }
}
