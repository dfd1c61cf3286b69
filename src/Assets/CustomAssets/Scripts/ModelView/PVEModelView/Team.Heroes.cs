using System.Collections.Generic;
using Assets.CustomAssets.Scripts.ModelView.Hero;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public partial class Team
    {
        /// <summary>
        /// The heroes of this team; it falls when all of them are dead.
        /// </summary>
        [SerializeField] public List<HeroBaseModelView> HeroesBase = new List<HeroBaseModelView>();
    }
}
