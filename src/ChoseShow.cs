/*
 * Deactivates every object in AllGameObject, then activates the one at index, so only that one
 * stays active.
 */
using UnityEngine;

public class ChoseShow : MonoBehaviour {

    public GameObject[] AllGameObject;

    public void SetIndex(int index)
    {

        for (int i=0;i<AllGameObject.Length;i++)
        {
            AllGameObject[i].SetActive(false);
        }
        AllGameObject[index].SetActive(true);
    }
}
