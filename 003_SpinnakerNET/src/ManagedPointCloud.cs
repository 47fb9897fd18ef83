using System;
using System.Runtime.ExceptionServices;
using System.Windows.Media.Media3D;

namespace SpinnakerNET
{
    public partial class ManagedPointCloud : IDisposable
    {
        private unsafe Spinnaker.PointCloud* m_pPointCloud;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Either branch destroys the native cloud, on explicit disposal or the finalizer path.
            if (disposing)
            {
                DestroyPointCloud();
            }
            else
            {
                DestroyPointCloud();
            }
        }

		/// <summary>
		/// Deep copy function
		/// </summary>
		/// <param name="otherPointCloud"></param>
		public unsafe void DeepCopy(ManagedPointCloud otherPointCloud)
		{
			// A self-copy returns early; a null argument throws when its pointer is read.
			if (this == otherPointCloud) return; //break out self-assignment copy
			
			//copy the point cloud contents
			Library.DeepCopyPointCloud(m_pPointCloud,otherPointCloud.m_pPointCloud);
		}		
		
        /// <summary>
        /// Returns this wrapper's own native pointer, not a copy.
        /// </summary>
        internal unsafe Spinnaker.PointCloud* GetNativePointCloudPointer()
        {
            return m_pPointCloud;
        }

        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
