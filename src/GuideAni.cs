/*
 * Tutorial popups that wait for a button click, report the current guide step finished through
 * GuideManager.OnCurrentCom, and then hide themselves. The paged variant steps through paired
 * objects and text ids and freezes game time until its last page. The timed variant sets
 * Time.timeScale to a configured value, either at start or when it is disabled.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine.UI;
using UnityEngine;
using UFramework;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;

public class GuideAni : MonoBehaviour {
}

public class GuideAniDiuLei : GuideAni
{
    [SerializeField]
    protected Button Btn;
    [SerializeField]
    protected Text Content;
    [SerializeField]
    protected GameObject[]  Objs;
    [SerializeField]
    protected string[] Ids;

    /// <summary>
    /// Index of the shown page into both Objs and Ids, so Ids needs at least as many entries as
    /// Objs.
    /// </summary>
    private int _index;

    private float _tmptime;

    // Use this for initialization
    void Start ()
    {
        Btn.onClick.AddListener(OnBtnClick);
        // The previous time scale is saved before pausing so EndAni can restore it.
        _tmptime = Time.timeScale;
        Time.timeScale = 0;
        ShowContent();
    }

    private void OnBtnClick()
    {
        // With three objects, clicks move to pages 1 and 2, and the third click reaches 3 and ends
        // the sequence.
        _index++;
        if(_index >= Objs.Length)
        {
            EndAni();
        }
        else
        {
            ShowContent();
        }
    }

    private void ShowContent()
    {
        Content.text = Ids[_index].GetString();
        if(_index > 0)
        {
            // Hides the previous page's object so only the current one stays active.
            Objs[_index - 1].SetActive(false);
        }
        Objs[_index].SetActive(true);

    }

    private void EndAni()
    {
        Singleton<GuideManager>.Instance.OnCurrentCom();
        gameObject.SetActive(false);
        Time.timeScale = _tmptime;
    }
}

/// <summary>
/// 简易引导动画脚本
/// </summary>
public class GuideAniEasy : GuideAni
{
    [SerializeField]
    protected Button Btn;
    [SerializeField]
    protected Text Content;
    [SerializeField]
    protected string Id;

    void Start()
    {
        Btn.onClick.AddListener(OnBtnClick);
        // Text is optional; without a Content reference only the button is wired.
        if (Content != null)
        {
            Content.text = Id.GetString();
        }
    }

    private void OnBtnClick()
    {
        Singleton<GuideManager>.Instance.OnCurrentCom();
        gameObject.SetActive(false);
    }
}

public class GuideAniForTime : GuideAni
{
    [SerializeField]
    protected Button Btn;
    [SerializeField]
    protected Text Content;
    [SerializeField]
    protected string Id;
    [SerializeField]
    protected bool IsStart;
    [SerializeField]
    protected float TimeSccc;
    
    // Use this for initialization
    void Start ()
    {
        Btn.onClick.AddListener(OnBtnClick);
        if (Content != null)
        {
            Content.text = Id.GetString();
        }
        // IsStart chooses when TimeSccc is applied: at Start, or in OnDisable, for example after
        // the button click hides this object.
        if(IsStart)
        {
            Time.timeScale = TimeSccc;
        }
    }

    private void OnDisable()
    {
        if(!IsStart)
        {
            Time.timeScale = TimeSccc;
        }
    }

    private void OnBtnClick()
    {
        Singleton<GuideManager>.Instance.OnCurrentCom();
        gameObject.SetActive(false);
    }
}
