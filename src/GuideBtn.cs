/*
 * Marks a UI button for the guide. On enable it registers the button's rect under BtnName with
 * GuideManager, and each click is reported to GuideManager by that name.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

public class GuideBtn : MonoBehaviour
{
    [SerializeField]
    protected UnityEngine.UI.Button Btn;
    [SerializeField]
    protected RectTransform Rec;
    [SerializeField]
    protected string BtnName;

    void OnEnable()
    {
        Singleton<GuideManager>.Instance.SetBtnRect(BtnName, Rec);
    }

    void Start()
    {
        Btn.onClick.AddListener(OnBtnClick);
    }

    void OnBtnClick()
    {
        Singleton<GuideManager>.Instance.SetClick(BtnName);
    }
}
