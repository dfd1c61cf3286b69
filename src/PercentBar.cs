/*
 * Shows a level number and a value/max slider, and passes button clicks on to ClickAction when one
 * is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//
//这个cs文件是GenCs工具根据UI资源自动生成的。
//2016/4/15 14:52:27
//
public class PercentBar : MonoBehaviour
{
    #region 自动绑定

    [SerializeField]
    protected Text LevelTxt;
    [SerializeField]
    protected Text BothTxt;
    [SerializeField]
    protected Slider Bar;
    [SerializeField]
    protected Button Btn;

    public Action ClickAction;

    #endregion

    private int _maxValue;
    private int _value;
    private int _level;

    private void Start()
    {
        Btn.onClick.AddListener(OnBtnClick);
    }

    private void OnBtnClick()
    {
        // Clicks do nothing while no handler is assigned.
        if (ClickAction != null)
        {
            ClickAction();
        }
    }

    /// <summary>
    /// Call this before SetValue, because the text built there uses the max stored at that moment.
    /// </summary>
    public void SetMax(int value)
    {
        _maxValue = value;
        Bar.maxValue = _maxValue;
    }

    public void SetValue(int value)
    {
        _value = value;
        // For example, max 100 and value 40 show 40/100.
        BothTxt.text = _value + "/" + _maxValue;
        Bar.value = _value;
    }

    public void SetLevel(int value)
    {
        _level = value;
        LevelTxt.text = _level.ToString();
    }
}
