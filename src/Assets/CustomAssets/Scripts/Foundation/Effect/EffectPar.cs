/*
 * Serializable data for skill effects. SkillInfo names a skill and lists its EffectInfo entries.
 * EffectInfo holds one effect's placement, timing, rotation and position ranges. EffectPar carries
 * the state of a skill while it runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect 
{
    [Serializable]
    public class SkillInfo
    {
        public string SkillId;
        public float IntervalDelay;
        public List<EffectInfo> effect = new List<EffectInfo>();
    }
    [Serializable]
    public class EffectInfo
    {//技能各种效果
        public EffectTarget posTarget;
        public string effect_name	;
        public bool triIsSpeed	;
        /// <summary>
        /// A list rather than a single value, so one effect can have several trigger times.
        /// </summary>
        public List<float> triggerTime;
        public float endTime	;
        public EffectRotate direction	;
        public bool follow	;
        public bool numWithTarget;
        public bool rotaRan	;
        /// <summary>
        /// Paired min and max values give the ranges used when rotaRan and posRan are on.
        /// </summary>
        public float rotaMin	;
        public float rotaMax	;
        public bool posRan	;
        public float posXMin	;
        public float posXMax	;
        public float posYMin	;
        public float posYMax	;
        public float parabolicHigh	;
        /// <summary>
        /// Defaults to Still when the field is not set.
        /// </summary>
        public EffectEnum EffectEnum = EffectEnum.Still;
    }

    [Serializable]
    public class EffectPar
    {//技能时段状态
        public int istep;
        public List<EffectInfo> effect;
        public bool isSkill;
        public Transform _sender;
        public List<Transform> _target;
        public int _itarget;
        public Vector3 v3LastEffect;
        /// <summary>
        /// Nullable, so it can hold no position at all, unlike v3LastEffect, which is always a
        /// vector.
        /// </summary>
        public Vector3? v3Sender;
    }
}
