using System;

namespace SpinnakerNET
{
	/**
	* @class ManagedEventHandler
	* @brief ManagedEventHandler is a helper class providing C# delegates with an interface to native object pointers
	*/
	public abstract class ManagedEventHandler
	{
		public ManagedEventHandler()
		{
		}

		/** 
		* @brief m_pNativeEvent is an internal member used as a pointer to the native event
		*/
		internal unsafe Spinnaker.EventHandler* m_pNativeEvent;
	}
}
