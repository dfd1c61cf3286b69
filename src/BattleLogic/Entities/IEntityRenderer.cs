namespace BattleLogic.Entities
{
    /// <summary>
    /// The view side of an entity (ArmyNode for an army): it binds to the entity's events and
    /// the entity keeps it in ImplRenderer.
    /// </summary>
    public interface IEntityRenderer<T> where T : Entity
    {
        void Bind(T entity);
    }
}
