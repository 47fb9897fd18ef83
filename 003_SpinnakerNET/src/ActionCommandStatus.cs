namespace SpinnakerNET
{
    /// <summary>
    /// A device's answer to an action command.
    /// </summary>
    public enum ActionCommandStatus
    {
        ACTION_COMMAND_STATUS_OK = 0,
        ACTION_COMMAND_STATUS_NO_REF_TIME,
        ACTION_COMMAND_STATUS_OVERFLOW,
        ACTION_COMMAND_STATUS_ACTION_LATE,
        ACTION_COMMAND_STATUS_ERROR
    }
}
