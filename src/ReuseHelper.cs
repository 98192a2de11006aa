/*
 * Pools objects of a reference type on a stack. Create reuses a pooled object, or calls allocator
 * when the stack is empty, and then runs initializer. Destroy runs deleter and pushes the object
 * back for reuse. Resize allocates or discards pooled objects until Count equals the requested
 * size, and the constructor uses it to fill the pool in advance.
 */
using System;
using System.Linq;
using System.Collections.Generic;

internal class ReuseHelper<T> where T : class
{
    private Stack<T> resourcePool; 
    private Func<T> allocator;
    private Action<T> initializer;
    private Action<T> deleter;

    public ReuseHelper(Func<T> allocator, Action<T> initializer, Action<T> deleter) : this(allocator, initializer, deleter, 0)
    {
    }

    public ReuseHelper(Func<T> allocator, Action<T> initializer, Action<T> deleter, int size)
    {
        this.resourcePool = new Stack<T>(size);
        this.allocator = allocator;
        this.initializer = initializer;
        this.deleter = deleter;
        Resize(size);
    }

    public int Count
    {
        get { return resourcePool.Count; }
    }

    public T Create()
    {
        var ret = Allocate();
        if (initializer != null)
            initializer(ret);
        return ret;
    }


    private T Allocate()
    {
        if (resourcePool.Count < 1)
        {
            return allocator();
        }
        else
        {
            return resourcePool.Pop();
        }
    }

    /// <summary>
    /// Nothing checks for duplicates, so pushing the same object twice would let two Create calls
    /// return the same object.
    /// </summary>
    public void Destroy(T obj)
    {
        if (deleter != null)
            deleter(obj);
        resourcePool.Push(obj);
    }

    public void Resize(int size)
    {
        var currentSize = resourcePool.Count;
        // With 5 pooled objects, Resize(2) gives diff -3 and pops three, while Resize(8) gives 3
        // and allocates three. Objects dropped this way do not go through deleter.
        var diff = size - currentSize;
        if (diff <= 0)
        {
            PopResources(-diff);
        }
        else
        {
            PushResources(diff);
        }
    }

    private void PushResources(int count)
    {
        for (int i = 0; i < count; i++)
        {
            resourcePool.Push(allocator());
        }
    }

    private void PopResources(int count)
    {
        for (int i = 0; i < count; i++)
        {
            resourcePool.Pop();
        }
    }

    public void Clear()
    {
        resourcePool.Clear();
    }
}
