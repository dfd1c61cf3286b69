/*
 * Drives one hero card in a selection list: the card shows the hero's icon and switches its badges
 * and buttons by state. Clicks on its select and cancel buttons are broadcast through two static
 * actions that pass the card itself. Init must run before the card is used, because Id and the
 * ListCard state read the stored hero data. State changes redraw the visuals, and selection adds a
 * highlight and a 1.3x scale.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.View.UiManager;
using System;
using UnityEngine;
using UnityEngine.UI;
using UFramework;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class HeroCard : MonoBehaviour
    {
        /// <summary>
        /// Static events shared by every card; a listener receives whichever card was clicked and
        /// must tell cards apart through Id or the reference.
        /// </summary>
        public static Action<HeroCard> HeroCancel;
        public static Action<HeroCard> HeroSelect;

        public Button SelectButton;
        public Button CancelButton;
        public Image HeroImg;
        public Image SelectImg;
        public Image RecommendImg;
        public Image InListImg;
        public Image SkillImg;
        public Transform SkillNode;

        private UnityEngine.Vector3 SelectCardScale = new Vector3(1.3f, 1.3f, 1.0f);
        private UnityEngine.Vector3 DefaultCardScale = new Vector3(1.0f, 1.0f, 1.0f);


        private bool IsRecommend = false;
        private HeroCardState CardState;
        private UFramework.HeroData Data;

        /// <summary>
        /// Starts as true so that the Selected = false in Init differs from the stored value,
        /// passes the setter's equality check and really hides the highlight and resets the scale.
        /// </summary>
        private bool _Selected = true;

        /// <summary>
        /// Read only when the ListCard state is applied; changing it later does not update the
        /// cancel button until the state changes again.
        /// </summary>
        public bool IsLock = false;

        public int Id
        {
            // Valid only after Init has stored the data.
            get { return Data.Id; }
        }

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                // Equal values are ignored, so the highlight and scale are only touched on a real
                // change.
                if (_Selected == value)
                    return;
                _Selected = value;
                SelectImg.gameObject.SetActive(_Selected);
                this.gameObject.transform.localScale = _Selected ? SelectCardScale : DefaultCardScale;
            }
        }

        public HeroCardState State
        {
            get
            {
                return CardState;
            }
            set
            {
                // Reapplying the current state redraws nothing, and None is rejected outright. A
                // value outside the four cases returns through default without being stored.
                if (CardState == value || value == HeroCardState.None)
                    return;
                switch (value)
                {
                    case HeroCardState.Available:
                        CancelButton.gameObject.SetActive(false);
                        // The recommend badge depends on the flag given to Init, which is why Init
                        // sets IsRecommend before State.
                        RecommendImg.gameObject.SetActive(IsRecommend);
                        SkillNode.gameObject.SetActive(false);
                        InListImg.gameObject.SetActive(false);
                        break;
                    case HeroCardState.Unavailable:
                        CancelButton.gameObject.SetActive(false);
                        RecommendImg.gameObject.SetActive(false);
                        SkillNode.gameObject.SetActive(false);
                        InListImg.gameObject.SetActive(false);
                        break;
                    case HeroCardState.InList:
                        CancelButton.gameObject.SetActive(false);
                        RecommendImg.gameObject.SetActive(false);
                        SkillNode.gameObject.SetActive(false);
                        InListImg.gameObject.SetActive(true);
                        break;
                    case HeroCardState.ListCard:
                        // List cards offer a cancel button unless the card is locked; the skill
                        // node appears only for TypeId 101.
                        CancelButton.gameObject.SetActive(!IsLock);
                        if(Data.TypeId == 101)
                            SkillNode.gameObject.SetActive(true);
                        else
                            SkillNode.gameObject.SetActive(false);
                        RecommendImg.gameObject.SetActive(false);
                        InListImg.gameObject.SetActive(false);
                        break;
                    default:
                        return;
                }
                CardState = value;
            }
        }

        public void Init(UFramework.HeroData data, HeroCardState state, bool isRecommend = false)
        {
            // Data and the recommend flag are assigned before State, because the state setter
            // reads both.
            Data = data;
            IsRecommend = isRecommend;
            State = state;
            Selected = false;
            HeroList hero = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(data.TypeId);
            // If the table has no row for this TypeId, the card keeps whatever sprite it already
            // had.
            if (hero != null)
            {
                HeroImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetHeroIconByName(hero.IconName));
            }
        }

        private void CancelAction()
        {
            // The null check keeps a click from throwing when no listener is subscribed.
            if (HeroCancel != null)
            {
                HeroCancel(this);
            }
        }

        private void SelectAction()
        {
            if (HeroSelect != null)
            {
                HeroSelect(this);
            }
        }

        protected void Awake()
        {

        }

        protected void OnEnable()
        {
            // Listeners are added on every enable and removed in OnDisable, so re-enabling the
            // card does not stack duplicate handlers.
            SelectButton.onClick.AddListener(SelectAction);
            CancelButton.onClick.AddListener(CancelAction);
        }

        protected void OnDisable()
        {
            // RemoveAllListeners clears only listeners added from code; ones set in the inspector
            // stay.
            SelectButton.onClick.RemoveAllListeners();
            CancelButton.onClick.RemoveAllListeners();
        }
    }
}
