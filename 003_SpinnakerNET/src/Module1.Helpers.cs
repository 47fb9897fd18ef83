internal partial class Module1
{
    /// <summary>
    /// Returns true only for WO and RW, the two access modes that allow writing; RO, NA and NI give
    /// false. The U1 attribute marshals the result as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool cle(Spinnaker.GenApi._EAccessMode AccessMode)
    {
        return AccessMode == Spinnaker.GenApi._EAccessMode.WO || AccessMode == Spinnaker.GenApi._EAccessMode.RW;
    }

    /// <summary>
    /// Compares the enum values by their order, so a node counts as visible when its level is at or
    /// below the given maximum. Equal levels pass, so passing the same value twice always gives
    /// true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool clf(Spinnaker.GenApi._EVisibility Visibility, Spinnaker.GenApi._EVisibility MaxVisiblity)
    {
        return ((Visibility <= MaxVisiblity) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns true only for RO and RW, the two access modes that allow reading; WO, NA and NI give
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool clg(Spinnaker.GenApi._EAccessMode AccessMode)
    {
        return AccessMode == Spinnaker.GenApi._EAccessMode.RO || AccessMode == Spinnaker.GenApi._EAccessMode.RW;
    }

    /// <summary>
    /// Tests the raw numeric value of the mode rather than a named member, so any mode whose
    /// underlying value is non-zero gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool clh(Spinnaker.GenApi._EAccessMode AccessMode)
    {
        return ((AccessMode != 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Treats every mode except NA and NI as available, so RO, WO and RW all give true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool cli(Spinnaker.GenApi._EAccessMode AccessMode)
    {
        return AccessMode != Spinnaker.GenApi._EAccessMode.NA && AccessMode != Spinnaker.GenApi._EAccessMode.NI;
    }

    /// <summary>
    /// Converts the handle to a raw pointer and passes it to the overload below. That overload only
    /// reinterprets the address, so the result is exactly as valid as the IntPtr passed in.
    /// </summary>
    internal static unsafe Spinnaker.GenApi.IPort* clo(System.IntPtr type)
    {
        return clo(type.ToPointer());
    }

    internal static unsafe Spinnaker.GenApi.IPort* clo(void* pType)
    {
        return (Spinnaker.GenApi.IPort*)pType;
    }

    /// <summary>
    /// The first 64 bits at handle hold a GCHandle stored as an integer. They are turned back into
    /// the handle and its Target is cast to Node. If the stored value is zero, or the target is not
    /// a Node, the conversion or cast throws.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe SpinnakerNET.GenApi.Node clt(fc* handle)
    {
        return (SpinnakerNET.GenApi.Node)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)handle)).Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe SpinnakerNET.GenApi.Node clu(fc* handle)
    {
        return (SpinnakerNET.GenApi.Node)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)handle)).Target;
    }

    /// <summary>
    /// Reads the managed object that the source slot refers to and allocates a separate GCHandle
    /// for that same object in target. The two slots then hold independent handles, and each one
    /// must be freed on its own.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe fc* ckw(fc* target, fc* source)
    {
        *(long*)target = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)source)).Target)).ToInt64();
        return target;
    }

    /// <summary>
    /// Reinterprets pThis as a CNodeCallback pointer and hands it to cmc.
    /// </summary>
    internal static unsafe void cmb(Spinnaker.GenApi.fl* pThis)
    {
        cmc((Spinnaker.GenApi.CNodeCallback*)pThis);
    }

    /// <summary>
    /// Allocates a new GCHandle for the Port and stores its integer form in the first 64 bits of
    /// handle. The handle keeps t reachable until it is freed, and the same pointer is returned so
    /// calls can be chained.
    /// </summary>
    internal static unsafe ey* ckt(ey* handle, SpinnakerNET.GenApi.Port t)
    {
        *(long*)handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t)).ToInt64();
        return handle;
    }

    internal static unsafe Spinnaker.GenApi.IRegister* chk(System.IntPtr type)
    {
        return chk(type.ToPointer());
    }

    internal static unsafe Spinnaker.GenApi.IString* chl(System.IntPtr type)
    {
        return chl(type.ToPointer());
    }

    /// <summary>
    /// Returns pThis unchanged and never reads _Right. Callers such as cmi and ctt use this call
    /// only to go through the step and take back the same pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.fx* cmf(std.fx* pThis, std.fx* _Right)
    {
        return pThis;
    }

    internal static unsafe sbyte* cmh(std.fw* pThis)
    {
        return cns((std.gc*)pThis);
    }

    /// <summary>
    /// Forwards _Right through the identity helper cmm and then calls cmf, which leaves pThis as it
    /// was.
    /// </summary>
    internal static unsafe std.fy* cmi(std.fy* pThis, std.fy* _Right)
    {
        cmf((std.fx*)pThis, (std.fx*)cmm(_Right));
        return pThis;
    }

    /// <summary>
    /// Runs cmi on the first part of the object and then cms on the whole object, in that order.
    /// The same pointer is returned.
    /// </summary>
    internal static unsafe std.gb* cmj(std.gb* pThis, std._One_then_variadic_args_t _Tag, std.fy* _Val1)
    {
        cmi((std.fy*)pThis, cmk(_Val1));
        cms((std.gd*)pThis);
        return pThis;
    }

    internal static unsafe std.fy* cmk(std.fy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fy* cmm(std.fy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves the contents of _Right into pThis. When the value read through cop is below 16, the
    /// bytes are held inline, so the ggi count plus one more byte is copied with memmove. Otherwise
    /// only the buffer pointer is handed over through cog, and the pointer word in _Right is zeroed
    /// so both objects cannot own it. The ggi and cop words are then copied, and coq(false, 0)
    /// resets _Right to its inline state with a count of zero.
    /// </summary>
    internal static unsafe void cmn(std.fw* pThis, std.fw* _Right)
    {
        if ((ulong)(*(long*)cop((std.gc*)_Right)) < 16UL)
        {
            cno((sbyte*)com((std.gc*)pThis), (sbyte*)com((std.gc*)_Right), (ulong)(*(long*)ggi((std.gc*)_Right) + 1L));
        }
        else
        {
            cog(ggo((std.gc*)pThis), col((sbyte**)com((std.gc*)pThis)), (sbyte**)com((std.gc*)_Right));
            *(long*)com((std.gc*)_Right) = 0L;
        }
        *(long*)ggi((std.gc*)pThis) = *(long*)ggi((std.gc*)_Right);
        *(long*)cop((std.gc*)pThis) = *(long*)cop((std.gc*)_Right);
        coq(_Right, false, 0UL);
    }

    internal static unsafe std.fw* cmo(std.fw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fx* cmf(std.fx* pThis)
    {
        return pThis;
    }

    internal static unsafe std.fy* cmi(std.fy* pThis)
    {
        cmf((std.fx*)pThis);
        return pThis;
    }

    internal static unsafe std.gd._Bxty* cmr(std.gd._Bxty* pThis)
    {
        return pThis;
    }

    internal static unsafe std.gb* cmt(std.gb* pThis, std._Zero_then_variadic_args_t _Tag)
    {
        cmi((std.fy*)pThis);
        cms((std.gd*)pThis);
        return pThis;
    }

    internal static unsafe void cmw(std.gd._Bxty* pThis)
    {
    }

    internal static unsafe void cmy(std.gb* pThis)
    {
        cmx((std.gd*)pThis);
    }

    internal static unsafe std.ds* cmz(std.ds* pThis, std.fx* _Right)
    {
        return pThis;
    }

    internal static unsafe std.fy* cna(std.fy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.dr* cnb(std.dr* pThis, std.fy* _Right)
    {
        cmz((std.ds*)pThis, (std.fx*)cna(_Right));
        return pThis;
    }

    internal static unsafe void cnc(std.gc* pThis)
    {
        cgo((std._Container_base12*)ggl(pThis));
    }

    internal static unsafe std._Container_proxy** cnd(std.gc* pThis)
    {
        return (std._Container_proxy**)ggl(pThis);
    }

    /// <summary>
    /// Clamps a requested length to what is left after _Off. For example, with 10 in the cnl word,
    /// _Off 3 and _Size 20, _Left is 7 and 7 is returned; with _Size 5, 5 is returned. Callers must
    /// keep _Off at or below the cnl value, or the unsigned subtraction wraps around.
    /// </summary>
    internal static unsafe ulong cnj(std.fw* pThis, ulong _Off, ulong _Size)
    {
        ulong _Left = (ulong)(*(long*)cnl((std.gc*)pThis)) - _Off;
        return (ulong)((_Size <= _Left) ? _Size : _Left);
    }

    /// <summary>
    /// Validates the offset first and only then calls cov with it, so cov never sees an offset the
    /// check rejected.
    /// </summary>
    internal static unsafe std.fw* cnk(std.fw* pThis, ulong _Off)
    {
        cnn(pThis, _Off);
        cov(pThis, _Off);
        return pThis;
    }

    /// <summary>
    /// Calls cnm when _Off is larger than the value in the cnl word; an offset equal to that value
    /// is accepted.
    /// </summary>
    internal static unsafe void cnn(std.fw* pThis, ulong _Off)
    {
        if ((ulong)(*(long*)cnl((std.gc*)pThis)) < _Off)
        {
            cnm(pThis);
        }
    }

    /// <summary>
    /// Skips memmove when _Count is zero and returns _First1 unchanged. memmove is used, so the
    /// source and destination ranges may overlap.
    /// </summary>
    internal static unsafe sbyte* cno(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        return ((_Count == 0UL) ? _First1 : (sbyte*)memmove(_First1, _First2, _Count));
    }

    internal static unsafe std.gd* cnq(std.gb* pThis)
    {
        return (std.gd*)pThis;
    }

    internal static unsafe std.gd* cnr(std.gc* pThis)
    {
        return cnq((std.gb*)pThis);
    }

    internal static unsafe sbyte* cns(std.gc* pThis)
    {
        return cnp(cnr(pThis));
    }

    /// <summary>
    /// Returns ulong.MaxValue, 18446744073709551615, as the upper limit.
    /// </summary>
    internal static unsafe ulong cnv(std.fx* pThis)
    {
        return 18446744073709551615UL;
    }

    internal static unsafe ulong cnw(std.fx* _Al)
    {
        return cnv(_Al);
    }

    internal static unsafe ulong cnx(std.fy* pThis, std._Nil _Unused)
    {
        return cnw((std.fx*)pThis);
    }

    internal static unsafe std.fy* cny(std.gb* pThis)
    {
        return (std.fy*)pThis;
    }

    internal static unsafe std.fy* cnz(std.gc* pThis)
    {
        return cny((std.gb*)pThis);
    }

    /// <summary>
    /// Takes the limit from cnx, which comes to ulong.MaxValue through cnw and cnv, and subtracts
    /// one to leave room for a trailing byte. A limit of 0 or 1 gives 1, and the usual path gives
    /// 18446744073709551614.
    /// </summary>
    internal static unsafe ulong coa(std.fw* pThis)
    {
        std._Nil nil = default(std._Nil);
        ulong _Result = cnx(cnz((std.gc*)pThis), nil);
        return (ulong)((_Result <= 1UL) ? 1L : (long)_Result - 1L);
    }

    /// <summary>
    /// Gets storage for _Count one-byte elements from cga. The true flag is passed through exactly
    /// as given.
    /// </summary>
    internal static unsafe sbyte* cob(std.fx* pThis, ulong _Count)
    {
        return (sbyte*)cga(_Count, 1UL, true);
    }

    internal static unsafe sbyte* coc(std.fy* pThis, ulong _Count)
    {
        return cob((std.fx*)pThis, _Count);
    }

    internal static unsafe void cod(std.fx* pThis, sbyte** _Ptr, sbyte** _Val)
    {
        sbyte** _Result = (sbyte**)@new(8UL, _Ptr);
        if (_Result != null)
        {
            *_Result = *cof(_Val);
        }
    }

    internal static unsafe void coe(std.fx* _Al, sbyte** _Ptr, sbyte** _Val)
    {
        cod(_Al, _Ptr, cof(_Val));
    }

    internal static unsafe sbyte** cof(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void cog(std.fy* pThis, sbyte** _Ptr, sbyte** _Val)
    {
        coe((std.fx*)pThis, _Ptr, cof(_Val));
    }

    internal static unsafe void coi(std.fx* pThis, sbyte** _Ptr)
    {
    }

    internal static unsafe void coj(std.fx* _Al, sbyte** _Ptr)
    {
        coi(_Al, _Ptr);
    }

    internal static unsafe void cok(std.fy* pThis, sbyte** _Ptr)
    {
        coj((std.fx*)pThis, _Ptr);
    }

    internal static unsafe sbyte** col(sbyte** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Releases _Count one-byte elements at _Ptr through cgh. The count must match the one used
    /// when the block was obtained.
    /// </summary>
    internal static unsafe void con(std.fx* pThis, sbyte* _Ptr, ulong _Count)
    {
        cgh(_Ptr, _Count, 1UL);
    }

    internal static unsafe void coo(std.fy* pThis, sbyte* _Ptr, ulong _Count)
    {
        con((std.fx*)pThis, _Ptr, _Count);
    }

    internal static unsafe std.fy* ggn(std.gb* pThis)
    {
        return (std.fy*)pThis;
    }

    internal static unsafe std.fy* ggo(std.gc* pThis)
    {
        return ggn((std.gb*)pThis);
    }

    /// <summary>
    /// Resets the object to inline storage. When _Built is true and the value read through cop is
    /// 16 or more, the heap pointer is saved first. Up to _Newsize bytes are copied from it into
    /// the inline area, then the old block of cop plus one bytes is released. Copying must happen
    /// before the release, because the inline area overlaps the pointer word. Finally cop is set to
    /// 15 and cov records _Newsize.
    /// </summary>
    internal static unsafe void coq(std.fw* pThis, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, ulong _Newsize)
    {
        if (!_Built)
        {
        }
        else if (16UL <= (ulong)(*(long*)cop((std.gc*)pThis)))
        {
            sbyte* _Ptr = *(sbyte**)com((std.gc*)pThis);
            cok(ggo((std.gc*)pThis), col((sbyte**)com((std.gc*)pThis)));
            if (0UL < _Newsize)
            {
                cos((sbyte*)com((std.gc*)pThis), cou(_Ptr), _Newsize);
            }
            coo(ggo((std.gc*)pThis), _Ptr, (ulong)(*(long*)cop((std.gc*)pThis) + 1L));
        }
        *(long*)cop((std.gc*)pThis) = 15L;
        cov(pThis, _Newsize);
    }

    /// <summary>
    /// Prepares room for _Newsize elements. cnu is called when _Newsize exceeds the coa limit.
    /// Growth goes through coh when the cop value is below _Newsize. With _Trim set, a size under
    /// 16 moves back to inline storage through coq, keeping min(_Newsize, current size) bytes.
    /// Otherwise a zero size just calls cov(0). The return value is true only when _Newsize is
    /// greater than zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cor(std.fw* pThis, ulong _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
    {
        if (coa(pThis) < _Newsize)
        {
            cnu(pThis);
        }
        if ((ulong)(*(long*)cop((std.gc*)pThis)) < _Newsize)
        {
            coh(pThis, _Newsize, (ulong)(*(long*)ggi((std.gc*)pThis)));
        }
        else if ((_Trim) && (_Newsize < 16UL))
        {
            ulong _Size = (ulong)(*(long*)ggi((std.gc*)pThis));
            coq(pThis, true, (_Newsize < _Size) ? _Newsize : _Size);
        }
        else if (_Newsize == 0UL)
        {
            cov(pThis, 0UL);
        }
        return ((0UL < _Newsize) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same zero-count shortcut as cno, but it uses memcpy, so the source and destination must not
    /// overlap.
    /// </summary>
    internal static unsafe sbyte* cos(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        return ((_Count == 0UL) ? _First1 : (sbyte*)memcpy(_First1, _First2, _Count));
    }

    internal static unsafe sbyte* ggm(std.gc* pThis)
    {
        return ggj(ggl(pThis));
    }

    internal static unsafe std.gd* ggk(std.gb* pThis)
    {
        return (std.gd*)pThis;
    }

    internal static unsafe std.gd* ggl(std.gc* pThis)
    {
        return ggk((std.gb*)pThis);
    }

    internal static unsafe void cot(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe sbyte* cou(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Returns 0 at once when the first byte is zero and calls strlen otherwise, so _First must
    /// point to a zero-terminated sequence.
    /// </summary>
    internal static unsafe ulong cow(sbyte* _First)
    {
        return ((*_First == 0) ? 0UL : strlen(_First));
    }

    /// <summary>
    /// Reads the delegate kept alive by the GCHandle whose integer form is stored in pSender.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe SpinnakerNET.OnDeviceEventDelegate cpc(fq* pSender)
    {
        return (SpinnakerNET.OnDeviceEventDelegate)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender)).Target;
    }

    /// <summary>
    /// Changes the target of a handle that already exists instead of allocating a new one. cpf must
    /// have run on pSender before this is called.
    /// </summary>
    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
    internal static unsafe fq* cpd(fq* pSender, SpinnakerNET.OnDeviceEventDelegate t)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender);
        handle.Target = t;
        return pSender;
    }

    /// <summary>
    /// Frees the GCHandle and then zeros the stored value. Once zeroed, the slot no longer refers
    /// to any handle, so converting it back would fail until cpf allocates a new one.
    /// </summary>
    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void cpe(fq* pSender)
    {
        ((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender)).Free();
        *(long*)pSender = 0L;
    }

    /// <summary>
    /// Allocates a GCHandle whose target is null and stores it. This gives cpd a handle to retarget
    /// later.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, System.Security.SecuritySafeCritical()]
    internal static unsafe fq* cpf(fq* pSender)
    {
        *(long*)pSender = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return pSender;
    }

    /// <summary>
    /// Builds a managed string from the bytes at chars, reading up to the first zero byte.
    /// </summary>
    internal static unsafe string cmg(sbyte* chars)
    {
        string charString = null;
        charString = new string(chars);
        return charString;
    }

    /// <summary>
    /// Same as cpc, but the slot holds an image event delegate. cpt, cpu and cpv follow the same
    /// life cycle: allocate, retarget, then free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe SpinnakerNET.OnImageEventDelegate cps(fp* pSender)
    {
        return (SpinnakerNET.OnImageEventDelegate)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender)).Target;
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
    internal static unsafe fp* cpt(fp* pSender, SpinnakerNET.OnImageEventDelegate t)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender);
        handle.Target = t;
        return pSender;
    }

    [System.Security.SecurityCritical, System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void cpu(fp* pSender)
    {
        ((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender)).Free();
        *(long*)pSender = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough, System.Security.SecuritySafeCritical()]
    internal static unsafe fp* cpv(fp* pSender)
    {
        *(long*)pSender = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return pSender;
    }

    /// <summary>
    /// Subtracts the two pointer words read through cqp and cqo and shifts right by 2, which
    /// divides the byte distance by the 4-byte size of a uint. For example, a 40-byte gap gives 10
    /// elements.
    /// </summary>
    internal static unsafe ulong cpz(std.gq* pThis)
    {
        return (ulong)((*(long*)cqo((std.gt*)pThis) - *(long*)cqp((std.gt*)pThis)) >> 2);
    }

    internal static unsafe std.gq* cqb(std.gq* pThis)
    {
        cqs((std.gt*)pThis);
        return pThis;
    }

    internal static unsafe std.gu* cqq(std.gt* pThis)
    {
        return crd((std.ha*)pThis);
    }

    /// <summary>
    /// Does nothing when the word read through ggr is zero. Otherwise it runs crh, calls cro over
    /// the range from ggr to ggq, and releases the block through cre with a count of (cqn − ggr)
    /// &gt;&gt; 2. The three pointer words are zeroed last, because the release needs their old
    /// values.
    /// </summary>
    internal static unsafe void cqu(std.gq* pThis)
    {
        if (*(long*)ggr((std.gt*)pThis) != 0L)
        {
            crh((std.gt*)pThis);
            cro(pThis, *(uint**)ggr((std.gt*)pThis), *(uint**)ggq((std.gt*)pThis));
            cre(cqq((std.gt*)pThis), *(uint**)ggr((std.gt*)pThis), (ulong)((*(long*)cqn((std.gt*)pThis) - *(long*)ggr((std.gt*)pThis)) >> 2));
            *(long*)ggr((std.gt*)pThis) = 0L;
            *(long*)ggq((std.gt*)pThis) = 0L;
            *(long*)cqn((std.gt*)pThis) = 0L;
        }
    }

    /// <summary>
    /// Grows storage only when the spare room from crq is smaller than _Count. crl is called if the
    /// cpz count plus _Count would go past the crp maximum. Otherwise crn computes the new size
    /// from cpz + _Count, and crm applies it.
    /// </summary>
    internal static unsafe void cqv(std.gq* pThis, ulong _Count)
    {
        if (crq(pThis) < _Count)
        {
            if (crp(pThis) - cpz(pThis) < _Count)
            {
                crl(pThis);
            }
            crm(pThis, crn(pThis, cpz(pThis) + _Count));
        }
    }

    /// <summary>
    /// Returns true when _Ptr lies in the half-open range that starts at the cqp word and ends
    /// before the cqo word.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cqw(std.gq* pThis, uint* _Ptr)
    {
        return _Ptr < cse(*(uint**)cqo((std.gt*)pThis)) && cse(*(uint**)cqp((std.gt*)pThis)) <= _Ptr;
    }

    internal static unsafe void crb(std.ha* pThis)
    {
        crc((std.hb*)pThis);
    }

    internal static unsafe void crc(std.hb* pThis)
    {
        cgp((std._Container_base12*)pThis);
    }

    internal static unsafe std.gu* crd(std.ha* pThis)
    {
        return (std.gu*)pThis;
    }

    internal static unsafe void cre(std.gu* pThis, uint* _Ptr, ulong _Count)
    {
        cry((std.hc*)pThis, _Ptr, _Count);
    }

    internal static unsafe std.hb* crg(std.gt* pThis)
    {
        return crt((std.ha*)pThis);
    }

    internal static unsafe std.hb* ggu(std.gt* pThis)
    {
        return ggv((std.ha*)pThis);
    }

    internal static unsafe void crh(std.gt* pThis)
    {
        cgo((std._Container_base12*)ggu(pThis));
    }

    internal static unsafe std._Iterator_base12** cri(std.gt* pThis)
    {
        return ctk((std._Container_base12*)crg(pThis));
    }

    /// <summary>
    /// Grows by half of the current crx capacity. For example, with capacity 10 and a large
    /// maximum, the result is 15, and a _Count of 20 then lifts it to 20. When the maximum minus
    /// half the capacity is below the capacity, the value is set to 0, so the result becomes
    /// exactly _Count.
    /// </summary>
    internal static unsafe ulong crn(std.gq* pThis, ulong _Count)
    {
        ulong _Newcapacity = crx(pThis);
        if (crp(pThis) - _Newcapacity / 2UL < _Newcapacity)
        {
            _Newcapacity = 0L;
        }
        else
        {
            _Newcapacity += _Newcapacity / 2UL;
        }
        if (_Newcapacity < _Count)
        {
            _Newcapacity = _Count;
        }
        return _Newcapacity;
    }

    internal static unsafe void cro(std.gq* pThis, uint* _First, uint* _Last)
    {
        csk(_First, _Last, cqq((std.gt*)pThis));
    }

    internal static unsafe ulong crp(std.gq* pThis)
    {
        return cru(ggs((std.gt*)pThis), default);
    }

    /// <summary>
    /// Spare room in elements, measured from the cqo word to the ggp word and divided by 4 through
    /// the shift.
    /// </summary>
    internal static unsafe ulong crq(std.gq* pThis)
    {
        return (ulong)((*(long*)ggp((std.gt*)pThis) - *(long*)cqo((std.gt*)pThis)) >> 2);
    }

    /// <summary>
    /// Maps mode bits to flag bits. A clear bit 1 adds 4, a clear bit 2 adds 2, bit 8 adds 8 and
    /// bit 4 adds 16. For example, _Mode 0 gives 6, _Mode 3 gives 0 and _Mode 12 gives 30.
    /// </summary>
    internal static unsafe int crr(std.gr* pThis, int _Mode)
    {
        int _Flags = 0;
        if ((_Mode & 1) == 0)
        {
            _Flags |= 4;
        }
        if ((_Mode & 2) == 0)
        {
            _Flags |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            _Flags |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            _Flags |= 16;
        }
        return _Flags;
    }

    internal static unsafe std.hb* crt(std.ha* pThis)
    {
        return (std.hb*)pThis;
    }

    internal static unsafe std.hb* ggv(std.ha* pThis)
    {
        return (std.hb*)pThis;
    }

    internal static unsafe ulong cru(std.gu* pThis, std._Nil _Unused)
    {
        return crz((std.hc*)pThis);
    }

    internal static unsafe uint* crv(std.gu* pThis, ulong _Count)
    {
        return csa((std.hc*)pThis, _Count);
    }

    internal static unsafe std.gu* ggs(std.gt* pThis)
    {
        return ggt((std.ha*)pThis);
    }

    internal static unsafe std._Container_proxy** crw(std.gt* pThis)
    {
        return (std._Container_proxy**)ggu(pThis);
    }

    /// <summary>
    /// Total capacity in elements, measured from the cqp word to the ggp word.
    /// </summary>
    internal static unsafe ulong crx(std.gq* pThis)
    {
        return (ulong)((*(long*)ggp((std.gt*)pThis) - *(long*)cqp((std.gt*)pThis)) >> 2);
    }

    /// <summary>
    /// Releases _Count four-byte elements at _Ptr through cgh.
    /// </summary>
    internal static unsafe void cry(std.hc* pThis, uint* _Ptr, ulong _Count)
    {
        cgh(_Ptr, _Count, 4UL);
    }

    internal static unsafe std.gu* ggt(std.ha* pThis)
    {
        return (std.gu*)pThis;
    }

    internal static unsafe ulong crz(std.hc* _Al)
    {
        return csb(_Al);
    }

    internal static unsafe uint* csa(std.hc* pThis, ulong _Count)
    {
        return (uint*)cga(_Count, 4UL, true);
    }

    /// <summary>
    /// Returns ulong.MaxValue divided by 4 and rounded down, 4611686018427387903, as the largest
    /// count of four-byte elements.
    /// </summary>
    internal static unsafe ulong csb(std.hc* pThis)
    {
        return 4611686018427387903UL;
    }

    internal static unsafe uint* csd(uint* _Val)
    {
        return _Val;
    }

    internal static unsafe uint* cse(uint* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void csf(std.gu* pThis, uint* _Ptr, uint* _Val)
    {
        csp((std.hc*)pThis, _Ptr, cso(_Val));
    }

    internal static unsafe void csg(std.gu* pThis, uint* _Ptr, uint* _Val)
    {
        csr((std.hc*)pThis, _Ptr, csq(_Val));
    }

    /// <summary>
    /// Runs csm on the first part and then csl on the second part, in that order, and returns the
    /// same pointer.
    /// </summary>
    internal static unsafe std.ha* csh(std.ha* pThis, std._Zero_then_variadic_args_t _Tag)
    {
        csm((std.gu*)pThis);
        csl((std.hb*)pThis);
        return pThis;
    }

    internal static unsafe std.dr* csi(std.dr* pThis, std.gu* _Right)
    {
        cst((std.ds*)pThis, (std.hc*)css(_Right));
        return pThis;
    }

    internal static unsafe uint* csj(std.gq* pThis, uint* _First, uint* _Last, uint* _Ptr)
    {
        return csu(_First, _Last, _Ptr, cqq((std.gt*)pThis));
    }

    internal static unsafe void csk(uint* _First, uint* _Last, std.gu* _Al)
    {
        csv(_First, _Last, _Al, default(std.dd));
    }

    internal static unsafe std.gu* csm(std.gu* pThis)
    {
        csn((std.hc*)pThis);
        return pThis;
    }

    internal static unsafe std.hc* csn(std.hc* pThis)
    {
        return pThis;
    }

    internal static unsafe uint* cso(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void csp(std.hc* _Al, uint* _Ptr, uint* _Val)
    {
        csw(_Al, _Ptr, cso(_Val));
    }

    internal static unsafe uint* csq(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void csr(std.hc* _Al, uint* _Ptr, uint* _Val)
    {
        csx(_Al, _Ptr, csq(_Val));
    }

    internal static unsafe std.gu* css(std.gu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ds* cst(std.ds* pThis, std.hc* _Right)
    {
        return pThis;
    }

    internal static unsafe void csv(uint* _First, uint* _Last, std.gu* _Al, std.dd _Category)
    {
    }

    internal static unsafe void csw(std.hc* pThis, uint* _Ptr, uint* _Val)
    {
        uint* _Result = (uint*)@new(4UL, _Ptr);
        if (_Result != null)
        {
            *_Result = *cso(_Val);
        }
    }

    internal static unsafe void csx(std.hc* pThis, uint* _Ptr, uint* _Val)
    {
        uint* _Result = (uint*)@new(4UL, _Ptr);
        if (_Result != null)
        {
            *_Result = *csq(_Val);
        }
    }

    internal static unsafe uint* csy(uint* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes _Src into *_Dest and returns _Dest for chaining.
    /// </summary>
    internal static unsafe uint** cta(uint** _Dest, uint* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ctb(std._Really_trivial_ptr_iterator_tag* pThis, uint** _Source, uint** _Dest)
    {
        return pThis;
    }

    /// <summary>
    /// Passes only the range and the destination on to ctd; the allocator and the two tag arguments
    /// are not used.
    /// </summary>
    internal static unsafe uint* ctc(uint* _First, uint* _Last, uint* _Dest, std.gu* _Al, std._Really_trivial_ptr_iterator_tag _Tag, std.dd _Category)
    {
        return ctd(_First, _Last, _Dest);
    }

    internal static unsafe ulong ctf(std.fw* pThis)
    {
        return (ulong)(*(long*)cnl((std.gc*)pThis));
    }

    internal static unsafe void ctg(std.bad_cast* pThis)
    {
        cjz((std.exception*)pThis);
    }

    /// <summary>
    /// Returns null when the first word of the container is zero. Otherwise it returns that word
    /// plus 8, which is the address of the second word of the block it points to.
    /// </summary>
    internal static unsafe std._Iterator_base12** ctk(std._Container_base12* pThis)
    {
        return (std._Iterator_base12**)((*(long*)pThis == 0L) ? 0L : (*(long*)pThis + 8L));
    }

    internal static unsafe void ctl(std._Iterator_base12* pThis)
    {
        *(long*)pThis = 0L;
    }

    /// <summary>
    /// Returns *_Meta unchanged unless it equals cum(), which is −1. In that case the expression
    /// works out to 0, because −1 is not zero. For example, 5 gives 5 and −1 gives 0.
    /// </summary>
    internal static unsafe int ctn(int* _Meta)
    {
        return (int)((*_Meta != cum()) ? *_Meta : ((cum() == 0) ? 1 : 0));
    }

    /// <summary>
    /// Keeps only the low 8 bits, so 300 becomes 44.
    /// </summary>
    internal static unsafe sbyte cto(int* _Meta)
    {
        return (sbyte)(*_Meta);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ctp(sbyte* _Left, sbyte* _Right)
    {
        return (((*_Left == *_Right) ? 1 : 0) != 0);
    }

    internal static unsafe std.fy* ctt(std.fy* pThis, std.fx* _Right)
    {
        cmf((std.fx*)pThis, ctv(_Right));
        return pThis;
    }

    internal static unsafe std.gb* ctu(std.gb* pThis, std._One_then_variadic_args_t _Tag, std.fx* _Val1)
    {
        ctt((std.fy*)pThis, ctv(_Val1));
        cms((std.gd*)pThis);
        return pThis;
    }

    internal static unsafe std.fx* ctv(std.fx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte* cub(sbyte* _Src)
    {
        return _Src;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cuk(int* _Left, int* _Right)
    {
        return (((*_Left == *_Right) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Converts through byte first, so negative characters become 128–255. For example, −1 gives
    /// 255, not −1.
    /// </summary>
    internal static unsafe int cul(sbyte* _Ch)
    {
        return (int)(byte)(*_Ch);
    }

    internal static int cum()
    {
        return -1;
    }

    internal static unsafe std.fx* cun(std.fx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fy* cuo(std.fy* pThis, std.fx* _Right)
    {
        cmf((std.fx*)pThis, cun(_Right));
        return pThis;
    }

    internal static unsafe std.fx* cup(std.fx* pThis, std.fx* _Al)
    {
        cmf(pThis, _Al);
        return pThis;
    }

    /// <summary>
    /// Hands the object down a chain of pointer casts, through cuu, cux and cva, until cjz receives
    /// it as std.exception.
    /// </summary>
    internal static unsafe void cur(std.ios_base.failure* pThis)
    {
        cuu((std.system_error*)pThis);
    }

    internal static unsafe void cuu(std.system_error* pThis)
    {
        cux((std._System_error*)pThis);
    }

    internal static unsafe void cux(std._System_error* pThis)
    {
        cva((std.runtime_error*)pThis);
    }

    internal static unsafe void cva(std.runtime_error* pThis)
    {
        cjz((std.exception*)pThis);
    }

    /// <summary>
    /// Same GCHandle lookup as cpc, but the stored target is cast to the image list event delegate.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe SpinnakerNET.OnImageListEventDelegate cvj(hy* pSender)
    {
        return (SpinnakerNET.OnImageListEventDelegate)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(long*)pSender)).Target;
    }
}
