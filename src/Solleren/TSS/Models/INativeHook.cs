/*
 * Takes a hook method name and value; exposes a two-string MessageReceived event.
 */
using System;

namespace Solleren.TSS.Models
{
    public interface INativeHook
    {
        event Action<string, string> MessageReceived;
        void OnReceived(string _hookMethodName, string _value);
    }
}
