namespace Game.ObjectManagement.Implementation.Signals
{
    /// <summary>
    /// Contains informatima about what pool object was disposed
    /// </summary>
    public class OnPoolableViewDisposedSignal
    {
    }
}
