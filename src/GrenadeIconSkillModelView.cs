/*
 * Grenade skill icon view whose SetData override only passes the PlayerSkill on to the base.
 */
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;

/// <summary>
/// 手雷icon GrenadeIconSkillModelView
/// </summary>
public class GrenadeIconSkillModelView:IconSkillBaseModelView
{
    public GrenadeIconSkillModelView()
    {
    }

    public override void SetData(PlayerSkill ps)
    {
        base.SetData(ps);
    }
}
