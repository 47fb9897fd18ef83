using System;
using System.Runtime.InteropServices;
namespace SpinnakerNET.GenApi
{
	/// <summary>
	/// An interface for register nodes.
	/// </summary>
	/// <remarks>
	///<para>
	/// This interface gives access to a node's register. A register is an
	/// interpretation of a part of a buffer, an arbitrary valued array of bytes.
	/// This interpretation might be an integer, a floating point, a string, or
	/// any other aribtrarily complex type that is built up from these basic types.
	/// For example, a port might grab its data from a vendor specific camera plug,
	/// then its port might deliver a floating point array.
	/// </para>
	/// <para>
	/// %GenApi expects that all of the information registers need is in the same
	/// buffer. So, the register has functionality to read and write from and to
	/// that buffer, which it queries from a port.
	/// </para>
   /// </remarks>
   /// 
   /// <seealso cref="SpinnakerNET.GenApi.Node" />
   /// <seealso cref="Spinnaker.GenApi.INode" />
   /// 
   /// <seealso cref="SpinnakerNET.GenApi.ICategory" />
   /// <seealso cref="SpinnakerNET.GenApi.ICommand" />
   /// <seealso cref="SpinnakerNET.GenApi.IFloat" />
   /// <seealso cref="SpinnakerNET.GenApi.IInteger" />
   /// <seealso cref="SpinnakerNET.GenApi.IPort" />
   /// <seealso cref="SpinnakerNET.GenApi.IRegister" />
   /// <seealso cref="SpinnakerNET.GenApi.IString" />
   /// 
   /// <seealso cref="Spinnaker.GenApi.IRegister" />
   /// 
   /// <seealso cref="SpinnakerNET.GenApi.Category" />
   /// <seealso cref="SpinnakerNET.GenApi.Command" />
   /// <seealso cref="SpinnakerNET.GenApi.Enumeration" />
   /// <seealso cref="SpinnakerNET.GenApi.EnumEntry" />
   /// <seealso cref="SpinnakerNET.GenApi.Float" />
   /// <seealso cref="SpinnakerNET.GenApi.FloatReg" />
   /// <seealso cref="SpinnakerNET.GenApi.Integer" />
   /// <seealso cref="SpinnakerNET.GenApi.IntReg" />
   /// <seealso cref="SpinnakerNET.GenApi.MaskedIntReg" />
   /// <seealso cref="SpinnakerNET.GenApi.Port" />
   /// <seealso cref="SpinnakerNET.GenApi.String" />
   /// <seealso cref="SpinnakerNET.GenApi.StringReg" />
   /// 
   /// <seealso cref="Spinnaker.GenApi.Category" />
   /// <seealso cref="Spinnaker.GenApi.Command" />
   /// <seealso cref="Spinnaker.GenApi.Enumeration" />
   /// <seealso cref="Spinnaker.GenApi.EnumEntry" />
   /// <seealso cref="Spinnaker.GenApi.Float" />
   /// <seealso cref="Spinnaker.GenApi.FloatReg" />
   /// <seealso cref="Spinnaker.GenApi.Integer" />
   /// <seealso cref="Spinnaker.GenApi.IntReg" />
   /// <seealso cref="Spinnaker.GenApi.MaskedIntReg" />
   /// <seealso cref="Spinnaker.GenApi.Port" />
   /// <seealso cref="Spinnaker.GenApi.String" />
   /// <seealso cref="Spinnaker.GenApi.StringReg" />
   /// 
	public partial class Register : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IRegister
	{
        /// <summary>
        /// Pointer into the native register node, reinterpreted from the handle given to the base
        /// Node. This wrapper does not own it: disposal only clears it and never frees the native
        /// object.
        /// </summary>
        unsafe private Spinnaker.GenApi.IRegister* registerHandle;

		/// <summary>
		/// Creates an object of type 'Register'.
		/// </summary>
      unsafe public Register(
         SpinnakerNET.GenApi.NodeMap map, 
		 IntPtr handle)
        : base(map, handle)
		{
            // The cast does no type check. It only reinterprets the address, so the null test
            // below is the only validation done here.
            this.registerHandle = ((Spinnaker.GenApi.IRegister*)handle.ToPointer());
            try
            {
                if (registerHandle == null)
                {
                    // A zero handle is the only case rejected. Any non-null address is accepted as
                    // a register.
                    throw new InvalidCastException("The given handle is not a valid IRegistry object");
                }
            }
            catch
            {
                // The base constructor has already run, so a failed check must release what Node
                // acquired before rethrowing. Otherwise the half-built object would be left for
                // the finalizer.
                base.Dispose(true);
                // Rethrow keeps the original exception and stack for the caller.
                throw;
            }
		}  


      /// <summary>
      /// This is the method to dispose a Register object. 
      /// </summary>
      unsafe private void privateDispose()
      {
         // Handle no longer valid.
         registerHandle = null;
         // Set after the handle is cleared so that anything checking Disposed never sees a live
         // flag with a stale pointer.
         Disposed = true;

      }// END privateDispose()


      /// <summary>
      /// This is the method to dispose a Register object when it is disposed explicitly. 
      /// </summary>
      private void finalizerDispose()
      {
         // Both disposal paths do the same work here. The split exists so the explicit and
         // finalizer paths can diverge without touching Dispose.
         privateDispose();

      }// END finalizerDispose()


      /// <summary>
      /// Returns a string representation.
      /// </summary>
      public static implicit operator string(Register obj)
      {
         // Throws NullReferenceException when obj is null, since no null check is made before
         // ToString.
         return obj.ToString();

      }// END implicit operator overload()


	/// <summary>
	/// The class destructor. Inherited from Node.
	/// </summary>
	/// <remarks>
	/// This is a class destructor. Inherited from Node.
	/// </remarks>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
         // True means an explicit Dispose call; false means the finalizer is running.
         if (disposing)
         {
            // The finally guarantees the base Node is released even if clearing local state
            // throws.
            try
            {
               finalizerDispose();
            }

            finally
            {
               // Local state is cleared before the base releases its share. This keeps the derived
               // pointer from outliving the base handle.
               base.Dispose(true);
            }
         }
         else
         {
            // Finalizer path. Only the pointer field is touched, because other managed objects may
            // already be collected.
            try
            {
               // Same cleanup as the explicit path, since the pointer is a plain field with no
               // managed references.
               privateDispose();
            }

            finally
            {
               // Passing false tells the base it runs from the finalizer and must not touch other
               // managed objects.
               base.Dispose(false);
            }
         }      
      }// End Dispose()

	}// End class Register
}// namespace SpinnakerNET.GenApi
