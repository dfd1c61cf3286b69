/*
 * Updates a Text and plays a pulse only when the string actually changes. Using DOTween, the text
 * scales up to MaxScale over half of Interval and then back to one over the other half. Setting
 * the same string again does nothing.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class ChangeEffectText : MonoBehaviour
    {
        [SerializeField]
        protected Text Text;
        [SerializeField]
        protected float Interval = 0.5f;
        [SerializeField]
        protected float MaxScale = 1.5f;

        public void SetText(string text)
        {
            if(Text.text == text)
            {
                return;
            }

            Text.text = text;
            StartCoroutine(ChangeEffectCoroutine());
        }

        private IEnumerator ChangeEffectCoroutine()
        {
            var interval = Interval * 0.5f;
            Text.transform.DOScale(new Vector3(MaxScale, MaxScale, MaxScale), interval);
            yield return new WaitForSeconds(interval);
            Text.transform.DOScale(Vector3.one, interval);
        }
    }
}
