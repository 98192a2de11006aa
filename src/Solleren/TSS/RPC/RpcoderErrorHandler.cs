/*
 * Callback signature taking error type, message and target scene strings.
 */
namespace Solleren.TSS.RPC
{
    public delegate void RpcoderErrorHandler(string errorType, string message, string targetScene);
}
