/*
 * Keeps managed images in a generic list and adds removal by pixel format, payload type or stream
 * index. Each removal takes the image returned by the matching Get method, throws
 * SpinnakerException when that is null, and otherwise removes that one entry with List.Remove.
 * Append copies another list's entries onto the end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace SpinnakerNET {
	/**
	* @class ManagedImageList
	* @brief A list of ManagedImage objects
	*/
	[DefaultMember("Item")]
	public partial class ManagedImageList : System.Collections.Generic.List<IManagedImage>, IManagedImageList
	{
		/** @brief Constructor
		*
		* Instantiates a ManagedImageList
		*/
		public ManagedImageList()
		{
		}

		public virtual void RemoveByPixelFormat(PixelFormatEnums pixelFormat)
		{
			// Only the single image this lookup returns is removed; any other image with the same
			// pixel format stays in the list.
			IManagedImage image = GetByPixelFormat(pixelFormat);

			if (image == null)
			{
				throw new SpinnakerException("Error removing image by pixel format; image not found");
			}

			Remove(image);
		}

		public virtual void RemoveByPayloadType(ImagePayloadType imagePayloadType)
		{
			IManagedImage image = GetByPayloadType(imagePayloadType);

			if (image == null)
			{
				throw new SpinnakerException("Error removing image by image payload type; image not found");
			}

			Remove(image);
		}

		public virtual void RemoveByStreamIndex(uint streamIndex)
		{
			IManagedImage image = GetByStreamIndex(streamIndex);

			if (image == null)
			{
				throw new SpinnakerException("Error removing image by stream index; image not found");
			}

			Remove(image);
		}

		public virtual void Append(IManagedImageList otherList)
		{
			// Entries go after the existing ones in the other list's order, with no duplicate
			// check, so the same image can end up listed twice.
			AddRange(otherList);
		}
	}
}
