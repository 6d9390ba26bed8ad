/*
 * Dispose contract separate from System.IDisposable; implementing only this doesn't enable using
 * statements.
 */
namespace Delaunay.Utils
{
    public interface IDisposable
    {
        void Dispose();
    }
}
