/*
 * Shows the first Number of GameObjects and hides the rest, either by SetActive or by a supplied
 * ShowHideMethod.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class RevealCertainNumber : MonoBehaviour {
		[SerializeField] protected GameObject[] GameObjects;
		[SerializeField] protected int NumberField;

		protected Action<GameObject, bool> ShowHideMethodField;

		public int Number {
			get { return NumberField; }
			set {
				// Setting the same value does nothing, so no refresh occurs.
				if (value == NumberField)
					return;
				SetNumber(value);
			}
		}

		/// <summary>
		/// 不会自动激活GameObject, 要把它改成不是Default的.
		/// </summary>
		public Action<GameObject, bool> ShowHideMethod {
			get { return ShowHideMethodField; }
			set {
				// Changing the method re-applies the current number at once.
				if (ShowHideMethodField == value)
					return;
				ShowHideMethodField = value;
				SetNumber(NumberField);
			}
		}

		protected virtual void Awake() {
			SetNumber(NumberField);
		}

		protected virtual void SetNumber(int value) {
			var number = GameObjects.Length;
			// Number must lie in 0..GameObjects.Length; with 5 objects and a value of 3, indices 0
			// to 2 are shown and 3 and 4 are hidden.
			if (value < 0 || value > number)
				throw new ArgumentOutOfRangeException();
			NumberField = value;
			for (var i = 0; i != number; i++) {
				var couldShow = i < NumberField;
				if (ShowHideMethod == null)
					GameObjects[i].SetActive(couldShow);
				else
					ShowHideMethod(GameObjects[i], couldShow);
			}
		}
	}
}
