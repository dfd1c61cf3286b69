/*
 * Pulses an Image's color toward EndColor and back at random moments. Each enable starts a loop
 * that first waits a random fraction of DecideInterval, then every DecideInterval seconds rolls a
 * number and, when it is at most Rate, runs one pulse and waits for it to finish before the next
 * wait.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class ImageRandomChangeColor : MonoBehaviour {
		[SerializeField] protected Color EndColor;
		[SerializeField] protected float ColorChangeInterval;
		[SerializeField] protected float DecideInterval;
		[SerializeField] protected float Rate;
		[SerializeField] protected Image Image;

		private float _halfColorChangeInterval;
		private Color? _startColor;

		protected void OnEnable() {
			_halfColorChangeInterval = ColorChangeInterval * .5f;
			// The base color is taken only on the first enable, so a later enable keeps the first
			// captured color as the base.
			if (!_startColor.HasValue)
				_startColor = Image.color;
			StartCoroutine(DecideChangeColorCoroutine());
		}

		private IEnumerator DecideChangeColorCoroutine() {
			yield return new WaitForSeconds(Random.Range(0, DecideInterval));
			while (true) {
				// Rate 0.25 gives about one pulse in four decisions, and Rate 1 or more always
				// pulses.
				var changeColor = Random.Range(0f, 1f);
				if (changeColor <= Rate)
					yield return StartCoroutine(ChangeColorCoroutine());
				yield return new WaitForSeconds(DecideInterval);
			}
			// ReSharper disable once IteratorNeverReturns
		}

		private IEnumerator ChangeColorCoroutine() {
			if (!_startColor.HasValue)
				throw new System.NullReferenceException();
			yield return ChangeColorCoroutine(_startColor.Value, EndColor, _halfColorChangeInterval);
			yield return ChangeColorCoroutine(EndColor, _startColor.Value, _halfColorChangeInterval);
		}

		private IEnumerator ChangeColorCoroutine(Color startColor, Color endColor, float interval) {
						// The getter always reports 0, so each tween drives value from 0 to 1 over
						// interval, and the wait below keeps the two legs of a pulse from
						// overlapping.
						DOTween.To(() => {
							return 0f;
						}, value => {
							Image.color = Color.Lerp(startColor, endColor, value);
						}, 1, interval);
			yield return new WaitForSeconds(interval);
		}
	}
}
