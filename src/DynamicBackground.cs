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
		// Children are destroyed at the end of the frame, so childCount does not change during
		// this loop.
		for (int i = 0; i < this.GridContainer.childCount; i++)
		{
			GameObject gameObject = this.GridContainer.GetChild(i).gameObject;
			UnityEngine.Object.Destroy(gameObject);
		}
		// Always 192 cells; the container's layout component is expected to place them after
		// localPosition is reset.
		for (int j = 0; j < 192; j++)
		{
			GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.GridPrefab);
			gameObject2.transform.SetParent(this.GridContainer);
			gameObject2.transform.localPosition = Vector3.zero;
			gameObject2.transform.localScale = Vector3.one;
		}
	}
}
