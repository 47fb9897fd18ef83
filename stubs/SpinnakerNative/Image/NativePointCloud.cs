// Stand-in for the native point cloud (and the PointCloud pointer that names it): points with
// their colour, saved as ASCII PLY.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// Stand-in for the native library's free functions that the wrapper calls without a namespace.
/// </summary>
public static unsafe class Library
{
    /// <summary>Copies the points of one cloud into another.</summary>
    public static void DeepCopyPointCloud(Spinnaker.PointCloud* dst, Spinnaker.PointCloud* src)
    {
        var target = Spinnaker.Handles.Get<Spinnaker.NativePointCloud>(dst);
        target.Points.Clear();
        target.Points.AddRange(Spinnaker.Handles.Get<Spinnaker.NativePointCloud>(src).Points);
    }
}

namespace Spinnaker
{
    /// <summary>Pointer target of the wrapper's point cloud field; the pointer names a NativePointCloud.</summary>
    public struct PointCloud { }

    /// <summary>One point: position in metres, colour, and the image pixel it comes from.</summary>
    public struct CloudPoint
    {
        public float X, Y, Z;
        public byte R, G, B;
        public uint U, V;
    }

    /// <summary>
    /// A list of points.
    /// </summary>
    public sealed class NativePointCloud
    {
        public List<CloudPoint> Points { get; } = new List<CloudPoint>();

        /// <summary>Writes the points as an ASCII PLY file with position and colour.</summary>
        public void SaveAsPly(string fileName)
        {
            try
            {
                using (var writer = new StreamWriter(fileName))
                {
                    writer.Write("ply\nformat ascii 1.0\nelement vertex " + Points.Count +
                        "\nproperty float x\nproperty float y\nproperty float z\nproperty uchar red\nproperty uchar green\nproperty uchar blue\nend_header\n");
                    foreach (CloudPoint p in Points)
                        writer.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}\n", p.X, p.Y, p.Z, p.R, p.G, p.B));
                }
            }
            catch (IOException e)
            {
                throw new NativeException(NativeException.IO, $"Could not write '{fileName}': {e.Message}");
            }
        }
    }
}
