/*
 * Shows or hides Box to match Tog. From Start on, every change of the toggle sets Box active when
 * on and inactive when off. Box's state before the first change is left as set in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSwitch : MonoBehaviour
{
    #region Export Properties

    [SerializeField]
    protected Toggle Tog;

    [SerializeField]
    protected GameObject Box;

    #endregion Export Properties

    #region Unity 调用函数

    private void Start()
    {
        Tog.onValueChanged.AddListener(OnTogValueChange);
    }

    #endregion Unity 调用函数

    #region Event Callbacks

    private void OnTogValueChange(bool arg0)
    {
        Box.SetActive(arg0);
    }

    #endregion Event Callbacks
}
