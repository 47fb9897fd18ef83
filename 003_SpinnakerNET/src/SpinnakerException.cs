using System;

namespace SpinnakerNET
{
    /// <summary>
    /// Represents a Spinnaker exception
    /// </summary>
    public class SpinnakerException : Exception
    {
        /// <summary>
        /// Every constructor except the one that takes an Error sets this to SPINNAKER_ERR_ERROR,
        /// so that code is the generic managed-side default.
        /// </summary>
        private Error m_errorCode;

        /// <summary>
        /// Constructor for the SpinnakerException class with no error code
        /// shown.
        /// </summary>
        /// <param name="message">
        /// Message indicating the nature of the error
        /// </param>
        /// <param name="inner">
        /// Inner exception object
        /// </param>
        public SpinnakerException(String message, Exception inner)
            : base(message, inner)
        {
            // This is the only constructor that keeps an inner exception, and it still reports the
            // generic error code.
            this.m_errorCode = Error.SPINNAKER_ERR_ERROR;
        }

        /// <summary>
        /// Constructor for the SpinnakerException class. This constructor
        /// is for errors that originate because of an error raised in
        /// native Spinnaker.
        /// </summary>
        /// <param name="message">
        /// Message indicating the nature of the error
        /// </param>
        /// <param name="error">
        /// Error Code from the Native code. See Error class for all possible error codes
        /// </param>
        public SpinnakerException(String message, Error error)
            : base(message)
        {
            this.m_errorCode = error;
        }

        /// <summary>
        /// Constructor for the SpinnakerException class. This constructor
        /// is for errors that originate in the managed layer.
        /// </summary>
        /// <param name="message">
        /// Message indicating the nature of the error
        /// </param>
        public SpinnakerException(String message)
            : base(message)
        {
            this.m_errorCode = Error.SPINNAKER_ERR_ERROR;
        }

        /// <summary>
        /// Constructor for the SpinnakerException class.
        /// </summary>
        public SpinnakerException()
        {
            this.m_errorCode = Error.SPINNAKER_ERR_ERROR;
        }

        /// <summary>
        /// String representing the stack trace from the Native code. This is a useful diagnostic
        /// tool as it can be used to trace the exception across multiple function calls across
        /// various source files. The individual funcions mentioned in the error output correspond
        /// to functions in the native library. Hence, there will a disconnect between exceptions
        /// raised by the SpinnakerNET managed layer and the stack trace output. The "Data" member of
        /// the Exception class points to dictionary containing more details about the original exception
        /// from native Spinnaker.
        /// </summary>
        public String NativeErrorTrace
        {
            get
            {
                // The result always includes the header and source line, even when no native
                // details were added to Data.
                return "Error Trace:" + Environment.NewLine +
                        "Source: " + FormatErrorInfo();
            }
        }

        /// <summary>
        /// Error code
        /// </summary>
        public Error ErrorCode
        {
            get
            {
                return m_errorCode;
            }
        }

        /// <summary>
        /// Missing Data keys read as null, and String.Format prints those as empty. A trace without
        /// native details looks like "(0) Built: , - " only in shape, with empty parts where the
        /// values would go.
        /// </summary>
        private String FormatErrorInfo()
        {
            return String.Format("{0}({1}) Built: {2}, {3} - {4}", Data["Native.FileName"],
                   Data["Native.LineNumber"], Data["Native.BuildDate"], Data["Native.BuildTime"],
                   Data["Native.ErrorMessage"]);
        }
    }
}
