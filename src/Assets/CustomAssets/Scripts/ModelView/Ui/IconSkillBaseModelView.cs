/*
 * Holds one player skill for a skill icon and exposes its id, name, count, cooldown and hero id as
 * read-only properties. SetData stores the skill, copies its hero id and posts a data-change
 * event, and the other properties read from that stored skill.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class IconSkillBaseModelView : ModelViewBase
	{
		public PlayerSkill PlayerSkill{
			get{ 
				return _playerSkill;
			}
		}

		public int SkillId
		{
			get
			{
				return PlayerSkill.Id;
			}
		}

		public string SkillName
		{
			get{
				return PlayerSkill.Name;
			}
		}

		public int SkillCount
		{
			get
			{
				
				return PlayerSkill.SkillCount;
			}
		}

		public int HeroId{
			get{ 
				return _heroId;
			}
		}

		public float SkillColdingTime
		{
			get
			{
				return _playerSkill.ColdingTime;
			}
		}
		private PlayerSkill _playerSkill;

		private int _heroId;

		public virtual void SetData(PlayerSkill ps)
		{
			_playerSkill = ps;
			// The hero id is copied as an int at set time, so HeroId keeps this value until the
			// next SetData call.
			_heroId = ps.HeroId;
			SafePostDataChangeEvent();
		}
	}
}
