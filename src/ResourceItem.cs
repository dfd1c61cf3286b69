/*
 * Shows a resource icon and an amount that turns red when it exceeds the value PlayerData reports
 * for that resource type.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class ResourceItem : MonoBehaviour
{
    [SerializeField] protected Image Img;
    [SerializeField] protected Text NumTxt;
    public int Count=0;
    private int _num=0;
    private int _max=0;

    public void SetResourceType(ResourceType ty,int num)
    {
        _num = num;
        // Read once here from PlayerData.GetResourceByResourceType; SetCount compares against this
        // stored value.
        _max = NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(ty);
        Img.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ty));
        Img.SetNativeSize();
    }

    public void SetCount(int count)
    {
        // Needs SetResourceType first. For example, _num 200 and count 3 give 600, which is shown
        // in red if _max is 500.
        Count = _num * count;
        if (Count > _max)
        {
            NumTxt.text = "<color=#ff0000>" + Count.ToString("n0") + "</color>";
        }
        else
        {
            NumTxt.text = Count.ToString("n0");
        }
    }
}
