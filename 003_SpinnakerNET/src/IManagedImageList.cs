/*
 * Image list contract over IList<IManagedImage>. It adds lookup and removal by index, pixel
 * format, payload type or stream index, plus Append, a list-wide Release and Save to one file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SpinnakerNET
{
    [DefaultMember("Item")]
    public interface IManagedImageList : IList<IManagedImage>
    {
        void Release();

        IManagedImage GetByIndex(UInt32 index);

        IManagedImage GetByPixelFormat(PixelFormatEnums pixelFormat);

        IManagedImage GetByPayloadType(ImagePayloadType imagePayloadType);

        IManagedImage GetByStreamIndex(UInt32 streamIndex);

        void RemoveByIndex(UInt32 index);

        void RemoveByPixelFormat(PixelFormatEnums pixelFormat);

        void RemoveByPayloadType(ImagePayloadType imagePayloadType);

        void RemoveByStreamIndex(UInt32 streamIndex);

        void Append(IManagedImageList otherList);

        void Save(String filename);
    }
}
