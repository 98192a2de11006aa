using System;
using UnityEngine;
#if !NETFX_CORE
using LitJson.Solleren;
#endif
#if NETFX_CORE
using Windows.Data.Json;
#endif

namespace Solleren.TSS.RPC
{
    public partial class APIDummyServer : APIInterface, IResponseRaiser
    {
        public interface IDummyRequest<T>
        {
            Action<T> Success { get; set; }
            RpcoderErrorHandler Error { get; set; }
        }
    }
}
