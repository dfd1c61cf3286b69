using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    /// <summary>
    /// A panel of the debug menu, opened from its button in the menu; its back button hides it and
    /// shows the menu again.
    /// </summary>
    public class DebugMenuItemBase : MonoBehaviour
    {
        [SerializeField]
        protected Button BackButton;

        public GameObject MainMenu { get; set; }

        public virtual string GetItemButtonName()
        {
            return gameObject.name;
        }

        protected virtual void OnEnable()
        {
            if (BackButton != null) BackButton.onClick.AddListener(OnBackButton);
        }

        protected virtual void OnDisable()
        {
            if (BackButton != null) BackButton.onClick.RemoveListener(OnBackButton);
        }

        private void OnBackButton()
        {
            gameObject.SetActive(false);
            if (MainMenu != null) MainMenu.SetActive(true);
        }
    }
}
