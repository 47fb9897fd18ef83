using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// Stereo computations on the disparity and intensity images of a stereo camera.
    /// </summary>
    public static class ManagedImageUtilityStereo
    {
        /// <summary>The nodes that a stereo camera's node map holds.</summary>
        private static readonly string[] StereoNodes = { "TotalDisparity", "Scan3dFocalLength", "Scan3dBaseline", "Scan3dPrincipalPointU", "Scan3dPrincipalPointV" };

        /// <summary>True when the initialised camera's node map holds the stereo nodes.</summary>
        public static bool IsStereoCamera(IManagedCamera camera)
        {
            if (camera == null || !camera.IsInitialized())
            {
                return false;
            }
            INodeMap map = camera.GetNodeMap();
            foreach (string name in StereoNodes)
            {
                if (map.GetNode<INode>(name) == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the disparity image unchanged (NONE) or with each valid pixel smoothed over its
        /// neighbours; the caller disposes it.
        /// </summary>
        public static IManagedImage ProcessDisparity(IManagedImage disparityImage, IManagedImage intensityImage,
            DisparityProcessingMethod method, StereoCameraParameters parameters)
        {
            ManagedImage dest = new ManagedImage();
            NativeCall.Run(() => Spinnaker.ImageUtilities.FilterDisparity(((ManagedImage)disparityImage).Native, dest.Native,
                method != DisparityProcessingMethod.NONE, (uint)parameters.invalidDataValue));
            return dest;
        }

        /// <summary>
        /// Returns a Mono16 image of depth in mm, focalLength · baseline / (disparity ·
        /// disparityScaleFactor), and writes the smallest and largest depth through the pointers.
        /// </summary>
        public static unsafe IManagedImage CreateDepthImage(IManagedImage disparityImage, StereoCameraParameters parameters,
            ushort invalidValue, float* minDepth, float* maxDepth)
        {
            ManagedImage dest = new ManagedImage();
            float min = 0, max = 0;
            NativeCall.Run(() => Spinnaker.ImageUtilities.DepthImage(((ManagedImage)disparityImage).Native, dest.Native,
                parameters.focalLength, parameters.baseline, parameters.disparityScaleFactor, invalidValue, out min, out max));
            *minDepth = min;
            *maxDepth = max;
            return dest;
        }

        /// <summary>
        /// Returns one point per valid disparity pixel inside the parameters' regions, taking one
        /// pixel in decimationFactor per row and column, coloured from the intensity image.
        /// </summary>
        public static ManagedPointCloud ComputePointCloud(IManagedImage disparityImage, IManagedImage intensityImage,
            PointCloudParameters cloudParameters, StereoCameraParameters parameters)
        {
            Spinnaker.NativePointCloud cloud = new Spinnaker.NativePointCloud();
            float[] world =
            {
                cloudParameters.ROIWorldCoordinatesXMin, cloudParameters.ROIWorldCoordinatesYMin, cloudParameters.ROIWorldCoordinatesZMin,
                cloudParameters.ROIWorldCoordinatesXMax, cloudParameters.ROIWorldCoordinatesYMax, cloudParameters.ROIWorldCoordinatesZMax,
            };
            NativeCall.Run(() => Spinnaker.ImageUtilities.PointCloud(((ManagedImage)disparityImage).Native, ((ManagedImage)intensityImage).Native, cloud,
                cloudParameters.decimationFactor, cloudParameters.ROIImageLeft, cloudParameters.ROIImageTop, cloudParameters.ROIImageRight,
                cloudParameters.ROIImageBottom, world, parameters.focalLength, parameters.baseline, parameters.principalPointU,
                parameters.principalPointV, parameters.disparityScaleFactor, (uint)parameters.invalidDataValue));
            return new ManagedPointCloud(cloud);
        }
    }
}
