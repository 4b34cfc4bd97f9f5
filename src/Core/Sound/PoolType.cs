/*
 * Two pool orders, with Ordered as the default zero value.
 */
namespace Core.Sound
{
    public enum PoolType
    {
        Ordered,
        Random
    }
}
