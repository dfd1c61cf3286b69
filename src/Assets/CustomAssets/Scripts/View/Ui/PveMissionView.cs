/*
 * Shows a horizontal carousel of PvE mission cards, with one card drawn full size as the
 * selection, a row of page dots, and the selected mission's description, challenge stars and
 * rewards. Start builds the cards from ModelView.MissionList, computes the normalized scroll stops
 * in CardPositionPercent, then docks on the furthest playable card. Scrolling, the dock tween and
 * card clicks all lead into MissionCardListLayout. That method rescales the two cards around the
 * scroll position and calls MoveToCardIndex, which refreshes the detail panel and the dots. The
 * fight button copies the chosen mission's id and hero lists into static fields and opens the
 * hero-select window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Com.Albetro.Cod.Protocol;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UFramework;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Pve;
using Assets.CustomAssets.Scripts.View.Ui.Components;

namespace Assets.CustomAssets.Scripts.View.Ui
{
	public class PveMissionView : Window<PveMissionModelView>
	{
		public Button BackButton;
		public Image Background;
		public GameObject ChallengeItemPrefab;
		public RectTransform ChallengeList;
		public RectTransform DotList;
		public Sprite DotNotSelect;
		public Sprite DotSelect;
		public CommonButton FightButton;
		public GameObject MissionCardPrefab;
		public Text MissionDetail;
		public ScrollRect MissionList;
		public GameObject RewardItemPrefab;
		public RectTransform RewardList;

		/// <summary>
		/// Static, so the values outlive this window; written only by OnStartFight just before the
		/// hero-select window opens.
		/// </summary>
		public static int SelectMissionId;
		public static int SelectMissionMainHeroId;

		private static Color DotNotSelectColor;

		/// <summary>
		/// Refilled in place rather than replaced by OnStartFight, so any holder of these list
		/// references sees the new contents.
		/// </summary>
		public static List<int> SelectMissionRecommandHeroList = new List<int>();
		public static List<int> SelectMissionMustSelectHeroList = new List<int>();

		/// <summary>
		/// Normalized scroll stops, one per card plus one extra at each end; the stop for card j is
		/// at index j + 1, and index 2 equals the spacing between stops.
		/// </summary>
		private readonly List<float> CardPositionPercent = new List<float>();

		//当前关卡
		private readonly List<MissionCard> MissionCardList = new List<MissionCard>();

		/// <summary>
		/// Starts out of range, so the first assignment always counts as a change and the setter
		/// has no old highlight to switch off.
		/// </summary>
		private int _CurrentCardIndex = 9999;
		public float CardDockTime = .3f;
		public float CardWidth = 665f;
		public float ContentOffset = 10f;
		public float DotOffset = 30f;
		/// <summary>
		/// Stays -1 when no mission is finished; set while the cards are built.
		/// </summary>
		private int LastFinishedIndex;
		/// <summary>
		/// Cards above this index stay locked and unfightable whatever is finished;
		/// InitMissionCardList fixes it at 1, so at most the first two cards can open.
		/// </summary>
		private int LimitUnlockIndex;
		public float SmallCardScale = .68f;
		private TweenerCore<float, float, FloatOptions> DockTween;

		public float XOffset = 100f;
		public float YOffset = -10;

		/// <summary>
		/// Moving the selection switches the highlight from the old card to the new one; indices at
		/// or past the card count are skipped rather than indexed.
		/// </summary>
		private int CurrentCardIndex
		{
			get { return _CurrentCardIndex; }
			set
			{
				if (_CurrentCardIndex == value)
				{
					return;
				}
				if (MissionCardList.Count > _CurrentCardIndex)
				{
					MissionCardList[_CurrentCardIndex].SelectBack.gameObject.SetActive(false);
				}
				_CurrentCardIndex = value;
				if (MissionCardList.Count > _CurrentCardIndex)
				{
					MissionCardList[_CurrentCardIndex].SelectBack.gameObject.SetActive(true);
				}
			}
		}

		protected override void Refresh(object dataChangedInfos)
		{
		}

		/// <summary>
		/// MissionSelect is static, so each subscription made here is undone in OnDisable;
		/// otherwise the event would keep calling a disabled view.
		/// </summary>
		protected void OnEnable()
		{
			MissionCard.MissionSelect += OnClickMission;
			MissionList.onValueChanged.AddListener(OnScroll);
			BackButton.onClick.AddListener(OnCloseWindow);
			FightButton.OnClickEnable += OnStartFight;

			ScrollViewDrag.RegisterDrag("PveMissionView", OnScrollStart, OnScrollEnd);
		}

		/// <summary>
		/// Order matters: the stops need the card count, DotNotSelectColor must be parsed before
		/// MoveToCardIndex draws the dots, and OnScrollEnd reads the stop of the chosen card.
		/// </summary>
		protected void Start()
		{
			InitMissionCardList();
			InitCardPositionPercent();
			ColorUtility.TryParseHtmlString("#5C5D5E", out DotNotSelectColor);

			// Example: with missions 0 and 1 finished, min(min(2, 1), count - 1) docks on card 1.
			var index = Math.Min(Math.Min(LastFinishedIndex + 1, LimitUnlockIndex), MissionCardList.Count - 1);
			MoveToCardIndex(index);

			OnScrollEnd();
		}

		/// <summary>
		/// Skips all refreshing when the index is unchanged, which keeps the per-frame calls from
		/// MissionCardListLayout cheap.
		/// </summary>
		private void MoveToCardIndex(int index)
		{
			if (CurrentCardIndex != index)
			{
				CurrentCardIndex = index;
				UpdateDisplayByCard();
				UpdateDotList();
			}
		}

		protected void OnDisable()
		{
			MissionCard.MissionSelect -= OnClickMission;
			ScrollViewDrag.UnregisterDrag("PveMissionView");
			BackButton.onClick.RemoveListener(OnCloseWindow);
			FightButton.OnClickEnable -= OnStartFight;
			MissionList.onValueChanged.RemoveListener(OnScroll);
		}

		public void OnCloseWindow()
		{
			Close(WindowAni.CloseAniNone);
		}

		/// <summary>
		/// Copies the selected mission's data into the static fields before opening the hero-select
		/// window; the lists are cleared first so entries from an earlier pick do not remain.
		/// </summary>
		public void OnStartFight()
		{
			var pveMissionState = GetCurrentMissionState();
			var missionInfo = GetCurrentMissionInfo();
			SelectMissionId = pveMissionState.Id;
			SelectMissionMainHeroId = missionInfo.MainRole;
			SelectMissionRecommandHeroList.Clear();
			SelectMissionRecommandHeroList.AddRange(missionInfo.RecommendHero);
			SelectMissionMustSelectHeroList.Clear();
			SelectMissionMustSelectHeroList.AddRange(missionInfo.RequiredHeroList);
			CODWindowManager.Instance.Open(UiViewEnum.PveHeroSelectView);
		}

		/// <summary>
		/// Kills a running dock tween so it does not pull the list back while the user scrolls.
		/// </summary>
		public void OnScrollStart()
		{
			ClearDockTween();
		}

		/// <summary>
		/// Animates the scroll to the selected card's stop over CardDockTime, relaying out the
		/// cards on each step so they resize during the glide; the + 1 skips the extra stop before
		/// card 0.
		/// </summary>
		public void OnScrollEnd()
		{
			var defaultScrollPos = CardPositionPercent[CurrentCardIndex + 1];
			ClearDockTween();
			DockTween = DOTween.To(() => MissionList.horizontalNormalizedPosition,
				x =>
				{
					MissionList.horizontalNormalizedPosition = x;
					MissionCardListLayout();
				}, defaultScrollPos, CardDockTime);
		}

		public void OnScroll(Vector2 pos)
		{
			MissionCardListLayout();
		}

		private void ClearDockTween()
		{
			if (DockTween != null)
			{
				DockTween.Kill();
				DockTween = null;
			}
		}

		/// <summary>
		/// Sets the selection directly and docks to it; a click on the already selected card does
		/// nothing.
		/// </summary>
		private void OnClickMission(MissionCard mission)
		{
			var index = MissionCardList.FindIndex(card => card == mission);
			if (index == CurrentCardIndex)
			{
				return;
			}
			CurrentCardIndex = index;
			OnScrollEnd();
		}

		/// <summary>
		/// Builds one card under the scroll content and appends it to MissionCardList, so cards
		/// must be created in mission order for indices to match ModelView.MissionList. Stars show
		/// finished challenges out of all challenges.
		/// </summary>
		private GameObject InitMissionCard(PveMissionState state, bool locked)
		{
			var missionObj = Utility.AddChildGameObjectAsLastSibling(MissionCardPrefab, MissionList.content);
			var card = missionObj.GetComponent<MissionCard>();
			var mission = ModelView.PveMissionInfo.GetItemById(state.Id);
			card.Name.text = LangUtil.GetString(mission.Name);
			card.SelectBack.gameObject.SetActive(false);
			card.ClearImg.SetActive(state.Finished);
			card.StarLayoutByNumber(state.ChallengeList.FindAll(x => x.Finished).Count, state.ChallengeList.Count);
			card.Lock.gameObject.SetActive(locked);
			card.BlackCover.gameObject.SetActive(locked);
			var missionIcon =
				mission
					.BackgroundImage;
			card.MissionImg.sprite =
				Foundation.Res.Assets.Load<Sprite>(string.Format("Prefabs/UI/Features/PveMissionView/Sprites/{0}", missionIcon));
			MissionCardList.Add(card);
			return missionObj;
		}

		/// <summary>
		/// When cards already exist, this only resets the selection and the scroll to the first
		/// card.
		/// </summary>
		private void InitMissionCardList()
		{
			if (MissionCardList.Count > 0)
			{
				CurrentCardIndex = 0;
				MissionList.horizontalNormalizedPosition = 0;
				return;
			}

			LastFinishedIndex = -1;
			LimitUnlockIndex = 1;

			// Lock rule: a card opens if it is at most one past the last finished mission seen so
			// far, and never past LimitUnlockIndex. Example: states finished, finished, open,
			// finished give unlocked, unlocked, locked, locked, the last two by the limit.
			for (var i = 0; i < ModelView.MissionList.Count; i++)
			{
				var state = ModelView.MissionList[i];
				var locked = true;

				if (state.Finished)
				{
					LastFinishedIndex = i;
				}
				if (i <= LastFinishedIndex + 1)
				{
					locked = false;
				}
				if (i > LimitUnlockIndex)
				{
					locked = true;
				}

				var missionObj = InitMissionCard(state, locked);
				missionObj.transform.localPosition = new Vector3(0, YOffset, 0);
			}

			// Card 0 starts full size and later cards at SmallCardScale; with the defaults card 0
			// sits at 100 and card 1 at 100 + 665 + 10 = 775, matching GetDefaultPosition(1,
			// true).
			var offset = XOffset;
			{
				//先摆放第一张
				SetCardPositionWithScale(0, offset, 1);
				offset += CardWidth + ContentOffset;
			}
			var missionCount = MissionCardList.Count;
			for (var i = 1; i < missionCount; ++i)
			{
				SetCardPositionWithScale(i, offset, SmallCardScale);
				offset += CardWidth * SmallCardScale + ContentOffset;
			}

			// Widens the content past the canvas reference width by one small-card step per extra
			// card, which matches the 1/(count - 1) spacing of the scroll stops.
			var addWidth = (missionCount - 1) * (CardWidth * SmallCardScale + ContentOffset);
			var oldSize = MissionList.content.sizeDelta;
			MissionList.content.sizeDelta = new Vector2(GetComponentInParent<CanvasScaler>().referenceResolution.x + addWidth, oldSize.y);
		}

		private void InitCardPositionPercent()
		{
			if (CardPositionPercent.Count > 0)
			{
				return;
			}
			var missionCount = MissionCardList.Count;
			// Spaces the cards evenly over 0..1. Example: 5 cards give 0.25, so the entries run
			// -0.25, 0, 0.25 ... 1.25. A single card uses a spacing of 1.
			var singlePercent = missionCount > 1 ? 1f / (missionCount - 1) : 1f;
			for (var i = 0; i < missionCount + 2; ++i)
			{
				CardPositionPercent.Add((i - 1) * singlePercent);
			}
		}

		/// <summary>
		/// Rebuilds every dot on each selection change; Destroy is deferred to the end of the
		/// frame, so removing children inside the loop is allowed. The first dot sits at minus half
		/// of count times DotOffset.
		/// </summary>
		private void UpdateDotList()
		{
			foreach (Transform dotTransfrom in DotList.transform)
			{
				Destroy(dotTransfrom.gameObject);
			}
			var commonOffset = MissionCardList.Count * DotOffset;
			var xOffset = commonOffset / -2;
			for (var i = 0; i < MissionCardList.Count; ++i)
			{
				var dot = new GameObject("Dot").AddComponent<Image>();
				if (i == CurrentCardIndex)
				{
					dot.sprite = DotSelect;
				}
				else
				{
					dot.sprite = DotNotSelect;
					dot.color = DotNotSelectColor;
				}
				dot.transform.SetParent(DotList);
				dot.SetNativeSize();
				dot.transform.localScale = Vector3.one;
				dot.transform.localPosition = new Vector3(xOffset + i * DotOffset, 0, 0);
			}
		}

		/// <summary>
		/// Fills the detail panel for the selected card: the description, one row per challenge
		/// with a filled or empty star, then coin and steel cells followed by one cell per reward
		/// item.
		/// </summary>
		private void UpdateDisplayByCard()
		{
			var missionState = GetCurrentMissionState();
			var missionInfo = GetCurrentMissionInfo();
			MissionDetail.text = LangUtil.GetString(missionInfo.Descript);

			//清除上次挑战
			foreach (Transform cell in ChallengeList)
			{
				Destroy(cell.gameObject);
			}
			foreach (Transform cell in RewardList)
			{
				Destroy(cell.gameObject);
			}
			var challengeList = missionState.ChallengeList;

			foreach (var challengeState in challengeList)
			{
				var cell = Utility.AddChildGameObjectAsLastSibling(ChallengeItemPrefab, ChallengeList.transform);
				var gdsCondition = Singleton<GdsManager>.Instance.GetGds<GdsConditionType>();
				var conditionInfo = gdsCondition.GetItemById(challengeState.Id);
				var cellChallengeText = cell.GetComponentInChildren<Text>();
				cellChallengeText.text = Singleton<ConditionManager>.Instance.GetDescription(missionInfo.Id,
					challengeState.Id);
				var starObj = cell.transform.Find("Star");
				var starBg = cell.transform.Find("Star_Empty");
				// The finish state comes from ConditionManager for this mission, not from
				// challengeState.
				var isFinish = Singleton<ConditionManager>.Instance.GetTargetInfoIsFinish(missionInfo.Id, conditionInfo.Id);
				starObj.gameObject.SetActive(isFinish);
				starBg.gameObject.SetActive(!isFinish);
			}

			var rewardInfo = missionState.RewardInfo;

			var rewardCell = Utility.AddChildGameObjectAsLastSibling(RewardItemPrefab, RewardList.transform);
			rewardCell.GetComponentInChildren<Text>().text = "+" + rewardInfo.Can;
			rewardCell.GetComponentInChildren<Image>().sprite =
				Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ResourceType.Can));

			rewardCell = Utility.AddChildGameObjectAsLastSibling(RewardItemPrefab, RewardList.transform);
			rewardCell.GetComponentInChildren<Image>().sprite =
				Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ResourceType.Steel));
			rewardCell.GetComponentInChildren<Text>().text = "+" + rewardInfo.Steel;

			// Item cells only get a count; their image stays as it is in the prefab.
			foreach (var reward in rewardInfo.ItemList)
			{
				var currentRewardCell = Utility.AddChildGameObjectAsLastSibling(RewardItemPrefab, RewardList.transform);
				currentRewardCell.GetComponentInChildren<Text>().text = "+" + reward.Value;
			}

			// Uses the final LastFinishedIndex: the card must be at most one past the last
			// finished mission and not above LimitUnlockIndex.
			var showEnable = CurrentCardIndex <= LastFinishedIndex + 1 && CurrentCardIndex <= LimitUnlockIndex;
			FightButton.State = showEnable ? CommonButtonState.Enabled : CommonButtonState.Disabled;
			FightButton.Title = "FIGHT";
		}

		/// <summary>
		/// Finds the pair of stops around the scroll position, grows the earlier card and shrinks
		/// the later one so that their scales sum to 1 + SmallCardScale, and selects whichever is
		/// larger; every other card goes to its small default slot.
		/// </summary>
		private void MissionCardListLayout()
		{
			var position = MissionList.horizontalNormalizedPosition;
			var currentIndexPercent = CardPositionPercent[2];
			var continueCount = 0;
			var currentIndex = 0;
			if (position > CardPositionPercent[0])
			{
				for (; continueCount < CardPositionPercent.Count - 1; ++continueCount)
				{
					currentIndex = continueCount;
					if (position > CardPositionPercent[continueCount] &&
					    position <= CardPositionPercent[continueCount + 1])
					{
						var preIndex = continueCount - 1;
						// Example with 5 cards and scale 0.68: position 0.3125 falls in (0.25,
						// 0.5], so card 1 gets scale 0.68 + 0.32 * 0.75 = 0.92, card 2 gets 0.76,
						// and card 1 becomes selected.
						var currentCardPercent = (CardPositionPercent[continueCount + 1] - position) / currentIndexPercent;
						var currentCardScale = (1 - SmallCardScale) * currentCardPercent + SmallCardScale;
						var nextCardScale = SmallCardScale + 1 - currentCardScale;
						var checkIndex = currentCardScale > nextCardScale ? preIndex : currentIndex;
						checkIndex = Math.Min(Math.Max(0, checkIndex), MissionCardList.Count - 1);
						MoveToCardIndex(checkIndex);
						if (preIndex >= 0)
						{
							SetCardPositionWithScale(preIndex, GetDefaultPosition(preIndex), currentCardScale);
						}
						if (currentIndex < MissionCardList.Count)
						{
							var defaultCurrentPos = GetDefaultPosition(currentIndex, true);
							// Shifts the growing later card left by its growth beyond small size;
							// in the example (0.68 - 0.76) * 665 = -53.2.
							var deltaX = (SmallCardScale - nextCardScale) * CardWidth;
							SetCardPositionWithScale(currentIndex, defaultCurrentPos + deltaX, nextCardScale);
						}
						break;
					}
				}
			}
			// If the position is at or below the first stop, currentIndex stays 0 and card 0 keeps
			// its last transform.
			for (var i = 0; i < MissionCardList.Count; ++i)
			{
				if (i == currentIndex || i == currentIndex - 1)
				{
					continue;
				}
				SetCardPositionWithScale(i, GetDefaultPosition(i, (i > currentIndex)), SmallCardScale);
			}
		}

		private void SetCardPositionWithScale(int index, float x, float scale)
		{
			var card = MissionCardList[index];
			card.transform.localPosition = new Vector3(x, card.transform.localPosition.y, card.transform.localPosition.z);
			card.transform.localScale = new Vector3(scale, scale, 1);
		}

		/// <summary>
		/// Left edge of a small card's slot; afterBigcard adds the extra width of the one full-size
		/// card before it. The defaults give 100 + 462.2 * index, plus 212.8.
		/// </summary>
		private float GetDefaultPosition(int index, bool afterBigcard = false)
		{
			var pos = XOffset + index * (CardWidth * SmallCardScale + ContentOffset) +
			          (afterBigcard ? (1 - SmallCardScale) * CardWidth : 0);
			return pos;
		}

		/// <summary>
		/// Card indices map one to one onto ModelView.MissionList.
		/// </summary>
		private PveMissionState GetCurrentMissionState()
		{
			return ModelView.MissionList[CurrentCardIndex];
		}

		private PveScene GetCurrentMissionInfo()
		{
			var missionState = GetCurrentMissionState();
			return ModelView.PveMissionInfo.GetItemById(missionState.Id);
		}
	}
}
