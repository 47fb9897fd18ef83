using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    /// <summary>
    /// Structure containing ImagePixelRect struct data structure.
    /// </summary>
    public struct ImagePixel
    {
        /// <summary>
        /// The fields are unsigned, so pixel coordinates can never be negative.
        /// </summary>
        private uint uValue;
        private uint vValue;

        /// <summary>
        /// Pixel-based X-axis value.
        /// </summary>
        public uint u
        {
            get
            {
                return uValue;
            }

            set
            {
                uValue = value;
            }
        }

        /// <summary>
        /// Pixel-based Y-axis value.
        /// </summary>
        public uint v
        {
            get
            {
                return vValue;
            }

            set
            {
                vValue = value;
            }
        }
    }

    /// <summary>
    /// Structure containing Stereo3DPoint struct data structure.
    /// </summary>
    public struct Stereo3DPoint
    {
        /// <summary>
        /// World coordinates are floats while colour is one byte per channel, so each channel
        /// ranges from 0 to 255.
        /// </summary>
        private float xValue;
        private float yValue;
        private float zValue;
        private byte rValue;
        private byte gValue;
        private byte bValue;

        /// <summary>
        /// World X-axis value.
        /// </summary>
        public float x
        {
            get
            {
                return xValue;
            }

            set
            {
                xValue = value;
            }
        }

        /// <summary>
        /// World Y-axis value.
        /// </summary>
        public float y
        {
            get
            {
                return yValue;
            }

            set
            {
                yValue = value;
            }
        }

        /// <summary>
        /// World Z-axis value.
        /// </summary>
        public float z
        {
            get
            {
                return zValue;
            }

            set
            {
                zValue = value;
            }
        }

        /// <summary>
        /// Red color value.
        /// </summary>
        public byte r
        {
            get
            {
                return rValue;
            }

            set
            {
                rValue = value;
            }
        }

        /// <summary>
        /// Green color value.
        /// </summary>
        public byte g
        {
            get
            {
                return gValue;
            }

            set
            {
                gValue = value;
            }
        }

        /// <summary>
        /// Blue color value.
        /// </summary>
        public byte b
        {
            get
            {
                return bValue;
            }

            set
            {
                bValue = value;
            }
        }

        /// <summary>
        /// Image pixel struct.
        /// </summary>
        public ImagePixel pixel;
    }

    /// <summary>
    /// Point cloud parameters including the pixel extraction and ROI settings.
    /// The ROI of the disparity image located by (ROIImageLeft, ROIImageTop) and (ROIImageRight, ROIImageBottom) will be decimated by decimationFactor
    /// and then extracted. They will be further mapped to the world coordinates domain with the ROIWorldCoordinates specified parameters.
    /// </summary>
    public class PointCloudParameters
    {
        /// <summary>
        /// A factor of zero is not rejected here. The constructor sets it to 1, which means no
        /// decimation.
        /// </summary>
        private uint decimationFactorValue;
        private uint roiImageLeftValue;
        private uint roiImageTopValue;
        /// <summary>
        /// The image ROI bounds are never checked against each other, so Right may end up less than
        /// Left.
        /// </summary>
        private uint roiImageRightValue;
        private uint roiImageBottomValue;
        /// <summary>
        /// The minimum and maximum world bounds are not checked here, so a caller may set a minimum
        /// above its maximum.
        /// </summary>
        private float roiWorldCoordinatesXMinValue;
        private float roiWorldCoordinatesXMaxValue;
        private float roiWorldCoordinatesYMinValue;
        private float roiWorldCoordinatesYMaxValue;
        private float roiWorldCoordinatesZMinValue;
        private float roiWorldCoordinatesZMaxValue;

        /// <summary>
        /// Sub-sampling factor.
        /// </summary>
        public uint decimationFactor
        {

            get
            {
                return decimationFactorValue;
            }

            set
            {
                decimationFactorValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the image pixel domain. Left side of the ROI.
        /// </summary>
        public uint ROIImageLeft
        {
            get
            {
                return roiImageLeftValue;
            }

            set
            {
                roiImageLeftValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the image pixel domain. Top side of the ROI.
        /// </summary>
        public uint ROIImageTop
        {
            get
            {
                return roiImageTopValue;
            }

            set
            {
                roiImageTopValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the image pixel domain. Right side of the ROI.
        /// </summary>
        public uint ROIImageRight
        {
            get
            {
                return roiImageRightValue;
            }

            set
            {
                roiImageRightValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the image pixel domain. Bottom side of the ROI.
        /// </summary>
        public uint ROIImageBottom
        {
            get
            {
                return roiImageBottomValue;
            }

            set
            {
                roiImageBottomValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the world coordinate domain. Min value for x-axis direction.
        /// </summary>
        public float ROIWorldCoordinatesXMin
        {
            get
            {
                return roiWorldCoordinatesXMinValue;
            }

            set
            {
                roiWorldCoordinatesXMinValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the world coordinates domain. Max value for x-axis direction.
        /// </summary>
        public float ROIWorldCoordinatesXMax
        {
            get
            {
                return roiWorldCoordinatesXMaxValue;
            }

            set
            {
                roiWorldCoordinatesXMaxValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the world coordinates domain. Min value for y-axis direction.
        /// </summary>
        public float ROIWorldCoordinatesYMin
        {
            get
            {
                return roiWorldCoordinatesYMinValue;
            }

            set
            {
                roiWorldCoordinatesYMinValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the world coordinates domain. Max value for y-axis direction.
        /// </summary>
        public float ROIWorldCoordinatesYMax
        {
            get
            {
                return roiWorldCoordinatesYMaxValue;
            }

            set
            {
                roiWorldCoordinatesYMaxValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the world coordinates domain. Min value for z-axis direction.
        /// </summary>
        public float ROIWorldCoordinatesZMin
        {
            get
            {
                return roiWorldCoordinatesZMinValue;
            }

            set
            {
                roiWorldCoordinatesZMinValue = value;
            }
        }

        /// <summary>
        /// ROI definition of the point closed based on the world coordinates domain. Max value for z-axis direction.
        /// </summary>
        public float ROIWorldCoordinatesZMax
        {
            get
            {
                return roiWorldCoordinatesZMaxValue;
            }

            set
            {
                roiWorldCoordinatesZMaxValue = value;
            }
        }

        /// <summary>
        /// The defaults cover a 2048 by 1536 image from (0,0), with the world box set to X and Y in
        /// [-500, 500] and Z in [0, 500].
        /// </summary>
        public PointCloudParameters()
        {
            this.decimationFactor = 1;
            this.ROIImageLeft = 0;
            this.ROIImageTop = 0;
            // These defaults match twice the principal point set in StereoCameraParameters, which
            // is (1024, 768).
            this.ROIImageRight = 2048;
            this.ROIImageBottom = 1536;
            this.ROIWorldCoordinatesXMin = -500.0f;
            this.ROIWorldCoordinatesXMax = 500.0f;
            this.ROIWorldCoordinatesYMin = -500.0f;
            this.ROIWorldCoordinatesYMax = 500.0f;
            // Z starts at 0, so by default only points at or in front of the camera plane fall
            // inside the ROI.
            this.ROIWorldCoordinatesZMin = 0.0f;
            this.ROIWorldCoordinatesZMax = 500.0f;
        }
    }

    /// <summary>
    /// Structure containing Stereo Camera Parameters struct data structure.
    /// </summary>
    public class StereoCameraParameters
    {
        /// <summary>
        /// All parameters are stored as plain values; the setters never validate anything, so
        /// consistency rests with the caller.
        /// </summary>
        private float coordinateOffsetValue;
        private float baselineValue;
        private float focalLengthValue;
        private float principalPointUValue;
        private float principalPointVValue;
        private float disparityScaleFactorValue;
        private float invalidDataValueValue;
        private bool invalidDataFlagValue;
        private uint totalDisparityValue;

        /// <summary>
        /// X offset value from the optics center. Note that as origin of the coordinate system is set at the center of the left camera image, this value should always be 0.0f.
        /// </summary>
        public float coordinateOffset
        {
            get
            {
                return coordinateOffsetValue;
            }

            set
            {
                coordinateOffsetValue = value;
            }
        }

        /// <summary>
        /// Distance between the two cameras.
        /// </summary>
        public float baseline
        {
            get
            {
                return baselineValue;
            }

            set
            {
                baselineValue = value;
            }
        }

        /// <summary>
        /// Focal length.
        /// </summary>
        public float focalLength
        {
            get
            {
                return focalLengthValue;
            }

            set
            {
                focalLengthValue = value;
            }
        }

        /// <summary>
        /// Pixel horiziontal value from the principal position.
        /// </summary>
        public float principalPointU
        {
            get
            {
                return principalPointUValue;
            }

            set
            {
                principalPointUValue = value;
            }
        }

        /// <summary>
        /// Pixel vertical value from the principal position.
        /// </summary>
        public float principalPointV
        {
            get
            {
                return principalPointVValue;
            }

            set
            {
                principalPointVValue = value;
            }
        }

        /// <summary>
        /// Scale factor of the disparity value.
        /// </summary>
        public float disparityScaleFactor
        {
            get
            {
                return disparityScaleFactorValue;
            }

            set
            {
                disparityScaleFactorValue = value;
            }
        }

        /// <summary>
        /// Value for the data which does not have any depth information. The value is used for both the invalid data flag on and off conditions.
        /// </summary>
        public float invalidDataValue
        {
            get
            {
                return invalidDataValueValue;
            }

            set
            {
                invalidDataValueValue = value;
            }
        }

        /// <summary>
        /// Invalid data flag. False (off) if pixel value is 255 (white), true (on) if pixel value is 0 (black).
        /// </summary>
        public bool invalidDataFlag
        {
            // U1 marshals the bool as one byte, so native code sees 0 or 1 and not a four-byte
            // Win32 BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return invalidDataFlagValue;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                invalidDataFlagValue = value;
            }
        }

        /// <summary>
        /// Total disparity.
        /// </summary>
        public uint totalDisparity
        {
            get
            {
                return totalDisparityValue;
            }

            set
            {
                totalDisparityValue = value;
            }
        }

        /// <summary>
        /// Each field is set through its property. A change to any setter therefore affects the
        /// defaults as well.
        /// </summary>
        public StereoCameraParameters()
        {
            this.coordinateOffset = 0.0f;
            this.baseline = 0.24f;
            this.focalLength = 1300.0f;
            this.principalPointU = 1024.0f;
            this.principalPointV = 768.0f;
            // 0.015625 is 1/64. A raw disparity of 64 therefore scales to 1 pixel, and 128 scales
            // to 2.
            this.disparityScaleFactor = 0.015625f;
            this.invalidDataValue = 0.0f;
            // With the flag set to true, invalid points are the ones whose pixel value is 0.
            this.invalidDataFlag = true;
            this.totalDisparity = 256;
        }
    }
}
