/*
 * Exposes the inherited List's Count and indexer through the UInt32 size and index methods that
 * IManagedInterfaceList expects.
 */
using System;
using System.Collections.Generic;

namespace SpinnakerNET
{
    /// <summary>
    /// A list of interfaces.
    /// </summary>
    public class ManagedInterfaceList : List<IManagedInterface>, IManagedInterfaceList
    {
        public UInt32 GetSize()
        {
            return (UInt32)Count;
        }

        public IManagedInterface GetByIndex(UInt32 index)
        {
            // An index at or past Count makes the List indexer throw ArgumentOutOfRangeException.
            return this[(int)index];
        }
    }
}
