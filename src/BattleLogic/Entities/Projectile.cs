/*
 * Straight-line ranged shot. Fire records the shooter and target positions and builds the
 * AttackData, and each Update moves the shot forward. Once it passes or nears that fixed point,
 * Update sets IsHit and resolves damage through the shooter's CalculateAttackDamage, so the shot
 * does not follow a target that moves.
 */
using BattleLogic.Model;
using BattleLogic.MathUtil;

namespace BattleLogic.Entities
{
    public class Projectile : Entity
    {
        private AttackData _data;
        private Vector3 _targetPos;
        private float _speed;
        
        public bool IsHit { get; private set; }

        public void Update(float dt)
        {
            Position += Forward * _speed * dt;
            Vector3 delta = _targetPos - Position;
            float dist = delta.sqrMagnitude;
            // A negative dot product means the shot has overshot the point; 2.25 is a squared
            // distance, so being within 1.5 units also counts as a hit.
            if(Vector3.Dot(delta, Forward) < 0f || dist < 2.25f)
            {
                IsHit = true;
                _data.Source.CalculateAttackDamage(_data);
            }
        }

        public void Fire(ArmyEntity from, ArmyEntity target, float speed)
        {
            Position = from.Position;
            _targetPos = target.Position;
            Forward = (_targetPos - Position).normalized;
            _speed = speed;
            _data = new AttackData(from, target);
            IsHit = false;
        }
    }
}
