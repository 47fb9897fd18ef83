/*
 * Describes a camera feature control that an owner connects to a named node in a node map. Through
 * paired setters and getters, the owner then reads and writes its range, label, tooltip, size,
 * margin, decimal places and refresh interval. Refresh, Disconnect and the feature availability
 * check work on that connection. The Visibility alias fixes the name to the WPF type, because the
 * GenApi namespace is imported as well.
 */
using System.Windows;
using SpinnakerNET.GenApi;
using Visibility = System.Windows.Visibility;

namespace SpinnakerNET.GUI.WPFControls
{
    public interface ICameraControl
    {
        void SetMin(double min);
        void SetMax(double max);
        void SetNameLabelBoldness(bool status);
        void SetControlNameLabel(string nameLabel);
        void SetNameLabelVisibility(Visibility visibility);
        void SetToolTip(string tooltip);
        void SetVisibility(Visibility visibility);
        void SetMinimumControlSize(Size newSize);
        void SetMaximumControlSize(Size newSize);
        void SetControlSize(Size newSize);
        void SetControlWidth(double width);
        void SetControlHeight(double height);
        void SetControlID(string id);
        /// <summary>
        /// The parameter name gives the refresh time in seconds.
        /// </summary>
        void SetRefreshTime(int seconds);
        void SetMargin(Thickness margin);
        double GetMin();
        double GetMax();
        bool GetNameLabelBoldness();
        string GetControlNameLabel();
        Visibility GetNameLabelVisibility();
        string GetToolTip();
        Visibility GetVisibility();
        Size GetMinimumControlSize();
        Size GetMaximumControlSize();
        Size GetControlSize();
        double GetControlWidth();
        double GetControlHeight();
        string GetControlID();
        Thickness GetMargin();
        int GetRefreshTime();

        void Refresh();
        void Connect(INodeMap nodemap, string nodeName, string nameLabel);
        void Disconnect();
        bool GetFeatureAvailability();
        string GetNodeToControl();
        void SetDecimalPlaces(int decimalPlaces);
        int GetDecimalPlaces();
    }
}
