/*
 * A hero cell in a scrollable formation list that turns a press followed by a vertical scroll drag
 * into a hero drag. Pointer down arms _waitingDrag and a plain click disarms it. When the scroll
 * view then reports a vertical drag start, the armed cell either warns that the hero has no
 * soldiers or raises OnHeroCellDragBegin with its hero. When the scroll drag ends, the armed cell
 * raises OnHeroCellDragEnd and disarms. The ScrollView events and the two drag events are static,
 * so every enabled cell hears each scroll drag and only the armed one acts.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.View.Components;
using UnityEngine;
using UnityEngine.UI;
using Com.Albetro.Cod.Protocol;
using UnityEngine.EventSystems;
using UFramework;

namespace Assets.CustomAssets.Scripts.View.Formation
{
    public class FormationRect : MonoBehaviour, IPointerDownHandler, IPointerClickHandler
    {
        public static System.Action<ProtoHero> OnHeroCellDragBegin;
        public static System.Action OnHeroCellDragEnd;

        public ProtoHero Ph { get; private set; }

        [SerializeField] protected Image HeroPic;
        [SerializeField] protected Image TankMark;
        [SerializeField] protected Image PlaneMark;
        [SerializeField] protected Image TroopMark;
        [SerializeField] protected Image MachineMark;
        [SerializeField] protected Text LevelTxt;

        private bool _waitingDrag;
        private bool _isSelect;

        protected void OnEnable()
        {
            ScrollView.OnVerticalDragBegin += OnVerticalDragBegin;
            ScrollView.OnDragEnd += DragEnd;
        }

        protected void OnDisable()
        {
            ScrollView.OnVerticalDragBegin -= OnVerticalDragBegin;
            ScrollView.OnDragEnd -= DragEnd;
        }

        private void OnVerticalDragBegin()
        {
			if (_waitingDrag)
            {
                // A hero with ArmsNum of zero or below only gets the warning and does not start a
                // drag.
                if (Ph.ArmsNum <= 0)
                {
                    MessageBoxManager.Show(new MessageBoxInfo()
                    {
                        Contents = LangUtil.GetString("UI_Message_Text_Heronosoldier"),
                        ConfirmText = LangUtil.GetString("UI_Common_Confirm"),
                        ConfirnAction = Empty
                    });
                }
                else
                {
                    Utility.SafePostEvent(OnHeroCellDragBegin, Ph);
                }
            }
        }

        // 用于消息警告确定无实际作用
        private void Empty()
        {
        }

        private void DragEnd()
        {
            // _waitingDrag stays set in the warning case, so OnHeroCellDragEnd fires here even
            // when no drag-begin event was raised.
            if (_waitingDrag)
            {
                Utility.SafePostEvent(OnHeroCellDragEnd);
                _waitingDrag = false;
            }
        }

        /// <summary>
        /// ph : 英雄数据
        /// </summary>
        /// <param name="ph"></param>
        public void SetData(ProtoHero ph)
        {
            Ph = ph;
			// A null hero is stored as is and leaves the level text, icon and marks unchanged.
			if(Ph == null) {
				return;
			}
			
            LevelTxt.text = Ph.Level.ToString();
            HeroList h = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(Ph.TypeId);
            if (h == null)
            {
                return;
            }
            HeroPic.sprite = Foundation.Res.Assets.Load<Sprite>(CODUtil.GetHeroIconByName(h.IconName));
            // ArmsType 1 to 4 picks the troop, tank, machine or plane mark; any other value shows
            // none.
            switch (h.ArmsType)
            {
                case 1:
                    TroopMark.gameObject.SetActive(true);
                    break;
                case 2:
                    TankMark.gameObject.SetActive(true);
                    break;
                case 3:
                    MachineMark.gameObject.SetActive(true);
                    break;
                case 4:
                    PlaneMark.gameObject.SetActive(true);
                    break;
            }
        }

        public void SetSelect(bool value)
        {
            // The flag is only stored and read back here; this class does not act on it.
            _isSelect = value;
        }

        public bool GetSelect()
        {
            return _isSelect;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            _waitingDrag = false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _waitingDrag = true;
        }
    }
}
