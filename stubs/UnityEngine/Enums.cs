// Stand-in for UnityEngine's KeyCode and RuntimePlatform enums (Unity engine, not available here).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        RightArrow = 275,
        LeftArrow = 276
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }
}
