using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.CameraView
{
    /// <summary>
    /// Turns the shooting camera by joystick input in -1..1: x turns it left and right, y up and
    /// down, at Speed degrees a second at full tilt, within the yaw and pitch ranges around the
    /// rotation it started with.
    /// </summary>
    public class MoveWithJoystick : MonoBehaviour
    {
        [SerializeField] protected float Speed = 60f;
        [SerializeField] protected Vector2 YawRange = new Vector2(-60f, 60f);
        [SerializeField] protected Vector2 PitchRange = new Vector2(-20f, 30f);

        private Vector3 _startEuler;
        private float _yaw;
        private float _pitch;

        protected void Awake()
        {
            _startEuler = transform.localEulerAngles;
        }

        public void MoveWithCamera(float x, float y)
        {
            _yaw = Mathf.Clamp(_yaw + x * Speed * Time.deltaTime, YawRange.x, YawRange.y);
            _pitch = Mathf.Clamp(_pitch - y * Speed * Time.deltaTime, PitchRange.x, PitchRange.y);
            transform.localEulerAngles = _startEuler + new Vector3(_pitch, _yaw, 0f);
        }
    }
}
