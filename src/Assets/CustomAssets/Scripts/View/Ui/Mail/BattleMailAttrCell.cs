using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui.Mail
{
    /// <summary>
    /// One attribute row of the battle report (combat effect, eliminated, lost, injured, survived);
    /// its texts are set in the prefab.
    /// </summary>
    public class BattleMailAttrCell : MonoBehaviour
    {
    }
}
