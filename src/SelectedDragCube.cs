/*
 * Holds an image and count text; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedDragCube : MonoBehaviour
{
    [SerializeField]
    protected Image Img;
    [SerializeField]
    protected Text NumTxt;

    void Start()
    {

    }
}
