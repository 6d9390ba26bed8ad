/*
 * Contract for any object exposing a read-only 2D Unity position through Coord.
 */
using UnityEngine;

namespace Delaunay
{
    public interface ICoord
    {
        Vector2 Coord { get; }
    }
}
