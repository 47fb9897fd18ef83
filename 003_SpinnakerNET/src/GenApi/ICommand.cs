namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node that runs an action on the device.
    /// </summary>
    public interface ICommand : IValue
    {
        /// <summary>Runs the command; it must be writable.</summary>
        void Execute();

        /// <summary>True once the last execution has finished.</summary>
        /// <param name="verify">Check the node's access mode first.</param>
        bool IsDone(bool verify = true);
    }
}
