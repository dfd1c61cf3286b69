/*
 * Shows a named value as a slider and a number text.
 */
using Assets.CustomAssets.Scripts.Foundation.Res;
using UnityEngine;
using UnityEngine.UI;

public class ParamList : MonoBehaviour
{
    [SerializeField] protected Slider Bar;
    [SerializeField] protected Text NameTxt;
    [SerializeField] protected Text NumTxt;

    public void SetValue(int value,int max,string name)
    {
        NameTxt.text = name;
        // The maximum is set before the value so the Slider does not clamp the new value to the
        // old maximum.
        Bar.maxValue = max;
        Bar.value = value;
        NumTxt.text = value.ToString("n0");
    }
}
