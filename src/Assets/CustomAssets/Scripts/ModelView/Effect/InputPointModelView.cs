/*
 * Holds a position and a play flag for an input-point effect. Position changes post a change
 * notice. CanPlay changes do not, so Play sets the flag and then posts the notice itself.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.ModelView.Effect
{
    public class InputPointModelView : ModelViewBase
    {
        private Vector3 _position;
        private bool _canPlay;

        public Vector3 Position
        {
            get { return _position; }
            set
            {
                if (_position == value)
                {
                    return;
                }
                _position = value;
                SafePostDataChangeEvent();
            }
        }

        public bool CanPlay
        {
            get { return _canPlay; }
            set
            {
                if (_canPlay == value)
                {
                    return;
                }
                // No notice is posted here, so anyone setting CanPlay directly must post the
                // notice themselves.
                _canPlay = value;
            }
        }

        public void SetData(Vector3 pos)
        {
            Position = pos;
        }

        public void Play()
        {
            CanPlay = true;
            // Posts even when CanPlay was already true, so every Play call reaches listeners.
            SafePostDataChangeEvent();
        }

        public void Hide()
        {
            Destroy(gameObject);
        }

    }
}
