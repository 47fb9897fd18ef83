namespace SpinnakerNET
{
    /// <summary>
    /// Payload type information.
    /// </summary>
    public enum PayloadTypeInfoIDs
    {
        /// <summary>
        ///  Payload type is unknown.
        /// </summary>
        PAYLOAD_TYPE_UNKNOWN = 0x0000,

        /// <summary>
        ///  Payload is an image.  Image information can be retrieved from an image payload.
        /// </summary>
        PAYLOAD_TYPE_IMAGE = 0x0001,

        /// <summary>
        /// Payload is raw data. Raw data is unformatted bit data that does not represent an image.
        /// </summary>
        PAYLOAD_TYPE_RAW_DATA = 0x0002,

        /// <summary>
        ///Payload type is a file    
        /// </summary>
        PAYLOAD_TYPE_FILE = 0x0003,

        /// <summary>
        /// Payload type is chunk data.
        /// Chunk is an area of memory that contains additional information about an image.
        /// For example, gain, exposure, black level, etc are chunks of information.
        /// These types of information is normally embedded within the image data stream.
        /// This data can be retrieved from the GenICam xml file, NODEMAP of the remote device.
        /// </summary>
        PAYLOAD_TYPE_CHUNK_DATA = 0x0004,

        /// <summary>
        /// Payload type is a jpeg image.
        /// </summary>
        PAYLOAD_TYPE_JPEG = 0x0005,

        /// <summary>
        /// Payload type is a jpeg2k image.
        /// </summary>
        PAYLOAD_TYPE_JPEG2000 = 0x0006,

        /// <summary>
        /// Payload type is a h264 image.
        /// </summary>
        PAYLOAD_TYPE_H264 = 0x0007,

        /// <summary>
        /// Payload type is chunk data with no image data attached.
        /// See PAYLOAD_TYPE_CHUNK_DATA for details.
        /// </summary>
        PAYLOAD_TYPE_CHUNK_ONLY = 0x0008,

        /// <summary>
        /// Payload type is device specific information.
        /// </summary>
        PAYLOAD_TYPE_DEVICE_SPECIFIC = 0x0009,

        /// <summary>
        /// Payload type is multipart.
        /// </summary>
        PAYLOAD_TYPE_MULTI_PART = 0x000A,

        /// <summary>
        /// Payload type is user defined.
        /// </summary>
        PAYLOAD_TYPE_CUSTOM_ID = 0x3E8,

        /// <summary>
        /// Payload type is an extended chunk. 
        /// </summary>
        PAYLOAD_TYPE_EXTENDED_CHUNK = 0x3E9,
    }
}
