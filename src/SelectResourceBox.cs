/*
 * One cost box for a single resource type, set by SetResourceType. SetValue shows the required
 * amount and turns it red with a visible button when the player holds less than that. The button
 * opens the resource window for the box's type.
 */
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.Foundation.UI;
using UnityEngine;
using UnityEngine.UI;

public class SelectResourceBox : MonoBehaviour
{
    [SerializeField]
    protected Text NumTxt;
    [SerializeField]
    protected Button Btn;

    private ResourceType _restype;

    void Start()
    {
        Btn.onClick.AddListener(OnBtnClick);
    }

    private void OnBtnClick()
    {
        // Passes the box's own type to the resource window; a type other than the three listed
        // opens nothing.
        switch (_restype)
        {
            case ResourceType.Can:
                CODWindowManager.Instance.Open(UiViewEnum.ResourceView, ResourceType.Can,WindowLayer.Screen,WindowAni.DefaultOpen);
                break;
            case ResourceType.Steel:
                CODWindowManager.Instance.Open(UiViewEnum.ResourceView, ResourceType.Steel, WindowLayer.Screen, WindowAni.DefaultOpen);
                break;
            case ResourceType.Oil:
                CODWindowManager.Instance.Open(UiViewEnum.ResourceView, ResourceType.Oil, WindowLayer.Screen, WindowAni.DefaultOpen);
                break;
        }
    }


    public void SetResourceType(ResourceType type)
    {
        _restype = type;
    }
    public void SetValue(int value)
    {
        int num = 0;
        switch (_restype)
        {
            case ResourceType.Can:
                num = NoObjSingleton<PlayerData>.Instance.Can;
                break;
            case ResourceType.Steel:
                num = NoObjSingleton<PlayerData>.Instance.Steel;
                break;
            case ResourceType.Oil:
                num = NoObjSingleton<PlayerData>.Instance.Oil;
                break;
        }
        // Needing 1200 steel with 800 held shows the amount in red and the button; an equal amount
        // counts as enough.
        if (value > num)
        {
            NumTxt.text = "<color=#ff0000>" + value.ToString("n0") + "</color>";
            Btn.gameObject.SetActive(true);
        }
        else
        {

            NumTxt.text = value.ToString("n0");
            Btn.gameObject.SetActive(false);
        }
    }

}
