using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// The row template of the score record list; its texts are set in the prefab.
    /// </summary>
    public class RecordItem : MonoBehaviour
    {
    }
}
