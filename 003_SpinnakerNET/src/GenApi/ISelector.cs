using System.Collections.Generic;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node whose value selects which instance other features address.
    /// </summary>
    public interface ISelector
    {
        /// <summary>The features this node selects.</summary>
        IEnumerable<IValue> SelectedFeatures { get; }
    }
}
