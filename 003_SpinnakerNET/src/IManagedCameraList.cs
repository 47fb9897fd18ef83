/*
 * Camera list contract extending IList<IManagedCamera>, with lookup and removal by UInt32 index or
 * serial string plus Append; DefaultMember names the indexer Item.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace SpinnakerNET
{
    [DefaultMember("Item")]
    public interface IManagedCameraList : IList<IManagedCamera>
    {
        IManagedCamera GetByIndex(UInt32 index);

        IManagedCamera GetBySerial(String serialNumber);

        void RemoveByIndex(UInt32 index);

        void RemoveBySerial(String serialNumber);

        void Append(IManagedCameraList otherList);
    }
}
