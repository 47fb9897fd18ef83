using System;
using System.Runtime.InteropServices;
namespace SpinnakerNET.GenApi
{
	/// <summary>
	/// An interface for integer registers.
	/// </summary>
	/// <remarks>
	///<para>
	/// This interface provides access to an integer register.
	/// This general int reg object can also turn into a bool reg when querying
	/// an IInteger. 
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
   /// <seealso cref="Spinnaker.GenApi.INode" />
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
	public partial class IntReg : SpinnakerNET.GenApi.Register, SpinnakerNET.GenApi.IInteger
	{
        /// <summary>
        /// Second, non-owning view of the same handle, typed as the integer interface. The Register
        /// base holds its own register-typed pointer to the same address.
        /// </summary>
        unsafe private Spinnaker.GenApi.IInteger* integerNodeHandle;
        /// <summary>
        /// Recorded once at construction. It stays false unless the representation reports Boolean
        /// at that moment.
        /// </summary>
        bool asBoolean;

		/// <summary>
		/// Creates an object of type 'IntReg'.
		/// </summary>
      unsafe public IntReg(
         SpinnakerNET.GenApi.NodeMap map, 
		 IntPtr handle)
        : base(map, handle)
		{
            // The same address is reinterpreted again. Register's constructor has already checked
            // it for null, so this check repeats that test.
            this.integerNodeHandle = ((Spinnaker.GenApi.IInteger*)handle.ToPointer());
            // Initialised before the try so a thrown exception leaves a defined value.
            this.asBoolean= false;
			
            // Failures past the base constructor release the base before propagating.
            try
            {
                if (integerNodeHandle == null)
                {
                    // A null handle would already have failed in Register's constructor, so this
                    // branch only runs if that check changes.
                    throw new InvalidCastException("The given handle is not a valid IInteger object");
                }

				// Native read. If it throws, the catch below disposes the Register base.
				this.asBoolean = ((Representation == SpinnakerNET.GenApi.Representation.Boolean) ? true : false);

            }
            catch
            {
                // This calls Register's Dispose override, which also clears Register's own pointer
                // before Node is released.
                base.Dispose(true);
                // The original exception propagates unchanged.
                throw;
            }
		}

      /// <summary>
      /// This is the method to dispose an IntReg object. 
      /// </summary>
      unsafe private void privateDispose()
      {
         // Handle no longer valid.
         integerNodeHandle = null;
         // Flag set after the pointer is nulled.
         Disposed = true;

      }// END privateDispose()


      /// <summary>
      /// This is the method to dispose an IntReg object when it is disposed explicitly. 
      /// </summary>
      private void finalizerDispose()
      {
         // Same work as privateDispose. Only the call site tells the explicit path apart.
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
      public SpinnakerNET.GenApi.IntReg op_Assign(long value)
      {
         // Perform the assignment.
         Value = value;

         //Return the current object.
         return this;
      }// End = operator

      /// <summary>
      /// Returns the value of the register.
      /// </summary>
      public static implicit operator long(IntReg obj)
      {
         // No null check, so a null obj throws NullReferenceException. The value is read from the
         // node on every conversion.
         // The long is returned as read, with no conversion of its own here.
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
         // Explicit disposal branch; the else branch is the finalizer.
         if (disposing)
         {
            // Guarantees the Register base is disposed even if local cleanup throws.
            try
            {
               // IntReg clears its own pointer first. Register then clears its pointer and Node
               // releases the handle.
               finalizerDispose();
            }

            finally
            {
               // Chains into Register.Dispose(true), which runs the same pattern one level down.
               base.Dispose(true);
            }
         }
         else
         {
            // Finalizer path. Only the field is reset.
            try
            {
               // Safe during finalization because it touches no other managed object.
               privateDispose();
            }

            finally
            {
               // Propagates the finalizer flag so Register and Node skip managed cleanup.
               base.Dispose(false);
            }
         }      
      }// End Dispose()


	}// End Class
}// namespace SpinnakerNET.GenApi
