/*
 * Keeps the cameras in a plain List and adds lookups and removals by 32-bit index or by device
 * serial number. Index access throws as List does when the index is out of range. Removal by
 * serial goes through GetBySerial and throws a SpinnakerException when no camera matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpinnakerNET
{
    /// <summary>
    /// A list of cameras.
    /// </summary>
    public class ManagedCameraList : List<IManagedCamera>, IManagedCameraList
    {
        public ManagedCameraList()
        {
        }

        public IManagedCamera GetByIndex(UInt32 index)
        {
            return this[(int)index];
        }

        /// <summary>The camera of that serial number, or null.</summary>
        public IManagedCamera GetBySerial(String serialNumber)
        {
            // Compares each camera's serial in list order with ordinal string equality, so with
            // duplicate serials the first camera wins.
            return this.FirstOrDefault(camera => camera.GetDeviceSerialNumber() == serialNumber);
        }

        public void RemoveByIndex(UInt32 index)
        {
            RemoveAt((int)index);
        }

        public void RemoveBySerial(String serialNumber)
        {
            IManagedCamera camera = GetBySerial(serialNumber);
            if (camera == null)
            {
                throw new SpinnakerException("Error removing camera by serial number; camera not found");
            }
            Remove(camera);
        }

        public void Append(IManagedCameraList otherList)
        {
            AddRange(otherList);
        }
    }
}
