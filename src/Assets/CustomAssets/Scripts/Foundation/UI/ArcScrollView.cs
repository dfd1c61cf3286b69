/*
 * Snapping controller for a ScrollRect, vertical or horizontal according to verticalScroll. The
 * list length splits the normalized range into steps of _perLen. While the view is not being
 * dragged, Update eases toward TargetPos. When a drag ends, the position is rounded to the nearest
 * step, which becomes the target and is reported through OnSelectHandle. ListPageValue holds
 * separate page positions that feed Nowindex and the left and right buttons. Awake must run before
 * SetListLength, because ListPageValueInit writes to Srect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;//接口所在的空间
using System;
using System.Collections.Generic;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class ArcClickArgs : EventArgs
    {
        public int SelectIndex { get; set; }
    }

    public class ArcScrollView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        private float _perLen = 0;
        private int _preFillNum = 0;

        public delegate void ScrollSelectHandler(ArcClickArgs e, object sender);

        public event ScrollSelectHandler OnSelectHandle;

        public float Smooting = 5;
        public int PageCount = 5;
        public List<float> ListPageValue = new List<float> { 0 };

        public UnityEngine.UI.ScrollRect Srect
        {
            get;
            private set;
        }

        public float PageIndex { get; private set; }

        public bool IsDrag { get; set; }
        public float TargetPos { get; private set; }
        public float Nowindex{ get; private set; }

        public void SetListLength(int len)
        {
            this._listLength = len;
            this.ListPageValueInit();
        }

        private int _listLength = 10;
        private int _maxSelectIndex = 1;
        public bool verticalScroll = true;
        public bool Enable = true;

        protected void Awake()
        {
            Srect = GetComponent<UnityEngine.UI.ScrollRect>();
        }

        private void ListPageValueInit()
        {
            ResetLen(_listLength);
            // The view starts on step _preFillNum; for example, PageCount 5 and 10 items give step
            // 2, at 2 × 1/9 ≈ 0.222.
            this.TargetPos = _preFillNum * _perLen;
            if (verticalScroll)
            {
                Srect.verticalNormalizedPosition = this.TargetPos;
            }
            else
            {
                Srect.horizontalNormalizedPosition = this.TargetPos;
            }
        }

        public void ResetLen(int len)
        {
            _listLength = len;
            ListPageValue.Clear();
            //计算有几页
            PageIndex = _listLength / PageCount + 1;
            if (_listLength != 0)
            {
                for (float i = 1; i <= PageIndex; i++)
                {
                    ListPageValue.Add(i / PageIndex);
                }
            }
            _preFillNum = PageCount / 2;
            //计算需要最少多少页
            int fillPage = _listLength - PageCount + ((_preFillNum) * 2);
            if (fillPage <= 0)
            {
                fillPage = 1;
            }
            _perLen = 1f / fillPage;
            _maxSelectIndex = _listLength - 1;
        }

        protected void Update()
        {
            // The ScrollRect is switched together with Enable, so turning Enable off also stops
            // user scrolling.
            Srect.enabled = Enable;

            if (!Enable)
            {
                return;
            }

            //拖动时暂不处理
            if (!IsDrag)
            {
                if (verticalScroll)
                {
                    // Each frame covers Time.deltaTime × Smooting of the remaining distance; for
                    // example, 5 at 60 fps closes about 8% per frame.
                    Srect.verticalNormalizedPosition = Mathf.Lerp(Srect.verticalNormalizedPosition, TargetPos, Time.deltaTime * Smooting);
                }
                else
                {
                    Srect.horizontalNormalizedPosition = Mathf.Lerp(Srect.horizontalNormalizedPosition, TargetPos, Time.deltaTime * Smooting);
                }
            }
        }

        #region 接口实现

        public void OnBeginDrag(PointerEventData eventData)
        {
            IsDrag = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            IsDrag = false;
            float v = Srect.verticalNormalizedPosition;

            if (!verticalScroll)
            {
                v = Srect.horizontalNormalizedPosition;
            }
            int index = 0;
            if (index >= ListPageValue.Count ||index < 0)
            {
                return;
            }
            // The ListPageValue entry nearest the released position becomes Nowindex. Only a
            // strictly smaller distance replaces the current best, so ties keep the lower index.
            float min=Mathf.Abs(ListPageValue[index] - v);
            for (int i = 1; i < ListPageValue.Count; i++)
            {
                var abs = Mathf.Abs(v - ListPageValue[i]);
                if (abs < min)
                {
                    index = i;
                    min = abs;

                }
            }
            this.Nowindex = index;

            Vector2 pos= Srect.normalizedPosition;
            int newIndex = 0;
            int tempIndexL =0;
            int tempIndexR = 0;
            float absV = 0;
            float absH = 0;
            if (verticalScroll)
            {
                float tempPosV = pos.y;

                #region 边界处理
                if (tempPosV < 0)
                {
                    tempPosV = 0;
                }

                if (tempPosV > 1)
                {
                    tempPosV = 1;
                }
                #endregion

                // Rounds to the nearest step. For example, 0.3 with _perLen 1/9 lies between step
                // 2 (0.222) and step 3 (0.333); it is 0.078 above step 2 and 0.033 below step 3,
                // so step 3 wins. Equal distances keep the lower step.
                tempIndexL = (int) (tempPosV/ _perLen);
                tempIndexR = (int)(tempPosV / _perLen) + 1;

                absV = tempPosV - tempIndexL * _perLen;
                absH = (tempIndexR * _perLen) - tempPosV;

                newIndex = tempIndexL;


                if (absV > absH)
                {
                    newIndex = tempIndexR;
                }
            }
            else
            {
                float tempPosV = pos.x;

                #region 边界处理
                if (tempPosV < 0)
                {
                    tempPosV = 0;
                }

                if (tempPosV > 1)
                {
                    tempPosV = 1;
                }
                #endregion
                tempIndexL = (int)(tempPosV / _perLen);
                tempIndexR = (int)(tempPosV / _perLen) + 1;

                absV = tempPosV - tempIndexL * _perLen;
                absH = (tempIndexR * _perLen) - tempPosV;

                newIndex = tempIndexL;

                if (absV > absH)
                {
                    newIndex = tempIndexR;
                }
            }
            // The snapped step is both the new easing target and the index sent to listeners.
            TargetPos = newIndex * _perLen;

            if (OnSelectHandle != null)
            {
                OnSelectHandle(new ArcClickArgs() { SelectIndex = newIndex }, this);
            }
        }

        #endregion

        public void BtnLeftGo()
        {
            // Nowindex is clamped to 0..PageIndex, but ListPageValue holds only PageIndex entries,
            // so at PageIndex the target is left unchanged.
            Nowindex = Mathf.Clamp(Nowindex - 1, 0, PageIndex);
            if (Nowindex < ListPageValue.Count)
                TargetPos= ListPageValue[Convert.ToInt32(Nowindex)];
        }

        public void BtnRightGo()
        {
            Nowindex = Mathf.Clamp(Nowindex +1, 0, PageIndex);
            if (Nowindex < ListPageValue.Count)
                TargetPos = ListPageValue[Convert.ToInt32(Nowindex)];
        }

        public void SetSelectIndex(int index)
        {
            // Clamps the index to 0.._maxSelectIndex, notifies listeners and jumps the ScrollRect
            // straight to the step, so it does not ease there.
            if (index > _maxSelectIndex)
            {
                index = _maxSelectIndex;
            }
            else if (index < 0)
            {
                index = 0;
            }
            TargetPos = index * _perLen;
			if(OnSelectHandle != null)
			OnSelectHandle(new ArcClickArgs() { SelectIndex = index}, this);
            if (verticalScroll)
            {
                Srect.verticalNormalizedPosition = index * _perLen;
            }
            else
            {
                Srect.horizontalNormalizedPosition = index * _perLen;
            }
        }
    }
}
