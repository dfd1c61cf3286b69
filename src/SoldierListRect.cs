using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hospital's list of wounded soldiers waiting for healing, one WaitDetailBar each; its
/// select-all button raises SelectAll with the shown list.
/// </summary>
public class SoldierListRect : MonoBehaviour
{
    public static Action<List<ProtoArmsInfo>> SelectAll;

    [SerializeField]
    protected ScrollRect Scroll;
    [SerializeField]
    protected WaitDetailBar Bar;
    [SerializeField]
    protected Button SelectAllBtn;

    private readonly List<WaitDetailBar> _barList = new List<WaitDetailBar>();
    private List<ProtoArmsInfo> _list = new List<ProtoArmsInfo>();

    void Start()
    {
        SelectAllBtn.onClick.AddListener(OnSelectAllClick);
    }

    private void OnSelectAllClick()
    {
        Utility.SafePostEvent(SelectAll, _list);
    }

    /// <summary>
    /// Shows the given entries; null shows none.
    /// </summary>
    public void SetList(IList<ProtoArmsInfo> list)
    {
        _list = list == null ? new List<ProtoArmsInfo>() : new List<ProtoArmsInfo>(list);
        foreach (var bar in _barList)
        {
            Destroy(bar.gameObject);
        }
        _barList.Clear();
        foreach (var info in _list)
        {
            WaitDetailBar bar = Utility.AddChildAsLastSibling(Bar, Scroll.content);
            bar.SetData(info);
            _barList.Add(bar);
        }
    }
}
