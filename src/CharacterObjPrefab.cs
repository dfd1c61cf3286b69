/*
 * At Start, hands this gameObject and CharacterId to BattleData.GetDemoCharacterData, then removes
 * only this component.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;

public class CharacterObjPrefab : MonoBehaviour
{
    [SerializeField]
    protected int CharacterId;
    private void Start()
    {
        NoObjSingleton<BattleData>.Instance.GetDemoCharacterData(gameObject, CharacterId);
        Destroy(this);
    }
}
