/*
 * Adds to ManagedCamera a private parameterless method that only forwards to MyMethodCore.
 */
namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        private void MyMethod()
        {
            MyMethodCore();
        }
    }
}
