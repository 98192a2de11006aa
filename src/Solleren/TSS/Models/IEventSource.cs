/*
 * Event source with Subscribe taking an Action<TArg> and a parameterless Clear.
 */
using System;

namespace Solleren.TSS.Models
{
    public interface IEventSource<TArg>
    {
        void Subscribe(Action<TArg> callback);
        void Clear();
    }
}
