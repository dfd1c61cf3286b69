/*
 * Registers the SpawnPool on this GameObject as the current shared pool when the object wakes.
 */
using Assets.CustomAssets.Scripts.Model;
using UnityEngine;
using PathologicalGames;
using UnityEngine.Events;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.View.BehaviorTree;


namespace Assets.CustomAssets.Scripts.View.Monster
{
    public class TanksView : MonoBehaviour
    {
        // Use this for initialization
        private void Awake () 
        {
            // Whichever component's Awake sets this last wins.
            SpawnPoolReference.Current = GetComponent<SpawnPool>();
        }
    }

}
