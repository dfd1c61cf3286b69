/*
 * Places a label over a world object and fills in its name and level text. SetTarget stores the
 * object to follow and positions the label at once. The label converts the target's world position
 * plus LabelOffset into canvas coordinates through the world camera. It repeats that conversion
 * each time ChangePosPost.ChangePosAction fires while the component is enabled, and once more on
 * its first Update. SetText and SetLevel fill the labels, and Hide destroys the whole label
 * object.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Effect;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class BuildingNameView : MonoBehaviour
    {
        [SerializeField]
        private Text _LevelText;

        [SerializeField]
        private Text _nameLabel;

        [SerializeField]
        private Color DefaultColor;
        
        /// <summary>
        /// Stays null until SetTarget is called, and RefreshPos does nothing while it is null.
        /// </summary>
        private Transform _targetTrans;
        /// <summary>
        /// Never reset, so the Update refresh happens exactly once in the component's lifetime.
        /// </summary>
        private bool _freshFlag;
        [HideInInspector]
        public Vector3 LabelOffset;

        public void OnEnable()
        {
            ChangePosPost.ChangePosAction += RefreshPos;
        }

        public void OnDisable()
        {
            ChangePosPost.ChangePosAction -= RefreshPos;
        }

        public void SetTarget(Transform target)
        {
            _targetTrans = target;
            RefreshPos();
        }

        void RefreshPos()
        {
            if (_targetTrans != null)
            {
                transform.localPosition = Utility.GetCanvasPositionFromWorldPosition(_targetTrans.position + LabelOffset, WorldMapView.WorldCamera);
                // Moves the label to the front of its sibling list, so later siblings are drawn on
                // top of it.
                transform.SetAsFirstSibling();
            }
        }

        protected void Update()
        {
            if (!_freshFlag)
            {
                _freshFlag = true;
                RefreshPos();
            }
        }

        public void Hide()
        {
            Destroy(gameObject);
        }

        public void SetText(string nameStr,int color=0)
        {
            // Code 0 uses the Inspector colour, 1 a fixed RGB(229,163,22), and 2 white. Any other
            // code keeps the current colour.
            switch (color)
            {
                case 0:
                    _nameLabel.color = DefaultColor;
                    break;
                case 1:
                    _nameLabel.color = new Color(229.0f / 255, 163.0f / 255, 22.0f / 255);
                    break;
                case 2:
                    _nameLabel.color = new Color(255.0f / 255, 255.0f / 255, 255.0f / 255);
                    break;
            }

            // Names longer than 15 characters are cut to 15 characters plus "...". For example, a
            // 20-character name becomes 18 characters.
            if (nameStr.Length >15)
            {
                nameStr = nameStr.Substring(0, 15) + "...";
            }
            _nameLabel.text = nameStr;
        }

        public void SetLevel(int level)
        {
            // The level label is optional; without one, the level is ignored.
            if (_LevelText != null)
            {
                _LevelText.text = level.ToString();
            }
        }
    }
}
