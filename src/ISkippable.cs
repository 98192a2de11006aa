/*
 * Something that can be skipped and also exposed as an IDisposable.
 */
using System;
using UnityEngine;

public interface ISkippable
{
    void Skip();

    IDisposable ToDisposable();
}
