/*
 * Holds an Inspector-assigned list of ScriptableObject assets and hands out the first one of a
 * requested type. Load fetches the selector asset itself through Resources.Load.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// モック選択クラス
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/MockSelector")]
    public class MockSelector : ScriptableObject
    {
        [SerializeField]
        private List<ScriptableObject> mockDataList;

        /// <summary>
        /// モックを返します。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T FindMock<T>()
            where T : ScriptableObject
        {

            // Returns the first entry assignable to T in list order, so a subclass listed earlier
            // can shadow a later exact match. Null entries fail the is check and are skipped.
            foreach (var mock in mockDataList) {
                if (mock is T) {
                    return (T)mock;
                }
            }

            // When no entry matches, the method logs an error and returns null instead of
            // throwing.
            Debug.LogError("モックが見つかりません。");
            return (T)(ScriptableObject)null;
        }

        public static MockSelector Load( string path ) {
            // The path is resolved by Resources.Load relative to a Resources folder. A missing
            // asset logs an error and null is still returned to the caller.
            var selector = Resources.Load<MockSelector>( path );

            if( selector == null ) {
                Debug.LogError("MockSelectorが見つかりません。");
            }

            return selector;
        }
    }
}
