/*
 * Registers one instance of each table class under its type's full name, loads them all from
 * serialized TextAssets and serves them by type through GetGds. Awake must run first, since it
 * creates and fills the registry. LoadAllGds then has each table pull its bytes through
 * ReadDataConfig and drops the asset list afterwards. Awake also installs the text lookup that
 * LangUtil uses.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using System.Linq;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Utils;
    using Assets.CustomAssets.Scripts.Model.Player;

    public class GdsManager : Singleton<GdsManager>, IDataSource
    {
        /// <summary>
        /// Assigned in the Unity inspector.
        /// </summary>
        [SerializeField]
        protected List<TextAsset> GdsTextAssets;

        private Dictionary<string, BaseGds> _gdsCollection;


        public void RegistAllGds()
        {
            // A table class missing from this call is never loaded, and GetGds for it returns
            // null.
            Register(new GdsBuildingData(), new GdsBuildingList(), new GdsBullet(),
                new GdsConditionType(), new GdsEventData(), new GdsHeroData(),
                new GdsHeroLevelData(), new GdsHeroList(), new GdsHeroSkill(),
                new GdsItem(), new GdsPlayerLevelData(), new GdsPveScene(),
                new GdsRegion(), new GdsStory(), new GdsArmsData(), new GdsRank(),
              new GdsWeaponList(), new GdsWeaponData(), new GdsWeaponLevelData(), new GdsWeaponAdvanceData(),
                new GdsFormation(), new GdsLanguage(), new GdsEnemySet(), new GdsFormationList(),
                new GdsBuildingLimit(), new GdsExchange(), new GdsRestraint(), new GdsLuckyCost(),
                new GdsBuff(), new GdsPVPSkill(), new GdsMonster(), new GdsResourceField(), new GdsResourceSpread(),
                new GdsCity(), new GdsTerrain(), new GdsGuide()
                );
        }

        public void LoadAllGds()
        {
            foreach (var item in _gdsCollection)
            {
                item.Value.LoadData();
            }
            NoObjSingleton<BattleData>.Instance.InitMissionInfo();
            NoObjSingleton<BattleData>.Instance.InitGdsMiniMap();

            // From here on ReadDataConfig throws, so no table can load again through this
            // instance.
            GdsTextAssets = null;
            System.GC.Collect();
        }

        public T GetGds<T>() where T : BaseGds
        {
            var fullName = typeof(T).FullName;
            BaseGds gds;
            // On a miss gds stays null and the as-cast keeps it null, so an unregistered type
            // yields null.
            _gdsCollection.TryGetValue(fullName, out gds);
            return gds as T;

        }

        public byte[] ReadDataConfig(string fileName)
        {
            // Matches the whole name: a prefix match let "formation" pick "formationlist".
            // First throws when nothing matches.
            var textAsset = GdsTextAssets.First(asset => asset.name == fileName);
            return textAsset.bytes;
        }


        protected override void Awake()
        {
            base.Awake();
            _gdsCollection = new Dictionary<string, BaseGds>();
            this.RegistAllGds();
            NoObjSingleton<RestartStrategy>.Instance.RegRestartCallback(OnRestartGame);
            //注册文字显示方法
            LangUtil.GetValueFunc = this.GetValueFunc;
        }

        protected void OnRestartGame()
        {
            // Empties the registry, so GetGds returns null for every table afterwards.
            _gdsCollection.Clear();
            InstanceField = null;
        }

        private void Register(params BaseGds[] gdsInstances)
        {
            foreach (var item in gdsInstances)
            {
                this.Register(item);
            }
        }

        private void Register(BaseGds gds)
        {
            // Dictionary.Add throws on a second instance of the same class, which keeps one table
            // per type.
            _gdsCollection.Add(gds.GetType().FullName, gds);
        }

        private string GetValueFunc(string id)
        {
            string str;

            // Fails with a null reference if GdsLanguage is absent from the registry. Otherwise an
            // id with no Language record, for example before loading, is returned unchanged as the
            // display text.
            UFramework.Language gdsLanguage = this.GetGds<GdsLanguage>().GetItemById(id);

            if (gdsLanguage != null)
            {

                str = gdsLanguage.Value;

            }
            else
            {
                str = id;
            }

            return str;
        }
    }

}
