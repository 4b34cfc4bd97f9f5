/// <summary>
/// Append is 0, which is why an unset field reads as Append.
/// </summary>
public enum FlowTypes
{
 Append, // by default
 Join,
}
