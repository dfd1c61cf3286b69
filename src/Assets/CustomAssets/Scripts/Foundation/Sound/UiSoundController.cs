/*
 * Empty MonoBehaviour base class from which UI sound components such as ToggleSoundController
 * derive.
 */
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
public class UiSoundController : MonoBehaviour
{

}
}
