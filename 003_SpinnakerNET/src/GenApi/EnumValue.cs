namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// The value of an enumeration node: an entry's symbolic and its integer value.
    /// </summary>
    public class EnumValue
    {
        /// <summary>A value that names the entry by its symbolic.</summary>
        public EnumValue(string value)
        {
            String = value;
        }

        /// <summary>A value that names the entry by its integer value.</summary>
        public EnumValue(long value)
        {
            Int = value;
        }

        internal EnumValue(string symbolic, long value)
        {
            String = symbolic;
            Int = value;
        }

        /// <summary>The entry's symbolic.</summary>
        public string String { get; set; }

        /// <summary>The entry's integer value.</summary>
        public long Int { get; set; }

        public static implicit operator EnumValue(long value)
        {
            return new EnumValue(value);
        }

        public static implicit operator long(EnumValue value)
        {
            return value.Int;
        }

        public static explicit operator string(EnumValue value)
        {
            return value.String;
        }

        /// <summary>The entry's symbolic.</summary>
        public override string ToString()
        {
            return String;
        }
    }
}
