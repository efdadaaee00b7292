/*
 * Declares four callback signatures, taking a ushort, nothing, an ElteLorState or a
 * SimplSharpString message.
 */
using Crestron.SimplSharp;                          	// For Basic SIMPL# Classes

namespace ElteLor
{
    public delegate void InvalidAdapterCallback(ushort state);
    public delegate void PresetSavedCallback();
    public delegate void StateFBCallback(ElteLorState state);
    public delegate void StringCallback(SimplSharpString msg);
}
