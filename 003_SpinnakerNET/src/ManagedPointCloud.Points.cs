using System;
using Handles = Spinnaker.Handles;
using NativePointCloud = Spinnaker.NativePointCloud;

namespace SpinnakerNET
{
    public partial class ManagedPointCloud
    {
        /// <summary>Creates an empty point cloud.</summary>
        public ManagedPointCloud()
            : this(new NativePointCloud())
        {
        }

        /// <summary>Wraps a point cloud of the native library.</summary>
        internal unsafe ManagedPointCloud(NativePointCloud native)
        {
            m_pPointCloud = Handles.New<Spinnaker.PointCloud>(native);
        }

        ~ManagedPointCloud()
        {
            Dispose(false);
        }

        private unsafe NativePointCloud Native
        {
            get { return Handles.Get<NativePointCloud>(m_pPointCloud); }
        }

        public UInt32 GetNumPoints()
        {
            return (UInt32)Native.Points.Count;
        }

        /// <summary>The point at that index, with its colour and source pixel.</summary>
        public Stereo3DPoint GetPoint(UInt32 index)
        {
            if (index >= GetNumPoints())
            {
                throw new SpinnakerException("Point index " + index + " is out of range.", Error.SPINNAKER_ERR_INVALID_INDEX);
            }
            Spinnaker.CloudPoint p = Native.Points[(int)index];
            Stereo3DPoint point = new Stereo3DPoint();
            point.x = p.X;
            point.y = p.Y;
            point.z = p.Z;
            point.r = p.R;
            point.g = p.G;
            point.b = p.B;
            point.pixel.u = p.U;
            point.pixel.v = p.V;
            return point;
        }

        /// <summary>Writes the points as an ASCII PLY file with position and colour.</summary>
        public void SavePointCloudAsPly(string fileName)
        {
            NativeCall.Run(() => Native.SaveAsPly(fileName));
        }

        /// <summary>Frees the native point cloud; it may run more than once.</summary>
        private unsafe void DestroyPointCloud()
        {
            if (m_pPointCloud != null)
            {
                Handles.Free(m_pPointCloud);
                m_pPointCloud = null;
            }
        }
    }
}
