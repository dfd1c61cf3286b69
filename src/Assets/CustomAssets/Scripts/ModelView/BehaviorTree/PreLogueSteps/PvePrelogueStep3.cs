/*
 * Sends each enemy to the destination at the same index. OnStart sets "Start" to true and
 * "Destination" to DestinationList[i]'s position in each enemy's Behavior. OnUpdate then returns
 * Running until every such tree reports "In Position" as true. If either list is null or their
 * lengths differ, OnStart sends nothing and OnUpdate returns Failure.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Object = System.Object;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep3 : Action
    {
        public SharedGameObjectList EnemyList;
        public SharedGameObjectList DestinationList;

        public override void OnStart()
        {
            if(EnemyList == null || DestinationList == null)
                return;
            // Index i is used in both lists, so unequal lengths are rejected rather than partly
            // applied.
            if(EnemyList.Value.Count != DestinationList.Value.Count)
                return;

            for (int i = 0, count = EnemyList.Value.Count; i < count; i++)
            {
                var enemy = EnemyList.Value[i];
                var enemyBehavior = enemy.GetComponent<Behavior>();
                if (enemyBehavior != null)
                {
                    // Only enemies that have a Behavior read a destination; the destination entry
                    // must be a non-null GameObject.
                    var destination = DestinationList.Value[i].transform.position;
                    enemyBehavior.SetVariableValue("Start", true);
                    enemyBehavior.SetVariableValue("Destination", destination);
                }
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (EnemyList == null || DestinationList == null)
            {
                return TaskStatus.Failure;
            }
            if(EnemyList.Value.Count != DestinationList.Value.Count)
            {
                return TaskStatus.Failure;
            }

            bool result = true;
            for (int i = 0, count = EnemyList.Value.Count; i < count; i++)
            {
                var enemy = EnemyList.Value[i];
                var enemyBehavior = enemy.GetComponent<Behavior>();
                if (enemyBehavior != null)
                {
                    // Each enemy tree must define "In Position" as a SharedBool for this cast and
                    // the .Value read.
                    SharedBool boolVaile = (SharedBool)enemyBehavior.GetVariable("In Position");
                    // Each enemy overwrites result and the loop stops at the first false. Enemies
                    // without a Behavior are ignored, and empty lists succeed at once.
                    result = boolVaile.Value;
                    if(!result)
                        break;
                }
            }

            if (result)
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }
    }
}
