/*
 * Draws the tutorial overlay for one guide step at a time. SetData sets the step's text, chooses
 * which mask, hole and pointer objects show according to ClickType, and then runs the step's
 * StartFunc actions. Update keeps the holes and pointer on the target each frame and hands skips
 * back to GuideManager. The full-screen click button and the skip button feed GuideManager's click
 * set and group advance. GuideManager decides which step is current; this class only reads that
 * step's fields.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Pve;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using System;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Pairs a key named in a PlayerAnimation start parameter with the object to activate.
/// </summary>
[Serializable]
public class AniData
{
    public string Key;
    public GameObject Obj;
}

public class GuideView : MonoBehaviour {

    [SerializeField]
    protected BlackHole BlackHole;
    [SerializeField]
    protected BlackHole ClickHole;
    [SerializeField]
    protected BlackHole RectBlackHole;
    [SerializeField]
    protected GameObject Box;
    [SerializeField]
    protected Text ContentTxt;
    [SerializeField]
    protected GameObject ContentBox;
    [SerializeField]
    protected Button ClickBtn;
    [SerializeField]
    protected Button SkipBtn;
    [SerializeField]
    protected GameObject Circle;

    [SerializeField]
    protected RectTransform RectAni;
    [SerializeField]
    protected RectTransform Ani;

    [SerializeField]
    private AniData[] Anis;


    /// <summary>
    /// The shown step; _currentRect and _currentTran cache its resolved UI or world target.
    /// </summary>
    private Guide _current;
    private RectTransform _currentRect;
    private Vector3 _currentTran;
    private bool _iscomplete;

    protected void Start()
    {
        ClickBtn.onClick.AddListener(OnClick);
        SkipBtn.onClick.AddListener(OnSkipClick);
    }

    private void OnClick()
    {
        // Full-screen clicks are recorded under the fixed name Guide_Click, which completes steps
        // of ClickType 0 and 4.
        GuideManager.Instance.SetClick("Guide_Click");
    }

    private void OnSkipClick()
    {
        if (_current != null)
        {
            // Advances past the whole current group, not just this step.
            GuideManager.Instance.NextGuideGroup(_current.GroupId);
        }
    }

    protected void Update()
    {
        if (_current == null)
        {
            return;
        }

        // ClickType 1 and 3 follow a UI rect and 2 follows a world position; 0 and 4 have no
        // tracked target.
        switch (_current.ClickType)
        {
            case 1:
            case 3:
                UpdateRectTransform();
                break;
            case 2:
                //检测按钮名移动
                if (_currentTran == Vector3.zero)
                {
                    _currentTran = GuideManager.Instance.GetTransformByName(_current.ClickBtnName);
                }

                // Converted through the world map camera every frame so the holes follow camera
                // movement; a target at canvas point (120, -40) gets a 300 by 300 BlackHole area
                // and a 75 by 75 ClickHole area, both centred there.
                var tmppos = Utility.GetCanvasPositionFromWorldPosition(_currentTran, WorldMapView.WorldCamera);
                BlackHole.SetShowPosition((int)tmppos.x, (int)tmppos.y, 300, 300);
                ClickHole.SetShowPosition((int)tmppos.x, (int)tmppos.y, 75, 75);
                Ani.transform.localPosition = new Vector3(tmppos.x, tmppos.y, 0);
                Circle.transform.localPosition = new Vector3(tmppos.x, tmppos.y, 0);
                break;
            default:
                break;
        }

        // Skips are checked here for the shown step, since GuideManager tests skips only for steps
        // not yet shown. A met skip runs the step's end action and then advances the group, as the
        // skip button does.
        if(GuideManager.Instance.CheckSkip(_current))
        {
            GuideManager.Instance.DoEndFunc();
            OnSkipClick();
        }
    }


    /// <summary>
    /// Returns without drawing until the named button has registered its rect, and retries each
    /// frame. The outer hole is the rect plus a tenth of each side: a 200 by 80 button gives 220 by
    /// 88, a pulse frame of 270 by 138, and a click hole of exactly 200 by 80.
    /// </summary>
    private void UpdateRectTransform()
    {
        bool isfirst = false;
        //检测按钮名
        if (_currentRect == null)
        {
            isfirst = true;
            _currentRect = GuideManager.Instance.GetRectTransformByName(_current.ClickBtnName);
        }
        if (_currentRect == null)
        {
            return;
        }

        var tmppos = Utility.GetCanvasPosition(_currentRect);
        int tmpw = (int)(_currentRect.rect.width + _currentRect.rect.width / 10);
        int tmph = (int)(_currentRect.rect.height + _currentRect.rect.height / 10);
        RectBlackHole.SetShowPosition((int)tmppos.x, (int)tmppos.y, tmpw, tmph);
        ClickHole.SetShowPosition((int)tmppos.x, (int)tmppos.y, (int)_currentRect.rect.width, (int)_currentRect.rect.height);
        Ani.transform.localPosition = new Vector3(tmppos.x, tmppos.y, 0);
        RectAni.transform.localPosition = new Vector3(tmppos.x, tmppos.y, 0);
        RectAni.sizeDelta = new Vector2(tmpw + 50, tmph + 50);
        // Mask objects are switched only on the first resolve after SetData; later frames just
        // move them.
        if (isfirst)
        {
            ClickBtn.gameObject.SetActive(false);
            BlackHole.gameObject.SetActive(false);
            RectBlackHole.gameObject.SetActive(true);
            ClickHole.gameObject.SetActive(true);
            Ani.gameObject.SetActive(true);
            Circle.SetActive(false);
            RectAni.gameObject.SetActive(true);
        }
    }

    private void UpdateTransform()
    {
    }


    public void SetShow(bool value)
    {
        // Switches only when the state changes, since GuideManager calls this every frame.
        if (Box.active != value)
        {
            Box.SetActive(value);
        }
    }

    public void SetComplete()
    {
        _current = null;
        _iscomplete = true;
    }

    public void SetData(Guide data)
    {
        _current = data;
        // A step with no StringId hides the text box. StringPos, when set, is an "x;y" local
        // position such as "100;-200", and parts that fail to parse become 0.
        if(string.IsNullOrEmpty(_current.StringId))
        {
            ContentBox.SetActive(false);
        }
        else
        {
            ContentBox.SetActive(true);
            ContentTxt.text = _current.StringId.ToString().GetString();
            if(!string.IsNullOrEmpty(_current.StringPos))
            {
                var tmppos = _current.StringPos.Split(';');
                float x;
                float.TryParse(tmppos[0],out x);
                float y;
                float.TryParse(tmppos[1],out y);
                ContentBox.transform.localPosition = new Vector2(x,y);
            }
        }

        // Cleared so a rect-based step resolves its own button instead of reusing the previous
        // step's.
        _currentRect = null;
        switch (_current.ClickType)
        {
            // Type 0 dims the screen with a zero-size hole and lets the full-screen button catch
            // any click.
            case 0:
                ClickBtn.gameObject.SetActive(true);
                RectBlackHole.gameObject.SetActive(false);
                BlackHole.gameObject.SetActive(true);
                BlackHole.SetShowPosition(0, 0, 0, 0);
                ClickHole.gameObject.SetActive(false);
                Ani.gameObject.SetActive(false);
                Circle.SetActive(false);
                RectAni.gameObject.SetActive(false);
                break;
            case 1:
            case 3:
                UpdateRectTransform();
                break;
            case 2:
                BlackHole.gameObject.SetActive(true);
                RectBlackHole.gameObject.SetActive(false);
                ClickBtn.gameObject.SetActive(false);
                ClickHole.gameObject.SetActive(true);
                Ani.gameObject.SetActive(true);
                Circle.SetActive(true);
                RectAni.gameObject.SetActive(false);
                _currentTran = GuideManager.Instance.GetTransformByName(_current.ClickBtnName);
                UpdateTransform();
                break;
            // Type 4 hides every mask object, leaving the step without overlay controls.
            case 4:
                ClickBtn.gameObject.SetActive(false);
                BlackHole.gameObject.SetActive(false);
                RectBlackHole.gameObject.SetActive(false);
                ClickHole.gameObject.SetActive(false);
                Ani.gameObject.SetActive(false);
                Circle.SetActive(false);
                RectAni.gameObject.SetActive(false);
                break;
        }
        // Start actions run after the layout, so they can override it, as Get3DTarget does by
        // re-showing the click button and mask.
        DoStartFunc();
    }

    /// <summary>
    /// 隐藏所有引导遮罩
    /// </summary>
    public void HideMask()
    {
        ClickBtn.gameObject.SetActive(false);
        BlackHole.gameObject.SetActive(false);
        RectBlackHole.gameObject.SetActive(false);
        ClickHole.gameObject.SetActive(false);
        Ani.gameObject.SetActive(false);
        Circle.SetActive(false);
        RectAni.gameObject.SetActive(false);
    }


    public Guide GetData()
    {
        return _current;
    }

    public void DoStartFunc()
    {
        // StartFunc and StartFuncParam are parallel ';' lists matched by position;
        // "PlayerAnimation;ResetCamera" with "intro;" activates the Anis entry keyed intro and
        // then resets the camera.
        if(_current == null || string.IsNullOrEmpty(_current.StartFunc))
        {
            return;
        }

        var tmpfuncs = _current.StartFunc.Split(';');
        var tmpfuncpar = _current.StartFuncParam.Split(';');
        for (int i = 0; i < tmpfuncs.Length; i++)
        {
            switch (tmpfuncs[i])
            {
                case "PlayerAnimation":
                    // Only the first Anis entry with a matching key is activated, and no match
                    // does nothing.
                    foreach (var item in Anis)
                    {
                        if(item.Key == tmpfuncpar[i])
                        {
                            item.Obj.SetActive(true);
                            break;
                        }
                    }
                    break;
                case "Get3DTarget":
                    //显示底图
                    ClickBtn.gameObject.SetActive(true);
                    BlackHole.gameObject.SetActive(true);
                    Ani.gameObject.SetActive(true);
                    //定位目标
                    Vector3 tmptar = GuideManager.Instance.Get3DTarget(tmpfuncpar[i]);
                    //转换目标到引导界面
                    var tmppos = Utility.GetCanvasPositionFromWorldPosition(tmptar, Camera.main);
                    //显示手指和上面的文字
                    BlackHole.SetShowPosition((int)tmppos.x, (int)tmppos.y, 400, 400);
                    // This hole is 400 by 400 and is placed with Camera.main, unlike the 300 by
                    // 300 world map camera path of ClickType 2.
                    Ani.transform.localPosition = new Vector3(tmppos.x, tmppos.y, 0);
                    break;
                case "ResetCamera":
                    if (BuildingFocus.Instance != null)
                    {
                        // Same sequence as the ResetCamera end action in GuideManager.
                        CODWindowManager.Instance.CloseAll();
                        CODWindowManager.Instance.Open(UiViewEnum.Home);
                        BuildingFocus.Instance.ResetCamera();
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
