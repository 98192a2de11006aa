using System;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// Animation object owned by its caller, which must Dispose it; check IsAlive before use after
    /// release.
    /// </summary>
    public interface IAnimationObject : IDisposable
    {
        /// <summary>
        /// If true, it is assumed that no Dispose has been done.
        /// </summary>
        bool IsAlive { get; }
        /// <summary>
        /// Sets the xy value of the object's animation.
        /// </summary>
        void SetPosition(float x, float y);
        /// <summary>
        /// Set the display direction of the object.
        /// </summary>
        void SetDirection(bool isRight, bool isUp);
    }
}
