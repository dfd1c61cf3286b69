/*
 * Behavior tree action that finds the nearest living Player-tagged object. It stores that object's
 * position, the object itself, and the AimTarget of the HeroModelView in its children, and fails
 * when no living one exists.
 */
using Assets.CustomAssets.Scripts.ModelView.Hero;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
	[TaskCategory("Customization")]
	public class GetClosestEnemy : Action
	{
        [RequiredField]
		public SharedVector3 StorePostion;

        [RequiredField]
        public SharedGameObject StoreTarget; //目标

        [RequiredField]
        public SharedGameObject StoreAimTarget; //指定攻击目标

        public override TaskStatus OnUpdate()
		{
			base.OnUpdate();

            var checkClosestEnemy = FindClosestEnemy();
			if (checkClosestEnemy == null)
            {
                return TaskStatus.Failure;
            }

			StorePostion.Value = checkClosestEnemy.transform.position;
            StoreTarget.Value = checkClosestEnemy;
		    // The chosen object must have a HeroModelView in its children.
		    StoreAimTarget.Value =
		       checkClosestEnemy.GetComponentInChildren<HeroModelView>().AimTarget;
			
			return TaskStatus.Success;
		}

        //找最近的目标
        private GameObject FindClosestEnemy()
        {
            GameObject[] people = GameObject.FindGameObjectsWithTag("Player");
            GameObject closestPerson = null;
            float distance = Mathf.Infinity;
            Vector3 currentPos = transform.position;
            foreach (GameObject person in people)
            {
                Vector3 diff = person.transform.position - currentPos;
                // Squared distances keep the same order as true distances without a square root.
                float currentDistance = diff.sqrMagnitude;
                // Every Player-tagged object needs a Health component in its children, because
                // IsAlive is called on whatever GetComponentInChildren returns.
                if (currentDistance < distance && person.GetComponentInChildren<Opsive.ThirdPersonController.Health>().IsAlive())
                {
                    closestPerson = person;
                    distance = currentDistance;
                }
            }
            return closestPerson;
        }
    }
}
