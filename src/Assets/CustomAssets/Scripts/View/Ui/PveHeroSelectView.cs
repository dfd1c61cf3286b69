/*
 * Lets the player pick heroes for the selected PVE mission and start the fight. Start builds a
 * pool of hero cards from the player's heroes, with recommended types first and each group ordered
 * by level. It lays the cards out in pages of two rows, padding the last page with empty
 * placeholders, and draws one page dot per page. Clicking a pool card shows its name, level, skill
 * and 3D model, which a camera renders into a texture; clicking the shown card again puts a copy
 * into the first free team slot. The mission's main and must-select heroes are pre-placed and
 * locked. Mission data comes from static values on PveMissionView.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.Ui.Components;
using Com.Albetro.Cod.Protocol;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// Hero卡片class, 显示战役选择角色的界面
    /// </summary>
    public class PveHeroSelectView : Window<PveHeroSelectModelView>
    {

        /// <summary>
        /// 角色卡片Prefab
        /// </summary>
        public GameObject HeroCardPrefab;

        /// <summary>
        /// 角色名称
        /// </summary>
        public Text HeroDisplayName;

        /// <summary>
        /// 角色等级
        /// </summary>
        public Text HeroLevel;

        /// <summary>
        /// 角色卡片列表ScrollView
        /// </summary>
        public ScrollRect HeroListScroll;

        /// <summary>
        /// dot list iteam parent
        /// </summary>
        public RectTransform DotList;

        /// <summary>
        /// dot select
        /// </summary>
        public Sprite DotSelect;

        /// <summary>
        /// dot not select
        /// </summary>
        public Sprite DotNotSelect;

        /// <summary>
        /// dot offset
        /// </summary>
        public float DotOffset;

        /// <summary>
        /// 已选择的角色卡片槽
        /// </summary>
        public Image[] HeroSlots;

        /// <summary>
        /// 战斗开始按钮
        /// </summary>
        public CommonButton FightButton;

        /// <summary>
        /// 战斗开启消耗数值money
        /// </summary>
        public Text FightCostEnable;

        /// <summary>
        /// 战斗开启消耗数值money
        /// </summary>
        public Text FightCostDisable;

        /// <summary>
        /// 返回按钮
        /// </summary>
        public Button BackButton;

        /// <summary>
        /// 界面背景
        /// </summary>
        public Image ViewBackground;

        /// <summary>
        /// 角色技能
        /// </summary>
        public GameObject SkillInfo;
        /// <summary>
        /// Shown together with SkillInfo only when the displayed hero has at least one skill.
        /// </summary>
        public Image SkillIcon;
        /// <summary>
        /// Receives the localized description of the displayed hero's last skill, or an empty
        /// string when it has none.
        /// </summary>
        public Text SkillContent;

        /// <summary>
        /// Visible only when the displayed hero has no skills; UpdateDisplayBySelect toggles it
        /// opposite to SkillInfo.
        /// </summary>
        public Image Line;

        /// <summary>
        /// 空卡片sprite
        /// </summary>
        public Sprite HeroCardEmpty;

        /// <summary>
        /// 模型放置父节点
        /// </summary>
        public Transform HeroModelSlot;

        /// <summary>
        /// 模型展示面板
        /// </summary>
        public RawImage HeroDisplayImg;

        /// <summary>
        /// 模型摄像机
        /// </summary>
        public Camera HeroModelCamera;

        /// <summary>
        /// 模型摄像机的RenderTexture
        /// </summary>
        private RenderTexture HeroDisplayRenderTexture;

        /// <summary>
        /// 第一排初始化generate点
        /// </summary>
        public Transform FirstRowStartPos;

        /// <summary>
        /// 第二排初始化generate点
        /// </summary>
        public Transform SecondRowStartPos;

        /// <summary>
        /// 每一排多少张卡片
        /// </summary>
        public int CardCountPerRow;

        /// <summary>
        /// 卡片之间x轴的偏移
        /// </summary>
        public float CardOffsetX;

        /// <summary>
        /// 卡片的宽度
        /// </summary>
        public float CardWidth;

        /// <summary>
        /// 卡片dock动画时间
        /// </summary>
        public float CardDockTime;

        /// <summary>
        /// 当前的角色
        /// </summary>
        private HeroCard CurrentDisplayCard;

        /// <summary>
        /// 角色仓库列表，包括可选择和不可选择
        /// </summary>
        private List<HeroCard> HeroCardList = new List<HeroCard>();

        /// <summary>
        /// 角色选择列表
        /// </summary>
        private List<HeroCard> HeroSelectList = new List<HeroCard>();

        /// <summary>
        /// 卡片Dock动画
        /// </summary>
        private DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> DockTween;

        /// <summary>
        /// Page count
        /// </summary>
        private int PageCount = 0;

        /// <summary>
        /// Current page index
        /// </summary>
        private int CurrentPageIndex = 0;

        /// <summary>
        /// dot remain color text
        /// </summary>
        private static Color DotNotSelectColor;

        /// <summary>
        /// The override does nothing; all content is built once in Start.
        /// </summary>
        protected override void Refresh(object dataChangedInfos)
        {
        }

        /// <summary>
        /// 关闭界面操作函数
        /// </summary>
        public void OnCloseWindow()
        {
            // Registered as the back button's click listener in OnEnable and removed again in
            // OnDisable.
            Close();
        }

        /// <summary>
        /// begin draging
        /// </summary>
        public void OnScrollStart()
        {
            // Stops any running dock animation when a drag begins, so the tween does not keep
            // writing the scroll position while the user drags.
            ClearDockTween();
        }

        /// <summary>
        /// end draging
        /// </summary>
        public void OnScrollEnd()
        {
            // Target normalized position of the current page: with 3 pages and page index 1 it is
            // 1/2 = 0.5. With 0 or 1 pages it is 0, which avoids dividing by zero.
            float dockPos = PageCount > 1 ? (float)CurrentPageIndex / (float)(PageCount - 1) : 0f;
            ClearDockTween();
            // The tween is stored so that the next drag start or drag end can kill it before
            // starting another.
            DockTween = DOTween.To(() => HeroListScroll.horizontalNormalizedPosition, x => HeroListScroll.horizontalNormalizedPosition = x, dockPos, CardDockTime);
        }

        /// <summary>
        /// dragging
        /// </summary>
        /// <param name="pos">current position on content</param>
        public void OnScroll(Vector2 pos)
        {
            // With zero or one page there is nothing to page through, so the index stays 0 and the
            // dots are not redrawn.
            if (1 >= PageCount)
            {
                CurrentPageIndex = 0;
                return;
            }
            float onePagePosItem = 1.0f / PageCount;
            int tempIndex = CurrentPageIndex;
            // Splits the 0..1 range into PageCount equal bands. With 3 pages a band is 0.333, so
            // position 0.5 gives ceil(1.5) - 1 = 1, and position 0 gives ceil(0) - 1 = -1, which
            // is clamped below.
            CurrentPageIndex = (int)Math.Ceiling((double)(HeroListScroll.horizontalNormalizedPosition / onePagePosItem)) - 1;
            // Keeps the index in 0..PageCount-1 even when the scroll position leaves the 0..1
            // range.
            CurrentPageIndex = Math.Min(Math.Max(0, CurrentPageIndex), PageCount - 1);
            if (tempIndex != CurrentPageIndex)
            {
                // Dots are rebuilt only when the page actually changes, because UpdateDotList
                // destroys and recreates every dot.
                UpdateDotList();
            }
        }

        /// <summary>
        /// Clear the dock
        /// </summary>
        private void ClearDockTween()
        {
            if (null != DockTween)
            {
                // Kill(false) stops the tween without jumping to its end value, so the content
                // stays where the drag left it.
                DockTween.Kill(false);
                DockTween = null;
            }
        }

        /// <summary>
        /// 初始化函数，对View中新装入数据进行初始化Data加载
        /// </summary>
        protected void Start()
        {
            // 初始化需要显示的角色列表
            InitHeroList();
            // 设置需要显示的角色列表
            CardListLayout();
            //dot color
            ColorUtility.TryParseHtmlString("#5C5D5E", out DotNotSelectColor);
            // Must run after CardListLayout, which sets PageCount, and after the grey for
            // unselected dots has been parsed into the static DotNotSelectColor.
            UpdateDotList();
            // 进入界面战斗按钮不可选择
            FightButton.Title = "FIGHT";
            // The team list is still empty at this point, so the button starts in Normal state. It
            // changes when the pre-placed heroes below go in.
            CheckSelectListToEnableFight();
            // 初始化屏幕左侧展示内容
            UpdateDisplayBySelect();

            // Creates the render texture that the model camera draws into. The model itself is
            // loaded asynchronously by UpdateDisplayBySelect above.
            InitHeroDisplayCamera();

            //init Fight cost
            PveScene missionData = GdsManager.Instance.GetGds<GdsPveScene>().GetItemById(PveMissionView.SelectMissionId);
            // If the mission is not found, the cost label reads "-0".
            string costValue = "0";
            if (missionData != null)
            {
                costValue = missionData.Point.ToString();
            }
            // Both labels get the same text, so the cost shows whichever state the fight button is
            // in.
            string finalValue = "-" + costValue;
            FightCostEnable.text = finalValue;
            FightCostDisable.text = finalValue;
            // 根据上一个界面的选择的角色和
            HeroCard HeroMain = HeroCardList.Find(hero =>
            {
                // Matching is by hero type, not by hero Id. If the player owns several heroes of
                // the main type, Find returns the first one in pool order.
                GdsHeroData gds = GdsManager.Instance.GetGds<GdsHeroData>();
                HeroData heroData = gds.GetItemById(hero.Id);
                if (heroData == null)
                {
                    return false;
                }
                // The main hero id from PveMissionView is compared against the GDS type id of each
                // card.
                return heroData.TypeId == PveMissionView.SelectMissionMainHeroId;
            });
            // The main hero goes in first with isLock true. Its pool card is marked InList only
            // when a free slot was found.
            if (HeroMain != null && PutHeroInList(HeroMain.Id, true))
            {
                HeroMain.State = HeroCardState.InList;
            }
            // Every pool card whose type is on the mission's must-select list is collected, so
            // several heroes of one listed type are all tried.
            List<HeroCard> HeroMustList = HeroCardList.FindAll(hero =>
            {
                GdsHeroData gds = GdsManager.Instance.GetGds<GdsHeroData>();
                HeroData heroData = gds.GetItemById(hero.Id);
                if (heroData == null)
                {
                    return false;
                }
                return PveMissionView.SelectMissionMustSelectHeroList.Contains(heroData.TypeId);
            });
            if (HeroMustList != null && HeroMustList.Count > 0)
            {
                foreach (HeroCard HeroCard in HeroMustList)
                {
                    // Once every slot is taken, PutHeroInList returns false and the remaining
                    // must-select cards stay Available.
                    if (PutHeroInList(HeroCard.Id, true))
                    {
                        HeroCard.State = HeroCardState.InList;
                    }
                }
            }
        }
        /// <summary>
        /// 启用函数
        /// </summary>
        protected void OnEnable()
        {
            // Every subscription made here is undone in OnDisable, so repeated enable and disable
            // cycles do not stack handlers. HeroSelect and HeroCancel are accessed through the
            // HeroCard type, so clicks on pool cards and slot copies alike reach this view.
            EnableClickEvent();
            // The tag string must match the one passed to UnregisterDrag in OnDisable.
            ScrollViewDrag.RegisterDrag("PveHeroSelectView", OnScrollStart, OnScrollEnd);
            // OnScroll runs on every scroll change, including the changes the dock tween makes, so
            // the dots follow the docking animation as well.
            HeroListScroll.onValueChanged.AddListener(OnScroll);
            FightButton.OnClickEnable += OnClickFight;
            BackButton.onClick.AddListener(OnCloseWindow);
        }

        /// <summary>
        /// 停用函数
        /// </summary>
        protected void OnDisable()
        {
            BackButton.onClick.RemoveListener(OnCloseWindow);
            FightButton.OnClickEnable -= OnClickFight;
            ScrollViewDrag.UnregisterDrag("PveHeroSelectView");
            HeroListScroll.onValueChanged.RemoveListener(OnScroll);
            // Frees the render texture that InitHeroDisplayCamera created.
            ReleaseHeroDisplayRenderTexture();
            DisableClickEvent();
        }

        /// <summary>
        /// 刷新分页的dot list
        /// </summary>
        private void UpdateDotList()
        {
            // Old dots are destroyed before the new set is created. Destroy takes effect at the
            // end of the frame.
            foreach (Transform child in DotList.transform)
            {
                Destroy(child.gameObject);
            }
            // Dot x positions start at minus half the total width. With 3 pages and DotOffset 20
            // the total is 60, so the dots sit at -30, -10 and 10.
            float totleWithd = PageCount * DotOffset;
            float minpos = totleWithd / -2;
            for (int i = 0; i < PageCount; ++i)
            {
                Image tempDot = new GameObject("Dot").AddComponent<Image>();
                // The current page's dot keeps the Image default colour; the others are tinted
                // with DotNotSelectColor.
                if (i == CurrentPageIndex)
                {
                    tempDot.sprite = DotSelect;
                }
                else
                {
                    tempDot.sprite = DotNotSelect;
                    tempDot.color = DotNotSelectColor;
                }
                // After parenting, scale and local position are set explicitly, so the parent's
                // transform does not distort the dot.
                tempDot.transform.SetParent(DotList);
                tempDot.SetNativeSize();
                tempDot.transform.localScale = Vector3.one;
                tempDot.transform.localPosition = new Vector3(minpos + i * DotOffset, 0, 0);
            }
        }

        /// <summary>
        /// 检查当前的选择列表来enable战斗按钮
        /// </summary>
        private void CheckSelectListToEnableFight()
        {
            // One hero in the team is enough to enable the fight button; an empty team puts it
            // back to Normal.
            FightButton.State = (HeroSelectList.Count >= 1) ? CommonButtonState.Enable : CommonButtonState.Normal;
        }

        /// <summary>
        /// 初始化角色池界面
        /// </summary>
        private void InitHeroList()
        {
            // This reset branch runs only on a rebuild. It also destroys the empty placeholders,
            // which live under the content but are not in HeroCardList.
            if (HeroCardList.Count > 0)
            {
                HeroSelectList.Clear();
                HeroCardList.Clear();
                CurrentDisplayCard = null;
                CurrentPageIndex = 0;
                foreach (Transform child in HeroListScroll.content)
                {
                    GameObject.Destroy(child.gameObject);
                }
                HeroListScroll.horizontalNormalizedPosition = 0;
            }

            // 构建角色池列表
            List<int> totleArray = new List<int>();
            List<int> recommandArray = new List<int>();
            List<int> notUseArray = new List<int>();
            // Splits the player's heroes by whether their type is on the mission's recommended
            // list. Hero Ids are stored, not types.
            foreach (ProtoHero hero in PlayerData.Instance.HeroData)
            {
                if (PveMissionView.SelectMissionRecommandHeroList.Contains(hero.TypeId))
                {
                    recommandArray.Add(hero.Id);
                }
                else
                {
                    notUseArray.Add(hero.Id);
                }
            }
            // 推荐角色池排序
            recommandArray.Sort(delegate (int x, int y)
            {
                // Sorts by level, lowest first. GetHeroData finds both heroes because the Ids came
                // from the same player list. List.Sort is not stable, so the order among heroes of
                // equal level is not fixed.
                ProtoHero heroX = GetHeroData(x);
                ProtoHero heroY = GetHeroData(y);
                return heroX.Level - heroY.Level;
            });
            // 其他角色池排序
            notUseArray.Sort(delegate (int x, int y)
            {
                // Same level ordering as for the recommended group.
                ProtoHero heroX = GetHeroData(x);
                ProtoHero heroY = GetHeroData(y);
                return heroX.Level - heroY.Level;
            });
            // 设置，推荐角色在上，其他角色在下
            totleArray.AddRange(recommandArray);
            // Recommended heroes come first in totleArray, so they fill the first pages of the
            // pool.
            totleArray.AddRange(notUseArray);

            // Cards are created in totleArray order, so each HeroCardList index is the slot index
            // that CardListLayout positions it at.
            RectTransform listTransform = HeroListScroll.content;
            foreach (int Id in totleArray)
            {
                // Each card is instantiated under the scroll content and starts in Available
                // state.
                HeroCardList.Add(GetHeroCard(Id, listTransform));
            }
        }

        /// <summary>
        /// 生成一个空角色卡片
        /// </summary>
        /// <param name="localPosition">generate位置</param>
        private void GenerateEmptyCard(Vector3 localPosition)
        {
            // A plain Image, not a HeroCard, so it never appears in HeroCardList and does not
            // react to clicks.
            Image tempCard = new GameObject("EmptyCard").AddComponent<Image>();
            tempCard.sprite = HeroCardEmpty;
            tempCard.transform.SetParent(HeroListScroll.content);
            tempCard.SetNativeSize();
            tempCard.transform.localScale = Vector3.one;
            tempCard.transform.localPosition = localPosition;
        }

        /// <summary>
        /// 角色池列表布局
        /// </summary>
        private void CardListLayout()
        {
            // Example: CardCountPerRow 4 gives 8 cards per page, and 11 cards give PageCount 2, 16
            // positions and 5 empty placeholders. With 0 cards PageCount is 0, nothing is placed
            // and the content width becomes 0.
            int cardCount = HeroCardList.Count;
            int cardCountPerPage = CardCountPerRow * 2;
            // 计算当前的卡片列表page
            PageCount = (int)Math.Ceiling((double)cardCount / (double)cardCountPerPage);
            // 补齐最后的空白卡片
            int needArrangeCardCount = PageCount * cardCountPerPage;

            // 设置content区域
            float viewWidth = HeroListScroll.content.rect.width;
            // viewWidth is the content width read before this resize and is used as the width of
            // one page.
            HeroListScroll.content.sizeDelta = new Vector2(PageCount * viewWidth, 0);
            // generate角色卡片
            // 当前的page数量
            int currentPage = 0;
            // Example: index 9 with 8 per page is on page 1, index 1 in that page, so it goes in
            // row 1 at FirstRowStartPos plus viewWidth plus 1 * (CardOffsetX + CardWidth).
            for (int index = 0; index < needArrangeCardCount; index++)
            {
                // 当前card在当前的页面里的index
                int cardIndexInCurPage = index - currentPage * cardCountPerPage;
                // 是否是第一排
                bool isLine1 = cardIndexInCurPage < CardCountPerRow;
                // 当前card在本排里的index
                int cardIndexInCurLine = isLine1 ? cardIndexInCurPage : cardIndexInCurPage - CardCountPerRow;

                // 基础起始位置
                Transform startPosition = isLine1 ? FirstRowStartPos : SecondRowStartPos;

                // radio offset value
                float radioOffsetValue = currentPage * viewWidth;

                // 目标offset
                float targetOffsetX = cardIndexInCurLine * (CardOffsetX + CardWidth);

                // target位置
                Vector3 targetPosition = startPosition.localPosition + new Vector3(radioOffsetValue + targetOffsetX, 0, 0);

                // Indexes below cardCount are existing cards; the rest pad the last page.
                if (index < cardCount)
                {
                    // Only the card's position changes here; it was already parented to the
                    // content in InitHeroList.
                    HeroCardList[index].transform.localPosition = targetPosition;
                }
                else
                {
                    // 空白卡片
                    GenerateEmptyCard(targetPosition);
                }
                // Moves to the next page after every cardCountPerPage positions, so
                // cardIndexInCurPage restarts at 0.
                if ((index + 1) % cardCountPerPage == 0)
                {
                    currentPage += 1;
                }
            }
        }

        /// <summary>
        /// 绑定点击事件
        /// </summary>
        private void EnableClickEvent()
        {
            // The events are static on HeroCard, so this one subscription covers every card
            // instance.
            if (null != HeroCardList)
            {
                HeroCard.HeroSelect += OnClickSelect;
                HeroCard.HeroCancel += OnClickCancel;
            }
        }

        /// <summary>
        /// 解除绑定点击事件
        /// </summary>
        private void DisableClickEvent()
        {
            if (null != HeroCardList)
            {
                HeroCard.HeroSelect -= OnClickSelect;
                HeroCard.HeroCancel -= OnClickCancel;
            }
        }

        /// <summary>
        /// 选择角色事件，更新以角色为核心的信息页面
        /// </summary>
        /// <param name="card">应用选择的角色卡片</param>
        private void OnClickSelect(HeroCard card)
        {
            // A second click on the displayed, selected, Available card adds it to the team. A
            // click on another card only moves the display. A click on the displayed card once it
            // is InList does nothing.
            if (CurrentDisplayCard == card && CurrentDisplayCard.Selected == true && CurrentDisplayCard.State == HeroCardState.Available)
            {
                // 当前选择的角色卡片在展示区，且被选择，且角色卡片模式是available的情况
                if (PutHeroInList(card.Id))
                {
                    // The pool card leaves Available, so the first branch cannot add the same card
                    // again.
                    CurrentDisplayCard.State = HeroCardState.InList;
                }
            }
            else if (CurrentDisplayCard != card)
            {
                // 更新当前角色
                if (CurrentDisplayCard != null && CurrentDisplayCard.Selected)
                {
                    // Only one card is highlighted at a time; the previous one is deselected
                    // before the switch.
                    CurrentDisplayCard.Selected = false;
                }
                CurrentDisplayCard = card;
                CurrentDisplayCard.Selected = true;
                // 更新展示界面
                UpdateDisplayBySelect();
            }
        }

        /// <summary>
        /// 取消选择角色事件
        /// </summary>
        /// <param name="card">应用取消选择的角色卡片</param>
        private void OnClickCancel(HeroCard card)
        {
            // Only slot copies are in HeroSelectList, so cancel events from pool cards are
            // ignored.
            if (!HeroSelectList.Contains(card))
            {
                return;
            }
            // Slot copies are never in HeroCardList, so this finds the pool card for the same hero
            // Id.
            HeroCard selectCard = HeroCardList.FirstOrDefault(x => x.Id == card.Id);
            if (selectCard != null && card != null)
            {
                // The pool card becomes Available again, the copy leaves the team list and its
                // object is destroyed.
                selectCard.State = HeroCardState.Available;
                HeroSelectList.Remove(card);
                GameObject.Destroy(card.gameObject);
                //战斗按钮不可选择
                CheckSelectListToEnableFight();
            }
        }

        /// <summary>
        /// 角色放入此次战斗的队列中
        /// </summary>
        /// <param name="heroId"> 需要被放入队伍的角色</param>
        private bool PutHeroInList(int heroId, bool isLock = false)
        {
            // The team is full when it holds as many cards as there are slots.
            if (HeroSlots.Length == HeroSelectList.Count)
            {
                return false;
            }
            // 查找当前Slot里是否还存在空余位置
            Transform targetSlot = null;
            foreach (Image slot in HeroSlots)
            {
                // A slot counts as free while it has at most one child; a placed card adds
                // another. A card destroyed in the same frame still counts until the frame ends.
                if (slot.transform.childCount <= 1)
                {
                    targetSlot = slot.transform;
                    break;
                }
            }
            if (targetSlot == null)
            {
                return false;
            }
            // The copy is created as a child of the slot, which is what later marks that slot as
            // taken.
            HeroCard listCard = GetHeroCard(heroId, targetSlot);
            // True only for the main and must-select heroes that Start places.
            listCard.IsLock = isLock;
            listCard.State = HeroCardState.ListCard;
            HeroSelectList.Add(listCard);
            //战斗按钮可选择
            CheckSelectListToEnableFight();
            return true;
        }


        /// <summary>
        /// 生成角色卡片
        /// </summary>
        /// <param name="id">设置卡片Id</param>
        /// <param name="parent">卡片父节点</param>
        /// <returns>生成的角色卡片的脚本</returns>
        private HeroCard GetHeroCard(int id, Transform parent)
        {
            // The prefab is instantiated as the last child of parent. The recommended flag given
            // to Init is whether the hero's type is on the mission's recommended list.
            GameObject tempObj = Utility.AddChildGameObjectAsLastSibling(HeroCardPrefab, parent);
            HeroCard tempHeroCard = tempObj.GetComponent<HeroCard>();
            GdsHeroData gds = GdsManager.Instance.GetGds<GdsHeroData>();
            HeroData heroData = gds.GetItemById(id);
            if (null == heroData)
            {
                return null;
            }
            int typeId = heroData.TypeId;
            tempHeroCard.Init(heroData, HeroCardState.Available, PveMissionView.SelectMissionRecommandHeroList.Contains(typeId));
            return tempHeroCard;
        }

        /// <summary>
        /// 根据Id获取当前角色
        /// </summary>
        /// <param name="id">角色Id</param>
        /// <returns>ProtoHero信息</returns>
        private ProtoHero GetHeroData(int id)
        {
            // Linear search over the player's heroes; returns null when no owned hero has this Id.
            ProtoHero hero = null;
            foreach (ProtoHero tempHero in PlayerData.Instance.HeroData)
            {
                if (tempHero.Id == id)
                {
                    hero = tempHero;
                    break;
                }
            }
            return hero;
        }

        /// <summary>
        /// 初始化角色展示用camera
        /// </summary>
        private void InitHeroDisplayCamera()
        {
            // Any previous texture is released first, so calling this again does not leave the old
            // one allocated.
            ReleaseHeroDisplayRenderTexture();
            Vector2 screenSize = PVESceneCanvas.Instance.ScreenSize();
            // Screen-sized texture with a 24-bit depth buffer, so the 3D model is depth-sorted
            // correctly.
            HeroDisplayRenderTexture = new RenderTexture((int)screenSize.x, (int)screenSize.y, 24);
            HeroModelCamera.targetTexture = HeroDisplayRenderTexture;
            HeroDisplayImg.texture = HeroDisplayRenderTexture;
            // Sizes the RawImage to the texture's pixel size.
            HeroDisplayImg.SetNativeSize();
            HeroModelCamera.enabled = true;
        }

        /// <summary>
        /// 释放角色展示用RenderTexture
        /// </summary>
        private void ReleaseHeroDisplayRenderTexture()
        {
            if (null != HeroDisplayRenderTexture)
            {
                HeroDisplayRenderTexture.Release();
                HeroDisplayRenderTexture = null;
            }
        }

        /// <summary>
        /// 刷新展示界面
        /// </summary>
        private void UpdateDisplayBySelect()
        {
            int curId = 0;
            if (CurrentDisplayCard != null)
            {
                curId = CurrentDisplayCard.Id;
            }
            else
            {
                // With no card on display, the first pool card is shown; if the player owns no
                // heroes the display is left as it is.
                if (HeroCardList.Count == 0)
                {
                    return;
                }
                // The first card in pool order is shown, but CurrentDisplayCard stays null and no
                // card is marked Selected.
                curId = HeroCardList.First().Id;
            }
            // 玩家对应的角色数据
            ProtoHero hero = GetHeroData(curId);
            // Level comes from the player's hero data. The name key and model name come from the
            // HeroList entry for the hero's type.
            int typeId = hero.TypeId;
            //该卡对应描述和技能
            GdsHeroList herolist = GdsManager.Instance.GetGds<GdsHeroList>();
            HeroList currList = herolist.GetItemById(typeId);
            string name = currList.Name;
            HeroDisplayName.text = LangUtil.GetString(name);
            HeroLevel.text = hero.Level.ToString();

            HeroData data = GdsManager.Instance.GetGds<GdsHeroData>().GetItemById(curId);
            // Only the last skill in the hero's skill list is described.
            if (data.HeroSkill.Count > 0)
            {
                int skillId = data.HeroSkill.Last();
                GdsHeroSkill gdsskill = GdsManager.Instance.GetGds<GdsHeroSkill>();
                HeroSkill skill = gdsskill.GetItemById(skillId);
                string skillDes = LangUtil.GetString(skill.Descript);
                SkillContent.text = skillDes;
                SkillIcon.gameObject.SetActive(true);
                SkillInfo.gameObject.SetActive(true);
                Line.gameObject.SetActive(false);
            }
            else
            {
                SkillContent.text = string.Empty;
                SkillIcon.gameObject.SetActive(false);
                SkillInfo.gameObject.SetActive(false);
                Line.gameObject.SetActive(true);
            }
            // The model loads asynchronously, so the texts update before the model changes.
            UpdateHeroModel(currList.ModelName);
        }

        /// <summary>
        /// 显示对应角色的模型
        /// </summary>
        /// <param name="modelName">角色模型</param>
        private void UpdateHeroModel(string modelName)
        {
            // load角色模型显示
            Foundation.Res.Assets.LoadAsync<GameObject>(FileUtil.GetFileFullPath(modelName), t =>
            {
                // The old model is removed only inside the load callback, when the new load
                // completes. If the load yields null, the slot ends up empty.
                foreach (Transform child in HeroModelSlot.transform)
                {
                    GameObject.Destroy(child.gameObject);
                }
                if (null != t)
                {
                    GameObject model = Utility.AddChildGameObjectAsLastSibling(t, HeroModelSlot);
                    // The model and all its children move to the UI layer.
                    model.transform.ChangeLayersRecursively("UI");
                }
            });

        }

        /// <summary>
        /// 战斗开始按钮执行操作
        /// </summary>
        private void OnClickFight()
        {
            // The button is switched to Disable before the start request is built and sent.
            FightButton.State = CommonButtonState.Disable;
            ReqPveBegin req = new ReqPveBegin();
            foreach (HeroCard card in HeroSelectList)
            {
                // Each hero is sent by the KeyId from player data, not by its card Id, in the
                // order the slots were filled.
                req.HeroIds.Add(GetHeroData(card.Id).KeyId);
            }
            // The mission id is the one PveMissionView selected, the same one used above to look
            // up the fight cost.
            req.Id = PveMissionView.SelectMissionId;
            ViewUtil.StartPve(req);
        }

    }
}
