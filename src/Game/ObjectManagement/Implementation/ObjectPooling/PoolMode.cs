/*
 * Choice between two pooling modes, Automatic and Strict.
 */
namespace Game.ObjectManagement.Implementation.ObjectPooling
{
    public enum PoolMode
    {
        Automatic,
        Strict
    }
}
