/*
 * Plain data bag passed as the SetData param of ItemSpeedUpModelView, describing one queue to be
 * sped up and its times.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class ItemSpeedOpen
    {
        public int TotalTime;
        public int CurrentTime;
        public long QueueId;
        public SpeedType Speedtype;
        public QueueType Queuetype;
    }
}
