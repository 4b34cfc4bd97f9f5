/*
 * The four edge values of a rectangular area.
 */
namespace Game.Track.Api
{
    public struct Boundary
    {
        public float left;
        public float right;
        public float top;
        public float bottom;
    }
}
