/*
 * Lets a UI button take part in the tutorial: each click is recorded under BtnName, and SetName
 * registers the button's rect so the overlay can frame it.
 */
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class GuideSetBtn : MonoBehaviour
{
    [SerializeField]
    protected Button Btn;
    [SerializeField]
    protected RectTransform Rec;

    [SerializeField]
    protected string BtnName;

    void Start()
    {
        Btn.onClick.AddListener(OnBtnClick);
    }

    private void OnBtnClick()
    {
        GuideManager.Instance.SetClick(BtnName);
    }

    public void SetName(string btnname)
    {
        BtnName = btnname;
        GuideManager.Instance.SetBtnRect(BtnName, Rec);
    }
}
