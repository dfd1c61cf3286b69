/*
 * Binds a label and a click action to a debug button. Each SetData call adds another listener, and
 * OnDisable clears all listeners added from script.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    public class DebugMenuSceneButton : MonoBehaviour
    {
        [SerializeField]
        protected Button ItemButton;
        [SerializeField]
        protected Text ItemText;
        public void SetData(string itemName,Action onClickEvent)
        {
            ItemText.text = itemName;
            ItemButton.onClick.AddListener(onClickEvent.Invoke);
        }

        protected void OnDisable()
        {
            ItemButton.onClick.RemoveAllListeners();
        }
    }
}
