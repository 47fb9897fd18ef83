/*
 * Thin unsafe helpers that act on native objects through raw pointers, each either doing its small
 * job inline or forwarding to another Module1 helper. Most come in repeating shapes. Two-pointer
 * methods hand back their first argument, sometimes after passing both to a copy-style helper such
 * as fgd, fhn, huj, hue, hvb, hvf or hvo. One-argument methods call a sibling with fixed trailing
 * arguments. Teardown methods run a cleanup helper and free the memory only when bit 0 of a flag
 * is set. A final group walks std cast chains down to etv, drives a window obtained from ftv, and
 * manages one sbyte pointer stored at the start of a kf; none of these methods read or write
 * fields of their own.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns r unchanged and never reads A_0, so few(p, q) yields p with nothing written at
	/// either address; irz below has the identical body for the same pointer type.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.ERepresentationClass* few(global::Spinnaker.GenApi.ERepresentationClass* r, global::Spinnaker.GenApi.ERepresentationClass* A_0)
	{
		global::Spinnaker.GenApi.ERepresentationClass* s = r;
		return s;
	}
	/// <summary>
	/// Same result as few: r comes back and A_0 is ignored, so callers get the same pointer from
	/// either method.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.ERepresentationClass* irz(global::Spinnaker.GenApi.ERepresentationClass* r, global::Spinnaker.GenApi.ERepresentationClass* A_0)
	{
		global::Spinnaker.GenApi.ERepresentationClass* s = r;
		return s;
	}
	/// <summary>
	/// For EVisibilityClass pointers the pass-through holds too: fex and isa each return their
	/// first argument and leave the pointee untouched.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.EVisibilityClass* fex(global::Spinnaker.GenApi.EVisibilityClass* r, global::Spinnaker.GenApi.EVisibilityClass* A_0)
	{
		global::Spinnaker.GenApi.EVisibilityClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EVisibilityClass* isa(global::Spinnaker.GenApi.EVisibilityClass* r, global::Spinnaker.GenApi.EVisibilityClass* A_0)
	{
		global::Spinnaker.GenApi.EVisibilityClass* s = r;
		return s;
	}
	/// <summary>
	/// EAccessModeClass pair fey/isb: the result is r, so a caller chaining further calls on the
	/// return value keeps working on the object it passed first.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.EAccessModeClass* fey(global::Spinnaker.GenApi.EAccessModeClass* r, global::Spinnaker.GenApi.EAccessModeClass* A_0)
	{
		global::Spinnaker.GenApi.EAccessModeClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EAccessModeClass* isb(global::Spinnaker.GenApi.EAccessModeClass* r, global::Spinnaker.GenApi.EAccessModeClass* A_0)
	{
		global::Spinnaker.GenApi.EAccessModeClass* s = r;
		return s;
	}
	/// <summary>
	/// ECachingModeClass version of the same pass-through; no helper is called and no memory is
	/// touched.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.ECachingModeClass* fez(global::Spinnaker.GenApi.ECachingModeClass* r, global::Spinnaker.GenApi.ECachingModeClass* A_0)
	{
		global::Spinnaker.GenApi.ECachingModeClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.ECachingModeClass* isc(global::Spinnaker.GenApi.ECachingModeClass* r, global::Spinnaker.GenApi.ECachingModeClass* A_0)
	{
		global::Spinnaker.GenApi.ECachingModeClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.ENameSpaceClass* ffa(global::Spinnaker.GenApi.ENameSpaceClass* r, global::Spinnaker.GenApi.ENameSpaceClass* A_0)
	{
		global::Spinnaker.GenApi.ENameSpaceClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.ENameSpaceClass* isd(global::Spinnaker.GenApi.ENameSpaceClass* r, global::Spinnaker.GenApi.ENameSpaceClass* A_0)
	{
		global::Spinnaker.GenApi.ENameSpaceClass* s = r;
		return s;
	}
	/// <summary>
	/// Because A_0 is never dereferenced, a null second argument changes nothing here, and a null r
	/// is simply returned as null.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.EYesNoClass* ffb(global::Spinnaker.GenApi.EYesNoClass* r, global::Spinnaker.GenApi.EYesNoClass* A_0)
	{
		global::Spinnaker.GenApi.EYesNoClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EYesNoClass* ise(global::Spinnaker.GenApi.EYesNoClass* r, global::Spinnaker.GenApi.EYesNoClass* A_0)
	{
		global::Spinnaker.GenApi.EYesNoClass* s = r;
		return s;
	}
	/// <summary>
	/// EStandardNameSpaceClass pair ffc/isf follows the same rule: the first pointer in is the
	/// pointer out.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.EStandardNameSpaceClass* ffc(global::Spinnaker.GenApi.EStandardNameSpaceClass* r, global::Spinnaker.GenApi.EStandardNameSpaceClass* A_0)
	{
		global::Spinnaker.GenApi.EStandardNameSpaceClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EStandardNameSpaceClass* isf(global::Spinnaker.GenApi.EStandardNameSpaceClass* r, global::Spinnaker.GenApi.EStandardNameSpaceClass* A_0)
	{
		global::Spinnaker.GenApi.EStandardNameSpaceClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.ESlopeClass* ffd(global::Spinnaker.GenApi.ESlopeClass* r, global::Spinnaker.GenApi.ESlopeClass* A_0)
	{
		global::Spinnaker.GenApi.ESlopeClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.ESlopeClass* isg(global::Spinnaker.GenApi.ESlopeClass* r, global::Spinnaker.GenApi.ESlopeClass* A_0)
	{
		global::Spinnaker.GenApi.ESlopeClass* s = r;
		return s;
	}
	/// <summary>
	/// EDisplayNotationClass pass-through; like its neighbours it performs no copy, so the pointee
	/// at A_0 is never read into r.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.EDisplayNotationClass* ffe(global::Spinnaker.GenApi.EDisplayNotationClass* r, global::Spinnaker.GenApi.EDisplayNotationClass* A_0)
	{
		global::Spinnaker.GenApi.EDisplayNotationClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EDisplayNotationClass* ish(global::Spinnaker.GenApi.EDisplayNotationClass* r, global::Spinnaker.GenApi.EDisplayNotationClass* A_0)
	{
		global::Spinnaker.GenApi.EDisplayNotationClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EInputDirectionClass* fff(global::Spinnaker.GenApi.EInputDirectionClass* r, global::Spinnaker.GenApi.EInputDirectionClass* A_0)
	{
		global::Spinnaker.GenApi.EInputDirectionClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EInputDirectionClass* isi(global::Spinnaker.GenApi.EInputDirectionClass* r, global::Spinnaker.GenApi.EInputDirectionClass* A_0)
	{
		global::Spinnaker.GenApi.EInputDirectionClass* s = r;
		return s;
	}
	/// <summary>
	/// Last of the enum-class pairs, for EGenApiSchemaVersionClass; ffg and isj both return r as
	/// is.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.EGenApiSchemaVersionClass* ffg(global::Spinnaker.GenApi.EGenApiSchemaVersionClass* r, global::Spinnaker.GenApi.EGenApiSchemaVersionClass* A_0)
	{
		global::Spinnaker.GenApi.EGenApiSchemaVersionClass* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.EGenApiSchemaVersionClass* isj(global::Spinnaker.GenApi.EGenApiSchemaVersionClass* r, global::Spinnaker.GenApi.EGenApiSchemaVersionClass* A_0)
	{
		global::Spinnaker.GenApi.EGenApiSchemaVersionClass* s = r;
		return s;
	}
	/// <summary>
	/// Tears down a CategoryNode: ffl runs on r first, then the memory is handed to delete only if
	/// the flag asks for it. With A_0 = 1, ffl runs and delete receives r with 248; with A_0 = 0,
	/// only ffl runs and the memory stays with the caller.
	/// </summary>
	internal static unsafe void* ffj(global::Spinnaker.GenApi.CategoryNode* r, uint A_0)
	{
		ffl(r);
		// Only the lowest bit of A_0 is tested, so 2 (binary 10) behaves like 0 and 3 (binary 11)
		// behaves like 1.
		if ((A_0 & 1u) != 0u) {
			// The cleanup call above must come before this line, because once delete has run r no
			// longer refers to live memory. The 248 is the byte count passed along with the
			// pointer.
			delete((void*)r, 248uL);
		}
		// r is returned whether or not it was freed; after a call with bit 0 set the caller must
		// not dereference it.
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Same teardown shape for CommandNode, with ffs as the cleanup step and the same 248 count for
	/// delete.
	/// </summary>
	internal static unsafe void* ffq(global::Spinnaker.GenApi.CommandNode* r, uint A_0)
	{
		ffs(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 248uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// RegisterNode variant: ffz cleans up, then a 248-byte delete follows only when bit 0 of A_0
	/// is set.
	/// </summary>
	internal static unsafe void* ffx(global::Spinnaker.GenApi.RegisterNode* r, uint A_0)
	{
		ffz(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 248uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Forwards to fgc with the fixed arguments 0 and -1, so callers get fgc's behaviour for those
	/// values without supplying them.
	/// </summary>
	internal static unsafe void fge(global::Spinnaker.GenApi.CChunkAdapter* r)
	{
		fgc(r, 0, -1L);
	}
	/// <summary>
	/// CChunkAdapter teardown: hqy runs first, then delete receives 16 as the byte count when bit 0
	/// of A_0 is set.
	/// </summary>
	internal static unsafe void* fgf(global::Spinnaker.GenApi.CChunkAdapter* r, uint A_0)
	{
		hqy(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Upcasts both generic adapters to CChunkAdapter so the base helper fgd handles them, then
	/// returns r so the call can be nested in a larger expression.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CChunkAdapterGeneric* fgi(global::Spinnaker.GenApi.CChunkAdapterGeneric* r, global::Spinnaker.GenApi.CChunkAdapterGeneric* A_0)
	{
		fgd((global::Spinnaker.GenApi.CChunkAdapter*)r, (global::Spinnaker.GenApi.CChunkAdapter*)A_0);
		global::Spinnaker.GenApi.CChunkAdapterGeneric* s = r;
		return s;
	}
	/// <summary>
	/// Calls fgh with the same 0 and -1 trailing arguments fge uses for the base adapter.
	/// </summary>
	internal static unsafe void fgj(global::Spinnaker.GenApi.CChunkAdapterGeneric* r)
	{
		fgh(r, 0, -1L);
	}
	/// <summary>
	/// Generic adapter teardown through htg, followed by the optional 16-byte delete.
	/// </summary>
	internal static unsafe void* fgk(global::Spinnaker.GenApi.CChunkAdapterGeneric* r, uint A_0)
	{
		htg(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Dcam variant of fgi, also routed through fgd after both pointers are viewed as
	/// CChunkAdapter.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CChunkAdapterDcam* fgn(global::Spinnaker.GenApi.CChunkAdapterDcam* r, global::Spinnaker.GenApi.CChunkAdapterDcam* A_0)
	{
		fgd((global::Spinnaker.GenApi.CChunkAdapter*)r, (global::Spinnaker.GenApi.CChunkAdapter*)A_0);
		global::Spinnaker.GenApi.CChunkAdapterDcam* s = r;
		return s;
	}
	internal static unsafe void fgo(global::Spinnaker.GenApi.CChunkAdapterDcam* r)
	{
		fgm(r, 0, -1L);
	}
	/// <summary>
	/// Dcam teardown uses hsn as its cleanup step before the optional delete.
	/// </summary>
	internal static unsafe void* fgp(global::Spinnaker.GenApi.CChunkAdapterDcam* r, uint A_0)
	{
		hsn(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// U3V variant of the fgd-based copy; the returned pointer is the destination r, not A_0.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CChunkAdapterU3V* fgs(global::Spinnaker.GenApi.CChunkAdapterU3V* r, global::Spinnaker.GenApi.CChunkAdapterU3V* A_0)
	{
		fgd((global::Spinnaker.GenApi.CChunkAdapter*)r, (global::Spinnaker.GenApi.CChunkAdapter*)A_0);
		global::Spinnaker.GenApi.CChunkAdapterU3V* s = r;
		return s;
	}
	internal static unsafe void fgt(global::Spinnaker.GenApi.CChunkAdapterU3V* r)
	{
		fgr(r, 0, -1L);
	}
	/// <summary>
	/// U3V teardown: hqd cleans up, then the 16-byte delete happens only on an odd flag.
	/// </summary>
	internal static unsafe void* fgu(global::Spinnaker.GenApi.CChunkAdapterU3V* r, uint A_0)
	{
		hqd(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// GEV variant of the fgd-based copy, returning r.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CChunkAdapterGEV* fgx(global::Spinnaker.GenApi.CChunkAdapterGEV* r, global::Spinnaker.GenApi.CChunkAdapterGEV* A_0)
	{
		fgd((global::Spinnaker.GenApi.CChunkAdapter*)r, (global::Spinnaker.GenApi.CChunkAdapter*)A_0);
		global::Spinnaker.GenApi.CChunkAdapterGEV* s = r;
		return s;
	}
	/// <summary>
	/// Forwards to fgw with 0 and -1, matching the other chunk adapters' one-argument helpers.
	/// </summary>
	internal static unsafe void fgy(global::Spinnaker.GenApi.CChunkAdapterGEV* r)
	{
		fgw(r, 0, -1L);
	}
	/// <summary>
	/// GEV teardown through hqh with the same flag test and byte count as its siblings.
	/// </summary>
	internal static unsafe void* fgz(global::Spinnaker.GenApi.CChunkAdapterGEV* r, uint A_0)
	{
		hqh(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Ignores r and returns _EYesNo.No for every input, null included.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi._EYesNo fhb(global::Spinnaker.GenApi.CChunkPort* r)
	{
		global::Spinnaker.GenApi._EYesNo s = global::Spinnaker.GenApi._EYesNo.No;
		return s;
	}
	/// <summary>
	/// Calls fhc with 0 and 1 as the fixed trailing arguments.
	/// </summary>
	internal static unsafe void fhe(global::Spinnaker.GenApi.CChunkPort* r)
	{
		fhc(r, 0, 1);
	}
	/// <summary>
	/// CEventPort counterpart of fhb: the answer is _EYesNo.No regardless of the port passed.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi._EYesNo fhi(global::Spinnaker.GenApi.CEventPort* r)
	{
		global::Spinnaker.GenApi._EYesNo s = global::Spinnaker.GenApi._EYesNo.No;
		return s;
	}
	/// <summary>
	/// Calls fhj with 0 and 1, mirroring fhe for the chunk port.
	/// </summary>
	internal static unsafe void fhl(global::Spinnaker.GenApi.CEventPort* r)
	{
		fhj(r, 0, 1);
	}
	/// <summary>
	/// Forwards to fhm with a single fixed argument of 0.
	/// </summary>
	internal static unsafe void fho(global::Spinnaker.GenApi.CEventAdapter* r)
	{
		fhm(r, 0L);
	}
	/// <summary>
	/// CEventAdapter teardown: hqz runs, then delete gets 16 bytes if bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* fhp(global::Spinnaker.GenApi.CEventAdapter* r, uint A_0)
	{
		hqz(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Views both generic event adapters as CEventAdapter and lets fhn handle them, returning r
	/// afterwards.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CEventAdapterGeneric* fhs(global::Spinnaker.GenApi.CEventAdapterGeneric* r, global::Spinnaker.GenApi.CEventAdapterGeneric* A_0)
	{
		fhn((global::Spinnaker.GenApi.CEventAdapter*)r, (global::Spinnaker.GenApi.CEventAdapter*)A_0);
		global::Spinnaker.GenApi.CEventAdapterGeneric* s = r;
		return s;
	}
	internal static unsafe void fht(global::Spinnaker.GenApi.CEventAdapterGeneric* r)
	{
		fhr(r, 0L);
	}
	/// <summary>
	/// Generic event adapter teardown, with how as the cleanup step.
	/// </summary>
	internal static unsafe void* fhu(global::Spinnaker.GenApi.CEventAdapterGeneric* r, uint A_0)
	{
		how(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Unlike the other event adapters, CEventAdapter1394 forwards to hok with 0 rather than to a
	/// neighbouring f-prefixed helper.
	/// </summary>
	internal static unsafe void fhw(global::Spinnaker.GenApi.CEventAdapter1394* r)
	{
		hok(r, 0L);
	}
	/// <summary>
	/// U3V event adapter copy routed through the shared base helper fhn.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CEventAdapterU3V* fhy(global::Spinnaker.GenApi.CEventAdapterU3V* r, global::Spinnaker.GenApi.CEventAdapterU3V* A_0)
	{
		fhn((global::Spinnaker.GenApi.CEventAdapter*)r, (global::Spinnaker.GenApi.CEventAdapter*)A_0);
		global::Spinnaker.GenApi.CEventAdapterU3V* s = r;
		return s;
	}
	internal static unsafe void fhz(global::Spinnaker.GenApi.CEventAdapterU3V* r)
	{
		fhx(r, 0L);
	}
	/// <summary>
	/// U3V event adapter teardown through hoe and the optional 16-byte delete.
	/// </summary>
	internal static unsafe void* fia(global::Spinnaker.GenApi.CEventAdapterU3V* r, uint A_0)
	{
		hoe(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// GEV event adapter copy through fhn, again returning the destination pointer.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.CEventAdapterGEV* fid(global::Spinnaker.GenApi.CEventAdapterGEV* r, global::Spinnaker.GenApi.CEventAdapterGEV* A_0)
	{
		fhn((global::Spinnaker.GenApi.CEventAdapter*)r, (global::Spinnaker.GenApi.CEventAdapter*)A_0);
		global::Spinnaker.GenApi.CEventAdapterGEV* s = r;
		return s;
	}
	internal static unsafe void fie(global::Spinnaker.GenApi.CEventAdapterGEV* r)
	{
		fic(r, 0L);
	}
	/// <summary>
	/// GEV event adapter teardown; htj performs the cleanup before any free.
	/// </summary>
	internal static unsafe void* fif(global::Spinnaker.GenApi.CEventAdapterGEV* r, uint A_0)
	{
		htj(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Pass-through for IPortWriteList pointers: r is returned and A_0 is not read.
	/// </summary>
	internal static unsafe global::Spinnaker.GenApi.IPortWriteList* fiz(global::Spinnaker.GenApi.IPortWriteList* r, global::Spinnaker.GenApi.IPortWriteList* A_0)
	{
		global::Spinnaker.GenApi.IPortWriteList* s = r;
		return s;
	}
	/// <summary>
	/// CFeatureBag teardown through hst, freeing 16 bytes only when bit 0 is set.
	/// </summary>
	internal static unsafe void* fjd(global::Spinnaker.GenApi.CFeatureBag* r, uint A_0)
	{
		hst(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	internal static unsafe global::Spinnaker.GenApi.IPersistScript* fjf(global::Spinnaker.GenApi.IPersistScript* r, global::Spinnaker.GenApi.IPersistScript* A_0)
	{
		global::Spinnaker.GenApi.IPersistScript* s = r;
		return s;
	}
	/// <summary>
	/// FileProtocolAdapter teardown: hso runs first, the free is conditional on the flag.
	/// </summary>
	internal static unsafe void* fji(global::Spinnaker.GenApi.FileProtocolAdapter* r, uint A_0)
	{
		hso(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// EventHandler teardown via hux, with the same 16-byte conditional delete.
	/// </summary>
	internal static unsafe void* fjl(global::Spinnaker.EventHandler* r, uint A_0)
	{
		hux(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// ICameraBase teardown; the 856 passed to delete is the largest count in this class, so the
	/// pointer freed here covers a much bigger block than the 16-byte wrappers.
	/// </summary>
	internal static unsafe void* fjp(global::Spinnaker.ICameraBase* r, uint A_0)
	{
		fjn(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 856uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IChunkData teardown via fjr, followed by the usual flag-controlled delete.
	/// </summary>
	internal static unsafe void* fju(global::Spinnaker.IChunkData* r, uint A_0)
	{
		fjr(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IImage pass-through that returns r and leaves both objects as they were.
	/// </summary>
	internal static unsafe global::Spinnaker.IImage* fjy(global::Spinnaker.IImage* r, global::Spinnaker.IImage* A_0)
	{
		global::Spinnaker.IImage* s = r;
		return s;
	}
	/// <summary>
	/// IImage teardown differs in its byte count: delete receives 8 rather than 16.
	/// </summary>
	internal static unsafe void* fjz(global::Spinnaker.IImage* r, uint A_0)
	{
		fjw(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 8uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Image teardown through hvj and a 16-byte conditional free.
	/// </summary>
	internal static unsafe void* fkd(global::Spinnaker.Image* r, uint A_0)
	{
		hvj(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// ImagePtr teardown through hvh before the optional delete.
	/// </summary>
	internal static unsafe void* fkg(global::Spinnaker.ImagePtr* r, uint A_0)
	{
		hvh(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IImageList teardown with fki as the cleanup step.
	/// </summary>
	internal static unsafe void* fkk(global::Spinnaker.IImageList* r, uint A_0)
	{
		fki(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Views the CameraPtr as ob and lets hui clean it up; fkp relies on this as its first step.
	/// </summary>
	internal static unsafe void fkn(global::Spinnaker.CameraPtr* r)
	{
		hui((global::Spinnaker.ob*)r);
	}
	/// <summary>
	/// Hands both CameraPtrs, viewed as ob, to huj and returns the destination r; ism below has the
	/// identical body.
	/// </summary>
	internal static unsafe global::Spinnaker.CameraPtr* fko(global::Spinnaker.CameraPtr* r, global::Spinnaker.CameraPtr* A_0)
	{
		huj((global::Spinnaker.ob*)r, (global::Spinnaker.ob*)A_0);
		global::Spinnaker.CameraPtr* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.CameraPtr* ism(global::Spinnaker.CameraPtr* r, global::Spinnaker.CameraPtr* A_0)
	{
		huj((global::Spinnaker.ob*)r, (global::Spinnaker.ob*)A_0);
		global::Spinnaker.CameraPtr* s = r;
		return s;
	}
	/// <summary>
	/// Freeing a CameraPtr thus runs fkp, then fkn, then hui, and only afterwards the optional
	/// 16-byte delete.
	/// </summary>
	internal static unsafe void* fkp(global::Spinnaker.CameraPtr* r, uint A_0)
	{
		fkn(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// ICameraList teardown through fkr and the flag-controlled free.
	/// </summary>
	internal static unsafe void* fkt(global::Spinnaker.ICameraList* r, uint A_0)
	{
		fkr(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IInterface teardown; here delete receives 448 as the byte count.
	/// </summary>
	internal static unsafe void* fkx(global::Spinnaker.IInterface* r, uint A_0)
	{
		fkv(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 448uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// InterfacePtr cleanup through the oa view, mirroring fkn for cameras.
	/// </summary>
	internal static unsafe void fla(global::Spinnaker.InterfacePtr* r)
	{
		hud((global::Spinnaker.oa*)r);
	}
	/// <summary>
	/// Copies through hue on the oa view and returns r; isp is the same operation under another
	/// name.
	/// </summary>
	internal static unsafe global::Spinnaker.InterfacePtr* flb(global::Spinnaker.InterfacePtr* r, global::Spinnaker.InterfacePtr* A_0)
	{
		hue((global::Spinnaker.oa*)r, (global::Spinnaker.oa*)A_0);
		global::Spinnaker.InterfacePtr* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.InterfacePtr* isp(global::Spinnaker.InterfacePtr* r, global::Spinnaker.InterfacePtr* A_0)
	{
		hue((global::Spinnaker.oa*)r, (global::Spinnaker.oa*)A_0);
		global::Spinnaker.InterfacePtr* s = r;
		return s;
	}
	/// <summary>
	/// InterfacePtr teardown: fla, which reaches hud, runs before the conditional delete.
	/// </summary>
	internal static unsafe void* flc(global::Spinnaker.InterfacePtr* r, uint A_0)
	{
		fla(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	internal static unsafe void* flg(global::Spinnaker.IInterfaceList* r, uint A_0)
	{
		fle(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IProducer teardown, with 232 passed to delete when bit 0 is set.
	/// </summary>
	internal static unsafe void* flk(global::Spinnaker.IProducer* r, uint A_0)
	{
		fli(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 232uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// ProducerPtr cleanup via hva on the od view.
	/// </summary>
	internal static unsafe void fln(global::Spinnaker.ProducerPtr* r)
	{
		hva((global::Spinnaker.od*)r);
	}
	/// <summary>
	/// ProducerPtr copy via hvb, returning the destination; iss below matches it exactly.
	/// </summary>
	internal static unsafe global::Spinnaker.ProducerPtr* flo(global::Spinnaker.ProducerPtr* r, global::Spinnaker.ProducerPtr* A_0)
	{
		hvb((global::Spinnaker.od*)r, (global::Spinnaker.od*)A_0);
		global::Spinnaker.ProducerPtr* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ProducerPtr* iss(global::Spinnaker.ProducerPtr* r, global::Spinnaker.ProducerPtr* A_0)
	{
		hvb((global::Spinnaker.od*)r, (global::Spinnaker.od*)A_0);
		global::Spinnaker.ProducerPtr* s = r;
		return s;
	}
	/// <summary>
	/// ProducerPtr teardown runs fln first, then the optional 16-byte delete.
	/// </summary>
	internal static unsafe void* flp(global::Spinnaker.ProducerPtr* r, uint A_0)
	{
		fln(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	internal static unsafe void* flt(global::Spinnaker.IProducerList* r, uint A_0)
	{
		flr(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// LoggingEventDataPtr cleanup forwards to hve through the oe view.
	/// </summary>
	internal static unsafe void flx(global::Spinnaker.LoggingEventDataPtr* r)
	{
		hve((global::Spinnaker.oe*)r);
	}
	/// <summary>
	/// LoggingEventDataPtr copy via hvf; the return value is r, and isv repeats the body.
	/// </summary>
	internal static unsafe global::Spinnaker.LoggingEventDataPtr* fly(global::Spinnaker.LoggingEventDataPtr* r, global::Spinnaker.LoggingEventDataPtr* A_0)
	{
		hvf((global::Spinnaker.oe*)r, (global::Spinnaker.oe*)A_0);
		global::Spinnaker.LoggingEventDataPtr* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.LoggingEventDataPtr* isv(global::Spinnaker.LoggingEventDataPtr* r, global::Spinnaker.LoggingEventDataPtr* A_0)
	{
		hvf((global::Spinnaker.oe*)r, (global::Spinnaker.oe*)A_0);
		global::Spinnaker.LoggingEventDataPtr* s = r;
		return s;
	}
	internal static unsafe void* flz(global::Spinnaker.LoggingEventDataPtr* r, uint A_0)
	{
		flx(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// ISystem teardown passes 224 to delete when the flag's low bit is set.
	/// </summary>
	internal static unsafe void* fmk(global::Spinnaker.ISystem* r, uint A_0)
	{
		fmi(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 224uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// SystemPtr copy forwards both pointers, viewed as of, to hvo and returns r.
	/// </summary>
	internal static unsafe global::Spinnaker.SystemPtr* fmo(global::Spinnaker.SystemPtr* r, global::Spinnaker.SystemPtr* A_0)
	{
		hvo((global::Spinnaker.of*)r, (global::Spinnaker.of*)A_0);
		global::Spinnaker.SystemPtr* s = r;
		return s;
	}
	internal static unsafe void* fmp(global::Spinnaker.SystemPtr* r, uint A_0)
	{
		fmn(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IImageProcessor teardown through fmr and a conditional 16-byte free.
	/// </summary>
	internal static unsafe void* fmt(global::Spinnaker.IImageProcessor* r, uint A_0)
	{
		fmr(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	internal static unsafe global::Spinnaker.IImageStatistics* fmx(global::Spinnaker.IImageStatistics* r, global::Spinnaker.IImageStatistics* A_0)
	{
		global::Spinnaker.IImageStatistics* s = r;
		return s;
	}
	/// <summary>
	/// IImageStatistics teardown, which like IImage passes 8 as the byte count.
	/// </summary>
	internal static unsafe void* fmy(global::Spinnaker.IImageStatistics* r, uint A_0)
	{
		fmv(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 8uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// IPointCloud teardown through fna before the optional delete.
	/// </summary>
	internal static unsafe void* fnc(global::Spinnaker.IPointCloud* r, uint A_0)
	{
		fna(r);
		if ((A_0 & 1u) != 0u) {
			delete((void*)r, 16uL);
		}
		void* s = (void*)r;
		return s;
	}
	/// <summary>
	/// Utility-type pass-throughs from here to itc all return their first pointer and read nothing
	/// from the second.
	/// </summary>
	internal static unsafe global::Spinnaker.DeviceEventUtility* fpq(global::Spinnaker.DeviceEventUtility* r, global::Spinnaker.DeviceEventUtility* A_0)
	{
		global::Spinnaker.DeviceEventUtility* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.DeviceEventUtility* isx(global::Spinnaker.DeviceEventUtility* r, global::Spinnaker.DeviceEventUtility* A_0)
	{
		global::Spinnaker.DeviceEventUtility* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtility* fpr(global::Spinnaker.ImageUtility* r, global::Spinnaker.ImageUtility* A_0)
	{
		global::Spinnaker.ImageUtility* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtility* isy(global::Spinnaker.ImageUtility* r, global::Spinnaker.ImageUtility* A_0)
	{
		global::Spinnaker.ImageUtility* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityCCM* fps(global::Spinnaker.ImageUtilityCCM* r, global::Spinnaker.ImageUtilityCCM* A_0)
	{
		global::Spinnaker.ImageUtilityCCM* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityCCM* isz(global::Spinnaker.ImageUtilityCCM* r, global::Spinnaker.ImageUtilityCCM* A_0)
	{
		global::Spinnaker.ImageUtilityCCM* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityHeatmap* fpt(global::Spinnaker.ImageUtilityHeatmap* r, global::Spinnaker.ImageUtilityHeatmap* A_0)
	{
		global::Spinnaker.ImageUtilityHeatmap* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityHeatmap* ita(global::Spinnaker.ImageUtilityHeatmap* r, global::Spinnaker.ImageUtilityHeatmap* A_0)
	{
		global::Spinnaker.ImageUtilityHeatmap* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityPolarization* fpu(global::Spinnaker.ImageUtilityPolarization* r, global::Spinnaker.ImageUtilityPolarization* A_0)
	{
		global::Spinnaker.ImageUtilityPolarization* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityPolarization* itb(global::Spinnaker.ImageUtilityPolarization* r, global::Spinnaker.ImageUtilityPolarization* A_0)
	{
		global::Spinnaker.ImageUtilityPolarization* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityStereo* fpv(global::Spinnaker.ImageUtilityStereo* r, global::Spinnaker.ImageUtilityStereo* A_0)
	{
		global::Spinnaker.ImageUtilityStereo* s = r;
		return s;
	}
	internal static unsafe global::Spinnaker.ImageUtilityStereo* itc(global::Spinnaker.ImageUtilityStereo* r, global::Spinnaker.ImageUtilityStereo* A_0)
	{
		global::Spinnaker.ImageUtilityStereo* s = r;
		return s;
	}
	/// <summary>
	/// ftv yields the managed object behind the bridge; it is cast to System.Windows.Window so Show
	/// is the window's own method.
	/// </summary>
	internal static unsafe void fqs(global::Spinnaker_ILBridge.ILBridge_CameraSelectionWindow* r)
	{
		((global::System.Windows.Window)ftv((global::kk*)r)).Show();
	}
	/// <summary>
	/// Refresh is called on ftv's result without the Window cast, so it resolves against that
	/// result's own type.
	/// </summary>
	internal static unsafe void fqu(global::Spinnaker_ILBridge.ILBridge_CameraSelectionWindow* r)
	{
		ftv((global::kk*)r).Refresh();
	}
	/// <summary>
	/// Hide counterpart to fqs, using the same Window cast on ftv's result.
	/// </summary>
	internal static unsafe void fqx(global::Spinnaker_ILBridge.ILBridge_CameraSelectionWindow* r)
	{
		((global::System.Windows.Window)ftv((global::kk*)r)).Hide();
	}
	/// <summary>
	/// Steps through jt, ju, jv and jw with one cast per call and ends in etv on the
	/// _Iterator_base12 view; no level adds work, so the whole effect is a single etv call on r.
	/// </summary>
	internal static unsafe void fqz(global::std.jt* r)
	{
		fra((global::std.ju*)r);
	}
	internal static unsafe void fra(global::std.ju* r)
	{
		frb((global::std.jv*)r);
	}
	internal static unsafe void frb(global::std.jv* r)
	{
		frc((global::std.jw*)r);
	}
	internal static unsafe void frc(global::std.jw* r)
	{
		etv((global::std._Iterator_base12*)r);
	}
	/// <summary>
	/// Same cast chain for jx through ka, again ending in one etv call.
	/// </summary>
	internal static unsafe void frh(global::std.jx* r)
	{
		fri((global::std.jy*)r);
	}
	internal static unsafe void fri(global::std.jy* r)
	{
		frj((global::std.jz*)r);
	}
	internal static unsafe void frj(global::std.jz* r)
	{
		frk((global::std.ka*)r);
	}
	internal static unsafe void frk(global::std.ka* r)
	{
		etv((global::std._Iterator_base12*)r);
	}
	/// <summary>
	/// Third chain, kb through ke, with etv as the only real work.
	/// </summary>
	internal static unsafe void fro(global::std.kb* r)
	{
		frp((global::std.kc*)r);
	}
	internal static unsafe void frp(global::std.kc* r)
	{
		frq((global::std.kd*)r);
	}
	internal static unsafe void frq(global::std.kd* r)
	{
		frr((global::std.ke*)r);
	}
	internal static unsafe void frr(global::std.ke* r)
	{
		etv((global::std._Iterator_base12*)r);
	}
	/// <summary>
	/// Disposes the object ftw returns, skipping Dispose when it is null, then passes null to ftx;
	/// the null check lets this run when nothing was stored.
	/// </summary>
	internal static unsafe void fsl(global::Spinnaker_ILBridge.ILBridge_CameraSelectionWindow* r)
	{
		global::System.IDisposable s = ftw((global::kk*)r);
		if (s != null) {
			s.Dispose();
		}
		ftx((global::kk*)r, null);
	}
	/// <summary>
	/// Advances the kc view through fvv and returns the same pointer, so the caller sees the
	/// updated object rather than a copy.
	/// </summary>
	internal static unsafe global::std.kb* fsm(global::std.kb* r)
	{
		fvv((global::std.kc*)r);
		global::std.kb* s = r;
		return s;
	}
	/// <summary>
	/// Inverts fvu: the result is true exactly when fvu reports false for r and _Right, so a pair
	/// fvu calls equal yields false.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool fso(global::std.kc* r, global::std.kc* _Right)
	{
		int t;
		if (!(fvu(r, _Right))) {
			t = 1;
		} else {
			t = 0;
		}
		bool s = (t != 0);
		return s;
	}
	/// <summary>
	/// jy counterpart of fsm: fwf updates r in place and r is returned.
	/// </summary>
	internal static unsafe global::std.jx* fsp(global::std.jx* r)
	{
		fwf((global::std.jy*)r);
		global::std.jx* s = r;
		return s;
	}
	/// <summary>
	/// Negation of fwe in the same form as fso.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool fsr(global::std.jy* r, global::std.jy* _Right)
	{
		int t;
		if (!(fwe(r, _Right))) {
			t = 1;
		} else {
			t = 0;
		}
		bool s = (t != 0);
		return s;
	}
	/// <summary>
	/// ju counterpart of fsm, advancing through fwp.
	/// </summary>
	internal static unsafe global::std.jt* fss(global::std.jt* r)
	{
		fwp((global::std.ju*)r);
		global::std.jt* s = r;
		return s;
	}
	/// <summary>
	/// Negation of fwo; true only when fwo returns false.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool fsu(global::std.ju* r, global::std.ju* _Right)
	{
		int t;
		if (!(fwo(r, _Right))) {
			t = 1;
		} else {
			t = 0;
		}
		bool s = (t != 0);
		return s;
	}
	/// <summary>
	/// Reads the sbyte pointer stored at r, clears that slot to null and returns the old value, so
	/// the kf no longer holds it and the caller takes it over.
	/// </summary>
	internal static unsafe sbyte* fsv(msclr.interop.details.kf* r)
	{
		sbyte* s;
		// The old value must be read before the slot is cleared; swapping the two steps would
		// always return null.
		sbyte* t = *(sbyte**)r;
		*(sbyte**)r = null;
		s = t;
		return s;
	}
	/// <summary>
	/// Reads the stored pointer without clearing it, so it stays held by the kf at r.
	/// </summary>
	internal static unsafe sbyte* fsw(msclr.interop.details.kf* r)
	{
		sbyte* s = *(sbyte**)r;
		return s;
	}
	/// <summary>
	/// Passes the stored pointer to hnl; the slot itself is left as it was.
	/// </summary>
	internal static unsafe void fsx(msclr.interop.details.kf* r)
	{
		hnl(*(sbyte**)r);
	}
	/// <summary>
	/// Asks hvr for _size, stores the resulting pointer at r in place of whatever the slot held,
	/// and returns r.
	/// </summary>
	internal static unsafe msclr.interop.details.kf* fsy(msclr.interop.details.kf* r, ulong _size)
	{
		sbyte* s = (sbyte*)(hvr(_size));
		*(sbyte**)r = s;
		return r;
	}
}
