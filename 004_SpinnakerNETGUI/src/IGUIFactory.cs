using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using SpinnakerNET.GUI.WPFControls;

namespace SpinnakerNET.GUI
{
    /// <summary>
    /// Factory is the entry point of the GUI library providing instances on request.
    /// </summary>
    public interface IGUIFactory
    {
        /// <summary>
        /// Connects the GUI library
        /// </summary>
        /// <param name="camera">the camera to connect</param>
        /// <returns>true for success, false for fail</returns>
        bool ConnectGUILibrary(IManagedCamera camera, string guiXmlString = "");

        /// <summary>
        /// Disconnects the GUI library.
        /// It makes all GUI window/control pointers invalid.
        /// </summary>
        void DisconnectGUILibrary();

        /// <summary>
        /// Is library connected?
        /// </summary>
        /// <returns>True if connected, false if not</returns>
        bool IsConnected();

        /// <summary>
        /// These window accessors return concrete window types, so their own members can be used
        /// without a cast. The dialog lookups below return only the plain Window base.
        /// </summary>
        PropertyGridWindow GetPropertyGridWindow();

        CameraSelectionWindow GetCameraSelectionWindow();

        ImageDrawingWindow GetImageDrawingWindow();

        /// <summary>
        /// The control accessors return only the UserControl base. Members specific to camera
        /// selection, the property grid or drawing therefore need a cast to the concrete type.
        /// </summary>
        UserControl GetCameraSelectionControl();

        UserControl GetPropertyGridControl();

        UserControl GetImageDrawingControl();

        /// <summary>
        /// Gets the number of dialogs located in the XML file
        /// </summary>
        /// <returns></returns>
        int GetNumOfDialogs();

        /// <summary>
        /// Gets a list of the names of the dialogs located in the XML file
        /// </summary>
        /// <returns></returns>
        List<string> GetDialogNameList();

        /// <summary>
        /// Gets a dialog using the ID
        /// </summary>
        /// <param name="dialogName">the ID of the dialog</param>
        /// <returns>returns the dialog</returns>
        Window GetDialogByName(string dialogName);

        /// <summary>
        /// Gets a dialog using the index from the object pool
        /// </summary>
        /// <param name="index">the index from the object pool</param>
        /// <returns></returns>
        Window GetDialogByIndex(int index);

        /// <summary>
        /// Gets the number of controls located in the XML file
        /// </summary>
        /// <returns></returns>
        int GetNumOfControls();

        /// <summary>
        /// Gets a list of control names
        /// </summary>
        /// <returns></returns>
        List<string> GetControlNameList();

        /// <summary>
        /// Gets a control using the controlID
        /// </summary>
        /// <param name="controlID">the controlID of the control</param>
        /// <returns>returns the control</returns>
        UserControl GetControlByName(string controlID);

        /// <summary>
        /// Gets a control by index from the object pool
        /// </summary>
        /// <param name="index">the index from the object pool</param>
        /// <returns></returns>
        UserControl GetControlByIndex(int index);

        /// <summary>
        /// Gets a control by SFNC name
        /// </summary>
        /// <param name="SFNCName">the sfnc name of the control</param>
        /// <returns>the control</returns>
        List<UserControl> GetControlBySFNCName(string SFNCName);
    }
}
