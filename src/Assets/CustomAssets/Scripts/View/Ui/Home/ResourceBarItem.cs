using Assets.CustomAssets.Scripts.Model;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Home
{
    /// <summary>
    /// One resource of the top bar: its icon, its amount (with the cap for capped resources) and a
    /// fill of amount over cap.
    /// </summary>
    public class ResourceBarItem : MonoBehaviour
    {
        [SerializeField] protected Image Icon;
        [SerializeField] protected Text ValueText;
        [SerializeField] protected Image FillImage;

        public void SetMaxAndCurrentValue(int current, int max, ResourceType type)
        {
            if (Icon != null)
            {
                Icon.sprite = Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(type));
            }
            ValueText.text = CODUtil.ResourceCountToString(current) + "/" + CODUtil.ResourceCountToString(max);
            if (FillImage != null)
            {
                FillImage.fillAmount = max > 0 ? Mathf.Clamp01((float)current / max) : 0f;
            }
        }

        public void SetValue(int value)
        {
            ValueText.text = CODUtil.ResourceCountToString(value);
        }
    }
}
