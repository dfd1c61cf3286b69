/*
 * Singleton that holds the DialogueView reference and, on Start, calls Empty on the PlayerData
 * instance.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;


namespace Assets.CustomAssets.Scripts.View.Ui {
    public class ObjectWareHouse : Singleton<ObjectWareHouse> {
        public DialogueView DialogueUiView;

        // Use this for initialization

        protected void Start() {
            NoObjSingleton<PlayerData>.Instance.Empty();
        }
    }
}
