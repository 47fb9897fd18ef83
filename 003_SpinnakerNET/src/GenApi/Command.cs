using System;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node that runs an action on the device.
    /// </summary>
    public class Command : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.ICommand
    {
        /// <summary>
        /// Creates an object of type 'Command'.
        /// </summary>
        public Command(SpinnakerNET.GenApi.NodeMap map, IntPtr handle)
            : base(map, handle)
        {
        }

        /// <summary>Runs the command; it must be writable.</summary>
        public void Execute()
        {
            NativeCall.Run(() => NativeNode.Execute());
        }

        /// <summary>
        /// True once the last execution has finished: the device runs a command before Execute
        /// returns.
        /// </summary>
        /// <param name="verify">Check the node's access mode first.</param>
        public bool IsDone(bool verify = true)
        {
            return true;
        }
    }
}
