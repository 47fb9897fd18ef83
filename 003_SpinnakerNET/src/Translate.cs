/*
 * Converts managed save options and enums into their native Spinnaker counterparts. Each ToNative
 * overload writes one field through a pointer cast to the start of the caller's native struct, so
 * it depends on that field sitting at offset zero. The translate overloads are plain casts that
 * keep the numeric value, so the managed and native enums need the same numbering. The private
 * constructor prevents instances.
 */
namespace SpinnakerNET
{
    /** 
    * @class Translate
    * @brief Provides static utility methods for translation.
    */
    internal sealed class Translate
    {
        internal static unsafe void ToNative(Jpg2Option mgd, Spinnaker.JPG2Option* pNative)
        {
            *(int*)pNative = (int)mgd.quality;
        }

        /// <summary>
        /// The compression value goes through translate first and is then stored as an int.
        /// </summary>
        internal static unsafe void ToNative(TiffOption mgd, Spinnaker.TIFFOption* pNative)
        {
            *(int*)pNative = (int)translate(mgd.compression);
        }

        internal static unsafe void ToNative(PgmOption mgd, Spinnaker.PGMOption* pNative)
        {
            *(bool*)pNative = mgd.binaryFile;
        }

        internal static unsafe void ToNative(PpmOption mgd, Spinnaker.PPMOption* pNative)
        {
            *(bool*)pNative = mgd.binaryFile;
        }

        internal static unsafe void ToNative(BmpOption mgd, Spinnaker.BMPOption* pNative)
        {
            *(bool*)pNative = mgd.indexedColor_8bit;
        }

        internal static Spinnaker.StatisticsChannel translate(StatisticsChannel channel)
        {
            // A value with no matching native member passes through unchanged, because an enum
            // cast does no range check.
            return (Spinnaker.StatisticsChannel)channel;
        }

        internal static Spinnaker.TIFFCompressionMethod translate(TIFFCompressionMethod method)
        {
            return (Spinnaker.TIFFCompressionMethod)method;
        }

        internal static Spinnaker.ImageFileFormat translate(ImageFileFormat fileFmt)
        {
            return (Spinnaker.ImageFileFormat)fileFmt;
        }

        private Translate()
        {
        }
    }
}
