/*
 * Contract with a single Reset method for pooled objects.
 */
namespace Game.ObjectManagement.Implementation.ObjectPooling
{
    public interface IPoolObject
    {
        void Reset();
    }
}
