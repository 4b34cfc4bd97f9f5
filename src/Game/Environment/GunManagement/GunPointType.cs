/*
 * Three gun points with fixed numbers: Main 0, SideLeft 1, SideRight 2.
 */
namespace Game.Environment.GunManagement
{
    public enum GunPointType
    {
        Main = 0,
        SideLeft = 1,
        SideRight = 2
    }
}
