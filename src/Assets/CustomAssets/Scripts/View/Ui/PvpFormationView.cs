/*
 * Lets the player arrange heroes into a formation, then march or save it. Start builds one hidden
 * card per hero in PlayerData into the scroll content, keyed by hero id in _cardDic. It then posts
 * either the stored formation or a default enemy set to scene listeners, and filters the cards by
 * arms type. Each card's selected flag is the only record of who is placed: RectIdChange, raised
 * by FormationSceneMain while the window is enabled, changes it and refreshes the count, strength
 * and fight button. WorldMapData's Formationtype picks which action button shows; march buttons
 * send ReqMarchStart and then leave through OnBackClick.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.Components;
using Assets.CustomAssets.Scripts.View.Formation;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf.Collections;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using CmdType = Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType;
using Random = UnityEngine.Random;

					
namespace Assets.CustomAssets.Scripts.View.Ui
{
	/// <summary>
	/// 布阵
	/// </summary>
    public class PvpFormationView : Window<PvpFormationModelView>
    {
	    /// <summary>
	    /// Static events raised through Utility.SafePostEvent; being static, their subscribers are
	    /// shared by every instance of this window.
	    /// </summary>
	    public static Action<bool> ShowHeroOrNot;
		public static Action<RectInfoList> ChangeFormation; 
		public static Action OnFormationQuit;
	    public static Action<RectInfoList> FillServerData;
	    public static Action<EnemySet> FillSettingData;
	    public static Action<int> ResetHero;

	    [SerializeField] protected Button ChooseMissileBtn;
	    [SerializeField] protected Button NoViewBtn;
	    [SerializeField] protected Button ViewBtn;
	    [SerializeField] protected ScrollView Scroll;
	    [SerializeField] protected Button SortBtn;
	    [SerializeField] protected Button SortAllBtn;
	    [SerializeField] protected Button SortTankBtn;
	    [SerializeField] protected Button SortMachineBtn;
	    [SerializeField] protected Button SortPlaneBtn;
	    [SerializeField] protected Button SortTroopsBtn;
	    //英雄卡片
	    [SerializeField] protected FormationRect Item;
	    //战斗按钮
	    [SerializeField] protected Button FightBtn;
	    [SerializeField] protected Button SaveBtn;
	    [SerializeField] protected Button BackBtn;
	    //采矿
	    [SerializeField] protected Button CollectBtn;
	    [SerializeField] protected Button GarrisonBtn;
	    
	    [SerializeField] protected Image SortAllImg;
	    [SerializeField] protected Image SortTankImg;
	    [SerializeField] protected Image SortMachineImg;
	    [SerializeField] protected Image SortPlaneImg;
	    [SerializeField] protected Image SortTroopsImg;
	    [SerializeField] protected Animator BtnsAni;
	    [SerializeField] protected Text HeroCountTxt;
	    [SerializeField] protected Text StrengthTxt;
	    
	    /// <summary>
	    /// Hero cards keyed by ProtoHero Id, so a duplicate hero id would make the Add in Start
	    /// throw; count, strength, fight-button and filter code all read each card's GetSelect flag
	    /// from here.
	    /// </summary>
	    private readonly Dictionary<int, FormationRect> _cardDic = new Dictionary<int, FormationRect>();
	    /// <summary>
	    /// The filter tab currently highlighted: its image is shown and its button hidden, and
	    /// DisBefore reverses both when the tab changes.
	    /// </summary>
	    private GameObject _sortImg;
	    private GameObject _sortObj;

	    private bool _isBtnShow;
	    private bool _isHeroShow;
	    private ArmsType _currentSortType;
	    /// <summary>
	    /// When null, every request and the save fall back to formation index 0.
	    /// </summary>
	    private RectInfoList _curretSelectFormation;

	    private RepeatedField<RectInfoList> _allFromationData;
	    
	    /// <summary>
	    /// Pairing the subscription with OnDisable keeps the static RectIdChange event from calling
	    /// into a disabled window.
	    /// </summary>
	    protected void OnEnable()
	    {
		    FormationSceneMain.RectIdChange += RectIdChange;
	    }

	    protected void OnDisable()
	    {
		    FormationSceneMain.RectIdChange -= RectIdChange;
	    }

        private void Start ()
        {
            BackBtn.onClick.AddListener(OnBackClick);
            SortBtn.onClick.AddListener(OnSortClick);
			SortAllBtn.onClick.AddListener(OnSortAllClick);
	    	SortTankBtn.onClick.AddListener(OnSortTankClick);
	    	SortMachineBtn.onClick.AddListener(OnSortMachineClick);
	    	SortPlaneBtn.onClick.AddListener(OnSortPlaneClick);
	    	SortTroopsBtn.onClick.AddListener(OnSortTroopsClick);
	    	
	    	ChooseMissileBtn.onClick.AddListener(OnMissileClick);
	    	
	    	ViewBtn.onClick.AddListener(OnViewClick);
	    	NoViewBtn.onClick.AddListener(OnNoViewClick);
	    	
			FightBtn.onClick.AddListener(OnFightClick);
			SaveBtn.onClick.AddListener(OnSaveClick);
			CollectBtn.onClick.AddListener(OnCollectClick);
			GarrisonBtn.onClick.AddListener(OnGarrisonClick);
		    
		    // Content width is 177 units per hero, so 12 heroes give 2124; a height delta of 0
		    // leaves the height to the anchors.
		    Scroll.content.sizeDelta = new Vector2(177f * PlayerData.Instance.HeroData.Count, 0);

		    foreach (ProtoHero heroInfo in PlayerData.Instance.HeroData)
		    {
				// Cards start hidden; SwitchSort, reached through AllformationBack, decides which
				// become visible.
				FormationRect newRect = Item.AddChildAsLastSibling(Scroll.content);
				newRect.SetData(heroInfo);
			    newRect.gameObject.SetActive(false);
			    _cardDic.Add(newRect.Ph.Id,newRect);
		    } 
		    
		    _sortImg = SortAllImg.gameObject;
			_sortObj = SortAllBtn.gameObject;
			_currentSortType = ArmsType.All;
		    // These run only after every card exists, because each update and SwitchSort walks
		    // _cardDic.
		    UpdateHeroCountUi();
		    UpdateStrengthCountUi();
		    UpdateFightBtn();
		    AllformationBack();
		    CheckType();
        }

	    private void AllformationBack()
	    {
		    
		    // Id 0 with type 1 is the same key OnSaveClick writes, so a saved layout is restored
		    // on the next open; without one, the GDS EnemySet item 201 is posted through
		    // FillSettingData instead.
		    RectInfoList inFormation = PlayerData.Instance.GetFormationByIdAndType(0, 1);
		    if (inFormation == null)
		    {
				EnemySet nset = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>().GetItemById(201);
			    Utility.SafePostEvent(FillSettingData, nset);
			}
		    else
		    {
			    Utility.SafePostEvent(FillServerData,inFormation);
		    }
			SwitchSort(ArmsType.All);
	    }

	    //更新战斗按钮
	    private void UpdateFightBtn()
	    {
		    // Fight is enabled as soon as any one card is selected; the loop stops at the first
		    // one found.
		    bool state = false;
		    foreach (KeyValuePair<int, FormationRect> rect in _cardDic)
		    {
			    if (rect.Value.GetSelect())
			    {
				    state = true;
				    break;
			    }
		    }
	     	FightBtn.interactable = state;
		    if (state)
		    {
				FightBtn.GetComponentInChildren<Text>(true).color = new Color(0.62f,0.12f,0.04f);	    
		    }
		    else
		    {
				FightBtn.GetComponentInChildren<Text>(true).color = new Color(0.2f,0.2f,0.2f);	    
		    }
		    // Any selection change re-enables Save, lifting the disabled state that CheckType sets
		    // in Setting mode and that OnSaveClick sets after a save.
		    SaveBtn.interactable = true;
		    SaveBtn.GetComponentInChildren<Text>(true).color = new Color(0.62f,0.12f,0.04f);	    
	    }
	    //更新实力数值
	    private void UpdateStrengthCountUi()
	    {
		    // Sums rank.Troops / gds.Cost * gds.Power over the selected heroes, left to right:
		    // Troops 1000, Cost 10 and Power 5 add 500. Heroes whose Rank is missing from the GDS
		    // are skipped.
		    float strenth = 0;
		    foreach (KeyValuePair<int, FormationRect> rect in _cardDic)
		    {
			    if (rect.Value.GetSelect())
			    {
				    ProtoHero protoHero = rect.Value.Ph;
				    Rank rank = Singleton<GdsManager>.Instance.GetGds<GdsRank>().GetItemById(protoHero.Rank);
				    if (rank == null)
				    {
					    continue;
				    }
				    ArmsData gds = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(protoHero.ArmsId);
				    strenth +=   (rank.Troops/gds.Cost * gds.Power);
			    }
		    }
		    StrengthTxt.text = strenth.ToString();
	    }
	    //更新阵容数目
	    private void UpdateHeroCountUi()
	    {
		    // With no level data for CurrentLevel the text keeps its previous value; otherwise 3
		    // selected with HeroControl 5 shows "3" followed by a smaller black "/5" through rich
		    // text.
		    PlayerLevelData gData = Singleton<GdsManager>.Instance.GetGds<GdsPlayerLevelData>().GetItemById(PlayerData.Instance.CurrentLevel);
		    if (gData == null)
		    {
			    return;	
		    }
		    HeroCountTxt.text = GetSelectHeroCount() + "<color=#000000><size=50>/"+gData.HeroControl+"</size></color>";
	    }

	    private int GetSelectHeroCount()
	    {
		    int count = 0;
		    foreach (KeyValuePair<int, FormationRect> rect in _cardDic)
		    {
			    if (rect.Value.GetSelect())
			    {
				    count++;
			    }
		    }
		    return count;
	    }

	    /// <summary>
	    /// Attack shows only Fight, Setting shows a disabled Save, and Collect shows only Collect;
	    /// any other type falls through to the last block, which shows only Garrison.
	    /// </summary>
	    private void CheckType()
	    {
		    if (WorldMapData.Instance.Formationtype == FormationType.Attack)
		    {
				FightBtn.gameObject.SetActive(true);
			    SaveBtn.gameObject.SetActive(false);
			    CollectBtn.gameObject.SetActive(false);
			    GarrisonBtn.gameObject.SetActive(false);
			    return;
		    }
			if (WorldMapData.Instance.Formationtype == FormationType.Setting)
			{
				FightBtn.gameObject.SetActive(false);
			    CollectBtn.gameObject.SetActive(false);
			    GarrisonBtn.gameObject.SetActive(false);
			    SaveBtn.gameObject.SetActive(true);
			    SaveBtn.interactable = false;
			    SaveBtn.GetComponentInChildren<Text>().color = new Color(0.2f,0.2f,0.2f);	    
			    return;
		    }
			if (WorldMapData.Instance.Formationtype == FormationType.Collect)
			{
				FightBtn.gameObject.SetActive(false);
				SaveBtn.gameObject.SetActive(false);
			    GarrisonBtn.gameObject.SetActive(false);
			    CollectBtn.gameObject.SetActive(true);
			    return;
		    }
            {
                FightBtn.gameObject.SetActive(false);
				SaveBtn.gameObject.SetActive(false);
                GarrisonBtn.gameObject.SetActive(true);
			    CollectBtn.gameObject.SetActive(false);
                return;
            }
		    
	    }



		#region 按钮点击回调函数
		
        //返回
        private void OnBackClick()
	    {
			Utility.SafePostEvent(OnFormationQuit);
            Close(WindowAni.CloseAniNone);
	        SceneLoadManager.Instance.LoadScene(SceneStateEnum.PvpFormationComplete);
        }
        //排序按钮点击
        private void OnSortClick()
        {
            // Each call flips the menu state; the Animator's "IsShow" bool plays the open or
            // close.
            if (_isBtnShow)
            {
                _isBtnShow = false;
            }
            else
            {
                _isBtnShow = true;
            }
            BtnsAni.SetBool("IsShow",_isBtnShow);
        }

		//全部排序
		private void OnSortAllClick()
		{
			// Every filter handler highlights its tab, flips the menu (closing it, since these
			// buttons sit in the open menu) and then re-filters the cards.
			DisBefore(SortAllImg.gameObject,SortAllBtn.gameObject);
			OnSortClick();
			SwitchSort(ArmsType.All);
		}
		//坦克排序
		private void OnSortTankClick()
		{
			DisBefore(SortTankImg.gameObject,SortTankBtn.gameObject);
			OnSortClick();
			SwitchSort(ArmsType.Tank);
		}
		//机甲排序
		private void OnSortMachineClick()
		{
			DisBefore(SortMachineImg.gameObject,SortMachineBtn.gameObject);
			OnSortClick();
			SwitchSort(ArmsType.Machine);
		}
		//飞机排序
		private void OnSortPlaneClick()
		{
			DisBefore(SortPlaneImg.gameObject,SortPlaneBtn.gameObject);
			OnSortClick();
			SwitchSort(ArmsType.Plane);
		}
		//步兵排序
		private void OnSortTroopsClick()
		{
			DisBefore(SortTroopsImg.gameObject,SortTroopsBtn.gameObject);
			OnSortClick();
			SwitchSort(ArmsType.Soldier);
		}

		/// <summary>
		/// Needs Start to have set _sortImg and _sortObj first; the old tab is restored before the
		/// new tab is stored and highlighted.
		/// </summary>
		private void DisBefore(GameObject imgobj , GameObject objobj)
		{
			_sortImg.SetActive(false);
			_sortObj.SetActive(true);
			_sortImg = imgobj;
			_sortObj = objobj;
			_sortImg.SetActive(true);
			_sortObj.SetActive(false);
		}

		/// <summary>
		/// In All mode only unselected cards are switched on, and selected ones keep the hidden
		/// state RectIdChange gave them. In a type mode a card shows only if it is unselected and
		/// its GDS arms Type equals the filter, so selected cards are always hidden.
		/// </summary>
		private void SwitchSort(ArmsType type)
		{
			_currentSortType = type;
			foreach (KeyValuePair<int, FormationRect> model in _cardDic)
			{
				if (_currentSortType == ArmsType.All)
				{
					if (!model.Value.GetSelect())
					{
						model.Value.gameObject.SetActive(true);	
					}
				}
				else
				{
					ArmsData armsdata = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(model.Value.Ph.ArmsId);
					if (!model.Value.GetSelect() && _currentSortType == (ArmsType)armsdata.Type)
						{
							model.Value.gameObject.SetActive(true);	
						}
						else
						{
							model.Value.gameObject.SetActive(false);	
						}
				}
			}
		}

		//选择导弹
		private void OnMissileClick()
		{
			
		}

		/// <summary>
		/// ViewBtn and NoViewBtn alternate, so after either click exactly one of them is visible.
		/// </summary>
		private void OnViewClick()
		{
			_isHeroShow = false;
			ViewBtn.gameObject.SetActive(false);
			NoViewBtn.gameObject.SetActive(true);
			Utility.SafePostEvent(ShowHeroOrNot,true);
		}
		private void OnNoViewClick()
		{
			_isHeroShow = true;
			ViewBtn.gameObject.SetActive(true);
			NoViewBtn.gameObject.SetActive(false);
			Utility.SafePostEvent(ShowHeroOrNot,false);
		}
		
		private void OnFightClick()
		{
		    // Targets the map coordinate selected in WorldMapData with the slot list from
		    // FormationSceneMain; the window closes right after sending, without waiting for the
		    // reply.
		    var req = new ReqMarchStart();
            req.To = WorldMapData.Instance.SelectedCoord.ToProto();
            req.FormationIndex = _curretSelectFormation == null ? 0 : _curretSelectFormation.Index;
            req.MarchType = MarchType.Attack;
            
            var rectInfoList = FormationSceneMain.Instance.GetListData();

            foreach (var rect in rectInfoList)
            {
                req.RectInfos.Add(rect);
            }

            PomeloClient.Instance.Request(CmdType.ReqMarchStart, req);
		   OnBackClick();
		}
		private void OnSaveClick()
		{
			// Stored under id 0 and type 1, the key AllformationBack reads; Save then stays
			// disabled until a selection change runs UpdateFightBtn.
			var rectInfoList = new RectInfoList();
			rectInfoList.Type = 1;
			rectInfoList.Index = _curretSelectFormation == null ? 0 : _curretSelectFormation.Index;
			List<RectInfo> rectInfos = FormationSceneMain.Instance.GetListData();

			foreach (var rect in rectInfos)
			{
				rectInfoList.RectInfos.Add(rect);
			}
			PlayerData.Instance.SaveFormation(0, 1, rectInfoList.RectInfos);
			NotifyFormationChange notify = new NotifyFormationChange();
			notify.RectInfoList = rectInfoList;
			
			SaveBtn.interactable = false;
			SaveBtn.GetComponentInChildren<Text>().color = new Color(0.2f,0.2f,0.2f);	    
			
			// Sent as a notify, so no reply is handled here.
			PomeloClient.Instance.Notify(CmdType.NotifyFormationChange,notify);
		}
		private void OnCollectClick()
		{
			// Same steps as OnFightClick, but with a Collect march type.
			var req = new ReqMarchStart();
			req.To = WorldMapData.Instance.SelectedCoord.ToProto();
			req.FormationIndex = _curretSelectFormation == null ? 0 : _curretSelectFormation.Index;
			req.MarchType = MarchType.Collect;
            
			var rectInfoList = FormationSceneMain.Instance.GetListData();

			foreach (var rect in rectInfoList)
			{
				req.RectInfos.Add(rect);
			}

			PomeloClient.Instance.Request(CmdType.ReqMarchStart, req);
			OnBackClick();
		}
		private void OnGarrisonClick()
		{
			// Same steps as OnFightClick, but with a Station march type.
			var req = new ReqMarchStart();
			req.To = WorldMapData.Instance.SelectedCoord.ToProto();
			req.FormationIndex = _curretSelectFormation == null ? 0 : _curretSelectFormation.Index;
			req.MarchType = MarchType.Station;
            
			var rectInfoList = FormationSceneMain.Instance.GetListData();

			foreach (var rect in rectInfoList)
			{
				req.RectInfos.Add(rect);
			}

			PomeloClient.Instance.Request(CmdType.ReqMarchStart, req);
			OnBackClick();
		}

	    /// <summary>
	    /// Runs when a slot's hero changes from oldid to newid. The old hero, if it has a card, is
	    /// deselected and shown again when it passes the current filter. A new hero replacing an
	    /// old one is selected without a cap check, because the selected count does not change.
	    /// </summary>
	    private void RectIdChange(int oldid,int newid)
	    {
		    if (_cardDic.ContainsKey(oldid))
		    {
			    _cardDic[oldid].SetSelect(false);
				if (_currentSortType == ArmsType.All)
				{
					_cardDic[oldid].gameObject.SetActive(true);
				}
				else
				{
					ArmsData armsdata = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(_cardDic[oldid].Ph.ArmsId);
					if (armsdata.Type == (int)_currentSortType)
					{
						_cardDic[oldid].gameObject.SetActive(true);		
					}
				}
		    }

		    if (_cardDic.ContainsKey(newid))
		    {
				if (_cardDic.ContainsKey(oldid))
				{
					_cardDic[newid].SetSelect(true);		
					_cardDic[newid].gameObject.SetActive(false);		
					
				}
				else
				{
                    // A hero that is already selected only gets its hidden state and the displays
                    // refreshed.
                    if (_cardDic[newid].GetSelect())
                    {
                        _cardDic[newid].SetSelect(true);
                        _cardDic[newid].gameObject.SetActive(false);
                        UpdateHeroCountUi();
                        UpdateStrengthCountUi();
                        UpdateFightBtn();
                        return;
                    }
                    // At the level's HeroControl cap, ResetHero is posted instead of selecting:
                    // with a cap of 5 and 5 selected, a sixth hero is rejected and the count stays
                    // 5.
                    PlayerLevelData gData = Singleton<GdsManager>.Instance.GetGds<GdsPlayerLevelData>().GetItemById(PlayerData.Instance.CurrentLevel);
					if (GetSelectHeroCount() >= gData.HeroControl)
					{
						Utility.SafePostEvent(ResetHero,newid);
					}
					else
					{
						_cardDic[newid].SetSelect(true);		
						_cardDic[newid].gameObject.SetActive(false);					
					}
					
				}
		    }
		    UpdateHeroCountUi();
		    UpdateStrengthCountUi();
		    UpdateFightBtn();
	    }

		protected override void Refresh(object dataChangedInfos)
		{
		}
		#endregion
    }

}
