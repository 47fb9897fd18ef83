using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using SpinnakerNET.GenApi;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// One row of the property grid's tree: a category, or a feature with the control that edits it.
    /// </summary>
    internal class PropertyGridFeature : INotifyPropertyChanged
    {
        private bool _isExpanded;
        private bool _isShown = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The rows under this one.</summary>
        public ObservableCollection<PropertyGridFeature> ChildFeatures { get; } = new ObservableCollection<PropertyGridFeature>();

        /// <summary>Display names of an enumeration's entries.</summary>
        public List<string> EnumEntries { get; } = new List<string>();

        public string FeatureDisplayName { get; set; }

        public string FeatureName { get; set; }

        public string ToolTipString { get; set; }

        /// <summary>True for a selector row, whose children are the features it selects.</summary>
        public bool IsSelectorNode { get; set; }

        /// <summary>The control that edits the feature; null for a category.</summary>
        public UserControl MELREMEXNodeControl { get; set; }

        public FeatureModel Model { get; set; }

        public IValue Node { get; set; }

        public Type NodeType { get; set; }

        public Visibility NodeVisibility { get; set; }

        /// <summary>True while the row shows its children.</summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; OnPropertyChanged(nameof(IsExpanded)); }
        }

        /// <summary>False while a search hides the row.</summary>
        public bool IsShown
        {
            get { return _isShown; }
            set { _isShown = value; OnPropertyChanged(nameof(IsShown)); }
        }

        /// <summary>Every row under this one, depth first.</summary>
        public IEnumerable<PropertyGridFeature> GetAllChildren()
        {
            return ChildFeatures.SelectMany(child => new[] { child }.Concat(child.GetAllChildren())).ToList();
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
