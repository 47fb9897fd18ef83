namespace SpinnakerNET
{
    /// <summary>
    /// Auto generated Enumerations for Sequencer Feature Selector Feature Node
    /// </summary>
    public enum SequencerFeatureSelectorEnums
    {
        /// Sequencer Feature Selector is ExposureTime
        ExposureTime,

        /// Sequencer Feature Selector is Gain
        Gain,

        /// Sequencer Feature Selector is OffsetX
        OffsetX,

        /// Sequencer Feature Selector is OffsetY
        OffsetY,

        /// Sequencer Feature Selector is Width
        Width,

        /// Sequencer Feature Selector is Height
        Height,

        /// Number of Sequencer Feature Selector in the enumeration
        NUM_SEQUENCERFEATURESELECTOR
    }
}
