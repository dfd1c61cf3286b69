/*
 * Shows one hero in the battle roster: its icon, its alive or dead state, a gun picture and an
 * ammunition readout. SetObj binds the view to a character object and its hero id, loads the icons
 * and links the Opsive shared properties. It subscribes to the character's health,
 * consumable-count and death events, then draws the weapon and ammunition once. After that, the
 * view is driven only by those events. OnEnable and OnDisable re-add and remove only the health
 * subscription. OnDestroy removes all three subscriptions.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class BattleMember : MonoBehaviour
    {
        #region Export Properties

        [SerializeField]
        protected GameObject AliveGameObject;

        [SerializeField]
        protected GameObject DeadGameObject;

        [SerializeField]
        protected Image AliveIcon;

        [SerializeField]
        protected Image DeadIcon;

        [SerializeField]
        protected Image GunPic;

        [SerializeField]
        protected Text BloodTxt;

        [SerializeField]
        protected Image InfinityPic;

        [SerializeField]
        protected Text InfinityTxt;

        [SerializeField]
        protected Animator Ani;

        #endregion Export Properties

        #region Public Fields

        /// <summary>
        /// Hero id given to SetObj and used to look up the hero's icon.
        /// </summary>
        public int Id;

        #endregion Public Fields

        #region Private & Protected Fields

        /// <summary>
        /// These stay unbound until SetObj calls InitializeSharedFields for the character, and
        /// Get() reads that character's current values. ChangeWeapon and ItemChange must not run
        /// before that.
        /// </summary>
        private Opsive.ThirdPersonController.SharedProperty<Opsive.ThirdPersonController.Item> m_CurrentPrimaryItem;
        private Opsive.ThirdPersonController.SharedProperty<int> m_PrimaryLoadedCount;
        private Opsive.ThirdPersonController.SharedProperty<int> m_PrimaryUnloadedCount;
        private Opsive.ThirdPersonController.SharedProperty<int> m_SecondaryItemCount;
        /// <summary>
        /// The character whose events this view follows. It is null until SetObj runs, and OnEnable
        /// checks for that.
        /// </summary>
        private GameObject _obj;
        #endregion Private & Protected Fields

        #region Public Functions

        public void SetData(ProtoHero ph)
        {

        }

        public void SetObj(GameObject obj, int id)
        {
            _obj = obj;
            Id = id;
            // If the id has no hero entry, the icons keep whatever sprites they already had.
            HeroList eh =  Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(id);
            if (eh != null)
            {
                AliveIcon.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetHeroIconByName(eh.IconName));
                DeadIcon.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetHeroIconByName(eh.IconName));
            }
            // Starts in the alive state. Only the death event switches to the dead object, and
            // nothing shown switches back.
            DeadGameObject.SetActive(false);
            // Must come before ChangeWeapon and ItemChange, which read these shared properties.
            Opsive.ThirdPersonController.SharedManager.InitializeSharedFields(_obj, this);
            Opsive.ThirdPersonController.EventHandler.RegisterEvent<float>(_obj, "OnHealthAmountChange", OnBloodChange);
            Opsive.ThirdPersonController.EventHandler.RegisterEvent<Opsive.ThirdPersonController.Item, bool, bool>(_obj, "OnInventoryConsumableItemCountChange", ConsumableItemCountChange);
            Opsive.ThirdPersonController.EventHandler.RegisterEvent(_obj, "OnDeath", OnDeath);
            ChangeWeapon();
            ItemChange();
        }

        /// <summary>
        /// Plays the hit animation on every health change, whatever the new amount. Ani may be left
        /// unassigned, so it is checked first.
        /// </summary>
        private void OnBloodChange(float f)
        {
            if (Ani != null)
            {
                Ani.Play("hit");
            }
        }

        /// <summary>
        /// Swaps the alive object for the dead one. Both icons got the same sprite in SetObj.
        /// </summary>
        private void OnDeath()
        {
            AliveGameObject.SetActive(false);
            DeadGameObject.SetActive(true);
        }

        private void ConsumableItemCountChange(Opsive.ThirdPersonController.Item item, bool a, bool b)
        {
            ItemChange();
        }

        private void PrimaryItemChange(Opsive.ThirdPersonController.Item item)
        {
            ItemChange();
        }

        /// <summary>
        /// Runs only from SetObj, so the gun picture reflects the item held at bind time. With no
        /// current item, the picture is left unchanged.
        /// </summary>
        private void ChangeWeapon()
        {
            Opsive.ThirdPersonController.Item tempitem = m_CurrentPrimaryItem.Get();
            if (tempitem == null)
            {
                return;
            }
            var tempname = "Prefabs/UI/Features/BattleView/Sprites/";
            // An item named "AssaultRifle" selects one sprite, and any other name selects the
            // other.
            switch (tempitem.name)
            {
                case "AssaultRifle":
                    tempname += "冲锋枪";
                    break;
                default:
                    tempname += "手枪";
                    break;
            }
            GunPic.overrideSprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(tempname);
        }

        /// <summary>
        /// Shows the loaded count in large text, followed by the reserve count.
        /// </summary>
        private void ItemChange()
        {
            // The consumable-count subscription stays active while this object is disabled, so
            // updates arriving then are dropped here.
            if (!gameObject.active)
            {
                return;
            }
            string tempstr =  m_PrimaryLoadedCount.Get().ToString();
            int unloadedCount =  m_PrimaryUnloadedCount.Get();
            // A reserve of 1000 or more is shown as unlimited: the loaded count, a slash and the
            // infinity picture. For example, 30 loaded with 5000 in reserve gives
            // "<size=56>30</size>/" plus the icon, and 30 with 90 gives "<size=56>30</size>/90".
            // Each branch clears the other text field, so only one readout is visible.
            if (unloadedCount>=1000)
            {
                InfinityTxt.text = "<size=56>" + tempstr + "</size>/";
                InfinityPic.gameObject.SetActive(true);
                BloodTxt.text = string.Empty;
            }
            else
            {
                InfinityPic.gameObject.SetActive(false);
                InfinityTxt.text = string.Empty;
                BloodTxt.text = "<size=56>" + tempstr + "</size>/" + unloadedCount;
            }
        }
        #endregion Public Functions
        #region MonoBehaviour Callbacks

        /// <summary>
        /// At the first enable SetObj has not run yet, and SetObj registers the health event
        /// itself. This branch only re-adds the subscription after a disable.
        /// </summary>
        protected void OnEnable()
        {
            if (_obj!=null)
            {
                Opsive.ThirdPersonController.EventHandler.RegisterEvent<float>(_obj, "OnHealthAmountChange", OnBloodChange);
            }
        }

        protected void OnDisable()
        {
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent<float>(_obj, "OnHealthAmountChange", OnBloodChange);
        }

        protected void OnDestroy()
        {
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent<Opsive.ThirdPersonController.Item, bool, bool>(_obj, "OnInventoryConsumableItemCountChange", ConsumableItemCountChange);
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent<float>(_obj, "OnHealthAmountChange", OnBloodChange);
            Opsive.ThirdPersonController.EventHandler.UnregisterEvent(_obj, "OnDeath", OnDeath);
        }

        #endregion
    }
}
