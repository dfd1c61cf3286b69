/*
 * On Start, destroys every child of the grid container and fills it with 192 new copies of the
 * grid prefab. Each copy is placed at the container's local origin with unit scale.
 */
using UnityEngine;

public class DynamicBackground : MonoBehaviour
{
    [SerializeField]
	protected Transform GridContainer;

	[SerializeField]
	protected GameObject GridPrefab;

	private void Start()
	{
		this.ShowGrids();
	}

	private void ShowGrids()
	{
		for (int i = 0; i < this.GridContainer.childCount; i++)
		{
			GameObject child = this.GridContainer.GetChild(i).gameObject;
			// Destroy is delayed until the end of the frame, so childCount stays the same during
			// this loop and every index stays valid.
			UnityEngine.Object.Destroy(child);
		}
		for (int j = 0; j < 192; j++)
		{
			GameObject cell = UnityEngine.Object.Instantiate<GameObject>(this.GridPrefab);
			// SetParent keeps world transforms by default, so the local position and scale are
			// reset afterwards.
			cell.transform.SetParent(this.GridContainer);
			cell.transform.localPosition = Vector3.zero;
			cell.transform.localScale = Vector3.one;
		}
	}
}
