/*
 * Fires a tutorial toggle once: the first collider entering with TargetTag adds EventName to
 * GuideManager's toggles and then destroys this object.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.UiManager;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class TriggleSwitch : MonoBehaviour
{
    [SerializeField]
    protected string EventName;
    [SerializeField]
    protected string TargetTag;

    private void OnTriggerEnter(Collider cld)
    {
        if(cld.tag == TargetTag)
        {
            Singleton<GuideManager>.Instance.SetToggle(EventName);
            Destroy(gameObject);
        }
    }
}
