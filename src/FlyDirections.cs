/// <summary>
/// Four directions, with Left as the default zero value.
/// </summary>
public enum FlyDirections
{
    Left,
    Right,
    Top,
    Bottom
}
