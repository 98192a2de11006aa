/*
 * Adds a timeout handler to a task.
 */
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.Extensions
{
    public static class TaskExtensions
    {
        public static Task OnTimeout(this Task task, System.Action<Task> callback)
        {
            task.OnErrorAsOne(es =>
            {
                // The callback runs only when at least one reported error is an RpcoderException
                // with ErrorType "TIMEOUT". Other errors are ignored here.
                if (es.OfType<RpcoderException>().Any(e => e.ErrorType == "TIMEOUT"))
                {
                    callback.TryInvoke(task);
                }
            });
            // The same task is returned, so calls can be chained.
            return task;
        }
    }
}
