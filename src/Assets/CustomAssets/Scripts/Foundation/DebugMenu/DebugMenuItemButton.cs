using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    /// <summary>
    /// A button of the debug menu: shows a name and runs its action when clicked.
    /// </summary>
    public class DebugMenuItemButton : MonoBehaviour
    {
        [SerializeField]
        protected Button Button;
        [SerializeField]
        protected Text NameText;

        public void SetData(string itemName, UnityAction onClick)
        {
            if (NameText != null) NameText.text = itemName;
            Button.onClick.RemoveAllListeners();
            Button.onClick.AddListener(onClick);
        }

        /// <summary>Clicking opens the item in place of the main menu.</summary>
        public void SetData(string itemName, DebugMenuItemBase item, GameObject mainMenu)
        {
            item.MainMenu = mainMenu;
            SetData(itemName, () =>
            {
                item.gameObject.SetActive(true);
                if (mainMenu != null) mainMenu.SetActive(false);
            });
        }
    }
}
