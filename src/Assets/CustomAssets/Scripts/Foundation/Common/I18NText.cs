/*
 * Runs once at Start: for each listed Text, its current string is treated as a lookup key and
 * replaced with the result of LangUtil.GetString.
 */
using Assets.CustomAssets.Scripts.Foundation.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class I18nText : MonoBehaviour
    {
        public Text[] StaticTexts;

        void Start()
        {
            for (int i = 0; i < StaticTexts.Length; i++)
            {
                Text statictext = StaticTexts[i];
                statictext.text = LangUtil.GetString(statictext.text);
            }
        }
    }
}
