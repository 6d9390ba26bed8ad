/*
 * Three winding values; NONE is 0, the default for an unset field.
 */
namespace Delaunay.Geo
{
    public enum Winding
    {
        NONE = 0,
        CLOCKWISE = 1,
        COUNTERCLOCKWISE = 2,
    }
}
