/*
 * Tags a point as VERTEX (0, the default) or SITE (1).
 */
namespace Delaunay
{
    public enum VertexOrSite
    {
        VERTEX = 0,
        SITE = 1,
    }
}
