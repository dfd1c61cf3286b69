/*
 * Shows one of two "new" marks next to a toggle, picked by whether the toggle is on, and hides
 * both when the item is not marked new; the marks are reapplied each time the toggle changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemToggle : MonoBehaviour
{
    [SerializeField]
    protected Toggle Tog;

    [SerializeField]
    protected GameObject NewMark1;

    [SerializeField]
    protected GameObject NewMark2;

    private bool _new = false;

    protected void Start()
    {
        Tog.onValueChanged.AddListener(OnTogValueChange);
    }

    private void OnTogValueChange(bool arg0)
    {
        SetNew(_new);
    }

    public void SetNew(bool value)
    {
        _new = value;

        if (_new)
        {
            // NewMark1 shows while the toggle is off and NewMark2 while it is on.
            NewMark1.SetActive(!Tog.isOn);
            NewMark2.SetActive(Tog.isOn);
        }
        else
        {
            NewMark1.SetActive(false);
            NewMark2.SetActive(false);
        }
    }
}
