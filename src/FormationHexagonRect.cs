/*
 * Holds the state of one formation grid tile: whether its plane marker is shown, and whether it is
 * marked placeable, which colors the tile green or red. Start records the tile's original color so
 * that ResetColor can undo SetAble.
 */
using UnityEngine;
using Com.Albetro.Cod.Protocol;

public class FormationHexagonRect : MonoBehaviour
{
    [SerializeField] protected GameObject PlanePic;
    [SerializeField] protected GameObject ColorPic;

    public string Id;
    public ProtoHero Herodata;

    private Color _origionColor;
    private bool _isable;

    public void SetPlane(bool value)
    {
        PlanePic.SetActive(value);
    }

    public bool GetIsPlane()
    {
        return PlanePic.active;
    }
    public void SetAble(bool isable)
    {
        _isable = isable;
        if (isable)
        {
            // Reading Renderer.material gives this renderer its own material instance, so the
            // color change does not spread to other tiles.
            ColorPic.GetComponent<Renderer>().material.color = Color.green;
        }
        else
        {
            ColorPic.GetComponent<Renderer>().material.color = Color.red;
        }
    }

    public bool GetAble()
    {
        return _isable;
    }

    public void ResetColor()
    {
        ColorPic.GetComponent<Renderer>().material.color = _origionColor;
    }

    protected void Start()
    {
        _origionColor = ColorPic.GetComponent<Renderer>().material.color;
    }
}
