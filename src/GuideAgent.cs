/*
 * Links the tutorial guide to the battle scene. It registers itself with GuideManager and gives
 * the guide the positions of its move and attack targets. It runs guide actions that are requested
 * by name, and when the attack target dies it reports the "TargetDie" toggle.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Enemy;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Opsive.ThirdPersonController;
using UnityEngine;
using Utility = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

public class GuideAgent : MonoBehaviour
{
    [SerializeField]
    protected Transform MoveTargetTrans;
    [SerializeField]
    protected Transform AttackTargetTrans;

    private BattleUiView _uiview;

    protected void OnDisable()
    {
        EventHandler.UnregisterEvent(gameObject, "OnDeath", OnDeath);
    }

    void Start()
    {
        Singleton<GuideManager>.Instance.SetAgent(this);
        // The death callback is attached to the attack target's object, not to this agent.
        EventHandler.RegisterEvent(AttackTargetTrans.gameObject, "OnDeath", OnDeath);
    }

    /// <summary>
    /// This must be called before OpenSkill or CloseSkill, which use the stored view.
    /// </summary>
    public void SetUi(BattleUiView ui)
    {
        _uiview = ui;
    }

    public void OpenSkill()
    {
        _uiview.SetSkill(true);
    }

    public void CloseSkill()
    {
        _uiview.SetSkill(false);
    }

    public Vector3 Get3DTarget(string tarname)
    {
        switch (tarname)
        {
            case "MoveTarget":
                // Asking for the move target also shows its marker; unknown names return
                // Vector3.zero.
                MoveTargetTrans.gameObject.SetActive(true);
                return MoveTargetTrans.position;
            case "AttackTarget":
                return AttackTargetTrans.position;
            default:
                return Vector3.zero;
        }
    }

    public void DoFunc(string funcname)
    {
        switch (funcname)
        {
            // The marker is hidden once the move starts. The mask layer stays on for the two
            // seconds that OpenUsercon waits before turning it off again.
            case "MoveToTarget":
                MoveTargetTrans.gameObject.SetActive(false);
                OrderManager.PostMoveAction(MoveTargetTrans.position);
                CODWindowManager.Instance.SetMaskUiLayerActive(true);
                Utility.UtilityStartCoroutine(OpenUsercon());
                break;
            case "Attack":
                // The attack is aimed at the AimTarget of the EnemyModelView found on the target
                // or one of its parents.
                Utility.SafePostEvent(OrderManager.AttackEvent, AttackTargetTrans.gameObject.GetComponentInParent<EnemyModelView>().AimTarget);
                break;
        }
    }

    void OnDeath()
    {
        // The handler detaches itself so the toggle is reported only once.
        EventHandler.UnregisterEvent(gameObject, "OnDeath", OnDeath);
        Singleton<GuideManager>.Instance.SetToggle("TargetDie");
    }

    System.Collections.IEnumerator OpenUsercon()
    {
        yield return new WaitForSeconds(2f);
        CODWindowManager.Instance.SetMaskUiLayerActive(false);
    }
}
