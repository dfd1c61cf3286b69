/*
 * Holds the world position of a grenade's blob shadow and notifies listeners when the position
 * moves. Hide destroys the whole GameObject.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.ModelView.Effect
{
    public class BlobShadowProjectorGrenadeModelView : ModelViewBase
    {
        private Vector3 _position;

        public Vector3 Position
        {
            get { return _position; }
            set
            {
                // Setting an equal position posts nothing, so repeated SetData calls with the same
                // value cause no refresh.
                if (_position == value)
                {
                    return;
                }
                _position = value;
                SafePostDataChangeEvent();
            }
        }

        public void SetData(Vector3 pos)
        {
            Position = pos;
        }

        public void Hide()
        {
            Destroy(gameObject);
        }

    }
}
