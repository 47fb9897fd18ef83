/*
 * Declares, as static extern members of one partial class, the native entry points that managed
 * code in this assembly calls to work with Spinnaker cameras, systems, interfaces, images, node
 * maps, chunk and event ports, stereo processing and logging objects, along with C and C++ runtime
 * routines. No member here has a managed body, so each call crosses straight into native code with
 * raw pointers, and the caller alone keeps those pointers valid for the length of the call. Many
 * image members come in pairs: a void form that takes an input and an output image, and a form
 * that returns an ImagePtr* through a leading result slot. Several names are overloaded, and C#
 * picks the native target only from the count and types of the arguments. The statics at the end
 * are pinned at fixed addresses, so native code can hold pointers to them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Spinnaker;
using Spinnaker.GenApi;
using Spinnaker.GenICam;
using boost;
using boost.gregorian;

internal partial class Module1
{
	/// <summary>
	/// Returns the operating system's id for the calling thread. The native value is an unsigned
	/// 32-bit number held here in an int, so an id of 0x80000001 reads back as -2147483647. Compare
	/// ids only for equality, never by sign or order. CharSet.Ansi has no effect because no string
	/// crosses this call.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", CharSet = CharSet.Ansi)]
	public static extern int GetCurrentThreadId();

	/// <summary>
	/// Turns a value made by EncodePointer back into the usable pointer. The value must be decoded
	/// in the same process that encoded it, because the key is per process, and decoding a pointer
	/// that was never encoded gives a different, unusable value. The reliability contract lets the
	/// call run inside a constrained execution region. SetLastError = false skips saving the
	/// thread's Win32 error, since this call does not report one.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", SetLastError = false)]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Scrambles a pointer with a per-process key so that a stored pointer cannot be called through
	/// as it stands. Pair every stored value with DecodePointer before using it. Encoding twice
	/// needs decoding twice, because each encode is applied on top of the last.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", SetLastError = false)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Runs a C++ checked cast through the run-time type information of the object at _Input. When
	/// _IsReference is zero, a failed cast returns null. When it is nonzero, a failed cast throws a
	/// native exception, so callers using that mode must handle one. MethodImplOptions.Unmanaged
	/// marks the body as native. SuppressUnmanagedCodeSecurity skips the runtime's permission stack
	/// walk on each call. Cdecl makes the caller pop the arguments. SetLastError saves the thread's
	/// last Win32 error for Marshal.GetLastWin32Error. Every later declaration with the same
	/// DllImport line behaves the same way.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void* __RTDynamicCast(void* _Input, int _Ptdi, void* _ThrowType, void* _CatchType, int _IsReference);

	/// <summary>
	/// Closes the exception bookkeeping that __CxxRegisterExceptionObject opened in the same
	/// _ExcObj buffer. Each successful register call needs exactly one matching unregister call on
	/// that buffer, or the runtime's record of the exception being handled stays stale.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* _ExcObj, int _IsTerminating);

	/// <summary>
	/// Returns how many bytes the _ExcObj buffer needs for the register, rethrow-detect and
	/// unregister calls. Size that buffer from this result rather than from a fixed number, so it
	/// always matches what the runtime writes into it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Checks the registered exception buffer and returns nonzero when the exception being handled
	/// is being rethrown. Cleanup code can use this to avoid destroying an exception object that is
	/// still in flight.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int __CxxDetectRethrow(void* _ExcObj);

	/// <summary>
	/// Records the exception being caught into the caller's _ExcObj buffer before a handler body
	/// runs. The buffer must be at least as large as __CxxQueryExceptionSize reports, and the
	/// record must be released later through __CxxUnregisterExceptionObject.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* _ExcObj, void* winRTOriginateInfo);

	/// <summary>
	/// Decides whether a C++ exception matches a catch clause, using the usual exception-filter
	/// return codes: a positive value selects the handler and zero keeps searching outer frames.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int __CxxExceptionFilter(void* _ppExcept, void* _Reserved, int _CatchingState, void* _DC);

	/// <summary>
	/// Takes a value_vector iterator by pointer and returns an IValue** slot, so reading the
	/// element takes one more dereference. An element address reached through an iterator is only
	/// as stable as the container behind that iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern IValue** deu(value_vector.iterator* _Where);

	/// <summary>
	/// Takes two value_vector const iterators and returns a C++ bool. MarshalAs U1 is needed
	/// because default bool marshaling reads four bytes, and the three bytes above a one-byte
	/// native result could make false read as true.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dev(value_vector.const_iterator* _Left, value_vector.const_iterator* _Right);

	/// <summary>
	/// Both the argument and the result are value_vector iterator pointers, so a result can be
	/// passed straight back in as the next argument without conversion.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern value_vector.iterator* dew(value_vector.iterator* _Pnext);

	/// <summary>
	/// Takes only __this and returns nothing. Since an extern has no managed body, nothing on the
	/// managed side checks __this for null before the native code uses it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dex(value_vector* __this);

	/// <summary>
	/// Returns a value_vector* of the same type as __this. The caller must keep __this pointing at
	/// live memory for the whole call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern value_vector* dey(value_vector* __this);

	/// <summary>
	/// Single gcstring* argument and no result. Any change it makes is visible only through the
	/// object that __this points at.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dez(gcstring* __this);

	/// <summary>
	/// Takes no arguments and returns nothing, so it acts only through native state outside the
	/// call's parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void dfa();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* _Ptr);

	/// <summary>
	/// Reports a bad argument to the C runtime. p0, p1 and p2 are wide strings for the failing
	/// expression, the function and the file, p3 is the line, and p4 is reserved. C# char is 16
	/// bits, which matches wchar_t on Windows. Unless a custom handler is installed, the runtime
	/// ends the process here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void _invalid_parameter(char* p0, char* p1, char* p2, uint p3, ulong p4);

	/// <summary>
	/// std._Lockit holds one of the standard library's internal locks, chosen by an index such as
	/// _Kindx, from construction to destruction. Whatever acquires one must be matched by the
	/// release on every path, including native exceptions, or other code waiting on that lock
	/// blocks.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std._Lockit* dfb(std._Lockit* __this, int _Kindx);

	/// <summary>
	/// Takes a _Lockit pointer alone. Use it on the same object that the _Kindx overload returned,
	/// so the lock and its release apply to one instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfc(std._Lockit* __this);

	/// <summary>
	/// Both pointers are 16-bit char, and _Count is a 32-bit unsigned value. Any count above
	/// 4294967295 cannot be passed, and a negative C# int must be converted before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfd(char* _Dest, char* _Source, uint _Count);

	/// <summary>
	/// Takes the CChunkAdapter as __this with no other argument. The object must stay at a fixed
	/// address for the call, because native code receives its raw address.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfe(CChunkAdapter* __this);

	/// <summary>
	/// Takes a CChunkAdapter named param_0 rather than __this, but has the same pointer shape as
	/// dfe. Pass a live object, since nothing on the managed side checks it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dff(CChunkAdapter* param_0);

	/// <summary>
	/// Takes a CChunkAdapter and an INodeMap. The node map pointer is passed as is, so its lifetime
	/// relative to the adapter is the caller's to manage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfg(CChunkAdapter* __this, INodeMap* pNodeMap);

	/// <summary>
	/// Reports a failed assertion with a wide message, the file and a line number. After reporting,
	/// the runtime normally aborts, so code after a call should not expect to run.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void _wassert(char* _Message, char* _File, uint _Line);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* _Ptr, ulong _Size);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as a method name. Like standard C++ operator new,
	/// it throws a native exception on failure rather than returning null. _Size is 64 bits wide,
	/// and each block must be released through one of the delete overloads.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong _Size);

	/// <summary>
	/// Takes a CChunkPort and a byte pointer p0. No length travels with p0, so the buffer size must
	/// be agreed some other way before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfh(CChunkPort* __this, byte* p0);

	/// <summary>
	/// Takes a CChunkPort alone with no result. Every CChunkPort member here takes the object
	/// first, as __this.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfi(CChunkPort* __this);

	/// <summary>
	/// Returns a 32-bit int from a CChunkPort. The value is returned as is because PreserveSig is
	/// true, so no HRESULT is turned into an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int dfj(CChunkPort* __this);

	/// <summary>
	/// Takes a CChunkPort alone with no result, the same shape as dfi and dfl. The compiler cannot
	/// stop one from being called in place of another, so check names carefully.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfk(CChunkPort* __this);

	/// <summary>
	/// Takes a CChunkPort alone with no result. See dfk about telling apart members of the same
	/// shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfl(CChunkPort* __this);

	/// <summary>
	/// Passes Value with UsedLengthInBytes as a 32-bit int, so at most 2147483647 bytes can be
	/// described. The buffer must really hold that many bytes. The bool result is marshaled as one
	/// byte to match C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dfm(CChunkPort* __this, byte* Value, int UsedLengthInBytes);

	/// <summary>
	/// Takes a CChunkPort and an IPort named p0 and returns a one-byte C++ bool. Without MarshalAs
	/// U1, the default four-byte read could turn false into true.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dfn(CChunkPort* __this, IPort* p0);

	/// <summary>
	/// Both FullValueLengthInBytes and ValueOffset are 64-bit, unlike the 32-bit length in dfm, so
	/// values above 2147483647 fit here. bValid is marshaled as one byte to match C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfo(CChunkPort* __this, byte* Value, long FullValueLengthInBytes, long ValueOffset, [MarshalAs(UnmanagedType.U1)] bool bValid);

	/// <summary>
	/// Takes a CChunkPort alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfp(CChunkPort* __this);

	/// <summary>
	/// Takes a CChunkPort, an IPort i and an int nOp, and returns a CChunkPort* of the same type as
	/// __this.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CChunkPort* dfq(CChunkPort* __this, IPort* i, int nOp);

	/// <summary>
	/// First of three dfr overloads. This one takes a gcstring* and an sbyte* narrow-character
	/// pointer. A null literal as the second argument is a compile error, because it converts to
	/// both sbyte* and gcstring*; cast it to pick one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring* dfr(gcstring* param_0, sbyte* param_1);

	/// <summary>
	/// Overload of dfr whose second argument is a gcstring*. C# chooses it over the sbyte* form
	/// only when the second argument is typed gcstring*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring* dfr(gcstring* param_0, gcstring* param_1);

	/// <summary>
	/// Returns the type_info record for the dynamic type of the object at _Input. For a null
	/// pointer to a polymorphic object, the C++ runtime throws bad_typeid instead of returning.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void* __RTtypeid(void* _Input);

	/// <summary>
	/// Builds the readable type name for _Data and caches it in the list headed by _RootNode. Later
	/// calls for the same type return the cached string instead of building it again.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* __std_type_info_name(__std_type_info_data* _Data, __type_info_node* _RootNode);

	/// <summary>
	/// Takes a gcstring_vector iterator and returns a gcstring*. An element pointer taken through
	/// an iterator is tied to the container the iterator walks.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring* dfs(gcstring_vector.iterator* _Where);

	/// <summary>
	/// Takes a gcstring and returns a narrow sbyte* pointer. The result is a raw address, so a
	/// caller that keeps it needs the gcstring to stay alive.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dft(gcstring* __this);

	/// <summary>
	/// Takes two gcstring_vector const iterators and returns a one-byte C++ bool, like dev and dgc
	/// do for their vector types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dfu(gcstring_vector.const_iterator* _Left, gcstring_vector.const_iterator* _Right);

	/// <summary>
	/// Takes an output iterator, a position and a signed int _Off, so a negative offset can be
	/// expressed. The result has the type of _Out. A one-argument overload exists further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring_vector.iterator* dfv(gcstring_vector.iterator* _Out, gcstring_vector.iterator* _Where, int _Off);

	/// <summary>
	/// Takes a gcstring_vector alone with no result, matching dex for value_vector and dfz for
	/// node_vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfw(gcstring_vector* __this);

	/// <summary>
	/// Returns a gcstring_vector* of the same type as __this, matching dey and dga for the other
	/// vector types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring_vector* dfx(gcstring_vector* __this);

	/// <summary>
	/// Same three-argument shape as dfv, but for node_vector: output iterator, position and signed
	/// int _Off. A one-argument overload exists further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern node_vector.iterator* dfy(node_vector.iterator* _Out, node_vector.iterator* _Where, int _Off);

	/// <summary>
	/// Takes a node_vector alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dfz(node_vector* __this);

	/// <summary>
	/// Returns a node_vector* of the same type as __this.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern node_vector* dga(node_vector* __this);

	/// <summary>
	/// Takes a node_vector iterator and returns an INode** slot, so reading the node takes one more
	/// dereference.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern INode** dgb(node_vector.iterator* _Where);

	/// <summary>
	/// Takes two node_vector const iterators and returns a one-byte C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dgc(node_vector.const_iterator* _Left, node_vector.const_iterator* _Right);

	/// <summary>
	/// Takes a CEventPort alone with no result. Each CEventPort member here takes the object first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgd(CEventPort* __this);

	/// <summary>
	/// Returns a 32-bit int from a CEventPort, passed back as is with no HRESULT translation.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int dge(CEventPort* __this);

	/// <summary>
	/// Takes a CEventPort alone with no result, the same shape as dgd, dgg and dgk.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgf(CEventPort* __this);

	/// <summary>
	/// Takes a CEventPort alone with no result. See dgf about members of the same shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgg(CEventPort* __this);

	/// <summary>
	/// Takes a byte buffer with a 32-bit int length, so at most 2147483647 bytes. Returns a
	/// one-byte C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dgh(CEventPort* __this, byte* p0, int p1);

	/// <summary>
	/// Takes an INode and returns a one-byte C++ bool. It mirrors dfn on CChunkPort, which takes an
	/// IPort instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dgi(CEventPort* __this, INode* p0);

	/// <summary>
	/// Takes a byte buffer with a 64-bit long length p1, unlike the int length in dgh. The buffer
	/// must span that many bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgj(CEventPort* __this, byte* p0, long p1);

	/// <summary>
	/// Takes a CEventPort alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgk(CEventPort* __this);

	/// <summary>
	/// Takes an INode pNode and an int nOp and returns a CEventPort*. It has the same shape as dfq
	/// on CChunkPort, with an INode in place of an IPort.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CEventPort* dgl(CEventPort* __this, INode* pNode, int nOp);

	/// <summary>
	/// Takes a node map and a 64-bit nPort and returns a pointer of __this's own type. dgo and dgr
	/// share this shape for their chunk adapter types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CChunkAdapterGEV* dgm(CChunkAdapterGEV* __this, INodeMap* pNodeMap, long nPort);

	/// <summary>
	/// Takes a node map with no port number and returns the event adapter's own type. dgp and dgv
	/// share this shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CEventAdapterGEV* dgn(CEventAdapterGEV* __this, INodeMap* pNodeMap);

	/// <summary>
	/// Chunk adapter form with the same node map and long nPort arguments as dgm and dgr.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CChunkAdapterDcam* dgo(CChunkAdapterDcam* __this, INodeMap* pNodeMap, long nPort);

	/// <summary>
	/// Event adapter form with the same node map argument as dgn and dgv.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CEventAdapter1394* dgp(CEventAdapter1394* __this, INodeMap* pNodeMap);

	/// <summary>
	/// Takes a CChunkAdapter alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgq(CChunkAdapter* __this);

	/// <summary>
	/// Same node map and 64-bit nPort shape as dgm and dgo, on the base CChunkAdapter type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CChunkAdapter* dgr(CChunkAdapter* __this, INodeMap* pNodeMap, long nPort);

	/// <summary>
	/// Has no DllImport, so it binds to native code in this image. Its shape, a pointer and a
	/// 64-bit size, matches the sized delete. A one-argument overload comes later, and C# chooses
	/// between them by argument count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dgs(void* _Ptr, ulong _Size);

	/// <summary>
	/// Frees the message held in the exception data when that data owns it, and leaves the data
	/// empty. Call it once per data block. Calling it again after a copy made by
	/// __std_exception_copy affects only the block passed in.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* _Data);

	/// <summary>
	/// Copies the exception data from _From into _To. When _From owns its message, the string is
	/// duplicated, so each block can later be destroyed on its own.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* _From, __std_exception_data* _To);

	/// <summary>
	/// Nine-argument overload of dgt that carries Message and Nested strings along with File,
	/// Function and Packed. C# tells it apart from the seven-argument form only by argument count.
	/// Error is passed by value as an enum.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Spinnaker.Exception* dgt(Spinnaker.Exception* __this, int Value, sbyte* File, sbyte* Function, sbyte* Packed, sbyte* Message, sbyte* Nested, Error code, int NestedCode);

	/// <summary>
	/// Raises a native C++ exception described by _ThrowInfo. Control leaves through that exception
	/// and never returns normally, so code after a call runs only if an outer handler catches it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void _CxxThrowException(void* _Exception, _s__ThrowInfo* _ThrowInfo);

	/// <summary>
	/// Takes a CEventAdapter alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgu(CEventAdapter* __this);

	/// <summary>
	/// Takes a node map and returns a CEventAdapter*, the base type of the dgn and dgp shapes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CEventAdapter* dgv(CEventAdapter* __this, INodeMap* pNodeMap);

	/// <summary>
	/// Single-argument dfr overload, taking only a gcstring* and returning one. Passing one
	/// argument can only select this form.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring* dfr(gcstring* param_0);

	/// <summary>
	/// Single-argument dfv overload taking and returning a gcstring_vector iterator, with no offset
	/// or output slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring_vector.iterator* dfv(gcstring_vector.iterator* param_0);

	/// <summary>
	/// Seven-argument dgt overload without the Message and Nested strings. Passing nine arguments
	/// selects the other form instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Spinnaker.Exception* dgt(Spinnaker.Exception* __this, int Value, sbyte* File, sbyte* Function, sbyte* Packed, Error code, int NestedCode);

	/// <summary>
	/// Single-argument dfy overload taking and returning a node_vector iterator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern node_vector.iterator* dfy(node_vector.iterator* param_0);

	/// <summary>
	/// Takes a NodeMap and a gcstring named pName. The gcstring is passed by pointer, so it must
	/// stay valid until the call returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgw(NodeMap* __this, gcstring* pName);

	/// <summary>
	/// Takes a NodeMap and a gcstring named Module. It has the same shape as dgw, so only the name
	/// tells the two apart.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dgx(NodeMap* __this, gcstring* Module);

	/// <summary>
	/// Takes a result slot _PDest0, a gcstring name and an int index, and returns a NodeMap*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern NodeMap* dgy(NodeMap* _PDest0, gcstring* name, int index);

	/// <summary>
	/// Takes two CameraPtr pointers and returns the first type. dhe has an overload with the same
	/// shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CameraPtr* dgz(CameraPtr* param_0, CameraPtr* param_1);

	/// <summary>
	/// Takes two SystemPtr pointers and returns a SystemPtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern SystemPtr* dha(SystemPtr* param_0, SystemPtr* param_1);

	/// <summary>
	/// Takes a SystemPtr alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dhb(SystemPtr* param_0);

	/// <summary>
	/// Takes a SystemPtr alone and returns one, the same shape as dhd.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern SystemPtr* dhc(SystemPtr* param_0);

	/// <summary>
	/// Takes a SystemPtr alone and returns one. Its shape is the same as dhc's.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern SystemPtr* dhd(SystemPtr* param_0);

	/// <summary>
	/// Single-argument dhe overload. The two-argument form appears later, and C# picks between them
	/// by count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CameraPtr* dhe(CameraPtr* param_0);

	/// <summary>
	/// Takes an EventHandler and returns a raw byte pointer. No length comes back with it from this
	/// call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern byte* dhf(Spinnaker.EventHandler* param_0);

	/// <summary>
	/// Takes an EventHandler and returns an unsigned 64-bit value, so values above long.MaxValue
	/// read correctly as ulong.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ulong dhg(Spinnaker.EventHandler* param_0);

	/// <summary>
	/// Takes an InferenceBoundingBoxResult alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dhh(InferenceBoundingBoxResult* param_0);

	/// <summary>
	/// Takes two InferenceBoundingBoxResult pointers and returns the first type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InferenceBoundingBoxResult* dhi(InferenceBoundingBoxResult* param_0, InferenceBoundingBoxResult* param_1);

	/// <summary>
	/// param_2 is a ushort, so only 0 to 65535 can be passed. A C# int above that range needs an
	/// explicit cast, which keeps only the low 16 bits, so 65536 becomes 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InferenceBoundingBox* dhj(InferenceBoundingBoxResult* param_0, InferenceBoundingBox* param_1, ushort param_2);

	/// <summary>
	/// Returns an sbyte, so the native value lies in -128 to 127. Widening it to int keeps the
	/// sign.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte dhk(InferenceBoundingBoxResult* param_0);

	/// <summary>
	/// Returns a 16-bit short in -32768 to 32767.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern short dhl(InferenceBoundingBoxResult* param_0);

	/// <summary>
	/// Returns an sbyte, the same narrow shape as dhk.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte dhm(InferenceBoundingBoxResult* param_0);

	/// <summary>
	/// Takes two ImagePtr pointers and returns one. A single-argument overload comes later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dhn(ImagePtr* param_0, ImagePtr* param_1);

	/// <summary>
	/// Takes a Spinnaker.ImageList alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dho(Spinnaker.ImageList* param_0);

	/// <summary>
	/// Two-argument dhp overload. A one-argument form and djn's sbyte* form share the ImageList
	/// return type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Spinnaker.ImageList* dhp(Spinnaker.ImageList* param_0, Spinnaker.ImageList* param_1);

	/// <summary>
	/// Takes an ImagePtr alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dhq(ImagePtr* param_0);

	/// <summary>
	/// C runtime allocation of _Size bytes. It returns null on failure rather than throwing, and
	/// the block holds whatever bytes were there before, so callers must set it up before reading.
	/// Release it only with free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void* malloc(ulong _Size);

	/// <summary>
	/// Takes a CameraBase and a gcstring and returns a gcstring*. The argument is a pointer, so it
	/// must stay valid until the call returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern gcstring* dhr(CameraBase* __this, gcstring* param_0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void free(void* _Block);

	/// <summary>
	/// Takes a single narrow sbyte* string with no length and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dhs(sbyte* _Str);

	/// <summary>
	/// Copies _Size bytes and gives a correct result even when source and destination overlap. For
	/// example, moving bytes 0 to 9 to offset 2 leaves the original bytes 0 to 9 at positions 2 to
	/// 11. It returns _Dst.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void* memmove(void* _Dst, void* _Src, ulong _Size);

	/// <summary>
	/// Takes a single narrow sbyte* string with no result, the same shape as dhs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dht(sbyte* _Str);

	/// <summary>
	/// Copies _Size bytes and returns _Dst. The ranges must not overlap; if they can, use memmove.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void* memcpy(void* _Dst, void* _Src, ulong _Size);

	/// <summary>
	/// Counts the bytes before the first zero byte, leaving out the terminator, so "abc" followed
	/// by a zero byte gives 3. A string with no terminator makes it read past the buffer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ulong strlen(sbyte* _Str);

	/// <summary>
	/// Takes a DeviceEventHandler alone with no result. Each handler type here has such a member
	/// paired with an int-taking member that returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dhu(DeviceEventHandler* param_0);

	/// <summary>
	/// Takes a DeviceEventHandler and an int and returns the same type. dij, djp, dli, dlk, dlm,
	/// dmh, dmn, dmp and dmr share this shape for their handler types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern DeviceEventHandler* dhv(DeviceEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes a Spinnaker.EventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dhw(Spinnaker.EventHandler* param_0);

	/// <summary>
	/// Takes a Spinnaker.EventHandler and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Spinnaker.EventHandler* dhx(Spinnaker.EventHandler* param_0);

	/// <summary>
	/// Returns the Error enum from a Spinnaker.Exception by value, so no pointer is kept.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Error dhy(Spinnaker.Exception* param_0);

	/// <summary>
	/// Returns a 32-bit int from a Spinnaker.Exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int dhz(Spinnaker.Exception* param_0);

	/// <summary>
	/// First of five members, dia to die, that take a Spinnaker.Exception and return a narrow
	/// sbyte* pointer. The exception must stay alive while any returned pointer is read.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dia(Spinnaker.Exception* param_0);

	/// <summary>
	/// Another exception member returning an sbyte* pointer. It has the same shape as dia, so only
	/// the name sets them apart.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dib(Spinnaker.Exception* param_0);

	/// <summary>
	/// Another exception member returning an sbyte* pointer. It has the same shape as dia.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dic(Spinnaker.Exception* param_0);

	/// <summary>
	/// Another exception member returning an sbyte* pointer. It has the same shape as dia.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* did(Spinnaker.Exception* param_0);

	/// <summary>
	/// Last of the five sbyte*-returning exception members.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* die(Spinnaker.Exception* param_0);

	/// <summary>
	/// Takes an ImageStatus enum by value and returns a narrow string pointer. No object lifetime
	/// is involved in the argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dif(ImageStatus param_0);

	/// <summary>
	/// Takes a result slot, a narrow string and an ImageFileFormat enum, and returns an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dig(ImagePtr* param_0, sbyte* param_1, ImageFileFormat param_2);

	/// <summary>
	/// Nine-argument dih overload: four ulong sizes, a pixel format, a raw data pointer, a
	/// TLPayloadType and one more ulong. C# chooses among the three dih forms purely by argument
	/// count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dih(ImagePtr* param_0, ulong param_1, ulong param_2, ulong param_3, ulong param_4, PixelFormatEnums param_5, void* param_6, TLPayloadType param_7, ulong param_8);

	/// <summary>
	/// Seven-argument dih overload, ending at the data pointer without the payload type or the last
	/// ulong.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dih(ImagePtr* param_0, ulong param_1, ulong param_2, ulong param_3, ulong param_4, PixelFormatEnums param_5, void* param_6);

	/// <summary>
	/// Single-argument dih overload, taking and returning an ImagePtr* only.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dih(ImagePtr* param_0);

	/// <summary>
	/// Single-argument dhn overload. The two-argument form was declared earlier.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dhn(ImagePtr* param_0);

	/// <summary>
	/// Fills _Size bytes with the low byte of _Val and returns _Dst. A _Val of 0x1FF writes 0xFF
	/// into every byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void* memset(void* _Dst, int _Val, ulong _Size);

	/// <summary>
	/// Takes an ImageEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dii(ImageEventHandler* param_0);

	/// <summary>
	/// Takes an ImageEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImageEventHandler* dij(ImageEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes two stream-like pointers, a bool marshaled as one byte, and an int _Id_cookie, and
	/// returns the first pointer's type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.gx* dik(std.gx* _Ostr, std.gy* _Except, [MarshalAs(UnmanagedType.U1)] bool _Isnested, int _Id_cookie);

	/// <summary>
	/// Four-argument dil overload with _Message, _File and _Func. The three-argument form leaves
	/// out _Func, and C# tells them apart by count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dil(std.gy* __this, sbyte* _Message, sbyte* _File, sbyte* _Func);

	/// <summary>
	/// Three-argument dil overload without _Func.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dil(std.gy* __this, sbyte* _Message, sbyte* _File);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dim(std.gy* __this);

	/// <summary>
	/// Same four-argument shape as the longer dil overload, with _Message, _File and _Func.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void din(std.gy* __this, sbyte* _Message, sbyte* _File, sbyte* _Func);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer, the same shape as dim.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dio(std.gy* __this);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dip(std.gy* __this);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* diq(std.gy* __this);

	/// <summary>
	/// Takes and returns a std.gz pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.gz* dir(std.gz* _Istr);

	/// <summary>
	/// Takes and returns a std.gy pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.gy* dis(std.gy* __this);

	/// <summary>
	/// Takes a std.gy pointer alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dit(std.gy* __this);

	/// <summary>
	/// Takes a std.gy pointer and an int with no result. djg has the same shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void diu(std.gy* __this, int param_1);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* div(std.gy* __this);

	/// <summary>
	/// Takes a std.gx pointer alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void diw(std.gx* _Ostr);

	/// <summary>
	/// Single-argument dhp overload on Spinnaker.ImageList.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Spinnaker.ImageList* dhp(Spinnaker.ImageList* param_0);

	/// <summary>
	/// Takes a std.gz pointer alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dix(std.gz* _Istr);

	/// <summary>
	/// Takes a std.ios_base pointer and returns a 64-bit long. The two-argument overload adds a
	/// long, and C# picks between them by count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern long diy(std.ios_base* _Ios);

	/// <summary>
	/// Takes and returns a std.gx pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.gx* diz(std.gx* param_0);

	/// <summary>
	/// Takes a std.gz pointer and returns a std.gx pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.gx* dja(std.gz* _Istr);

	/// <summary>
	/// Takes no arguments and returns a one-byte C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool djb();

	/// <summary>
	/// Takes a std.ios_base pointer and returns a one-byte C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool djc(std.ios_base* _Ios);

	/// <summary>
	/// Takes a std.gx pointer alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djd(std.gx* __this);

	/// <summary>
	/// Takes a std.ios_base pointer and returns a 32-bit int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int dje(std.ios_base* __this);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* djf(std.gy* __this);

	/// <summary>
	/// Takes a std.gy pointer and an int with no result, the same shape as diu.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djg(std.gy* __this, int param_1);

	/// <summary>
	/// Takes a narrow buffer with a 64-bit long count and returns a long, so counts above
	/// 2147483647 fit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern long djh(std.gy* __this, sbyte* param_1, long param_2);

	/// <summary>
	/// Takes one std.gy pointer and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dji(std.gy* __this);

	/// <summary>
	/// Takes a single sbyte character by value and returns an int. Passing a C# char needs an
	/// explicit cast, which keeps only the low 8 bits.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int djj(std.gy* __this, sbyte param_1);

	/// <summary>
	/// Takes a std.gz pointer and returns a std.gy pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.gy* djk(std.gz* _Istr);

	/// <summary>
	/// Takes a std.gz pointer and returns one sbyte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte djl(std.gz* _Istr);

	/// <summary>
	/// Two-argument diy overload that adds a long to the std.ios_base pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern long diy(std.ios_base* _Ios, long param_1);

	/// <summary>
	/// Takes a std.gz pointer, an int _Nextoff and a bool _New_off marshaled as one byte, with no
	/// result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djm(std.gz* _Istr, int _Nextoff, [MarshalAs(UnmanagedType.U1)] bool _New_off);

	/// <summary>
	/// Takes a Spinnaker.ImageList and a narrow string and returns an ImageList*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern Spinnaker.ImageList* djn(Spinnaker.ImageList* param_0, sbyte* param_1);

	/// <summary>
	/// Takes an ImageListEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djo(ImageListEventHandler* param_0);

	/// <summary>
	/// Takes an ImageListEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImageListEventHandler* djp(ImageListEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes and returns an ImageProcessor pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImageProcessor* djq(ImageProcessor* param_0);

	/// <summary>
	/// Takes and returns an ImageStatistics pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImageStatistics* djr(ImageStatistics* param_0);

	/// <summary>
	/// Five-argument void djs: two images, two doubles and a SourceDataRange. Of the four djs
	/// overloads, only this one and the three-argument form return nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djs(ImagePtr* param_0, ImagePtr* param_1, double param_2, double param_3, SourceDataRange param_4);

	/// <summary>
	/// Three-argument void djs taking two images and a SourceDataRange, without the doubles.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djs(ImagePtr* param_0, ImagePtr* param_1, SourceDataRange param_2);

	/// <summary>
	/// Six-argument djs that returns an ImagePtr* and adds a PixelFormatEnums target ahead of the
	/// SourceDataRange.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* djs(ImagePtr* param_0, ImagePtr* param_1, double param_2, double param_3, PixelFormatEnums param_4, SourceDataRange param_5);

	/// <summary>
	/// Same parameter list as the five-argument void djs, but returns an ImagePtr*. The separate
	/// name keeps the two from clashing, since C# cannot overload on return type alone.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ggw(ImagePtr* param_0, ImagePtr* param_1, double param_2, double param_3, SourceDataRange param_4);

	/// <summary>
	/// Four-argument djs returning an ImagePtr*, with a pixel format and a SourceDataRange but no
	/// doubles.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* djs(ImagePtr* param_0, ImagePtr* param_1, PixelFormatEnums param_2, SourceDataRange param_3);

	/// <summary>
	/// Takes two images, an ImageScalingAlgorithm and a double, with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djt(ImagePtr* param_0, ImagePtr* param_1, ImageScalingAlgorithm param_2, double param_3);

	/// <summary>
	/// Same parameter list as djt but returns an ImagePtr*, which is why it needs its own name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ggx(ImagePtr* param_0, ImagePtr* param_1, ImageScalingAlgorithm param_2, double param_3);

	/// <summary>
	/// Takes two std.fw pointers and returns the first type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern std.fw* dju(std.fw* param_0, std.fw* param_1);

	/// <summary>
	/// Takes imageIn, imageOut and a CCMSettings pointer, with no result. The settings are passed
	/// by pointer and must stay valid until the call returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djv(ImagePtr* imageIn, ImagePtr* imageOut, CCMSettings* settings);

	/// <summary>
	/// Same parameter list as djv but returns an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ggy(ImagePtr* param_0, ImagePtr* param_1, CCMSettings* param_2);

	/// <summary>
	/// Takes two uint pointers. djx takes a width and height by value, so this pointer form can
	/// exchange those two values through memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djw(uint* p0, uint* p1);

	/// <summary>
	/// Takes Width and Height as unsigned 32-bit values, so neither can be negative. A C# int needs
	/// a cast, and -1 would become 4294967295.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void djx(uint Width, uint Height);

	/// <summary>
	/// Takes two HeatmapColor pointers, the by-pointer partner of djz's by-value min and max.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void djy(HeatmapColor* param_0, HeatmapColor* param_1);

	/// <summary>
	/// Passes min and max HeatmapColor by value, so the caller's variables are not changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void djz(HeatmapColor min, HeatmapColor max);

	/// <summary>
	/// Two-image void dka. The eight-argument dka overload returns an ImagePtr* instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dka(ImagePtr* param_0, ImagePtr* param_1);

	/// <summary>
	/// Eight-argument dka: two floats, two HeatmapColor values by value, a bool marshaled as one
	/// byte and a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dka(ImagePtr* param_0, ImagePtr* param_1, float param_2, float param_3, HeatmapColor param_4, HeatmapColor param_5, [MarshalAs(UnmanagedType.U1)] bool param_6, uint param_7);

	/// <summary>
	/// Two-image form returning an ImagePtr*, with the same parameters as the two-image dka.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ggz(ImagePtr* param_0, ImagePtr* param_1);

	/// <summary>
	/// Takes two images and a ColorProcessingAlgorithm with no result. dkc, dkd, dke and dkf share
	/// this shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkb(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Same parameter list as dkb, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* gha(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Takes two images and a ColorProcessingAlgorithm with no result, the same shape as dkb.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkc(ImagePtr* _ptrIm1, ImagePtr* _ptrIm2, ColorProcessingAlgorithm _coloringAlgorithm);

	/// <summary>
	/// Same parameter list as dkc, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghb(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Takes two images and a ColorProcessingAlgorithm with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkd(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Same parameter list as dkd, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghc(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Takes two images and a ColorProcessingAlgorithm with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dke(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Same parameter list as dke, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghd(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Takes two images and a ColorProcessingAlgorithm with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkf(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Same parameter list as dkf, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghe(ImagePtr* param_0, ImagePtr* param_1, ColorProcessingAlgorithm param_2);

	/// <summary>
	/// Takes two images with no further options and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkg(ImagePtr* param_0, ImagePtr* param_1);

	/// <summary>
	/// Same parameter list as dkg, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghf(ImagePtr* param_0, ImagePtr* param_1);

	/// <summary>
	/// Takes two images and a PolarizationQuadrant enum with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkh(ImagePtr* param_0, ImagePtr* param_1, PolarizationQuadrant param_2);

	/// <summary>
	/// Same parameter list as dkh, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghg(ImagePtr* param_0, ImagePtr* param_1, PolarizationQuadrant param_2);

	/// <summary>
	/// Two-argument dhe overload with the same shape as dgz.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CameraPtr* dhe(CameraPtr* param_0, CameraPtr* param_1);

	/// <summary>
	/// Takes leftImage, rightImage, two float disparity bounds and an int windowSize, with no
	/// result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dki(ImagePtr* leftImage, ImagePtr* rightImage, float startDisparity, float maximumDisparity, int windowSize);

	/// <summary>
	/// Returning partner of dki. It adds a leading result slot param_0 ahead of the same five
	/// arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dkj(ImagePtr* param_0, ImagePtr* leftImage, ImagePtr* rightImage, float startDisparity, float maximumDisparity, int windowSize);

	/// <summary>
	/// Void dkk writes through xyzImage and the float pointers x and y, so each must point at
	/// writable memory. u is a ushort in 0 to 65535.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkk(ImagePtr* dispImage, StereoCameraParameters* stereoCalibration, ushort u, ImagePtr* xyzImage, float* x, float* y);

	/// <summary>
	/// Returning dkk overload. It puts a result slot first and leaves out xyzImage, so C# picks it
	/// by the ImagePtr* first argument and the count of six.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dkk(ImagePtr* param_0, ImagePtr* dispImage, StereoCameraParameters* stereoCalibration, ushort u, float* x, float* y);

	/// <summary>
	/// Takes known and provided pixels and writes a float through disparity. It returns a one-byte
	/// C++ bool, so disparity should be read only according to that result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dkl(ImagePtr* dispImage, StereoCameraParameters* stereoCalibration, ImagePixel* known, ImagePixel* provided, float* disparity);

	/// <summary>
	/// Same as dkl without the provided pixel. The bool is marshaled as one byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dkm(ImagePtr* dispImage, StereoCameraParameters* stereoCalibration, ImagePixel* known, float* disparity);

	/// <summary>
	/// Void dkn writes into outputCloud, so that pointer must reference a PointCloud the caller has
	/// allocated.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkn(ImagePtr* leftImage, ImagePtr* dispImage, PointCloudParameters* param, StereoCameraParameters* stereoCalibration, PointCloud* outputCloud);

	/// <summary>
	/// Returning dkn overload that puts a PointCloud result slot first in place of the trailing
	/// outputCloud.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern PointCloud* dkn(PointCloud* param_0, ImagePtr* leftImage, ImagePtr* dispImage, PointCloudParameters* param, StereoCameraParameters* stereoCalibration);

	/// <summary>
	/// Takes a ushort u, the stereo parameters and a Stereo3DPoint pointer, and returns a one-byte
	/// C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dko(ushort u, StereoCameraParameters* stereoCalibration, Stereo3DPoint* point);

	/// <summary>
	/// Same five-argument shape as dki, under its own name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkp(ImagePtr* leftImage, ImagePtr* rightImage, float startDisparity, float maximumDisparity, int windowSize);

	/// <summary>
	/// Returning partner of dkp, with a leading result slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dkq(ImagePtr* param_0, ImagePtr* leftImage, ImagePtr* rightImage, float startDisparity, float maximumDisparity, int windowSize);

	/// <summary>
	/// Takes a disparity image, float FocalLength and BaseLength, an xyzImage and an int imageType,
	/// with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkr(ImagePtr* dispImage, float FocalLength, ImagePtr* xyzImage, float BaseLength, int imageType);

	/// <summary>
	/// Returning partner of dkr. Unlike dkk's returning form, it keeps xyzImage and only adds a
	/// leading slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dks(ImagePtr* param_0, ImagePtr* dispImage, float FocalLength, ImagePtr* xyzImage, float BaseLength, int imageType);

	/// <summary>
	/// Takes dispImage and confImage with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkt(ImagePtr* dispImage, ImagePtr* confImage);

	/// <summary>
	/// Same parameter list as dkt, returning an ImagePtr*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* ghh(ImagePtr* param_0, ImagePtr* param_1);

	/// <summary>
	/// Works on a single imagePtr with an int method and three floats, with no result. No second
	/// image is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dku(ImagePtr* imagePtr, int method, float alpha, float beta, float gamma);

	/// <summary>
	/// Returning partner of dku that takes both a result slot and a separate source image, so the
	/// source can differ from the output.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dkv(ImagePtr* param_0, ImagePtr* param_1, int param_2, float param_3, float param_4, float param_5);

	/// <summary>
	/// Takes an image, a map, a DisparityProcessingMethod and stereo parameters, with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkw(ImagePtr* im, ImagePtr* map, DisparityProcessingMethod method, StereoCameraParameters* param);

	/// <summary>
	/// Returning partner of dkw with a leading result slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern ImagePtr* dkx(ImagePtr* param_0, ImagePtr* im, ImagePtr* map, DisparityProcessingMethod method, StereoCameraParameters* param);

	/// <summary>
	/// Takes a CameraPtr and returns a one-byte C++ bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool dky(CameraPtr* param_0);

	/// <summary>
	/// Takes a CameraPtr alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dkz(CameraPtr* param_0);

	/// <summary>
	/// Takes a PointCloud alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dla(PointCloud* param_0);

	/// <summary>
	/// Two-argument dlb overload. The one-argument form appears later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern PointCloud* dlb(PointCloud* param_0, PointCloud* param_1);

	/// <summary>
	/// Takes two InterfacePtr pointers and returns the first type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InterfacePtr* dlc(InterfacePtr* param_0, InterfacePtr* param_1);

	/// <summary>
	/// Single-argument dgs overload, bound to native code in this image like the two-argument form.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dgs(void* _Ptr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* dld(ulong _Size);

	/// <summary>
	/// Takes a CameraList alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dle(CameraList* param_0);

	/// <summary>
	/// Takes two CameraList pointers and returns the first type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern CameraList* dlf(CameraList* param_0, CameraList* param_1);

	/// <summary>
	/// Single-argument dlg overload. The two-argument form appears later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InterfacePtr* dlg(InterfacePtr* param_0);

	/// <summary>
	/// Takes an InterfaceEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dlh(InterfaceEventHandler* param_0);

	/// <summary>
	/// Takes an InterfaceEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InterfaceEventHandler* dli(InterfaceEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes an IDeviceRemovalEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dlj(IDeviceRemovalEventHandler* param_0);

	/// <summary>
	/// Takes an IDeviceRemovalEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern IDeviceRemovalEventHandler* dlk(IDeviceRemovalEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes an IDeviceArrivalEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dll(IDeviceArrivalEventHandler* param_0);

	/// <summary>
	/// Takes an IDeviceArrivalEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern IDeviceArrivalEventHandler* dlm(IDeviceArrivalEventHandler* param_0, int param_1);

	/// <summary>
	/// Has no DllImport, so it binds to native code in this image. Each of the boost error members
	/// from here to dlu takes only __this and returns nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dln(boost.system.system_error* __this);

	/// <summary>
	/// Takes a boost.thread_exception as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlo(boost.thread_exception* __this);

	/// <summary>
	/// Takes a boost.thread_resource_error as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlp(boost.thread_resource_error* __this);

	/// <summary>
	/// Takes a boost.gregorian bad_weekday as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlq(bad_weekday* __this);

	/// <summary>
	/// Takes a bad_day_of_year as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlr(bad_day_of_year* __this);

	/// <summary>
	/// Takes a bad_day_of_month as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dls(bad_day_of_month* __this);

	/// <summary>
	/// Takes a bad_year as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlt(bad_year* __this);

	/// <summary>
	/// Takes a bad_month as __this with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlu(bad_month* __this);

	/// <summary>
	/// Takes and returns a boost.mutex pointer. The mutex must stay at one address while native
	/// code uses it, because its address is what is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern boost.mutex* dlv(boost.mutex* __this);

	/// <summary>
	/// Takes a boost.mutex alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlw(boost.mutex* __this);

	/// <summary>
	/// First dlx overload. Its fourth argument is a uint* sourceFile. The other form takes a
	/// std.fw* there, so a null literal in that position will not compile until it is cast to one
	/// of the two types.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlx(CPPLogger.Logger* __this, log4cpp_melremex.Priority.PriorityLevel _Priority, CPPLogger.LogType logType, uint* sourceFile, std.fw* message);

	/// <summary>
	/// Takes a LogType by value as _Key and returns a CPPLogger.Logger pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPPLogger.Logger* dly(CPPLogger.LogType _Key);

	/// <summary>
	/// Second dlx overload, with std.fw* in both of the last two positions.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlx(CPPLogger.Logger* __this, log4cpp_melremex.Priority.PriorityLevel p0, CPPLogger.LogType p1, std.fw* p2, std.fw* p3);

	/// <summary>
	/// Takes an AppenderMapStorageInitializer alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void dlz(log4cpp_melremex.Appender.AppenderMapStorageInitializer* __this);

	/// <summary>
	/// Takes and returns an AppenderMapStorageInitializer pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern log4cpp_melremex.Appender.AppenderMapStorageInitializer* dma(log4cpp_melremex.Appender.AppenderMapStorageInitializer* __this);

	/// <summary>
	/// Takes two LoggingEventDataPtr pointers and returns the first type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern LoggingEventDataPtr* dmb(LoggingEventDataPtr* param_0, LoggingEventDataPtr* param_1);

	/// <summary>
	/// Takes LoggingEventData and returns a narrow string pointer. dmd and dmf share this shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dmc(LoggingEventData* param_0);

	/// <summary>
	/// Takes LoggingEventData and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dmd(LoggingEventData* param_0);

	/// <summary>
	/// Takes LoggingEventData and returns a 32-bit int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int dme(LoggingEventData* param_0);

	/// <summary>
	/// Takes LoggingEventData and returns a narrow string pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern sbyte* dmf(LoggingEventData* param_0);

	/// <summary>
	/// Takes a LoggingEventDataPtr alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmg(LoggingEventDataPtr* param_0);

	/// <summary>
	/// Takes a LoggingEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern LoggingEventHandler* dmh(LoggingEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes a LoggingEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmi(LoggingEventHandler* param_0);

	/// <summary>
	/// Takes an InterfacePtr alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmj(InterfacePtr* param_0);

	/// <summary>
	/// Takes an InterfaceList alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmk(InterfaceList* param_0);

	/// <summary>
	/// Takes two InterfaceList pointers and returns the first type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InterfaceList* dml(InterfaceList* param_0, InterfaceList* param_1);

	/// <summary>
	/// Two-argument dlg overload with the same shape as dlc.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern InterfacePtr* dlg(InterfacePtr* param_0, InterfacePtr* param_1);

	/// <summary>
	/// Converts UTF-16 text to the code page given. With cchWideChar = -1 the input is read up to
	/// its terminator, and with cbMultiByte = 0 it only returns the byte count needed, so a caller
	/// can size the buffer first and then call again. A result of 0 means failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int WideCharToMultiByte(uint CodePage, uint dwFlags, char* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar);

	/// <summary>
	/// Takes a SystemEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmm(SystemEventHandler* param_0);

	/// <summary>
	/// Takes a SystemEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern SystemEventHandler* dmn(SystemEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes an IInterfaceRemovalEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmo(IInterfaceRemovalEventHandler* param_0);

	/// <summary>
	/// Takes an IInterfaceRemovalEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern IInterfaceRemovalEventHandler* dmp(IInterfaceRemovalEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes an IInterfaceArrivalEventHandler alone with no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void dmq(IInterfaceArrivalEventHandler* param_0);

	/// <summary>
	/// Takes an IInterfaceArrivalEventHandler and an int and returns the same type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern IInterfaceArrivalEventHandler* dmr(IInterfaceArrivalEventHandler* param_0, int param_1);

	/// <summary>
	/// Takes two PointCloud pointers and returns the first type, the same shape as the two-argument
	/// dlb.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern PointCloud* dms(PointCloud* param_0, PointCloud* param_1);

	/// <summary>
	/// Single-argument dlb overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern PointCloud* dlb(PointCloud* param_0);

	/// <summary>
	/// Destroys a std::exception_ptr held at _Copied. Each pointer made by __ExceptionPtrCopy needs
	/// exactly one destroy call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void __ExceptionPtrDestroy(void* _Copied);

	/// <summary>
	/// Makes _Copied refer to the same exception as _Orig. Both must later be destroyed separately.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern void __ExceptionPtrCopy(void* _Copied, void* _Orig);

	/// <summary>
	/// Has no DllImport. It returns an identifier for the current fiber as void*, which is useful
	/// only for comparing against other such identifiers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs the C runtime's exit-time cleanup, such as registered exit callbacks, without ending
	/// the process.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void _cexit();

	/// <summary>
	/// Suspends the calling thread for _Duration milliseconds. 0 gives up the rest of the time
	/// slice, and 0xFFFFFFFF waits forever.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void Sleep(uint _Duration);

	/// <summary>
	/// Ends the process abnormally, without running the callbacks registered for a normal exit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void abort();

	/// <summary>
	/// Sets the global cookie that stack-overrun checks compare against. It must run before any
	/// function that checks the cookie starts, or those checks compare against the wrong value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Exception filter used while frames unwind. Its int result uses the usual filter codes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* param_0);

	/// <summary>
	/// Calls the current C++ terminate handler, which by default calls abort, so the call does not
	/// return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("(null)", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	internal static extern void terminate();

	/// <summary>
	/// FixedAddressValueType keeps this static at one address for the life of the app domain, so
	/// native code may hold a pointer to it while the garbage collector moves other objects.
	/// </summary>
	[FixedAddressValueType]
	internal static int bzu;

	/// <summary>
	/// Pinned static of type f.Progress. Its fixed address lets a native pointer to it stay valid.
	/// </summary>
	[FixedAddressValueType]
	internal static f.Progress bzw;

	/// <summary>
	/// Pinned static of type f.Progress.
	/// </summary>
	[FixedAddressValueType]
	internal static f.Progress bzy;

	/// <summary>
	/// Pinned int static.
	/// </summary>
	[FixedAddressValueType]
	internal static int cad;

	/// <summary>
	/// Pinned bool static. Native code that reads it through a pointer sees the managed one-byte
	/// layout.
	/// </summary>
	[FixedAddressValueType]
	internal static bool caf;

	/// <summary>
	/// Pinned static of type f.Progress.
	/// </summary>
	[FixedAddressValueType]
	internal static f.Progress cag;

	/// <summary>
	/// Pinned static of type f.Progress.
	/// </summary>
	[FixedAddressValueType]
	internal static f.Progress cai;

	/// <summary>
	/// Pointer to parameterless, void-returning native function pointers. If used as a range with
	/// __onexitbegin_app_domain, C# pointer subtraction gives a count of entries, not bytes: 24
	/// bytes apart with 8-byte pointers is 3.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Pinned untyped native pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* cck;

	/// <summary>
	/// Pinned int static.
	/// </summary>
	[FixedAddressValueType]
	internal static int ccl;

	/// <summary>
	/// Unsigned 64-bit size held at a fixed address, so it can never be negative.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Pinned pointer to the same kind of function-pointer table as __onexitend_app_domain.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;
}
