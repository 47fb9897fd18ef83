using System;
using System.Runtime.InteropServices;
namespace SpinnakerNET.GenApi
{
	/// <summary>
	/// An interface for node with floating point values.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This interface gives access to a node with floating point values. It
	/// extends all of the functionality of its base interfaces with range
	/// information, display precision, and a unit.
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
	public partial class Float : SpinnakerNET.GenApi.Node, SpinnakerNET.GenApi.IFloat
	{

        /// <summary>
        /// Non-owning pointer to the native float node. It is nulled on disposal and never freed
        /// here.
        /// </summary>
        unsafe private Spinnaker.GenApi.IFloat* floatHandle;

		/// <summary>
		/// Creates an object of type 'Float'.
		/// </summary>
      unsafe public Float(
         SpinnakerNET.GenApi.NodeMap map, 
		 IntPtr handle)
        : base(map, handle)
		{
            // Reinterpret cast only. The null test below is the sole validation.
            this.floatHandle =((Spinnaker.GenApi.IFloat*)handle.ToPointer());
            // Any failure after the base constructor must release the base before rethrowing.
            try
            {
                if (floatHandle == null)
                {
                    // Rejects only a zero handle. A non-null pointer to another node type is not
                    // detected.
                    throw new InvalidCastException("The given handle is not a valid IFloat object");
                }
            }
            catch
            {
                // Releases the Node base so a constructor failure does not leave it for the
                // finalizer.
                base.Dispose(true);
                // Preserves the original exception and stack.
                throw;
            }
		}

      /// <summary>
      /// This is the method to dispose a Float object. 
      /// </summary>
      unsafe private void privateDispose()
      {
         // Handle no longer valid.
         floatHandle = null;
         // Flag set after clearing the pointer, so a disposed object holds no live handle.
         Disposed = true;

      }// END privateDispose()


      /// <summary>
      /// This is the method to dispose a Float object when it is disposed explicitly. 
      /// </summary>
      private void finalizerDispose()
      {
         // Currently the same as privateDispose. It marks the explicit path.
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
      public SpinnakerNET.GenApi.Float op_Assign(double value)
      {
         // Perform the assignment.
         Value = value;

         //Return the current object.
         return this;
      }// End = operator

      /// <summary>
      /// Returns the value of the node.
      /// </summary>
      public static implicit operator double(Float obj)
      {
         // A null obj throws NullReferenceException. Each conversion queries the node's Value
         // again.
         // Returned as a double with no rounding or range check here.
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
         // True when Dispose is called explicitly; false from the finalizer.
         if (disposing)
         {
            // The finally makes sure the base is disposed even if local cleanup fails.
            try
            {
               // The derived pointer is cleared before the base releases the shared handle.
               finalizerDispose();
            }

            finally
            {
               // Base disposal with managed cleanup allowed.
               base.Dispose(true);
            }
         }
         else
         {
            // Finalizer branch. It avoids touching other managed objects.
            try
            {
               // Only resets a field, which is allowed during finalization.
               privateDispose();
            }

            finally
            {
               // False tells the base it is running on the finalizer thread.
               base.Dispose(false);
            }
         }      
      }// End Dispose()

   } // End class Float
} //namespace SpinnakerNET.GenApi
