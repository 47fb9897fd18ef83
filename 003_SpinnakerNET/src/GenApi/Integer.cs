using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET.GenApi
{
	/// <summary>
	/// An interface for integer nodes.
	/// </summary>
	/// <remarks>
	/// <para>This interface gives access to an integer node.
    /// %GenApi provides this interface for various data types to implement its 
    /// functionality. For example, %GenApi provides the Integer class of 
    /// SpinnakerNET to interprete register values as signed or unsigned integers 
    /// of any size; or to interprete nodes' setter and getter methods as a way 
    /// to control any value of any type.</para>
    /// <para>Additionally, some nodes may find the inclusion of this interface 
    /// in their type hierarchy useful, but only through an IInteger* in their 
    /// interface, determined by aggregation. For example, any uses of the Value 
    /// property in %GenApi expect nodes that are registered as having the Value 
    /// property node feature to include this class in their type hierarchy.</para>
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
    /// <seealso cref="Spinnaker.GenApi.IInteger" />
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
	public partial class Integer : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IInteger
	{
        /// <summary>
        /// Non-owning pointer to the native integer node. It is cleared on disposal and never freed
        /// here.
        /// </summary>
        unsafe private Spinnaker.GenApi.IInteger* integerNodeHandle;
        /// <summary>
        /// Cached once at construction. A later change of the node's representation is not
        /// reflected here.
        /// </summary>
        bool asBoolean;

		/// <summary>
		/// Returns an IInteger object back to the client. 
		/// </summary>
		/// <remarks>
		/// This is a constructor that takes the address of C++ IInteger. 
		/// The results are stored in integerNodeHandle.
		/// This function  looks to see if this is a boolean node in disguise.
		/// If so, it remembers that.
		/// </remarks>
      unsafe public Integer(
         SpinnakerNET.GenApi.NodeMap map, 
         IntPtr handle) : base(map, handle)
		{
            // Reinterpret only; no type check happens on the cast itself.
            this.integerNodeHandle = ((Spinnaker.GenApi.IInteger*)handle.ToPointer());
            // Set before the try so the field has a defined value even if validation throws.
            this.asBoolean= false;
			
            // Everything that can fail after the base constructor is inside this try, so the base
            // is released on any failure.
            try
            {
                if (integerNodeHandle == null)
                {
                    // Only a null handle is rejected. A non-null pointer of the wrong node type
                    // passes.
                    throw new InvalidCastException("The given handle is not a valid IInteger object");
                }

				// Reading Representation already goes through the native node. An exception from
				// that read also lands in the catch below and disposes the base.
				this.asBoolean = ((Representation == SpinnakerNET.GenApi.Representation.Boolean) ? true : false);

            }
            catch
            {
                // Undoes the base constructor's acquisition before the exception leaves the
                // constructor.
                base.Dispose(true);
                // Rethrows without wrapping, so callers see InvalidCastException or the native
                // read's own error.
                throw;
            }
		}

      /// <summary>
      /// This is the method to dispose an Integer object. 
      /// </summary>
      unsafe private void privateDispose()
      {
         // Handle no longer valid.
         integerNodeHandle = null;
         // Flag set last, after the handle is nulled, so a disposed object never keeps a usable
         // pointer.
         Disposed = true;

      }// END privateDispose()


      /// <summary>
      /// This is the method to dispose an Integer object when it is disposed explicitly. 
      /// </summary>
      private void finalizerDispose()
      {
         // Kept separate from privateDispose so the explicit path can add managed cleanup later.
         // Today it is identical.
         privateDispose();

      }// END finalizerDispose()

	  /// <summary>
	  /// The = operator.
	  /// </summary>
	  /// <remarks>
	  /// This is the = operator.  It returns the 
	  /// current object after doing assignment.
	  /// </remarks>
      [System.Runtime.CompilerServices.SpecialName]
      public SpinnakerNET.GenApi.Integer op_Assign(long value)
      {
         // Perform the assignment.
         Value = value;

         //Return the current object.
         return this;
      }// End = operator

      /// <summary>
      /// Returns the value of the node.
      /// </summary>
      public static implicit operator long(Integer obj)
      {
         // Throws NullReferenceException for a null obj. Each conversion reads the value from the
         // device node again rather than from a cache.
         // Returns the 64-bit value unchanged.
         return obj.Value;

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
         // True for an explicit Dispose call; false when called from the finalizer.
         if (disposing)
         {
            // try/finally so the base Node is always disposed, even if local cleanup throws.
            try
            {
               finalizerDispose();
            }

            finally
            {
               // Derived state goes first, then the base. The base handle must outlive every
               // derived pointer into it.
               base.Dispose(true);
            }
         }
         else
         {
            // Finalizer path. It avoids touching other managed objects.
            try
            {
               // Only nulls a field, so it is fine to run during finalization.
               privateDispose();
            }

            finally
            {
               // False keeps the base from touching managed members during finalization.
               base.Dispose(false);
            }
         }      
      }// End Dispose()


	}// End Class
}//namespace SpinnakerNET.GenApi
