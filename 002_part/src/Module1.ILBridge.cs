/*
 * Keeps Spinnaker managed objects (cameras, interfaces, property grid windows and image drawing
 * windows) reachable from unmanaged memory by storing a GCHandle value in an IntPtr slot. Each
 * kind of object goes through the same steps: an Allocate method writes a handle with no target
 * into the slot, a Set method attaches the object, Get or To methods read it back with a cast, and
 * a Free method releases the handle and zeroes the slot. The bridge-taking methods treat a bridge
 * pointer as a pointer to such a slot, fetch the window and forward the call to it. Calls must run
 * in allocate, set, use, free order, because each step decodes the handle that the slot currently
 * holds.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using SpinnakerNET;
using SpinnakerNET.GUI;

internal unsafe partial class Module1
{
    /// <summary>
    /// Allocates a second, independent handle to the same object, so the source and target slots
    /// must each be freed on their own, and freeing one leaves the other valid.
    /// </summary>
    internal static IntPtr* CopyRoot(IntPtr* target, IntPtr* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(*source);
        *target = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
        return target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeInterfaceRoot(IntPtr* root)
    {
        // After Free the handle no longer keeps its object alive, and the slot is set to zero, so
        // a second Free or any later Get on this slot fails when decoding the handle.
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Free();
        *root = IntPtr.Zero;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeStreamingWindowRoot(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Free();
        *root = IntPtr.Zero;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeCameraRoot(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Free();
        *root = IntPtr.Zero;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreePropertyGridRoot(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Free();
        *root = IntPtr.Zero;
    }

    internal static bool IsPropertyGridConnected(Spinnaker_ILBridge.ILBridge_PropertyGrid* bridge)
    {
        // Casting the bridge pointer reads the pointer-sized value at the bridge's address as the
        // handle slot, so that value must be a root filled by AllocatePropertyGridRoot and
        // SetPropertyGridWindow.
        bool connected = GetPropertyGridWindow((IntPtr*)bridge).IsConnected();
        return connected;
    }

    internal static void RefreshPropertyGridFeatures(Spinnaker_ILBridge.ILBridge_PropertyGrid* bridge)
    {
        GetPropertyGridWindow((IntPtr*)bridge).RefreshFeatures();
    }

    /// <summary>
    /// Show returns at once and leaves the window modeless, whereas ShowPropertyGridModal below
    /// goes through the window's own ShowModal.
    /// </summary>
    internal static void ShowPropertyGrid(Spinnaker_ILBridge.ILBridge_PropertyGrid* bridge)
    {
        ((Window)GetPropertyGridWindow((IntPtr*)bridge)).Show();
    }

    internal static void ShowPropertyGridModal(Spinnaker_ILBridge.ILBridge_PropertyGrid* bridge)
    {
        GetPropertyGridWindow((IntPtr*)bridge).ShowModal();
    }

    internal static bool IsPropertyGridVisible(Spinnaker_ILBridge.ILBridge_PropertyGrid* bridge)
    {
        // IsVisible is the WPF UIElement flag, read through the same handle that Show and Hide act
        // on.
        bool visible = ((UIElement)GetPropertyGridWindow((IntPtr*)bridge)).IsVisible;
        return visible;
    }

    internal static void HidePropertyGrid(Spinnaker_ILBridge.ILBridge_PropertyGrid* bridge)
    {
        ((Window)GetPropertyGridWindow((IntPtr*)bridge)).Hide();
    }

    [SecuritySafeCritical]
    internal static ManagedCamera GetCamera(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        // If the root was allocated but never set, the handle's target is null and this returns
        // null; a target of another type raises InvalidCastException.
        return (ManagedCamera)handle.Target;
    }

    /// <summary>
    /// Does exactly what GetCamera does.
    /// </summary>
    [SecuritySafeCritical]
    internal static ManagedCamera ToCamera(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        return (ManagedCamera)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static IntPtr* SetCamera(IntPtr* root, ManagedCamera camera)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        // Replaces the target inside the existing handle, so the slot value is unchanged, and any
        // copy of that IntPtr held elsewhere now resolves to the new camera.
        handle.Target = camera;
        return root;
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal (strong) handle with no target, so the slot can be
    /// decoded straight away, but getters return null until the matching Set call.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static IntPtr* AllocateCameraRoot(IntPtr* root)
    {
        *root = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return root;
    }

    [SecuritySafeCritical]
    internal static PropertyGridWindow GetPropertyGridWindow(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        return (PropertyGridWindow)handle.Target;
    }

    [SecuritySafeCritical]
    internal static PropertyGridWindow ToPropertyGridWindow(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        return (PropertyGridWindow)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static IntPtr* SetPropertyGridWindow(IntPtr* root, PropertyGridWindow window)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Target = window;
        return root;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static IntPtr* AllocatePropertyGridRoot(IntPtr* root)
    {
        *root = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return root;
    }

    internal static bool IsStreamingWindowConnected(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        // The streaming methods resolve to an ImageDrawingWindow through GetStreamingWindow and
        // delegate every operation to it, including start, stop, snap and state queries.
        bool connected = GetStreamingWindow((IntPtr*)bridge).IsConnected();
        return connected;
    }

    internal static void StartStreaming(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        GetStreamingWindow((IntPtr*)bridge).Start();
    }

    internal static void StopStreaming(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        GetStreamingWindow((IntPtr*)bridge).Stop();
    }

    internal static void SnapImage(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        GetStreamingWindow((IntPtr*)bridge).Snap();
    }

    internal static bool IsStreaming(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        // Reports the window's own streaming state, not any state tracked in this class.
        bool streaming = GetStreamingWindow((IntPtr*)bridge).IsStreaming();
        return streaming;
    }

    internal static void ShowStreamingWindow(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        ((Window)GetStreamingWindow((IntPtr*)bridge)).Show();
    }

    internal static void ShowStreamingWindowModal(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        GetStreamingWindow((IntPtr*)bridge).ShowModal();
    }

    internal static bool IsStreamingWindowVisible(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        bool visible = ((UIElement)GetStreamingWindow((IntPtr*)bridge)).IsVisible;
        return visible;
    }

    internal static void HideStreamingWindow(Spinnaker_ILBridge.ILBridge_StreamingWindow* bridge)
    {
        ((Window)GetStreamingWindow((IntPtr*)bridge)).Hide();
    }

    [SecuritySafeCritical]
    internal static ManagedInterface GetInterface(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        // Same decode as the other getters, here with a ManagedInterface cast, filled by
        // SetInterface after AllocateInterfaceRoot.
        return (ManagedInterface)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static IntPtr* SetInterface(IntPtr* root, ManagedInterface managedInterface)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Target = managedInterface;
        return root;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static IntPtr* AllocateInterfaceRoot(IntPtr* root)
    {
        *root = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return root;
    }

    /// <summary>
    /// The streaming-window roots hold ImageDrawingWindow instances, and the bridge methods above
    /// read them through this getter.
    /// </summary>
    [SecuritySafeCritical]
    internal static ImageDrawingWindow GetStreamingWindow(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        return (ImageDrawingWindow)handle.Target;
    }

    /// <summary>
    /// Does exactly what GetStreamingWindow does.
    /// </summary>
    [SecuritySafeCritical]
    internal static ImageDrawingWindow ToStreamingWindow(IntPtr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        return (ImageDrawingWindow)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static IntPtr* SetStreamingWindow(IntPtr* root, ImageDrawingWindow window)
    {
        GCHandle handle = GCHandle.FromIntPtr(*root);
        handle.Target = window;
        return root;
    }

    /// <summary>
    /// Same allocation as the other roots, and FreeStreamingWindowRoot is the call that releases
    /// it.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static IntPtr* AllocateStreamingWindowRoot(IntPtr* root)
    {
        *root = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return root;
    }
}
