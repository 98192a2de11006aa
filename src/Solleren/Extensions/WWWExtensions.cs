/*
 * Helpers that build a WWWForm fluently and send it from a coroutine.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.WebApi.Models;
using Solleren.TSS.Models;

namespace Solleren.Extensions
{
    public static class WWWExtensions
    {
        public static WWWForm AddParam(this WWWForm form, string key, string value)
        {
            form.AddField(key, value);
            // Returns the form so AddParam calls can be chained.
            return form;
        }

        public static System.Collections.IEnumerator Request(this WWWForm form, string url, System.Action<WWW> onComplete)
        {
            var www = new WWW(url, form);
            // As a coroutine step this waits until the WWW request finishes. The callback then
            // receives the WWW without any check of its error state.
            yield return www;

            onComplete.TryInvoke(www);
        }
    }
}
