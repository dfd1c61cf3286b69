/*
 * Value types a track event parameter can take; None is 0, the default.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree {
    public enum TrackEventParamType {
        None = 0,
        String,
        Float,
        Int,
    }
}
