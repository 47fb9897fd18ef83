using System;

namespace SpinnakerNET.GenApi
{
    public partial class Register
    {
        /// <summary>The register's address in device memory.</summary>
        public long Address
        {
            get { return NativeNode.Address; }
        }

        /// <summary>The register's length in bytes.</summary>
        public long Length
        {
            get { return NativeNode.Length; }
        }

        /// <summary>
        /// Reads the register into the buffer; a null buffer is allocated with Length bytes, a
        /// shorter one gets the first bytes.
        /// </summary>
        public void Read(ref byte[] buffer)
        {
            byte[] data = (byte[])ReadValue();
            if (buffer == null)
                buffer = new byte[data.Length];
            Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));
        }

        /// <summary>Writes the buffer to the start of the register; it must fit.</summary>
        public void Write(byte[] buffer)
        {
            WriteValue(buffer);
        }
    }
}
