/*
 * Holds a SkillInfo with its sender and target transforms; it has no behavior.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    public class SkillRun
    {
        public SkillInfo skillInfo;
        public Transform _sender;
        public List<Transform> _target;
    }
}
