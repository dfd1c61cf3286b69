/*
 * Sets a RawImage texture and a count label, returning the texture it replaced, or null when the
 * texture is unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class RawImageNumbersPair : MonoBehaviour {
		[SerializeField] protected RawImage RawImage;
		[SerializeField] protected Text Text;
		[SerializeField] protected bool ShowNumber0;

		/// <param name="texture"> 传null给RawImage设置用这个texture, 那么使用Refresh返回值的人需要注意.Texture可能已经Destroy了. </param>
		public Texture Refresh(Texture texture, int number0, int number1, Color enoughColor, Color notEnoughColor, string seperator) {
			Texture originalTexture = null;
			if (texture != RawImage.texture) {
				originalTexture = RawImage.texture;
				RawImage.texture = texture;
			}
			// Only the shown pair can be short: 2 and 5 give "2/5" in notEnoughColor, while with
			// ShowNumber0 off the label is "5" in enoughColor.
			Text.color = number0 < number1 && ShowNumber0 ? notEnoughColor : enoughColor;
			Text.text = ShowNumber0 ? number0 + seperator + number1 : number1.ToString();
			return originalTexture;
		}
	}
}
