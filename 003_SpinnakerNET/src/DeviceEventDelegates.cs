/*
 * Three internal unsafe delegate types for native callbacks: arrival and removal take a
 * CameraPtr*, the event one a gcstring*.
 */
using Spinnaker;

namespace SpinnakerNET
{
    internal unsafe delegate void OnDeviceArrivalDelegate(CameraPtr* camera);

    internal unsafe delegate void OnDeviceEventDelegate(Spinnaker.GenICam.gcstring* eventName);

    internal unsafe delegate void OnDeviceRemovalDelegate(CameraPtr* camera);
}
