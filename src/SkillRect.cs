/*
 * Fills a skill panel's name and cooldown text from the hero skill config, either by id or from a
 * record already looked up.
 */
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

//
//这个cs文件是GenCs工具根据UI资源自动生成的。
//2016/3/10 16:48:31
//
public class SkillRect : MonoBehaviour
{
    #region 自动绑定

    [SerializeField]
    protected Text SkillName;
    [SerializeField]
    protected Text SkillCd;
    [SerializeField]
    protected Text SkillType;

    #endregion

    /// <summary>
    /// Looks up the record in GdsHeroSkill and passes it to the overload below.
    /// </summary>
    public void SetSkillData(int skillid)
    {
        HeroSkill hs = GdsManager.Instance.GetGds<GdsHeroSkill>().GetItemById(skillid);
        SetSkillData(hs);
    }

    public void SetSkillData(HeroSkill hs)
    {
        SkillName.text = LangUtil.GetString(hs.Name);
        // The localized CD label is followed directly by the cooldown and an s suffix.
        SkillCd.text = LangUtil.GetString("UI_Hero_Skill_CD") + hs.CoolDown + "s";
    }
}
