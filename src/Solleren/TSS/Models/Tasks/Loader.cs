/*
 * Iterator-returning delegate that reports a T through success or an error through fail.
 */
using System;
using System.Collections;

namespace Solleren.TSS.Models.Tasks
{
    public delegate IEnumerator Loader<T>(Action<T> success, RPC.RpcoderErrorHandler fail);
}
