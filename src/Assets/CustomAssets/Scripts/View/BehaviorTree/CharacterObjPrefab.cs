/*
 * On Start, asks BattleData to set up this GameObject with the demo data for CharacterId, then
 * removes itself.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
	public class CharacterObjPrefab : MonoBehaviour
	{
		[SerializeField] public int CharacterId;
		
		private  void Start()
		{
			NoObjSingleton<BattleData>.Instance.GetDemoCharacterData(gameObject,CharacterId);
			Destroy(this);

		}
	}
}
