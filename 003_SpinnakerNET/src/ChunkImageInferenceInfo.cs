using System;
using System.Collections.Generic;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// The inference results a camera attaches to an image as chunk data: a class and its
    /// confidence (classification) or bounding boxes (detection).
    /// </summary>
    public class ChunkImageInferenceInfo
    {
        /// <summary>One detected object.</summary>
        public class BoundingBox
        {
            public InferenceBoundingBoxType BoxType { get; set; }
            public long ClassId { get; set; }
            public float Confidence { get; set; }
            public int RectangleTopLeftX { get; set; }
            public int RectangleTopLeftY { get; set; }
            public int RectangleBottomRightX { get; set; }
            public int RectangleBottomRightY { get; set; }
        }

        /// <summary>The class of a classification.</summary>
        public long InferenceResult { get; set; }

        /// <summary>The confidence of the classification, from 0 to 1.</summary>
        public float InferenceConfidence { get; set; }

        /// <summary>The objects of a detection.</summary>
        public List<BoundingBox> Boxes { get; set; } = new List<BoundingBox>();

        /// <summary>
        /// The inference chunk data of the last image, from the camera's chunk nodes; null when
        /// the camera sends none. The bounding-box block starts with a version byte, a 16-bit box
        /// count and a box-size byte; each box holds 16-bit type and class, a 32-bit float
        /// confidence and the 16-bit corners (top left, bottom right).
        /// </summary>
        public static ChunkImageInferenceInfo FromNodeMap(INodeMap map)
        {
            IInteger result = map.GetNode<IInteger>("ChunkInferenceResult");
            IFloat confidence = map.GetNode<IFloat>("ChunkInferenceConfidence");
            IRegister boxes = map.GetNode<IRegister>("ChunkInferenceBoundingBoxResult");
            if (result == null || !result.IsReadable || confidence == null || !confidence.IsReadable)
            {
                return null;
            }
            ChunkImageInferenceInfo info = new ChunkImageInferenceInfo { InferenceResult = result.Value, InferenceConfidence = (float)confidence.Value };
            if (boxes != null && boxes.IsReadable)
            {
                byte[] data = null;
                boxes.Read(ref data);
                int count = BitConverter.ToInt16(data, 1), size = data[3];
                for (int i = 0; i < count && 4 + (i + 1) * size <= data.Length; i++)
                {
                    int at = 4 + i * size;
                    info.Boxes.Add(new BoundingBox
                    {
                        BoxType = (InferenceBoundingBoxType)BitConverter.ToInt16(data, at),
                        ClassId = BitConverter.ToInt16(data, at + 2),
                        Confidence = BitConverter.ToSingle(data, at + 4),
                        RectangleTopLeftX = BitConverter.ToInt16(data, at + 8),
                        RectangleTopLeftY = BitConverter.ToInt16(data, at + 10),
                        RectangleBottomRightX = BitConverter.ToInt16(data, at + 12),
                        RectangleBottomRightY = BitConverter.ToInt16(data, at + 14),
                    });
                }
            }
            return info;
        }
    }
}
