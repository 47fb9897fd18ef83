using System;
using System.Linq;

namespace SpinnakerNET
{
	public partial class ManagedImageList
	{
		/// <summary>
		/// Releases every image of the list; the list belongs to whoever received it until then.
		/// </summary>
		public virtual void Release()
		{
			foreach (IManagedImage image in this)
			{
				if (image != null)
				{
					image.Release();
					image.Dispose();
				}
			}
			Clear();
		}

		/// <summary>The image at that index; an index out of range throws.</summary>
		public virtual IManagedImage GetByIndex(UInt32 index)
		{
			if (index >= Count)
			{
				throw new SpinnakerException("Image index " + index + " is out of range.", Error.SPINNAKER_ERR_INVALID_INDEX);
			}
			return this[(int)index];
		}

		/// <summary>The first image of that pixel format, or null.</summary>
		public virtual IManagedImage GetByPixelFormat(PixelFormatEnums pixelFormat)
		{
			return this.FirstOrDefault(image => image.PixelFormat == pixelFormat);
		}

		/// <summary>The first image of that payload type, or null.</summary>
		public virtual IManagedImage GetByPayloadType(ImagePayloadType imagePayloadType)
		{
			return this.FirstOrDefault(image => image.ImagePayloadType == imagePayloadType);
		}

		/// <summary>The first image of that stream, or null.</summary>
		public virtual IManagedImage GetByStreamIndex(UInt32 streamIndex)
		{
			return this.FirstOrDefault(image => image.StreamIndex == streamIndex);
		}

		public virtual void RemoveByIndex(UInt32 index)
		{
			Remove(GetByIndex(index));
		}

		/// <summary>
		/// Saves every image, each in the format of the file name's extension, with its stream
		/// index before the extension.
		/// </summary>
		public virtual void Save(String filename)
		{
			string extension = System.IO.Path.GetExtension(filename);
			string stem = filename.Substring(0, filename.Length - extension.Length);
			foreach (IManagedImage image in this)
			{
				image.Save(stem + "-" + image.StreamIndex + extension);
			}
		}
	}
}
