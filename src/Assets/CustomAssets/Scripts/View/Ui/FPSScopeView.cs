/*
 * Drives the first-person scope overlay. While enabled, it shows FPSRoot and closes the current
 * screen when PvePrelogueStep26 opens shooting mode, and hides FPSRoot when shooting mode closes.
 * A toggle, or the Q key while that toggle is active, switches the blue screen mask on
 * ScreenEffectController. Every subscription made in OnEnable is removed in OnDisable.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps;
using Assets.CustomAssets.Scripts.View.Effect;
using Assets.CustomAssets.Scripts.View.UiManager;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
  /// <summary>
  /// 瞄准镜
  /// </summary>
  public class FPSScopeView:MonoBehaviour
  {
    [SerializeField]
    protected Toggle ThermalnductionToggle;

    [SerializeField]
    protected GameObject FPSRoot;

    protected void OnEnable()
    {
        ThermalnductionToggle.onValueChanged.AddListener(OnThermalnductionToggle);
      PvePrelogueStep26.OpenShootingModelAction += OnOpenFSPModel;
      PvePrelogueStep26.CloseShootingModelAction += OnCloseFPSModel;
    }

    protected void OnDisable()
    {
        ThermalnductionToggle.onValueChanged.RemoveListener(OnThermalnductionToggle);
      PvePrelogueStep26.OpenShootingModelAction -= OnOpenFSPModel;
      PvePrelogueStep26.CloseShootingModelAction -= OnCloseFPSModel;
    }

    protected void Update()
    {
        // Q works only while the toggle is active in the hierarchy.
        if (Input.GetKeyDown(KeyCode.Q) && ThermalnductionToggle.IsActive())
        {
            OnThermalnductionToggle(!ThermalnductionToggle.isOn);
            // Changing isOn also raises onValueChanged, so the mask handler is called again with
            // the same new value.
            ThermalnductionToggle.isOn = !ThermalnductionToggle.isOn;
        }
    }
    private void OnThermalnductionToggle(bool isOn)
    {
        if (isOn)
        {
            Singleton<ScreenEffectController>.Instance.OpenBlueMask();
        }
        else
        {
            Singleton<ScreenEffectController>.Instance.CloseBlueMask();
        }
    }

    private void OnOpenFSPModel()
    {
        FPSRoot.SetActive(true);
        // Entering shooting mode also closes the screen currently open in CODWindowManager.
        CODWindowManager.Instance.CloseScreen();
    }
    private void OnCloseFPSModel()
    {
      FPSRoot.SetActive(false);
    }
  }
}
