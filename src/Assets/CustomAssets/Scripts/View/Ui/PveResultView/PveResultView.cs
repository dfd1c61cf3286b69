/*
 * Shows the result window after a PVE battle. On a pass it waits briefly, then builds a victory
 * screen with two horizontally scrolled pages, spoils and challenge; on a failure it shows the
 * defeat panel. Refresh goes through RefreshView, which picks the branch from
 * ModelView.ResultInfo.IsPass, and the victory coroutine fills the grid, hero, reward and
 * challenge lists before selecting the spoils page. The buttons and the scroll view's position
 * callback share _victoryPageIndex and _hasDraged, and both paths switch pages only through
 * OnSpoilsClick and OnChallengeClick. Quitting closes the window, raises the static
 * ViewCloseAction and switches the background music.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui.PveResultModelView;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.Common;
using System;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;
using System.Collections;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Sound;

namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
  public class PveResultView : Window<PveResultModelView>
  {
    /// <summary>
    /// Victory
    /// </summary>
    [SerializeField]
    protected GameObject VictoryTipsGameObject;
    [SerializeField]
    protected GameObject VictoryGameObject;
    /// <summary>
    /// Defeat
    /// </summary>
    [SerializeField]
    protected GameObject DefeatGameObject;
    [SerializeField]
    protected GameObject GridContainer;
    [SerializeField]
    protected GameObject GridPrefab;
    [SerializeField]
    protected Text TabTitleText;
    /// <summary>
    /// spoils panel
    /// </summary>
    [SerializeField]
    protected GameObject HeroList;
    [SerializeField]
    protected GameObject HeroCellPrefab;
    [SerializeField]
    protected GameObject RewardList;
    [SerializeField]
    protected GameObject RewardCellPrefab;

    /// <summary>
    /// challenge panel
    /// </summary>
    [SerializeField]
    protected GameObject ChallengeList;
    [SerializeField]
    protected GameObject ChallengeCellPrefab;
    [SerializeField]
    protected Text NewRecordText;
    [SerializeField]
    protected Text TimeText;
    [SerializeField]
    protected Image TimeIcon;

    [SerializeField]
    protected Image VictoryImg;
    [SerializeField]
    protected Text TitleText;
    [SerializeField]
    protected Button NextBtn;
    [SerializeField]
    protected Button PreviousBtn;

    [SerializeField]
    protected CellScrollView CellScrollView;

    /// <summary>
    /// Defeat panel
    /// </summary>
    [SerializeField]
    protected Text ReasonText;
    [SerializeField]
    protected GameObject SuggestionList;
    [SerializeField]
    protected GameObject SuggestionCellPrefab;

    [SerializeField]
    protected Button TryagainButton;
    [SerializeField]
    protected Button QuitButton;

    /// <summary>
    /// The victory page now shown. OnSpoilsClick and OnChallengeClick return early when it already
    /// matches, so repeated scroll callbacks do not reset labels or send tracking again.
    /// </summary>
    private VictoryPageIndex _victoryPageIndex;

    /// <summary>
    /// Static event posted from OnQuitClick after the window closes, so other code can react to
    /// this window closing.
    /// </summary>
    public static Action ViewCloseAction;

    /// <summary>
    /// Becomes true on the first scroll callback. After that, page switches move the scroll view
    /// with SetTargetPos instead of setting horizontalNormalizedPosition directly.
    /// </summary>
    private bool _hasDraged = false;
    protected override void Refresh(object dataChangedInfos = null)
    {
      RefreshView();
    }

    /// <summary>
    /// Each listener added here is removed in OnDisable, so a window that is disabled and enabled
    /// again holds one handler per event, not two.
    /// </summary>
    protected void OnEnable()
    {
      NextBtn.onClick.AddListener(OnNextClick);
      PreviousBtn.onClick.AddListener(OnPreviousClick);
      TryagainButton.onClick.AddListener(OnTryagainClick);
      QuitButton.onClick.AddListener(OnQuitClick);

      CellScrollView.OnHorizontalNormalizedPositionChangeAction += OnHorizontalNormalizedPositionChangeAction;
      GuideManager.Instance.SetPveId(0);
    }

    protected void OnDisable()
    {
      NextBtn.onClick.RemoveListener(OnNextClick);
      PreviousBtn.onClick.RemoveListener(OnPreviousClick);
      TryagainButton.onClick.RemoveListener(OnTryagainClick);
      QuitButton.onClick.RemoveListener(OnQuitClick);

      CellScrollView.OnHorizontalNormalizedPositionChangeAction -= OnHorizontalNormalizedPositionChangeAction;
    }

    /// <summary>
    /// The scroll view reports a normalized target. Above the halfway point selects the challenge
    /// page, which sits at 1.0; anything else selects spoils, at 0. For example, 0.7 selects
    /// challenge and exactly 0.5 selects spoils.
    /// </summary>
    private void OnHorizontalNormalizedPositionChangeAction(float targetPosition)
    {
      _hasDraged = true;
      if (targetPosition > 0.5f)
      {
        OnChallengeClick();
      }
      else
      {
        OnSpoilsClick();
      }
    }

    private void RefreshView()
    {
      // On a pass, only the tips object shows until ShowVictory replaces it with the victory
      // panel. On a fail, only the defeat panel shows.
      VictoryTipsGameObject.SetActive(ModelView.ResultInfo.IsPass);
      VictoryGameObject.SetActive(false);
      DefeatGameObject.SetActive(!ModelView.ResultInfo.IsPass);
      if (ModelView.ResultInfo.IsPass)
      {
        StartCoroutine(ShowVictory());
      }
      else
      {
        ShowDefeat();
      }
    }

    /// <summary>
    /// Keeps the tips up for 1.5 seconds, then swaps in the victory panel. OnSpoilsClick runs last,
    /// so the page labels and scroll position are set after all lists are built.
    /// </summary>
    private IEnumerator ShowVictory()
    {
      yield return new WaitForSeconds(1.5f);
      TrackController.TrackNewUser("23_BattleResult01");
      VictoryTipsGameObject.SetActive(false);
      VictoryGameObject.SetActive(true);

      ShowGrids();
      ShowSpoils();
      ShowChallenge();
      ShowRecord();
      OnSpoilsClick();
    }

    private void ShowGrids()
    {
      // Destroy takes effect at the end of the frame, so childCount does not change while this
      // loop runs and indexing by i reaches every old child.
      for (var i = 0; i < GridContainer.transform.childCount; i++)
      {
        var item = GridContainer.transform.GetChild(i).gameObject;
        Destroy(item);
      }
      // Always creates 192 copies of GridPrefab under the cleared container.
      for (var i = 0; i < 192; i++)
      {
        var go = Instantiate(GridPrefab);
        go.transform.SetParent(GridContainer.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
      }

    }

    private void ShowRecord()
    {
      NewRecordText.gameObject.SetActive(ModelView.ResultInfo.IsNewRecord);
      TimeText.text = ModelView.PassTime;
    }

    /// <summary>
    /// Linear search of HerosAfter for the first entry with the same KeyId. Returns null when there
    /// is none, and the hero cell then gets null as its after-state.
    /// </summary>
    private ProtoHero GetAfterHerodata(long id)
    {
      foreach (var item in ModelView.ResultInfo.HerosAfter)
      {
        if (item.KeyId == id)
        {
          return item;
        }
      }

      return null;
    }

    private void ShowSpoils()
    {
      for (var i = 0; i < HeroList.transform.childCount; i++)
      {
        var item = HeroList.transform.GetChild(i).gameObject;
        Destroy(item);
      }

      // One cell per hero in HerosBefore, each paired with its after-battle data by KeyId.
      foreach (var herodata in ModelView.ResultInfo.HerosBefore)
      {
        var go = Instantiate(HeroCellPrefab);
        go.transform.SetParent(HeroList.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
        var cell = go.GetComponent<PveResultHeroCell>();
        if (cell != null)
        {
          cell.SetCellInfo(herodata, GetAfterHerodata(herodata.KeyId));
        }
      }

      for (var i = 0; i < RewardList.transform.childCount; i++)
      {
        var item = RewardList.transform.GetChild(i).gameObject;
        Destroy(item);
      }

      // Reward cells for resources come before cells for items. A resource with a Count of zero or
      // less gets no cell. Items are added without a count check.
      if (ModelView.ResultInfo.Resource != null)
      {
        foreach (var resource in ModelView.ResultInfo.Resource)
        {
          if (resource.Count > 0) 
          {
            AddOneRewardCell(CODUtil.GetResIconByType(resource.Type), resource.Count);
          }
        }
      }
      if (ModelView.ResultInfo.Items != null)
      {
        foreach (var item in ModelView.ResultInfo.Items)
        {
          AddOneRewardCell(item);
        }
      }
    }

    /// <summary>
    /// Reward cell for a protocol item; the cell reads what it needs from the item.
    /// </summary>
    private void AddOneRewardCell(ProtoItem item)
    {
      var go = Instantiate(RewardCellPrefab);
      go.transform.SetParent(RewardList.transform);
      go.transform.localPosition = Vector3.zero;
      go.transform.localScale = new Vector3(1, 1, 1);
      var cell = go.GetComponent<PveResultRewardCell>();
      if (cell != null)
      {
        cell.SetCellInfo(item);
      }
    }

    /// <summary>
    /// Reward cell built from an icon name and a count. It is used for resources, whose icon comes
    /// from CODUtil.GetResIconByType.
    /// </summary>
    private void AddOneRewardCell(string imageName, int num)
    {
      var go = Instantiate(RewardCellPrefab);
      go.transform.SetParent(RewardList.transform);
      go.transform.localPosition = Vector3.zero;
      go.transform.localScale = new Vector3(1, 1, 1);
      var cell = go.GetComponent<PveResultRewardCell>();
      if (cell != null)
      {
        cell.SetCellInfo(imageName, num);
      }
    }

    private void ShowChallenge()
    {
      for (var i = 0; i < ChallengeList.transform.childCount; i++)
      {
        var item = ChallengeList.transform.GetChild(i).gameObject;
        Destroy(item);
      }

      // Each condition type is wrapped in a new TargetInfo through SetData before it goes to its
      // cell.
      foreach (var targetType in ModelView.ResultInfo.ConditionTypes)
      {
        var go = Instantiate(ChallengeCellPrefab);
        go.transform.SetParent(ChallengeList.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
        var cell = go.GetComponent<PveResultChallengeCell>();
        if (cell != null)
        {
          var targetInfo = new TargetInfo();
          targetInfo.SetData(targetType);
          cell.SetCellInfo(targetInfo);
        }
      }
    }

    /// <summary>
    /// Spoils is the left page, at normalized position 0. Previous is hidden there and Next keeps
    /// its "NEXT" label, which leads to the challenge page.
    /// </summary>
    private void OnSpoilsClick()
    {
      if (_victoryPageIndex == VictoryPageIndex.Spoils)
      {
        return;
      }
      _victoryPageIndex = VictoryPageIndex.Spoils;
      NextBtn.GetComponentInChildren<Text>().text = "NEXT";
      PreviousBtn.gameObject.SetActive(false);
      TabTitleText.text = "SPOILS";
      if (_hasDraged)
      {
        CellScrollView.SetTargetPos(0);
      }
      else
      {
        CellScrollView.Srect.horizontalNormalizedPosition = 0;
      }
    }

    /// <summary>
    /// Challenge is the right page, at 1.0. Next is relabeled "Quit" and OnNextClick then quits.
    /// The tracking event is sent each time the page is entered, not while it stays selected.
    /// </summary>
    private void OnChallengeClick()
    {
      if (_victoryPageIndex == VictoryPageIndex.Challenge)
      {
        return;
      }
      _victoryPageIndex = VictoryPageIndex.Challenge;
      NextBtn.GetComponentInChildren<Text>().text = "Quit";
      PreviousBtn.gameObject.SetActive(true);
      TabTitleText.text = "CHALLENGE";

      TrackController.TrackNewUser("24_BattleResult02");
      if (_hasDraged)
      {
        CellScrollView.SetTargetPos(1.0f);
      }
      else
      {
        CellScrollView.Srect.horizontalNormalizedPosition = 1.0f;
      }
    }
    /// <summary>
    /// Next moves spoils to challenge, and quits from any other page.
    /// </summary>
    private void OnNextClick()
    {
      if (_victoryPageIndex == VictoryPageIndex.Spoils)
      {
        OnChallengeClick();
      }
      else
      {
        OnQuitClick();
      }
    }
    private void OnPreviousClick()
    {
      OnSpoilsClick();
    }

    private void OnTryagainClick()
    {
      ViewUtil.StartLastPve(true);
    }

    /// <summary>
    /// Closes with no close animation before posting ViewCloseAction. It then starts the world
    /// background track at 0.5 and calls SetBgmVolume(1f, 0f).
    /// </summary>
    private void OnQuitClick()
    {
      this.Close(WindowAni.CloseAniNone, null);
      ViewCloseAction.SafePostEvent();

      SoundManager.PlayBgAudio("world_BGM02", 0.5f);
      SoundManager.SetBgmVolume(1f, 0f);
    }

    /// <summary>
    /// The reason text is always "Time Out". The suggestion list is only cleared, and no suggestion
    /// cells are created.
    /// </summary>
    private void ShowDefeat()
    {
      ReasonText.text = "Time Out";
      for (var i = 0; i < SuggestionList.transform.childCount; i++)
      {
        var item = SuggestionList.transform.GetChild(i).gameObject;
        Destroy(item);
      }
    }
  }
}
