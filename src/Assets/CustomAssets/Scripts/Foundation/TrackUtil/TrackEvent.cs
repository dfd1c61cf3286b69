/*
 * String names for tracking events and their parameter keys. The behaviour tree track tasks copy
 * TrackEvent values into EventName and TrackEventParam values into ParamName just before
 * TrackEventAction's OnStart runs.
 */
namespace Assets.CustomAssets.Scripts.Foundation.TrackUtil
{
    using UnityEngine;

    /// <summary>
    /// Each value is the event name string exactly as it is sent, and the tasks read it fresh on
    /// every OnStart.
    /// </summary>
    public class TrackEvent
    {
        public static string LOGIN = "Login";
        public static string SCENE = "Scene";
        public static string AIRCRAFT_SHOW = "Aircraft_Show";
        public static string MISSILE_HIT = "Missile_Hit";
        public static string AIRCRAFT_CRASH = "Aircraft_Crash";
        public static string DIALOGUE_START = "Dialogue_Start";
        public static string DIALOGUE_END = "Dialogue_End";
        public static string ENEMY_START = "Enemy_Start";
        public static string ENEMY_END = "Enemy_End";
        public static string DISMISSION = "Dismission";
        public static string KICK_DOOR = "Kick_Door";
        public static string ELEVATOR = "Elevator";
        public static string SNIPER_MODE = "Sniper_Mode";
        public static string BATTLE_FINISH = "Battle_Finish";
        public static string BATTLE_RESULT_SHOW = "Battle_Result_Show";
        public static string LOADING_ITEM_START = "Loading_Item_Start";
        public static string LOADING_ITEM_END = "Loading_Item_End";
    }

    /// <summary>
    /// Parameter keys: TrackScene sends SCENE, the two dialogue tasks send DIALOGUE, and the two
    /// enemy tasks send ENEMY.
    /// </summary>
    public class TrackEventParam
    {
        public static string SCENE = "SceneName";
        public static string DIALOGUE = "DialogueId";
        public static string ENEMY = "EnemyName";
        public static string LOADING_ITEM_NAME = "LoadingName";
    }
}
