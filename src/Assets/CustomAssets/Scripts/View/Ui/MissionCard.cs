/*
 * Mission selection card. A tap raises the static MissionSelect event with the card itself, and
 * StarLayoutByNumber fills the star row with full and empty star images.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui {
    public class MissionCard : MonoBehaviour {

        /// <summary>
        /// Static, so one handler serves every card, and the card passed in tells them apart.
        /// </summary>
        public static Action<MissionCard> MissionSelect;

        public Button SelectButton;
        public Image SelectBack;
        public Image MissionImg;
        public Text Name;
        public RectTransform StarLayout;
        public Image BlackCover;
        public Image Lock;
        public GameObject ClearImg;
        public Sprite Star;
        public Sprite StarEmpty;

        public void StarLayoutByNumber(int starCount, int maxStartCount) {
            // Too many stars only logs, and no stars are created.
            if (starCount > maxStartCount) {
                Debug.Log("Available stars exceed MAX!");
            } else {
                // The comparison uses i before it is incremented, so the first starCount stars are
                // full: 2 of 3 gives full, full, empty. Stars are appended on each call and old
                // ones are never removed.
                for (int i = 0; i < maxStartCount; CreateStar(this.StarLayout, i++ < starCount)) {
                 
                }
            }
        }

        // Create a star to star layout rect.
        private void CreateStar(Transform parent, bool fullStar) {

            Image star = new GameObject("Star").AddComponent<Image>();
            star.sprite = fullStar ? Star : StarEmpty;
            star.transform.SetParent(parent);
            // Sized to the sprite, then local scale is reset because SetParent kept the world
            // scale.
            star.SetNativeSize();
            star.transform.localScale = Vector3.one;
        }

        protected void OnEnable() {
            SelectButton.onClick.AddListener(SelectAction);
        }

        protected void OnDisable() {
            // Removes every runtime listener on the button, not just SelectAction.
            SelectButton.onClick.RemoveAllListeners();
        }

        private void SelectAction() {
            if (MissionSelect != null) {
                MissionSelect(this);
            }
        }

    }
}
