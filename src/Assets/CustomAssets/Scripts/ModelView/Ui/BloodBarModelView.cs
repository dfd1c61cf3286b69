/*
 * Holds the data for a floating health bar: current and maximum health, the soldier or building it
 * belongs to, the transform it follows, and a hide flag. Either SetData overload copies health
 * from its source and points the bar at that object. Each property setter posts a change event, so
 * one SetData call can post several events in a row.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.DestructibleBuilding;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui {
    public class BloodBarModelView : ModelViewBase {
        /// <summary>
        /// Stored as a float while MaxHp is an int, so partial health values keep their fraction.
        /// </summary>
        private float _hp;
        private int _maxHp;
        private SoldierBaseModelView _soldierBaseModelView;
        private DestructibleBuildingModelView _destructibleBuildingModelView;
        private Transform _targetTransform;
        private bool _hideFlag;

        public float Hp {
            get { return _hp; }
            // Unlike the other setters, this one has no equality check and posts an event on every
            // assignment, even when the value is the same.
            set {
                _hp = value;
                SafePostDataChangeEvent();
            }
        }

        public int MaxHp {
            get { return _maxHp; }
            set {
                if (_maxHp == value) {
                    return;
                }
                _maxHp = value;
                SafePostDataChangeEvent();
            }
        }

        public SoldierBaseModelView SoldierBaseModelView {
            get { return _soldierBaseModelView; }
            set {
                if (_soldierBaseModelView == value) {
                    return;
                }
                _soldierBaseModelView = value;
                SafePostDataChangeEvent();
            }
        }

        public DestructibleBuildingModelView DestructibleBuildingModelView {
            get { return _destructibleBuildingModelView; }
            set {
                if (_destructibleBuildingModelView == value) {
                    return;
                }
                _destructibleBuildingModelView = value;
                SafePostDataChangeEvent();
            }
        }

        public Transform TargetTransform {
            get { return _targetTransform; }
            set {
                if (_targetTransform == value) {
                    return;
                }
                _targetTransform = value;
                SafePostDataChangeEvent();
            }
        }

        public bool HideFlag {
            get { return _hideFlag; }
            set {
                if (_hideFlag == value) {
                    return;
                }
                _hideFlag = value;
                SafePostDataChangeEvent();
            }
        }

        /// <summary>
        /// The values are copied once, so later changes to the soldier's Hp are not reflected until
        /// SetData is called again. This overload does not clear DestructibleBuildingModelView.
        /// </summary>
        public void SetData(SoldierBaseModelView soldierBaseModelView) {
            Hp = soldierBaseModelView.Hp;
            MaxHp = soldierBaseModelView.MaxHp;
            SoldierBaseModelView = soldierBaseModelView;
            // Reads the property set just above, so TargetTransform must be assigned after
            // SoldierBaseModelView.
            TargetTransform = SoldierBaseModelView.transform;
        }

        /// <summary>
        /// The same for a destructible building, whose health comes from its Health component.
        /// </summary>
        public void SetData(DestructibleBuildingModelView building) {
            Hp = building.Hp;
            // The cast truncates, so a MaxHealth of 99.9 becomes 99.
            MaxHp = (int)building.MaxHealth;
            // This overload does not clear SoldierBaseModelView.
            DestructibleBuildingModelView = building;
            TargetTransform = building.transform;
        }

        public void Hide() {
            // Only sets the flag; no member of this class sets it back to false.
            HideFlag = true;
        }
    }
}
