/*
 * Sets up the mobile sniper UI for the FPS object this component sits on. Awake creates the UI
 * from the prefab as the last child of the PVE scene canvas, fits its RectTransform to the canvas,
 * and hands it this object's FPSController and GunHanddle; RequireComponent guarantees the
 * FPSController. OnDisable only hides that UI, and nothing here shows it again or destroys it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.Ui.Snipe;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View
{
    [RequireComponent(typeof(FPSController))]
    public class FPSInputController : MonoBehaviour
    {
        [SerializeField] protected SniperInputControllerMobile SniperUIPrefab;

        private SniperInputControllerMobile _sniperUiController;
        private GunHanddle _gunHanddle;
        private FPSController _fpsController;

        protected void Awake()
        {
            _fpsController = GetComponent<FPSController>();
            _gunHanddle = GetComponent<GunHanddle>();
            _sniperUiController = Utility.AddChildAsLastSibling(SniperUIPrefab,
                Singleton<PVESceneCanvas>.Instance.transform);
            CommonUtils.AdaptationParent(_sniperUiController.GetComponent<RectTransform>(),
                Singleton<PVESceneCanvas>.Instance.transform.GetComponent<RectTransform>());
            _sniperUiController.SetFPSAndGun(_fpsController, _gunHanddle);
        }

        protected void OnDisable()
        {
            _sniperUiController.gameObject.SetActive(false);
        }
    }
}
