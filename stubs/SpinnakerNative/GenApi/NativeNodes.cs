// Stand-in for the native GenApi node interfaces that the wrapper's typed pointer fields point at.
// The wrapper only casts its node handle to these pointers and never dereferences them.
namespace Spinnaker.GenApi
{
    /// <summary>Pointer target of the wrapper's float node field.</summary>
    public struct IFloat { }

    /// <summary>Pointer target of the wrapper's integer node fields.</summary>
    public struct IInteger { }

    /// <summary>Pointer target of the wrapper's register node field.</summary>
    public struct IRegister { }
}
