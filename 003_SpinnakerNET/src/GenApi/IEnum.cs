namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node whose value is one of a list of named entries.
    /// </summary>
    public interface IEnum : IValue
    {
        /// <summary>
        /// The current entry; a write selects the entry by its symbolic when one is given, else by
        /// its integer value.
        /// </summary>
        EnumValue Value { get; set; }

        /// <summary>All entries, in order.</summary>
        EnumEntry[] Entries { get; }

        /// <summary>The symbolics of the available entries, in order.</summary>
        string[] Symbolics { get; }

        /// <summary>The entry of that symbolic, or null.</summary>
        IEnumEntry GetEntryByName(string name);
    }
}
