using System;
using System.Linq;
using System.Runtime.InteropServices;
using Spinnaker;

namespace SpinnakerNET
{
    /// <summary>
    /// The base class for the ManagedInferenceBoundingBox types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The ManagedInferenceBoundingBox class represents the InferenceBoundingBox type.
    /// For more information, refer to the InferenceBoundingBox documentation in the SDK.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedInferenceBoundingBox.xml" path="//Class[@name=&quot;ManagedInferenceBoundingBox&quot;]/*" />
    public partial class ManagedInferenceBoundingBox : System.IDisposable
    {
        /// <summary>
        /// Owned by this object. It is deleted on Dispose() and then set to null.
        /// </summary>
        unsafe private InferenceBoundingBox* m_nativeBoundingBox;
        unsafe private void ManagedDispose()
        {
            // The null test and the reset make repeated Dispose calls a no-op rather than a double
            // delete.
            if (m_nativeBoundingBox != null)
            {
                delete(m_nativeBoundingBox);
                m_nativeBoundingBox = null;
            }
        }

        // Summary:
        //     Gets the type of this bounding box.
        //
        // Value:
        //     Value of type Spinnaker.InferenceBoundingBoxType for this bounding box.
        unsafe public InferenceBoundingBoxType BoxType
        {
            get
            {
                // The native field is cast without a range check. A value outside the declared
                // InferenceBoundingBoxType members comes through as an unnamed enum value.
                return (InferenceBoundingBoxType)m_nativeBoundingBox->boxType;
            }
        }

        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.Result object and optionally
        //     releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     true to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path deletes the native box. With disposing false, nothing is
            // freed here.
            if (disposing)
            {
                ManagedDispose();
            }
        }

