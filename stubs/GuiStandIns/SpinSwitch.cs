// Stand-in for another product's USB driver switch (its library and its WinForms control), which
// the camera selection tree uses to show and switch the driver of USB3 cameras. That product is not
// here: the stand-in finds no devices with another driver, reports the simulated driver of the
// device set last, and says in its one label that switching is not available.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SpinSwitchLibrary
{
    /// <summary>The kind of devices the switch handles.</summary>
    public enum InterfaceType
    {
        USB
    }

    /// <summary>A driver installed for a device.</summary>
    public class DriverElement
    {
        public string Name;
        public string Provider;
        public string Version;
        public DateTime Date;
    }

    /// <summary>The device itself.</summary>
    public class HardwareElement
    {
        public string Name;
    }

    /// <summary>A device and its driver.</summary>
    public class DeviceElement
    {
        public HardwareElement device = new HardwareElement();
        public DriverElement driver = new DriverElement();
    }
}

namespace SpinSwitchUI
{
    using SpinSwitchLibrary;

    /// <summary>
    /// The driver switch panel.
    /// </summary>
    public class DeviceDriverControl : UserControl
    {
        private readonly Label _label = new Label { Dock = DockStyle.Fill };
        private DeviceElement _device = new DeviceElement();

        public DeviceDriverControl(InterfaceType interfaceType)
        {
            Controls.Add(_label);
        }

        /// <summary>The window that hosts the panel.</summary>
        public System.Windows.Window ParentWindow { set; private get; }

        /// <summary>True once PopulateControls has run.</summary>
        public bool UIReady { get; private set; }

        public void PopulateControls()
        {
            _label.Text = "Switching the USB driver is not available on this system.";
            UIReady = true;
        }

        public void SetDeviceElement(DeviceElement device)
        {
            _device = device;
        }

        /// <summary>Selects the device of that instance ID, which has the camera vendor's own driver.</summary>
        public void SetDeviceElement(string deviceInstanceId)
        {
            _device = new DeviceElement
            {
                device = new HardwareElement { Name = deviceInstanceId },
                driver = new DriverElement { Name = "USB3 Vision driver", Provider = "Simulated Cameras", Version = "1.0.0.0", Date = new DateTime(2026, 1, 1) },
            };
        }

        public DeviceElement GetDeviceElement()
        {
            return _device;
        }

        /// <summary>The ID of the USB controller a device hangs off, or "" when it is not known.</summary>
        public string FindParentAdapterID(string deviceId)
        {
            return "";
        }

        /// <summary>USB3 cameras that run another vendor's driver, by device ID: none here.</summary>
        public Dictionary<string, DeviceElement> FindU3VCamerasWith3rdPartyDriver()
        {
            return new Dictionary<string, DeviceElement>();
        }
    }
}
