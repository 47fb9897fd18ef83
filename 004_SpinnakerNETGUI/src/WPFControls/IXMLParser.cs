/*
 * Describes the parser that builds dialogs and controls from a GUI XML description and then hands
 * them out by name, index or GenICam SFNC name. It also holds polling settings and raises an event
 * when GUI creation completes. Because it is an IDisposable, an instance should be disposed when
 * it is no longer needed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SpinnakerNET.GenApi;


namespace SpinnakerNET.GUI.WPFControls
{
    internal interface IXMLParser : IDisposable
    {
        event XMLParser.GUICreationCompleted GUICompletedEventCallback;
        bool GetPollingEnabled();
        int GetPollingFrequency();
        void SetPollingFrequency(int frequency);
        void EnablePolling();
        void DisablePolling();
        void CreateControls();
        void CreateDialogHelpers();
        Window GetDialogByName(string ControlID);
        Window GetDialogByIndex(int index);
        int GetNumOfDialogs();
        List<string> GetDialogNameList();
        List<string> GetDialogRequiredNodes(string dialogName);
        int GetNumOfControls();
        UserControl GetControlByIndex(int index);
        List<UserControl> GetControlByGenICamSFNCName(string SFNCName);
        List<string> GetControlNameList();
        BaseClass GetControlByName(string name);
        BaseClass CreateControlBasedOnControlType(string value, ControlType controlType);
        BaseClass CreateDummyControl(string controlID, bool isEssential = false);
    }
}
