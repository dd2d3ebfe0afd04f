namespace ElleLia.Core.Architecture.Logic
{
    public interface ILogicManager<T>
    {
    }

    public abstract class LogicManager<T> : ILogicManager<T>
    {
        protected LogicManager(T p_container)
        {
            Container = p_container;
        }

        protected T Container { get; }
    }
}
