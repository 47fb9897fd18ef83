/*
 * Interface list over IList<IManagedInterface>, adding a UInt32 GetSize and a GetByIndex lookup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SpinnakerNET
{
    [DefaultMember("Item")]
    public interface IManagedInterfaceList : IList<IManagedInterface>
    {
        UInt32 GetSize();

        IManagedInterface GetByIndex(UInt32 index);
    }
}
