namespace SpinnakerNET
{
    /// <summary>
    /// Result for action command. This indicates 
    /// whether the action command was successful and 
    /// which device it successfully was sent to
    /// </summary>
    public class ActionCommandResult
    {
        /// <summary>
        /// DeviceAddress starts at zero. Only a nonzero value set after construction refers to a
        /// device.
        /// </summary>
        private uint deviceAddressValue;
        private ActionCommandStatus statusValue;
        /// <summary>
        /// Device address where the action command 
        /// is successful
        /// </summary>
        public uint DeviceAddress
        {
            get
            {
                return deviceAddressValue;
            }
            set
            {
                deviceAddressValue = value;

            }
        }
        /// <summary>
        /// Status of the action command
        /// </summary>
        public ActionCommandStatus Status
        {
            get
            {
                return statusValue;
            }
            set
            {
                statusValue = value;
            }
        }

        /// <summary>
        /// Initializes the device address to 
        /// zero. Status is already init
        /// </summary>
        public ActionCommandResult()
        {
            // Status is not set here, so it keeps the default value of ActionCommandStatus, which
            // is the member equal to zero.
            DeviceAddress = 0;
        }
    }
}
