/*
 * Serializable mock entry pairing an item name with a count.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

namespace Solleren.TSS.MockData
{
    [Serializable]
    public struct TakingOverWorldItemMockObject
    {
        public string name;

        public int count;
    }
}
