/*
 * Shows an edge marker for a target whose position falls outside the PVE canvas, pointing toward
 * it. On each camera move, the target's canvas position is tested against the canvas half size.
 * Inside, the marker hides. Outside, it is clamped onto a rectangle inset 105 units from the
 * edges, along the line from the centre, and rotated to face the target. When the parent's health
 * reaches zero, this object is destroyed and takes the marker with it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;
using Assets.CustomAssets.Scripts.View.Ui;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;
using UnityEngine.UI;
using Utility = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

public class TargetFollowMark : MonoBehaviour
{

    [SerializeField] 
    protected FollowMark Mark;
    private FollowMark _bar;
    private int _halfX;
    private int _halfY;
    private float offsetX = 105f;
    private float offsetY = 105f;
    [SerializeField] 
    protected Color Targettype;
    protected void Start()
    {
        _bar = Mark.AddChildAsLastSibling(Singleton<PVESceneCanvas>.Instance.transform);
        _bar.SetType(Targettype);
        // Half sizes come from the canvas parent's RectTransform, truncated to int.
        _halfX = (int)Singleton<PVESceneCanvas>.Instance.transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2;
        _halfY = (int)Singleton<PVESceneCanvas>.Instance.transform.parent.GetComponent<RectTransform>().sizeDelta.y / 2;
        OnCameraMove();

        var characterHealth = transform.parent.GetComponent<Opsive.ThirdPersonController.Wrappers.CharacterHealth>();
        // Health events are registered only when the parent has a CharacterHealth.
        if (characterHealth != null)
        {
            EventHandler.RegisterEvent<float>(transform.parent.gameObject, "OnHealthAmountChange", OnBloodChange);//hp less
        }
    }

    private void OnBloodChange(float f)
    {
        if (f<=0)
        {
            Destroy(gameObject);
        }
    }

    protected void OnEnable()
    {
        Assets.CustomAssets.Scripts.View.CameraView.CameraChangePosPost.ChangePosAction += OnCameraMove;
        // Before Start creates the marker, this returns at once.
        OnCameraMove();
    }

    protected void OnDisable()
    {
        Assets.CustomAssets.Scripts.View.CameraView.CameraChangePosPost.ChangePosAction -= OnCameraMove;
        if (_bar)
        {
            _bar.gameObject.SetActive(false);
        }
    }

    protected void OnDestroy()
    {
        EventHandler.UnregisterEvent<float>(transform.parent.gameObject, "OnHealthAmountChange", OnBloodChange);//hp less
        if (_bar)
        {
            Destroy(_bar.gameObject);
        }
    }

    private void OnCameraMove()
    {
        if (!_bar)
        {
            return;
        }

        Vector2 position = Utility.GetCanvasPositionFromWorldPosition(transform.position, Singleton<CameraFollow>.Instance.GetCurrentCamera());
        if (position.x <= _halfX && position.x >= -_halfX && position.y <= _halfY && position.y >= -_halfY) ///所在位置在canvas范围内
        {
            _bar.gameObject.SetActive(false);
        }
        else
        {
            _bar.gameObject.SetActive(true);
            // Slope from the canvas centre; an x of 0 makes k infinite, so the divisions below
            // give x 0 and the marker sits straight above or below.
            float k = position.y / position.x;///通过方向法线的 y/x值判断是左右哪侧超出范围

            Vector2 tmpPos;
            if (position.y > 0)
            {
                // Where the ray meets the top inset edge, or the side edge if it passes one. On a
                // 1920 by 1080 canvas the edges are at 855 and 435; a target at (2000, 500) gives
                // k 0.25 and tmpY 1740, so the marker goes to (855, 213.75).
                float tmpY = (_halfY - offsetY) / k;
                if (tmpY > _halfX - offsetX)
                {
                    tmpPos.x = _halfX - offsetX;
                    tmpPos.y = tmpPos.x * k;
                }
                else if (tmpY < -_halfX + offsetX)
                {
                    tmpPos.x = -_halfX + offsetX;
                    tmpPos.y = tmpPos.x * k;
                }
                else
                {
                    tmpPos.x = tmpY;
                    tmpPos.y = _halfY - offsetY;
                }
            }
            else
            {
                // Same clamp against the bottom inset edge for targets at or below the centre.
                float tmpY = (offsetY - _halfY) / k;
                if (tmpY > _halfX - offsetX)
                {
                    tmpPos.x = _halfX - offsetX;
                    tmpPos.y = tmpPos.x * k;
                }
                else if (tmpY < -_halfX + offsetX)
                {
                    tmpPos.x = -_halfX + offsetX;
                    tmpPos.y = tmpPos.x * k;
                }
                else
                {
                    tmpPos.x = tmpY;
                    tmpPos.y = -_halfY + offsetY;
                }
            }
            _bar.transform.localPosition = tmpPos;
            // The angle from up is unsigned, so it is negated for targets on the right, turning
            // the marker clockwise toward them.
            float angle = Vector3.Angle(Vector3.up, position);
            if (position.x > 0)
            {
                angle = -angle;
            }
            _bar.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
