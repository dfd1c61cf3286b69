/*
 * A built-in army stat table for lookups by id, with four entries keyed 0 to 3. Their FormationId
 * values 0 to 3 match the keys of the formation table. GetDataById returns null for an id that is
 * not in the table.
 */
using System.Collections.Generic;
using BattleLogic.Model;

namespace BattleLogic.Config
{
    public static class ArmyConfig
    {
        public static ArmyData GetDataById(long id)
        {
            return _dataMap.ContainsKey(id) ? _dataMap[id] : null;
        }

        #region data

        /// <summary>
        /// The table keys 0 to 3 differ from each entry's Id (101, 201, 301, 401), and lookups use
        /// the key. Every skill list here is empty.
        /// </summary>
        private static Dictionary<long, ArmyData> _dataMap = new Dictionary<long, ArmyData>()
        {
            {0, new ArmyData() {Id = 101, Name = "101",Arm = Arm.Arm1, AT = AttackType.Melee, AtkToGround = 10, AtkToAir = 8, Size = 12, HpPerUnit = 250, ECount = 1, Def = 5, Speed = 8, Cd = 1000, Range = 35, FormationId = 0,PSpeed = 100,TargetRule = TargetRule.Free, SkillList = new List<int>()}},
            {1, new ArmyData() {Id = 201, Name = "201",Arm = Arm.Arm2, AT = AttackType.Melee, AtkToGround = 50, AtkToAir = 30, Size = 3, HpPerUnit = 350, ECount = 3, Def = 40, Speed = 6, Cd = 2000, Range = 65, FormationId = 1,PSpeed = 100,TargetRule = TargetRule.Free, SkillList = new List<int>()}},
            {2, new ArmyData() {Id = 301, Name = "301",Arm = Arm.Arm3, AT = AttackType.Ranged, AtkToGround = 40, AtkToAir = 50, Size = 5, HpPerUnit = 450, ECount = 1, Def = 25, Speed = 6, Cd = 1500, Range = 65, FormationId = 2,PSpeed = 100,TargetRule = TargetRule.Free, SkillList = new List<int>()}},
            {3, new ArmyData() {Id = 401, Name = "401",Arm = Arm.Arm4, AT = AttackType.Ranged, AtkToGround = 35, AtkToAir = 20, Size = 3, HpPerUnit = 480, ECount = 1, Def = 15, Speed = 8, Cd = 2500, Range = 60, FormationId = 3, PSpeed = 50,TargetRule = TargetRule.Free, SkillList = new List<int>()}},
            
        };

        #endregion
        
    }
}
