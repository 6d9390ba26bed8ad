/*
 * LEFT or RIGHT marker; LEFT is 0, the default for unset fields.
 */
namespace Delaunay.LR
{
    public enum Side
    {
        LEFT = 0,
        RIGHT = 1,
    }
}
