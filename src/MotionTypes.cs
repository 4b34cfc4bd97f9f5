/// <summary>
/// Two motion modes, with From as the default zero value.
/// </summary>
public enum MotionTypes
{
 From,
 To,
}
