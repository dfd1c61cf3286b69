/*
 * Keeps Key in GuideManager's active toggle set exactly while this object is enabled.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using UnityEngine;

public class GuideToggle : MonoBehaviour
{
    public string Key;


    private void OnEnable()
    {
        Singleton<GuideManager>.Instance.SetToggle(Key);
    }

    private void OnDisable()
    {
        Singleton<GuideManager>.Instance.DisToggle(Key);
    }
}
