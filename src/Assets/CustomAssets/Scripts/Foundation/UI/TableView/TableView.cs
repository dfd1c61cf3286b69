using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI.TableView
{
    /// <summary>
    /// A list whose cells come from its TableViewDataSource.
    /// </summary>
    public class TableView : MonoBehaviour
    {
    }

    /// <summary>
    /// One cell of a TableView.
    /// </summary>
    public class TableViewItem : MonoBehaviour
    {
    }
}
