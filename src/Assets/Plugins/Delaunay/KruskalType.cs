/*
 * A two-way choice; MINIMUM is 0, so it is the default value.
 */
namespace Delaunay
{
    public enum KruskalType
    {
        MINIMUM = 0,
        MAXIMUM = 1,
    }
}
