/*
 * Holds the shared current SpawnPool in one static field that callers assign and read.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using PathologicalGames;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model
{
    /// <summary>
    /// 用于上下文确定当前使用的spawnpool的引用
    /// 单例模式
    /// </summary>
    public class SpawnPoolReference : NoObjSingleton<SpawnPoolReference>
    {
        public static SpawnPool Current;
    }
}
