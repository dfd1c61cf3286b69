using UnityEngine;

/// <summary>
/// The guide's dark cover with a see-through hole: four panels frame the hole, so only the hole
/// shows the screen and takes touches. Positions are in this cover's rect, centred on it.
/// </summary>
public class BlackHole : MonoBehaviour
{
    [SerializeField]
    protected RectTransform Top;
    [SerializeField]
    protected RectTransform Bottom;
    [SerializeField]
    protected RectTransform Left;
    [SerializeField]
    protected RectTransform Right;

    /// <summary>
    /// Puts the hole's centre at (x, y) with the given size; a zero size covers everything.
    /// </summary>
    public void SetShowPosition(int x, int y, int width, int height)
    {
        var area = GetComponent<RectTransform>().rect;
        float halfW = area.width / 2, halfH = area.height / 2;
        float holeLeft = x - width / 2f, holeRight = x + width / 2f;
        float holeBottom = y - height / 2f, holeTop = y + height / 2f;
        Place(Top, -halfW, holeTop, halfW, halfH);
        Place(Bottom, -halfW, -halfH, halfW, holeBottom);
        Place(Left, -halfW, holeBottom, holeLeft, holeTop);
        Place(Right, holeRight, holeBottom, halfW, holeTop);
    }

    private static void Place(RectTransform panel, float xMin, float yMin, float xMax, float yMax)
    {
        panel.sizeDelta = new Vector2(Mathf.Max(0, xMax - xMin), Mathf.Max(0, yMax - yMin));
        panel.localPosition = new Vector3((xMin + xMax) / 2, (yMin + yMax) / 2, 0);
    }
}
