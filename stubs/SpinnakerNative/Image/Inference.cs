// Stand-in for the native inference chunk layouts that the wrapper reads through pointers.
namespace Spinnaker
{
    /// <summary>One bounding box of an inference result; boxType numbered as SpinnakerNET.InferenceBoundingBoxType.</summary>
    public struct InferenceBoundingBox
    {
        public int boxType;
    }

    /// <summary>The header of a bounding-box inference result.</summary>
    public struct InferenceBoundingBoxResult
    {
        public sbyte version;
        public short boxCount;
        public sbyte boxSize;

        public sbyte GetVersion() => version;

        public short GetBoxCount() => boxCount;

        public sbyte GetBoxSize() => boxSize;
    }
}
