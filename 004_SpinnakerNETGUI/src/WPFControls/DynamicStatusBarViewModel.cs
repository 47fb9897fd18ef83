/*
 * Holds the state of one status bar entry and raises change notifications so that a bound view
 * refreshes. An entry shows either a fixed name and value pair or a name and content read from an
 * attached LabelControl. While a control is attached, its OnControlUpdated event re-raises Text,
 * and Disconnect detaches that handler and disconnects the control. Text is computed, not stored,
 * so the Name and Value setters also notify Text, and IsVisible drives TextVisibility.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SpinnakerNET.GUI.WPFControls
{
    internal class DynamicStatusBarViewModel : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check makes this a no-op when nothing is subscribed.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private DynamicStatusBarItemTypes _type = DynamicStatusBarItemTypes.undefined;
        private UINameSpace _namespace;

        private Visibility _visibility;
        /// <summary>
        /// The IsVisible setter keeps this in step with _visibility.
        /// </summary>
        private bool _isVisible;

        private string _name = "";
        private string _value = "";

        //tooltip for cameras wihch are not connected
        private string _tooltip;
        /// <summary>
        /// When this is non-null, Text ignores _name and _value and reads from this control
        /// instead.
        /// </summary>
        private LabelControl _labelControl = null;

        public UINameSpace UINamespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>
        /// Both parts are empty, so Text reads ": " until Name or Value is set.
        /// </summary>
        public DynamicStatusBarViewModel()
        {
            this._type = DynamicStatusBarItemTypes.undefined;
            this._name = "";
        }

        /// <summary>
        /// The value part stays empty, so a name of "A" gives Text "A: ".
        /// </summary>
        public DynamicStatusBarViewModel(DynamicStatusBarItemTypes type, string text)
        {
            this._type = type;
            this._name = text;
        }

        public DynamicStatusBarViewModel(DynamicStatusBarItemTypes type, LabelControl lblControl)
        {
            this._type = type;
            // This assigns through GeniCamLabelControl, so the OnControlUpdated handler is
            // attached here and Text refreshes from this control.
            this.GeniCamLabelControl = lblControl;
        }

        public string ToolTip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                NotifyPropertyChanged("ToolTip");
            }
        }

        public LabelControl GeniCamLabelControl
        {
            get { return _labelControl; }
            // This only subscribes the handler; the handler is removed only in Disconnect.
            // Assigning a control does not itself raise Text.
            set
            {
                _labelControl = value;
                if (value != null)
                {
                    _labelControl.OnControlUpdated += labelControl_OnControlUpdated;
                }
            }
        }


        public string Value
        {
            get { return _value; }
            set
            {
                // Text is notified as well because it is built from _value.
                _value = value;
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("Text");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
                NotifyPropertyChanged("Text");
            }
        }

        /// <summary>
        /// For example, Name "Gain" and Value "5" give "Gain: 5".
        /// </summary>
        public string Text
        {
            get
            {
                if (_labelControl == null)
                {
                    return _name + ": " + _value;
                }
                else
                    return _labelControl.GetControlNameLabel() + ": " + _labelControl.ContentLabel;
            }
        }

        public DynamicStatusBarItemTypes ItemType
        {
            get { return _type; }
            set
            {
                _type = value;
                NotifyPropertyChanged("ItemType");
            }

        }

        public Visibility TextVisibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                NotifyPropertyChanged("TextVisibility");
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                // False maps to Collapsed, which removes the entry from layout rather than just
                // hiding it; TextVisibility raises its own notification before IsVisible does.
                if (_isVisible)
                {
                    TextVisibility = Visibility.Visible;
                }
                else
                {
                    TextVisibility = Visibility.Collapsed;
                }
                NotifyPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// The handler is removed before the control disconnects, so later updates no longer raise
        /// Text. With no control attached, this does nothing.
        /// </summary>
        internal void Disconnect()
        {
            if (_labelControl != null)
            {
                _labelControl.OnControlUpdated -= labelControl_OnControlUpdated;
                _labelControl.Disconnect();
            }
        }


        /// <summary>
        /// This re-raises Text so that bindings re-read the name and content from the label
        /// control.
        /// </summary>
        private void labelControl_OnControlUpdated(SpinnakerNET.GenApi.INode node)
        {
            this.NotifyPropertyChanged("Text");
        }
    }
}
