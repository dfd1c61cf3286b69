/*
 * Serializable pairing of a name with a prefab transform.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
	[System.Serializable]
	public class TilePrefabInfo
	{
		public string Name;
		public Transform Prefab;
	}
}
