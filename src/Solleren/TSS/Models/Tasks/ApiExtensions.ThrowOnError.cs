/*
 * Error callback for the task wrappers, rethrowing an error's type, message and target scene as
 * RpcoderException.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		private static void ThrowOnError(string errorType, string message, string targetScene)
		{
			throw new RpcoderException(errorType, message, targetScene);
		}		
	}
}
