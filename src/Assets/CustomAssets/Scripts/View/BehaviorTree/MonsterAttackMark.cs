/*
 * Keeps an attack mark for a monster on the PVE scene canvas, following the monster's world
 * position as the camera moves. Start creates the mark hidden, and callers toggle it with
 * SetMarkVisible. While the mark is visible, it is repositioned on each camera move event.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;
using Assets.CustomAssets.Scripts.View.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
public class MonsterAttackMark : MonoBehaviour {

    [SerializeField]
    protected AttackMark Mark;
    private AttackMark _bar;
    [SerializeField]
    protected Vector3 Scale = Vector3.one;
    [SerializeField]
    protected Vector2 Offset = Vector2.zero;

    /// <summary>
    /// Reads the mark created in Start, so it is valid only after Start has run.
    /// </summary>
    public bool MarkVisible { get { return _bar.gameObject.activeSelf; } }

    protected void Start()
    {
        _bar = Mark.AddChildAsLastSibling(Singleton<PVESceneCanvas>.Instance.transform);
        _bar.SetScale(Scale);
        SetMarkVisible(false);
        OnCameraMove();
    }

    protected void OnEnable()
    {
        CameraView.CameraChangePosPost.ChangePosAction += OnCameraMove;
    }

    protected void OnDisable()
    {
        CameraView.CameraChangePosPost.ChangePosAction -= OnCameraMove;
        // Hidden while disabled; the next attack shows it again.
        if (_bar)
        {
            _bar.gameObject.SetActive(false);
        }
    }

    protected void OnDestroy()
    {
        if (_bar)
        {
            Destroy(_bar.gameObject);
        }
    }

    private void OnCameraMove()
    {
        // Hidden marks are skipped, so showing a mark does not move it until the next camera move.
        if (!_bar || !_bar.gameObject.activeSelf)
        {
            return;
        }

        // The monster's canvas position plus the fixed Offset, in canvas units.
        _bar.transform.localPosition = Utility.GetCanvasPositionFromWorldPosition(
                                                  transform.position,
                                                  Singleton<CameraFollow>.Instance.GetCurrentCamera()) + Offset;

    }

    public void SetMarkVisible(bool visible)
    {
        _bar.gameObject.SetActive(visible);
    }
}
}
