/*
 * Moves its RectTransform to the last sibling slot every frame, so within a UI parent it draws
 * above its siblings.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
public class CommonRoot : MonoBehaviour
{
    private RectTransform _rectTransform;

    private RectTransform RectTransform
    {
        // Fetched once and cached on first access.
        get { return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>()); }
    }

    protected void Update()
    {
        RectTransform.SetAsLastSibling();
    }
}
}
