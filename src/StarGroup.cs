/*
 * Shows and fills a row of star toggles by their position.
 */
using UnityEngine;
using UnityEngine.UI;

//
//这个cs文件是GenCs工具根据UI资源自动生成的。
//2016/4/15 10:44:45
//
public class StarGroup : MonoBehaviour
{
    #region 自动绑定

    [SerializeField]
    protected Toggle[] Stars;

    #endregion

    /// <summary>
    /// Shows the first value stars and hides the rest, so value 3 keeps indices 0 to 2 and zero or
    /// less hides all of them.
    /// </summary>
    public void SetMax(int value)
    {
        int index = 0;
        foreach (Toggle star in Stars)
        {
            star.gameObject.SetActive(value > index);
            index++;
        }
    }

    /// <summary>
    /// Turns on the first value stars in the same way.
    /// </summary>
    public void SetStar(int value)
    {
        int index = 0;
        foreach (Toggle star in Stars)
        {
            star.isOn = (value > index);
            index++;
        }
    }
}
