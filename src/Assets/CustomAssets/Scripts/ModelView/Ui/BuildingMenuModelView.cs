/*
 * Holds menu state for a WorldPoint. SetData casts its argument to BuildingMenuParam, keeps its
 * point and fills ButtonHints with per-button flags from the point's type and owner. Only after
 * that does it call SafePostDataChangeEvent, so the post comes after the flags are current.
 */
namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    using System.Collections.Generic;
    using Assets.CustomAssets.Scripts.Foundation.ModelView;
    using Assets.CustomAssets.Scripts.Model;
    using Assets.CustomAssets.Scripts.Model.World;
    using UnityEngine;
    public class BuildingMenuModelView : WindowModelViewBase
    {
        /// <summary>
        /// The argument SetData expects. Any other non-null type throws InvalidCastException at the
        /// cast, and null passes the cast but fails on MenuParam.mp.
        /// </summary>
        public class BuildingMenuParam
        {
            public WorldPoint mp;
            public Vector2 menuPos;
            public float delayTime;
        }

        public override void SetData(object param)
        {
            base.SetData(param);
            MenuParam = (BuildingMenuParam)param;
            Wpoint = MenuParam.mp;
            ResolveBtnHints();
            SafePostDataChangeEvent();
        }

        /// <summary>
        /// 解析按钮是否可用
        /// </summary>
        private void ResolveBtnHints()
        {
            // Sign is always off, whatever the point type is; Info and Detect are off unless the
            // point type turns them on.
            ButtonHints[BMBtnId.Sign] = false;
            ButtonHints[BMBtnId.Info] = false;
            ButtonHints[BMBtnId.Detect] = false;
            // Example: a User point owned by someone else turns Info, Attack and Detect on, while
            // the player's own point turns only Info on.
            switch (Wpoint.Type)
            {
                case WorldPointType.None:
                    ButtonHints[BMBtnId.Info] = false;
                    ButtonHints[BMBtnId.Attack] = false;
                    ButtonHints[BMBtnId.Detect] = false;
                    break;
                case WorldPointType.User:
                case WorldPointType.UserFun1:
                case WorldPointType.UserFun2:
                case WorldPointType.UserFun3:
                case WorldPointType.UserFun4:
                case WorldPointType.UserFun5:
                case WorldPointType.UserFun6:
                    ButtonHints[BMBtnId.Info] = true;
                        //判断用户是否是自己
                    if (!WorldMapHelper.IsPlayer(Wpoint))
                    {
                        ButtonHints[BMBtnId.Attack] = true;
                        ButtonHints[BMBtnId.Detect] = true;
                    }
                    else
                    {
                        ButtonHints[BMBtnId.Attack] = false;
                        ButtonHints[BMBtnId.Detect] = false;
                    }
                    break;
                // NPC points allow all three actions.
                case WorldPointType.Npc:
                    ButtonHints[BMBtnId.Info] = true;
                    ButtonHints[BMBtnId.Attack] = true;
                    ButtonHints[BMBtnId.Detect] = true;
                    break;
                // Resource points allow only Info.
                case WorldPointType.Resource:
                    ButtonHints[BMBtnId.Info] = true;
                    ButtonHints[BMBtnId.Attack] = false;
                    ButtonHints[BMBtnId.Detect] = false;
                    break;
                // Unlisted types leave Attack at whatever the previous SetData stored in the
                // dictionary.
                default:
                    break;
            }
        }

        public WorldPoint Wpoint;
        public BuildingMenuParam MenuParam;
        /// <summary>
        /// Kept across SetData calls on the same instance; the indexer adds missing keys rather
        /// than throwing.
        /// </summary>
        public Dictionary<BMBtnId, bool> ButtonHints = new Dictionary<BMBtnId, bool>();
    }
}
