/*
 * Shows a marker where a move order lands. While enabled it listens to OrderManager.MoveEvent,
 * creates one marker from the InputPointObj prefab on the first event, and reuses it afterwards.
 * Each event passes the position to the marker's InputPointModelView and moves the marker there.
 * Awake is overridden empty, so the Singleton base Awake does not run.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Effect;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class InputInSceneManager : Singleton<InputInSceneManager>
    {
        [SerializeField]
        protected GameObject InputPointObj;

        private GameObject _inputPointObj;

        protected override void Awake()
        {

        }

        protected void OnEnable()
        {
            OrderManager.MoveEvent += OnInputPosChanged;
        }

        protected void OnDisable()
        {
            OrderManager.MoveEvent -= OnInputPosChanged;
        }

        private void OnInputPosChanged(Vector3 pos)
        {
            // Unity null also covers a destroyed marker, which is then created again.
            if (_inputPointObj == null)
            {
                _inputPointObj = Instantiate(InputPointObj);
            }
            _inputPointObj.GetComponent<InputPointModelView>().SetData(pos);
            _inputPointObj.transform.position = pos;
        }

        private void OnInputEnd()
        {
            if (_inputPointObj == null) return;
            _inputPointObj.GetComponent<InputPointModelView>().Play();
        }
    }
}
