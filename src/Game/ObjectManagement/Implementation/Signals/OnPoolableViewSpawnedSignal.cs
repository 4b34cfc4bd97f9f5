namespace Game.ObjectManagement.Implementation.Signals
{
    /// <summary>
    /// Contains informatima about what pool object was spawned
    /// </summary>
    public class OnPoolableViewSpawnedSignal
    {
    }
}
