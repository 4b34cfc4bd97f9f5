// Stand-in for UnityEngine.Assertions (Unity engine, not available here): the game imports the namespace
// but calls no assertion.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