        // Summary:
        //     Releases all resource used by the Spinnaker.Result object.
        public void Dispose()
        {
            Dispose(true);
            // Cleanup is done, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The base class for the ManagedInferenceBoundingBoxResult types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The ManagedInferenceBoundingBoxResult class represents the InferenceBoundingBoxResult type.
    /// For more information, refer to the InferenceBoundingBoxResult documentation in the SDK.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedInferenceBoundingBoxResult.xml" path="//Class[@name=&quot;ManagedInferenceBoundingBoxResult&quot;]/*" />
    public partial class ManagedInferenceBoundingBoxResult : System.IDisposable
    {
        /// <summary>
        /// Owned by this object. It is deleted on Dispose() and set to null afterwards.
        /// </summary>
        unsafe private InferenceBoundingBoxResult* m_nativeResult;
        unsafe private void ManagedDispose()
        {
            // Guarded and reset so a second Dispose does not delete the native result twice.
            if (m_nativeResult != null)
            {
                delete(m_nativeResult);
                m_nativeResult = null;
            }
        }

        // Summary:
        //     Gets the version of this inference bounding box result.
        //
        // Value:
        //     The version of this inference bounding box result.
        unsafe public System.SByte Version
        {
            get
            {
                // SByte limits the reported version to the range -128 to 127.
                return m_nativeResult->GetVersion();
            }
        }

        // Summary:
        //     Gets the number of bounding boxes in this inference bounding box result.
        //
        // Value:
        //     The number of bounding boxes in this inference bounding box result.
        unsafe public System.Int16 BoxCount
        {
            get
            {
                // Int16 caps the reported count at 32767 boxes.
                return m_nativeResult->GetBoxCount();
            }
        }

        // Summary:
        //     Gets the size of a bounding box in this inference bounding box result.
        //
        // Value:
        //     The size of a bounding box in this inference bounding box result.
        unsafe public System.SByte BoxSize
        {
            get
            {
                // SByte, so the reported per-box size lies between -128 and 127.
                return m_nativeResult->GetBoxSize();
            }
        }

        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.Result object and optionally
        //     releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     true to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Nothing is released when disposing is false. The native result is freed only through
            // Dispose().
            if (disposing)
            {
                ManagedDispose();
            }
        }

        // Summary:
        //     Releases all resource used by the Spinnaker.Result object.
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed once the native result has been released.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// This class is the wrapper for Spinnaker ChunkData objects.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The ManagedChunkData class is wrapper for the native ChunkData
    /// object. A ChunkData is the container for all chunk data that was
    /// acquired by an image.
    /// </para>
    /// <para>
    /// It is generally unnecessary to call the ManagedChunkData destructor as this
    /// is handled by the associated system under normal circumstances.
    /// </para>
    /// <para><b>Thread Safety</b></para>
    /// <para>
    /// Methods, properties, and events in this class are NOT safe for use by 
    /// multiple threads.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedChunkData.xml" path="//Class[@name=&quot;ManagedChunkData&quot;]/*" />
    public class ManagedChunkData : System.IDisposable
    {
        /// <summary>
        /// This pointer is only referenced. Dispose never deletes it, so the chunk data stays owned
        /// by whoever supplied it.
        /// </summary>
        unsafe private ChunkData* m_NativeChunkData;

        /// <summary>
        /// Empty on purpose: this wrapper does not own the native chunk data.
        /// </summary>
        private void ManagedDispose()
        {
        }

        /// <summary>
        /// Internal, so instances come only from inside this assembly. The pointer is stored as
        /// given, with no null check.
        /// </summary>
        unsafe internal ManagedChunkData(ChunkData* nativeChunkData)
        {
            m_NativeChunkData = nativeChunkData;
        }

        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.ChunkData object and
        //     optionally releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     true to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With nothing owned, both Dispose paths leave the native chunk data untouched.
            if (disposing)
            {
                ManagedDispose();
            }
        }

        // Summary:
        //     Releases all resource used by the Spinnaker.ChunkData object.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// This class is th Spinnaker image statistics wrapper.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The ManagedImageStatistics class is the wrapper
    /// class for the Spinnaker image statistics object. In order to
    /// get a valid image statistics object, the statistics of an image have to be
    /// enabled (i.e. <see cref="ManagedImageProcessor.EnableImageStatistics"/> is set,
    /// or <see cref="ManagedImageProcessor.Statistics"/> has been called.
    /// </para>
    /// <para>
    /// It is generally unnecessary to call the ManagedImageStatistics destructor as this
    /// on is handled by the associated system under normal circumstances.
    /// </para>
    /// <para><b>Thread Safety</b></para>
    /// <para>
    /// Methods, properties, and events in this class are NOT safe for use by 
    /// multiple threads.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedImageStatistics.xml" path="//Class[@name=&quot;ManagedImageStatistics&quot;]/*" />
    public partial class ManagedImageStatistics : System.IDisposable
    {
        unsafe private ImageStatistics* m_pImageStats;

        /// <summary>
        /// Retrieves each of the statistics for the image.
        /// </summary>
        /// <param name="channel">Statistics channel</param>
        /// <param name="rangeMin">Minimum pixel value in the range, which is: the lowest pixel value to have its own bucket.</param>
        /// <param name="rangeMax">Maximum pixel value in the range, which is: the highest pixel value to have its own bucket.</param>
        /// <param name="pixelValueMin">Minimum pixel value that was encountered while computing pixel statistics.</param>
        /// <param name="pixelValueMax">Maximum pixel value that was encountered while computing pixel statistics.</param>
        /// <param name="numPixelValues">Total number of pixels used in the pixel statistics calculations.</param>
        /// <param name="mean">Average value of a pixel.</param>
        /// <param name="histogram">Histogram data</param>
        public void GetStatistics(StatisticsChannel channel, ref uint rangeMin, ref uint rangeMax, ref uint pixelValueMin,
            ref uint pixelValueMax, ref uint numPixelValues, ref float mean, int[] histogram)
        {
            // The five queries run in order for the same channel. If one throws, the earlier ref
            // arguments already hold new values and the later ones keep their old values. The
            // histogram array is passed through as given.
            GetRange(channel, ref rangeMin, ref rangeMax);
            GetPixelValueRange(channel, ref pixelValueMin, ref pixelValueMax);
            GetNumPixelValues(channel, ref numPixelValues);
            GetMean(channel, ref mean);
            GetHistogram(channel, histogram);
        }

        /// <summary>
        /// Returns the held pointer itself, not a copy, and ownership stays with this object.
        /// </summary>
        unsafe internal ImageStatistics* GetNativeImageStatistics()
        {
            return m_pImageStats;
        }

        // Summary:
        //     Releases the unmanaged resources used by the Spinnaker.ImageStatistics object
        //     and optionally releases the managed resources.
        //
        // Parameters:
        //   disposing:
        //     true to release both managed and unmanaged resources; false to release only unmanaged
        //     resources.
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path calls ManagedDispose. With disposing false, nothing is
            // released here.
            if (disposing)
            {
                ManagedDispose();
            }
        }

        // Summary:
        //     Releases all resource used by the Spinnaker.ImageStatistics object.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The class used as the container for images and directly interfaces with the Spinnaker C++ class.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is the wrapper for Spinnaker <see cref="SpinnakerNET.ManagedImage"/> objects. Image objects
    /// contain pixel data using a Spinnaker.PixelFormatEnums, in addition to other attributes, including timestamp,
    /// ID, and such.
    /// </para>
    /// <para>
    /// This class is the interface class used for performing common
    /// actions from the device transport layer.
    /// </para>
    /// <para>
    /// It is generally unnecessary to call the ManagedImage destructor as this
    /// on is handled by the associated system under normal circumstances.
    /// </para>
    /// <para><b>Thread Safety</b></para>
    /// <para>
    /// Methods, properties, and events in this class are NOT safe for use by 
    /// multiple threads.
    /// </para>
    /// </remarks>
    /// <include file="Include/ManagedImage.xml" path="//Class[@name=&quot;ManagedImage&quot;]/*" />
    public partial class ManagedImage : IManagedImage
    {
        #region Unmanaged memory management

        /// <summary>
        /// Pointer to the native smart pointer that keeps the native image alive.
        /// </summary>
        unsafe private Spinnaker.ImagePtr* m_pNativeImagePtr;

        #endregion

        #region Additional System.Drawing interface types

        /// <summary>
        /// m_bitmap is rebuilt by UpdateBitmap on each bitmap access. m_data is filled once, on the
        /// first ManagedData read.
        /// </summary>
        System.Drawing.Bitmap m_bitmap;
        byte[] m_data;

        #endregion

        #region WPF imaging fundamentals

        /// <summary>
        /// These are returned as stored. Nothing in the getters builds them.
        /// </summary>
        System.Windows.Media.Imaging.BitmapSource m_bitmapsource;
        System.Windows.Media.Imaging.WriteableBitmap m_writeablebitmap;

        #endregion

        /// <summary>
        /// The move assignment operator for original and moved objects.
        /// </summary>
        /// <param name="other">The other object to move the object in.</param>
        /// <returns>The fully moved image object.</returns>
        [global::System.Runtime.CompilerServices.SpecialName]
        public ManagedImage op_Assign(ManagedImage other)
        {
            // Self-assignment returns before anything is released. Releasing first would destroy
            // the data that is about to be copied.
            if (this == other)
            {
                return this;
            }

            // Native resources held by this image are released before the copy is taken.
            UnmanagedDispose();

            this.DeepCopy(other);

            return this;
        }

        /// <summary>
        /// Gets the managed data of an image.
        /// </summary>
        /// <remarks>
        /// Retrieves a byte array from the underlying managed data. Note that
        /// this call creates a copy of the underlying data.
        /// </remarks>
        /// <value>A byte array of .NET type that contains data from the image.</value>
        public virtual byte[] ManagedData
        {
            //Making this function virtual allows to override it in the wrapped subclasses
            get
            {
                // The copy is made only once. Later reads return the same array, so changes to the
                // native buffer afterwards are not seen, and writes into the array are visible to
                // every caller.
                if (m_data == null)
                {
                    // ImageSize is cast to int, so the copy covers at most Int32.MaxValue bytes.
                    // For example, a 1920x1080 image at one byte per pixel gives a 2,073,600-byte
                    // array.
                    m_data = new byte[(int)ImageSize];
                    System.Runtime.InteropServices.Marshal.Copy(DataPtr, m_data, 0, (int)ImageSize);
                }
                return m_data;
            }
        }
        #region Additional System.Drawing interface types

        /// <summary>
        /// Converts an Spinnaker ManagedImage to System.Drawing.Bitmap that can be used as a winforms image.
        /// </summary>
        /// <remarks>
        /// Accessing this property converts the ManagedImage object to an equivalent .NET System.Drawing.Bitmap.
        /// Note that the pixel color formats between the two are different, and this method requires conversion
        /// from one to the other.
        /// </remarks>
        /// <value>System.Drawing.Bitmap object</value>
        public virtual System.Drawing.Bitmap bitmap
        {
            //Making this function virtual allows to override it in the wrapped subclasses
            get
            {
                // The conversion runs on every access, so repeated reads pay the conversion cost
                // each time.
                UpdateBitmap();

                return m_bitmap;
            }
        }

        #endregion

        #region WPF imaging types

        /// <summary>
        /// Gets the System.Windows.Media.Imaging.BitmapSource of this image that can be used as a WPF image.
        /// </summary>
        /// <value>System.Windows.Media.Imaging.BitmapSource object</value>
        public virtual System.Windows.Media.Imaging.BitmapSource bitmapsource
        {
            //Making this function virtual allows to override it in the wrapped subclasses
            get
            {
                // No conversion happens here. The getter returns whatever was last stored, which
                // may be null.
                return m_bitmapsource;
            }
        }

        /// <summary>
        /// Gets the System.Windows.Media.Imaging.WriteableBitmap of this image.
        /// </summary>
        /// <value>System.Windows.Media.Imaging.WriteableBitmap object</value>
        public virtual System.Windows.Media.Imaging.WriteableBitmap writeableBitmap
        {
            //Making this function virtual allows to override it in the wrapped subclasses
            get
            {
                return m_writeablebitmap;
            }
        }

        #endregion

        /// <summary>
        /// Returns the held pointer itself, without a copy or any transfer of ownership.
        /// </summary>
        unsafe internal Spinnaker.ImagePtr* GetNativeImagePointer()
        {
            return m_pNativeImagePtr;
        }

        /// <summary>
        /// Lets corrupted-state exceptions raised during native cleanup reach exception handling.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposing runs ManagedDispose. The finalizer path runs only UnmanagedDispose.
            if (disposing)
            {
                ManagedDispose();
            }
            else
            {
                UnmanagedDispose();
            }
        }

        // Summary:
        //     Releases all resource used by the Spinnaker.ManagedImage object.
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose has already released the image.
            GC.SuppressFinalize(this);
        }

    }
}
