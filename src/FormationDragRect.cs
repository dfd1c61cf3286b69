/*
 * Builds the on-field group for one hero during formation setup. It looks up the hero's arms data
 * and formation layout, spawns one model per layout point as children of this object, and attaches
 * a following FormationHeroInfo label with a full ring. Callers read the hero and arms data back
 * through the getters and toggle the label with SetIsShow. Calling Clear destroys the spawned
 * models, the label and this object.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Formation;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Gds;
using UFramework;

public class FormationDragRect : MonoBehaviour
{
    private ProtoHero _ph;
    private FormationHeroInfo _heroui;
    private bool _isShow;
    private ArmsData _armsdata;

    private List<GameObject> _list = new List<GameObject>();

    public ProtoHero GetData()
    {
        return _ph;
    }

    public ArmsData GetArmsData()
    {
        return _armsdata;
    }

    public void SetData(ProtoHero ph, bool isshow)
    {
        _ph = ph;
        // When either table lookup misses, SetData returns with no models and no label, and the
        // object is not cleared.
        _armsdata = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(_ph.ArmsId);
        if (_armsdata == null)
        {
            return;
        }

        GameObject formation = Resources.Load<GameObject>("Prefabs/Formation/" + _armsdata.ModelName);

        UFramework.FormationList f = Singleton<GdsManager>.Instance.GetGds<GdsFormationList>().GetItemById(_armsdata.Formation);
        if (f == null)
        {
            return;
        }

        Google.Protobuf.Collections.RepeatedField<float> positions = null;
        // Count picks the matching position list. Outside 1 to 9, positions stays null and the
        // object destroys itself.
        switch (f.Count)
        {
            case 1: positions = f.Num1; break;
            case 2: positions = f.Num2; break;
            case 3: positions = f.Num3; break;
            case 4: positions = f.Num4; break;
            case 5: positions = f.Num5; break;
            case 6: positions = f.Num6; break;
            case 7: positions = f.Num7; break;
            case 8: positions = f.Num8; break;
            case 9: positions = f.Num9; break;
        }
        if (positions == null)
        {
            Clear();
            return;
        }

        // The list holds flat x,z pairs: [1, 2, 3, 4] spawns two models at (1, 0, 2) and (3, 0,
        // 4). An odd last value is ignored.
        for (int i = 0; i < positions.Count / 2; ++i)
        {
            GameObject g = Object.Instantiate<GameObject>(formation);
            g.transform.SetParent(this.transform);
            // The position is set in world space after parenting, so the pair values are world
            // coordinates, not offsets from this object.
            g.transform.position = new Vector3(positions[i * 2], 0.0f, positions[i * 2 + 1]);
            _list.Add(g);
        }

        FollowParam param = new FollowParam();
        param.FollowCamera = Camera.main;
        param.Target = this.gameObject;
        param.uiViewName = "FormationHeroInfo";
        _isShow = isshow;
        _heroui = Assets.CustomAssets.Scripts.Foundation.UI.SceneUIManager.Instance.AddFollowUI(param).GetComponent<FormationHeroInfo>();
        _heroui.gameObject.SetActive(_isShow);

        // Passing 1 of 1 shows the ring full.
        _heroui.SetCircle(ph, 1, 1);
    }

    public void SetIsShow(bool isshow)
    {
        _isShow = isshow;
        if (_heroui != null)
        {
            _heroui.gameObject.SetActive(_isShow);
        }
    }

    public void Clear()
    {
        foreach (var g in _list)
        {
            Object.Destroy(g);
        }
        if (_heroui != null)
        {
            Object.Destroy(_heroui.gameObject);
        }
        // Unity's Destroy takes effect at the end of the frame, so this object stays usable until
        // then.
        Object.Destroy(this.gameObject);
    }
}
