namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A node that gives raw access to a block of device memory.
    /// </summary>
    public interface IRegister : IValue
    {
        /// <summary>The register's address in device memory.</summary>
        long Address { get; }

        /// <summary>The register's length in bytes.</summary>
        long Length { get; }

        /// <summary>
        /// Reads the register into the buffer; a null buffer is allocated with Length bytes.
        /// </summary>
        void Read(ref byte[] buffer);

        /// <summary>Writes the buffer to the start of the register.</summary>
        void Write(byte[] buffer);
    }
}
