using UnityEngine;

// ReSharper disable once CheckNamespace
public class Platform : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
