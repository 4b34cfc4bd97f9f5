/// <summary>
/// Three controlled properties, with Position as the default zero value.
/// </summary>
public enum ControlTypes
{
 Position,
 Scale,
 Rotation,
}
