/*
 * The non-generic ScriptableObject base lets assets of different kinds be held together. The
 * generic subclass adds ToData, which each asset implements to build a reference-type object of T
 * from its serialized fields.
 */
using Solleren.TSS.MockData;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// モックデータの基底クラス
    /// </summary>
    public abstract class MockObject : ScriptableObject
    {
    }

    public abstract class MockObject<T> : MockObject where T : class
    {
        public abstract T ToData();
    }
}
