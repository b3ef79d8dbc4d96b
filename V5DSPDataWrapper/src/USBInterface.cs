/*
 * Adapts a native USB DSP library to the DSPInterface contract by forwarding each override to one
 * Cdecl P/Invoke export with the same purpose. Almost every export takes the inherited client
 * value as its first argument, so one process can hold several independent clients. A few exports
 * take no client, such as ID allocation, process-wide shutdown, debug writes, the version string,
 * tap processing and signal-generator parameter naming. Results returned through a pointer are
 * written into the inherited globalmem buffer and handed out by MarshallResult. Returned character
 * pointers are copied into managed strings by ConvertToString or Marshal.PtrToStringAnsi.
 */
namespace V5DSPDataWrapper
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The class holds no instance fields of its own, only the library-name constant, and all device
  /// behaviour lives in the native library. Each member maps one abstract DSPInterface operation to
  /// one export, supplies the inherited client and converts any pointer result. Changing behaviour
  /// here therefore usually means changing which export a member calls or which arguments it
  /// passes.
  /// </summary>
  public class USBInterface : DSPInterface
  {
    #region DllImport Section

    // ReSharper disable once InconsistentNaming

    private const string dll = "V5DSPUSBInterface.dll";

    /// <summary>
    /// All imports share the dll constant, which DLLName also returns, and the Cdecl convention,
    /// which must match how the native exports were declared. With no MarshalAs or CharSet given,
    /// each bool crosses as a four-byte Win32 BOOL and each string as a temporary null-terminated
    /// ANSI copy. The library is loaded on the first call to any import. A missing file surfaces
    /// then as a DllNotFoundException, which DLLExists lets a caller check for beforehand; a
    /// missing export surfaces as an EntryPointNotFoundException.
    /// </summary>
    [DllImport(dll, EntryPoint = "ClientIDExists", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_ClientIDExists(uint client);

    /// <summary>
    /// Takes no client, because it produces one. The managed GetNewClientID returns the value
    /// straight to its caller without storing it in the inherited client.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetNewClientID", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetNewClientID();

    /// <summary>
    /// Bound to an export named a that takes only a client value; __auth is the one member here
    /// that calls it, passing this instance's client.
    /// </summary>
    [DllImport(dll, EntryPoint = "a", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_a(uint client);

    [DllImport(dll, EntryPoint = "Shutdown", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_Shutdown(uint client);

    /// <summary>
    /// Neither this import nor ShutdownDisconnectedClients takes a client, so each call acts on the
    /// native library as a whole rather than on the instance that makes it.
    /// </summary>
    [DllImport(dll, EntryPoint = "ShutdownAllClients", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ShutdownAllClients();

    [DllImport(dll, EntryPoint = "ShutdownDisconnectedClients", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ShutdownDisconnectedClients();

    /// <summary>
    /// The managed name differs from the entry point: this import binds to the export called debug.
    /// Both Write and WriteLine reach the native side through it, and neither passes a client.
    /// </summary>
    [DllImport(dll, EntryPoint = "debug", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_Write(string text);

    /// <summary>
    /// The default of true on this and the other extern declarations applies only when a call omits
    /// the argument. Every wrapper in this class passes each argument explicitly, so these extern
    /// defaults never take effect from here.
    /// </summary>
    [DllImport(dll, EntryPoint = "EnableDebugOutputToConsole", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_EnableDebugOutputToConsole(uint client, bool enable = true);

    /// <summary>
    /// String results are declared as IntPtr rather than string, so the marshaler neither copies
    /// nor frees the native memory; the text stays owned by the library. Declaring string instead
    /// would make the runtime free the returned buffer after copying it.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetInterfaceVersion", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetInterfaceVersion();

    /// <summary>
    /// Returns a signed count. The index-based calls that follow take a uint index for the
    /// serial-number lookup and an int index for OpenCommsConnection, so callers convert between
    /// the two.
    /// </summary>
    [DllImport(dll, EntryPoint = "FindFirstConnectableDevice", CallingConvention = CallingConvention.Cdecl)]
    static extern int static_FindFirstConnectableDevice(uint client);

    [DllImport(dll, EntryPoint = "GetConnectableDeviceSerialNumber", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetConnectableDeviceSerialNumber(uint client, uint index);

    /// <summary>
    /// The serial number crosses as an ANSI copy, and a null string reaches the library as a null
    /// pointer. The result is a plain int handed back unchanged by FindSpecifiedDevice.
    /// </summary>
    [DllImport(dll, EntryPoint = "FindSpecifiedDevice", CallingConvention = CallingConvention.Cdecl)]
    static extern int static_FindSpecifiedDevice(uint client, string serialnumber);

    [DllImport(dll, EntryPoint = "OpenCommsConnection", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_OpenCommsConnection(uint client, int index);

    [DllImport(dll, EntryPoint = "IsCommsConnectionOpen", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsCommsConnectionOpen(uint client);

    [DllImport(dll, EntryPoint = "CloseCommsConnection", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_CloseCommsConnection(uint client);

    /// <summary>
    /// The port crosses as an unsigned 32-bit value with no range check on this side. A value above
    /// 65535 therefore reaches the native code unchanged.
    /// </summary>
    [DllImport(dll, EntryPoint = "StartTapDataServer", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_StartTapDataServer(uint client, uint port);

    [DllImport(dll, EntryPoint = "IsTapDataServerRunning", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsTapDataServerRunning(uint client);

    [DllImport(dll, EntryPoint = "StopTapDataServer", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_StopTapDataServer(uint client);

    /// <summary>
    /// UInt64 maps to a 64-bit unsigned C integer. The wrapper returns it as ulong, which is the
    /// same type under its C# keyword.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetTapFailureCount", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetTapFailureCount(uint client);

    [DllImport(dll, EntryPoint = "GetSerialNumber", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetSerialNumber(uint client);

    /// <summary>
    /// Each of the three tap-enable imports carries both an enable flag and a commit flag.
    /// CommitTapEnables and TapEnablesOutstanding are separate exports for the same client that
    /// deal with committing.
    /// </summary>
    [DllImport(dll, EntryPoint = "EnableTap", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_EnableTap(uint client, byte tapid, bool enable = true, bool commit = true);

    [DllImport(dll, EntryPoint = "EnableNamedTap", CallingConvention = CallingConvention.Cdecl)]
    static extern byte static_EnableNamedTap(uint client, string name, bool enable = true, bool commit = true);

    [DllImport(dll, EntryPoint = "EnableNamedTaps", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt32 static_EnableNamedTaps(uint client, string pattern, bool enable = true, bool commit = true);

    [DllImport(dll, EntryPoint = "CommitTapEnables", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_CommitTapEnables(uint client);

    [DllImport(dll, EntryPoint = "TapEnablesOutstanding", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_TapEnablesOutstanding(uint client);

    [DllImport(dll, EntryPoint = "IsTapEnabled", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsTapEnabled(uint client, byte tapid);

    /// <summary>
    /// The queued EE read and write return only a success flag and take no result pointer. EERead
    /// differs: it receives a buffer for the value it reads.
    /// </summary>
    [DllImport(dll, EntryPoint = "QueueEERead", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_QueueEERead(uint client, uint addr, uint timeout);

    [DllImport(dll, EntryPoint = "QueueEEWrite", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_QueueEEWrite(uint client, uint addr, uint data, uint timeout);

    /// <summary>
    /// Every import with an IntPtr result, val, ptr, res or value parameter writes its output
    /// through that pointer, and the wrappers always pass the inherited globalmem. That one buffer
    /// receives 4-byte values for EE reads and 8-byte values for data-store int64 and double items,
    /// so it must be at least as large as the largest result any of these exports writes.
    /// </summary>
    [DllImport(dll, EntryPoint = "EERead", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EERead(uint client, uint addr, IntPtr result, uint timeout);

    [DllImport(dll, EntryPoint = "EEWrite", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEWrite(uint client, uint addr, uint data, uint timeout);

    /// <summary>
    /// On Windows the path is converted to the system ANSI code page, so characters that code page
    /// lacks do not reach the library intact.
    /// </summary>
    [DllImport(dll, EntryPoint = "LoadEEParameterList", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_LoadEEParameterList(uint client, string filename);

    [DllImport(dll, EntryPoint = "GetEEParameterDatabaseVersionMajor", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt32 static_GetEEParameterDatabaseVersionMajor(uint client);

    [DllImport(dll, EntryPoint = "GetEEParameterDatabaseVersionMinor", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt32 static_GetEEParameterDatabaseVersionMinor(uint client);

    [DllImport(dll, EntryPoint = "GetEEParameterDatabaseVersionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterDatabaseVersionText(uint client);

    [DllImport(dll, EntryPoint = "IsEEParameterDatabaseCompatible", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsEEParameterDatabaseCompatible(uint client);

    [DllImport(dll, EntryPoint = "AreAllEEDatabaseParametersSupportedByDevice", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_AreAllEEDatabaseParametersSupportedByDevice(uint client);

    [DllImport(dll, EntryPoint = "AreAllEEDeviceParametersSupportedByDatabase", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_AreAllEEDeviceParametersSupportedByDatabase(uint client);

    /// <summary>
    /// Throughout these imports, parameters are addressed either by a group name plus a parameter
    /// name, or by one full name. The FullName-suffixed entry points take the full-name form.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetEEParameterCount", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetEEParameterCount(uint client, string groupname, string parametername);

    [DllImport(dll, EntryPoint = "GetEEParameterCountFullName", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetEEParameterCountFullName(uint client, string fullname);

    [DllImport(dll, EntryPoint = "GetEEParameterAddress", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetEEParameterAddress(uint client, string groupname, string parametername, uint index);

    /// <summary>
    /// Only the full-name address lookup takes usemode. The group-and-name lookup takes an index
    /// instead.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetEEParameterAddressFullName", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetEEParameterAddressFullName(uint client, string fullname, bool usemode);

    [DllImport(dll, EntryPoint = "IsEEParameterModeIndexed", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsEEParameterModeIndexed(uint client, string groupname, string parametername);

    [DllImport(dll, EntryPoint = "IsEEParameterModeIndexedFullName", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsEEParameterModeIndexedFullName(uint client, string fullname);

    /// <summary>
    /// The typed read and write imports carry an ignoreconvertors flag. The Raw variants omit it
    /// and move the 32-bit value as a uint.
    /// </summary>
    [DllImport(dll, EntryPoint = "EEParameterRead_int32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterRead_int32_t(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterRead_uint32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterRead_uint32_t(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterRead_float32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterRead_float32_t(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadRaw", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadRaw(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout);

    [DllImport(dll, EntryPoint = "EEParameterReadFullNameRaw", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadFullNameRaw(uint client, string fullname, IntPtr result, uint timeout);

    [DllImport(dll, EntryPoint = "EEParameterReadAddressRaw", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadAddressRaw(uint client, uint address, IntPtr result, uint timeout);

    [DllImport(dll, EntryPoint = "EEParameterWrite_int32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWrite_int32_t(uint client, string groupname, string parametername, uint index, int value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWrite_uint32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWrite_uint32_t(uint client, string groupname, string parametername, uint index, uint value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWrite_float32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWrite_float32_t(uint client, string groupname, string parametername, uint index, float value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadFullName_int32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadFullName_int32_t(uint client, string fullname, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadFullName_uint32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadFullName_uint32_t(uint client, string fullname, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadFullName_float32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadFullName_float32_t(uint client, string fullname, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadAddress_int32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadAddress_int32_t(uint client, uint address, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadAddress_uint32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadAddress_uint32_t(uint client, uint address, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterReadAddress_float32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterReadAddress_float32_t(uint client, uint address, IntPtr result, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWriteFullName_int32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteFullName_int32_t(uint client, string fullname, int value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWriteFullName_uint32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteFullName_uint32_t(uint client, string fullname, uint value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWriteFullName_float32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteFullName_float32_t(uint client, string fullname, float value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWriteRaw", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteRaw(uint client, string groupname, string parametername, uint index, uint value, uint timeout);

    [DllImport(dll, EntryPoint = "EEParameterWriteFullNameRaw", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteFullNameRaw(uint client, string fullname, uint value, uint timeout);

    [DllImport(dll, EntryPoint = "EEParameterWriteAddressRaw", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteAddressRaw(uint client, uint address, uint value, uint timeout);

    [DllImport(dll, EntryPoint = "EEParameterWriteAddress_int32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteAddress_int32_t(uint client, uint address, int value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWriteAddress_uint32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteAddress_uint32_t(uint client, uint address, uint value, uint timeout, bool ignoreconvertors);

    [DllImport(dll, EntryPoint = "EEParameterWriteAddress_float32_t", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_EEParameterWriteAddress_float32_t(uint client, uint address, float value, uint timeout, bool ignoreconvertors);

    /// <summary>
    /// All six enum lookups return a pointer rather than a success flag. The Name and Text forms
    /// point at text, and the Value forms point at a value that the wrapper reads as an int.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetEEParameterEnumName", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterEnumName(uint client, string groupname, string parametername, uint index);

    [DllImport(dll, EntryPoint = "GetEEParameterEnumNameFullName", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterEnumNameFullName(uint client, string fullname, uint index);

    [DllImport(dll, EntryPoint = "GetEEParameterEnumText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterEnumText(uint client, string groupname, string parametername, uint index);

    [DllImport(dll, EntryPoint = "GetEEParameterEnumTextFullName", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterEnumTextFullName(uint client, string fullname, uint index);

    [DllImport(dll, EntryPoint = "GetEEParameterEnumValue", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterEnumValue(uint client, string groupname, string parametername, uint index);

    [DllImport(dll, EntryPoint = "GetEEParameterEnumValueFullName", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetEEParameterEnumValueFullName(uint client, string fullname, uint index);

    /// <summary>
    /// Export and import each come as a Start call paired with an IsComplete query, plus a
    /// single-call form with the same file arguments. CancelEEImportExport takes only the client
    /// and no direction.
    /// </summary>
    [DllImport(dll, EntryPoint = "StartEEParameterExport", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_StartEEParameterExport(uint client, string filename, string groupname);

    [DllImport(dll, EntryPoint = "StartEEParameterDummyExport", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_StartEEParameterDummyExport(uint client, string groupname);

    [DllImport(dll, EntryPoint = "IsEEParameterExportComplete", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsEEParameterExportComplete(uint client);

    [DllImport(dll, EntryPoint = "ExportEEParameters", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_ExportEEParameters(uint client, string filename, string groupname);

    [DllImport(dll, EntryPoint = "StartEEParameterImport", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_StartEEParameterImport(uint client, string filename);

    [DllImport(dll, EntryPoint = "IsEEParameterImportComplete", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsEEParameterImportComplete(uint client);

    [DllImport(dll, EntryPoint = "ImportEEParameters", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_ImportEEParameters(uint client, string filename);

    [DllImport(dll, EntryPoint = "CancelEEImportExport", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_CancelEEImportExport(uint client);

    /// <summary>
    /// ProcessTapData is the one tap-data import with no client parameter, so a call is not scoped
    /// to the instance that makes it.
    /// </summary>
    [DllImport(dll, EntryPoint = "ProcessTapData", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_ProcessTapData();

    [DllImport(dll, EntryPoint = "AddDebugMessage", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_AddDebugMessage(uint client, string str);

    [DllImport(dll, EntryPoint = "AddNote", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_AddNote(uint client, string str);

    [DllImport(dll, EntryPoint = "OpenADCFile", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_OpenADCFile(uint client, string filename);

    [DllImport(dll, EntryPoint = "CloseADCFile", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_CloseADCFile(uint client);

    [DllImport(dll, EntryPoint = "IsADCFileOpenComplete", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsADCFileOpenComplete(uint client);

    [DllImport(dll, EntryPoint = "IsADCFileOpen", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsADCFileOpen(uint client);

    [DllImport(dll, EntryPoint = "EnableADCFileLooping", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_EnableADCFileLooping(uint client, bool enable = true);

    [DllImport(dll, EntryPoint = "GetADCFileSamplePosition", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetADCFileSamplePosition(uint client);

    [DllImport(dll, EntryPoint = "GetADCFileLoopCount", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetADCFileLoopCount(uint client);

    /// <summary>
    /// The float array is passed as a pointer to its first element and is valid only for the
    /// duration of the call. startpair and paircount count float pairs, not floats, as SendADCData
    /// computes them.
    /// </summary>
    [DllImport(dll, EntryPoint = "SendADCData", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_SendADCData(uint client, float[] data, uint startpair, uint paircount, bool flush);

    [DllImport(dll, EntryPoint = "GetADCSendSpaceAvailable", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetADCSendSpaceAvailable(uint client);

    [DllImport(dll, EntryPoint = "GetADCSendDataRemaining", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetADCSendDataRemaining(uint client);

    [DllImport(dll, EntryPoint = "TapListValid", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_TapListValid(uint client);

    /// <summary>
    /// Tap IDs are bytes throughout these imports, both as results and as arguments, so at most 256
    /// distinct IDs can be expressed.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetTapCount", CallingConvention = CallingConvention.Cdecl)]
    static extern byte static_GetTapCount(uint client);

    [DllImport(dll, EntryPoint = "GetTapID", CallingConvention = CallingConvention.Cdecl)]
    static extern byte static_GetTapID(uint client, string title);

    [DllImport(dll, EntryPoint = "GetPartnerID", CallingConvention = CallingConvention.Cdecl)]
    static extern byte static_GetPartnerID(uint client, byte tapid);

    [DllImport(dll, EntryPoint = "GetTapTitle", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetTapTitle(uint client, byte tapid);

    [DllImport(dll, EntryPoint = "GetTapDescription", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetTapDescription(uint client, byte tapid);

    [DllImport(dll, EntryPoint = "ResetDataStore", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ResetDataStore(uint client);

    /// <summary>
    /// Data-store positions are 64-bit unsigned indices everywhere they appear, whether returned as
    /// the write index or passed in as start, end or single indices.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetDataStoreWriteIndex", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetDataStoreWriteIndex(uint client);

    [DllImport(dll, EntryPoint = "IsDataStoreIndexValid", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsDataStoreIndexValid(uint client, UInt64 index);

    [DllImport(dll, EntryPoint = "IsDataStoreIndexValidForTap", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsDataStoreIndexValidForTap(uint client, byte tapid, UInt64 index);

    [DllImport(dll, EntryPoint = "IsDataStoreProcessingSentData", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsDataStoreProcessingSentData(uint client, UInt64 index);

    [DllImport(dll, EntryPoint = "WaitForNextDataStoreProcessingFrame", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_WaitForNextDataStoreProcessingFrame(uint client, uint timeout);

    /// <summary>
    /// The item readers return a success flag and write the value through val. The managed class
    /// exposes the int64, float and double readers as overloads of GetDataStoreItem.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetDataStoreItem_int64", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetDataStoreItem_int64(uint client, byte tapid, UInt64 index, IntPtr val);

    [DllImport(dll, EntryPoint = "GetDataStoreItem_uint64", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetDataStoreItem_uint64(uint client, byte tapid, UInt64 index, IntPtr val);

    [DllImport(dll, EntryPoint = "GetDataStoreItem_float", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetDataStoreItem_float(uint client, byte tapid, UInt64 index, IntPtr val);

    [DllImport(dll, EntryPoint = "GetDataStoreItem_double", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetDataStoreItem_double(uint client, byte tapid, UInt64 index, IntPtr val);

    /// <summary>
    /// These statistics return their double directly with no success flag, so the returned number
    /// is the only result the caller sees.
    /// </summary>
    [DllImport(dll, EntryPoint = "CalcDataStoreItem_Average", CallingConvention = CallingConvention.Cdecl)]
    static extern double static_CalcDataStoreItem_Average(uint client, byte tapid, UInt64 startindex, UInt64 endindex);

    [DllImport(dll, EntryPoint = "CalcDataStoreItem_SD", CallingConvention = CallingConvention.Cdecl)]
    static extern double static_CalcDataStoreItem_SD(uint client, byte tapid, UInt64 startindex, UInt64 endindex);

    [DllImport(dll, EntryPoint = "CalcDataStoreItem_Phase", CallingConvention = CallingConvention.Cdecl)]
    static extern double static_CalcDataStoreItem_Phase(uint client, byte tapid, UInt64 startindex, UInt64 endindex);

    [DllImport(dll, EntryPoint = "CalcDataStoreItem_RotatedSD", CallingConvention = CallingConvention.Cdecl)]
    static extern double static_CalcDataStoreItem_RotatedSD(uint client, byte tapid, double angle, UInt64 startindex, UInt64 endindex);

    /// <summary>
    /// Returns a tracker handle as UInt32. The delete, reset, state and index imports below take
    /// that handle back, each together with the same client.
    /// </summary>
    [DllImport(dll, EntryPoint = "CreateLevelTracker", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt32 static_CreateLevelTracker(uint client, byte tapid, double level, UInt32 nsamples, double hysteresis);

    [DllImport(dll, EntryPoint = "DeleteLevelTracker", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_DeleteLevelTracker(uint client, UInt32 tracker);

    [DllImport(dll, EntryPoint = "DeleteAllLevelTrackers", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_DeleteAllLevelTrackers(uint client);

    [DllImport(dll, EntryPoint = "ResetLevelTracker", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ResetLevelTracker(uint client, UInt32 tracker);

    [DllImport(dll, EntryPoint = "ResetAllLevelTrackers", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ResetAllLevelTrackers(uint client);

    [DllImport(dll, EntryPoint = "IsLevelTrackerInactive", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsLevelTrackerInactive(uint client, UInt32 tracker);

    [DllImport(dll, EntryPoint = "IsLevelTrackerActive", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsLevelTrackerActive(uint client, UInt32 tracker);

    [DllImport(dll, EntryPoint = "IsLevelTrackerComplete", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsLevelTrackerComplete(uint client, UInt32 tracker);

    [DllImport(dll, EntryPoint = "GetLevelTrackerActiveIndex", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetLevelTrackerActiveIndex(uint client, UInt32 tracker);

    [DllImport(dll, EntryPoint = "GetLevelTrackerCompleteIndex", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetLevelTrackerCompleteIndex(uint client, UInt32 tracker);

    /// <summary>
    /// The board-information imports mostly come in Value and Text pairs for the same item. The
    /// numeric form is returned directly and the text form as a pointer.
    /// </summary>
    [DllImport(dll, EntryPoint = "BoardInformationAvailable", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_BoardInformationAvailable(uint client);

    [DllImport(dll, EntryPoint = "BoardInformationCollectionFinished", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_BoardInformationCollectionFinished(uint client);

    [DllImport(dll, EntryPoint = "GetBoardReceiverTypeValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardReceiverTypeValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardReceiverTypeText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardReceiverTypeText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardTunedHeadFrequenciesValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardTunedHeadFrequenciesValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardTunedHeadFrequenciesText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardTunedHeadFrequenciesText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardSerialNumberValue", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetBoardSerialNumberValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardSerialNumberText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardSerialNumberText(uint client);

    /// <summary>
    /// This is the only board-information setter: it sends a serial number string along with a
    /// timeout and returns a success flag.
    /// </summary>
    [DllImport(dll, EntryPoint = "SetBoardSerialNumberText", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_SetBoardSerialNumberText(uint client, string serialnumber, uint timeout);

    [DllImport(dll, EntryPoint = "GetBoardDSPUniqueIDValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardDSPUniqueIDValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSPUniqueIDText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSPUniqueIDText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBBoardIdentifierValue", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetBoardHCBBoardIdentifierValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBBoardIdentifierText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardHCBBoardIdentifierText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBHardwareRevisionValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardHCBHardwareRevisionValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBHardwareRevisionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardHCBHardwareRevisionText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBPartNumberValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardHCBPartNumberValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBPartNumberText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardHCBPartNumberText(uint client);

    [DllImport(dll, EntryPoint = "GetDebugInterfaceVersion", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetDebugInterfaceVersion(uint client);

    [DllImport(dll, EntryPoint = "GetBoardFirmwareVersionMajor", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardFirmwareVersionMajor(uint client);

    [DllImport(dll, EntryPoint = "GetBoardFirmwareVersionMinor", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardFirmwareVersionMinor(uint client);

    [DllImport(dll, EntryPoint = "GetBoardFirmwareVersionBuild", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardFirmwareVersionBuild(uint client);

    [DllImport(dll, EntryPoint = "GetBoardFirmwareVersionChangeSet", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardFirmwareVersionChangeSet(uint client);

    [DllImport(dll, EntryPoint = "GetBoardFirmwareVersionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardFirmwareVersionText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardParameterDatabaseVersionMajor", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardParameterDatabaseVersionMajor(uint client);

    [DllImport(dll, EntryPoint = "GetBoardParameterDatabaseVersionMinor", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardParameterDatabaseVersionMinor(uint client);

    [DllImport(dll, EntryPoint = "GetBoardParameterDatabaseVersionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardParameterDatabaseVersionText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBFPGAVersionMajor", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardHCBFPGAVersionMajor(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBFPGAVersionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardHCBFPGAVersionText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardFPGATypeInformationAvailable", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetBoardFPGATypeInformationAvailable(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBFPGADeviceTypeValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardHCBFPGADeviceTypeValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBFPGADeviceTypeText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardHCBFPGADeviceTypeText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBFPGAImageTypeValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardHCBFPGAImageTypeValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardHCBFPGAImageTypeText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardHCBFPGAImageTypeText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxBoardIdentifierAvailable", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetBoardDSFTxBoardIdentifierAvailable(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxBoardIdentifierValue", CallingConvention = CallingConvention.Cdecl)]
    static extern UInt64 static_GetBoardDSFTxBoardIdentifierValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxBoardIdentifierText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSFTxBoardIdentifierText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxHardwareRevisionValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardDSFTxHardwareRevisionValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxHardwareRevisionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSFTxHardwareRevisionText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxPartNumberValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardDSFTxPartNumberValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxPartNumberText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSFTxPartNumberText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAVersionMajor", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardDSFTxFPGAVersionMajor(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAVersionText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSFTxFPGAVersionText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxFPGADeviceTypeValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardDSFTxFPGADeviceTypeValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxFPGADeviceTypeText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSFTxFPGADeviceTypeText(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAImageTypeValue", CallingConvention = CallingConvention.Cdecl)]
    static extern uint static_GetBoardDSFTxFPGAImageTypeValue(uint client);

    [DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAImageTypeText", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetBoardDSFTxFPGAImageTypeText(uint client);

    /// <summary>
    /// LogFile_t crosses as its underlying integer type, so the numeric values of its members must
    /// match what the library expects for each log type.
    /// </summary>
    [DllImport(dll, EntryPoint = "OpenLogFile", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_OpenLogFile(uint client, LogFile_t type, string filename, uint csvdecimationrate, bool csvpeakhold, bool onlysentdata);

    [DllImport(dll, EntryPoint = "CloseLogFile", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_CloseLogFile(uint client, LogFile_t type);

    [DllImport(dll, EntryPoint = "LogFileWriteErrorOccurred", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_LogFileWriteErrorOccurred(uint client, LogFile_t type);

    [DllImport(dll, EntryPoint = "ResetLogFileWriteError", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ResetLogFileWriteError(uint client, LogFile_t type);

    [DllImport(dll, EntryPoint = "EnableRawLogKeyframeGeneration", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_EnableRawLogKeyframeGeneration(uint client, bool enable);

    [DllImport(dll, EntryPoint = "IsRawLogKeyframeGenerationEnabled", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsRawLogKeyframeGenerationEnabled(uint client);

    [DllImport(dll, EntryPoint = "CloseAllLogFiles", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_CloseAllLogFiles(uint client);

    /// <summary>
    /// FFTs are addressed by a caller-chosen name string within a client rather than by a returned
    /// handle, so every FFT call repeats that name.
    /// </summary>
    [DllImport(dll, EntryPoint = "CreateFFT", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_CreateFFT(uint client, string name, uint nstages, string windowname);

    [DllImport(dll, EntryPoint = "GetFFTPoints", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetFFTPoints(uint client, string name, IntPtr ptr);

    [DllImport(dll, EntryPoint = "GetFFTBlocks", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetFFTBlocks(uint client, string name, IntPtr ptr);

    [DllImport(dll, EntryPoint = "DeleteFFT", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_DeleteFFT(uint client, string name);

    [DllImport(dll, EntryPoint = "AddFFTData", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_AddFFTData(uint client, string name, double x, double y);

    [DllImport(dll, EntryPoint = "PerformFFT", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_PerformFFT(uint client, string name);

    [DllImport(dll, EntryPoint = "ResetFFT", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_ResetFFT(uint client, string name);

    [DllImport(dll, EntryPoint = "ResetAllFFTs", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ResetAllFFTs(uint client);

    /// <summary>
    /// A single pointer receives both outputs, which the wrapper unpacks into mag and phase.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetFFTResult", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetFFTResult(uint client, string name, uint index, IntPtr res);

    [DllImport(dll, EntryPoint = "IsReferencesCaptureActive", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsReferencesCaptureActive(uint client);

    [DllImport(dll, EntryPoint = "StartReferencesCapture", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_StartReferencesCapture(uint client);

    [DllImport(dll, EntryPoint = "StopReferencesCapture", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_StopReferencesCapture(uint client);

    [DllImport(dll, EntryPoint = "IsReferencesCaptureWaitingForFerriteStick", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsReferencesCaptureWaitingForFerriteStick(uint client);

    [DllImport(dll, EntryPoint = "ForceReferencesCaptureStickPass", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_ForceReferencesCaptureStickPass(uint client);

    [DllImport(dll, EntryPoint = "IsReferencesCaptureProcessingData", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsReferencesCaptureProcessingData(uint client);

    [DllImport(dll, EntryPoint = "IsReferencesCaptureComplete", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsReferencesCaptureComplete(uint client);

    [DllImport(dll, EntryPoint = "HasReferencesCaptureTimedOut", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_HasReferencesCaptureTimedOut(uint client);

    [DllImport(dll, EntryPoint = "DidReferencesCaptureReceiverSaturate", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_DidReferencesCaptureReceiverSaturate(uint client);

    [DllImport(dll, EntryPoint = "ReinitialiseSignalGeneratorParameters", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_ReinitialiseSignalGeneratorParameters(uint client);

    /// <summary>
    /// These two imports take a parameter style and a parameter number but no client, so their text
    /// does not depend on any instance or connection.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetSignalGeneratorParameterName", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetSignalGeneratorParameterName(SigGenParameterStyle_t style, uint parameter);

    [DllImport(dll, EntryPoint = "GetSignalGeneratorParameterDescription", CallingConvention = CallingConvention.Cdecl)]
    static extern IntPtr static_GetSignalGeneratorParameterDescription(SigGenParameterStyle_t style, uint parameter);

    [DllImport(dll, EntryPoint = "EnableSignalGeneratorAutoStart", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_EnableSignalGeneratorAutoStart(uint client);

    [DllImport(dll, EntryPoint = "DisableSignalGeneratorAutoStart", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_DisableSignalGeneratorAutoStart(uint client);

    [DllImport(dll, EntryPoint = "IsSignalGeneratorAutoStartEnabled", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsSignalGeneratorAutoStartEnabled(uint client);

    [DllImport(dll, EntryPoint = "StartSignalGenerator", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_StartSignalGenerator(uint client);

    [DllImport(dll, EntryPoint = "IsSignalGeneratorRunning", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsSignalGeneratorRunning(uint client);

    [DllImport(dll, EntryPoint = "StopSignalGenerator", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_StopSignalGenerator(uint client);

    [DllImport(dll, EntryPoint = "CommitSignalGeneratorParameters", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_CommitSignalGeneratorParameters(uint client);

    [DllImport(dll, EntryPoint = "StartProductPassInSignalGenerator", CallingConvention = CallingConvention.Cdecl)]
    static extern void static_StartProductPassInSignalGenerator(uint client);

    /// <summary>
    /// Reading a signal-generator parameter goes through a pointer, while setting one passes the
    /// double by value, as SetSignalGeneratorParameter shows.
    /// </summary>
    [DllImport(dll, EntryPoint = "GetSignalGeneratorParameter", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_GetSignalGeneratorParameter(uint client, string name, IntPtr value);

    [DllImport(dll, EntryPoint = "SetSignalGeneratorParameter", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_SetSignalGeneratorParameter(uint client, string name, double value);

    /// <summary>
    /// The mode queries pass mode and channel as plain unsigned numbers with no check on this side.
    /// </summary>
    [DllImport(dll, EntryPoint = "IsModeValid", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsModeValid(uint client, uint mode);

    [DllImport(dll, EntryPoint = "IsModeChannelActive", CallingConvention = CallingConvention.Cdecl)]
    static extern bool static_IsModeChannelActive(uint client, uint mode, uint channel);

    [DllImport(dll, EntryPoint = "GetModeChannelFrequency", CallingConvention = CallingConvention.Cdecl)]
    static extern double static_GetModeChannelFrequency(uint client, uint mode, uint channel);

    #endregion

    #region Destructor

    /// <summary>
    /// Runs on the garbage collector's finalizer thread, at a time the program does not choose, and
    /// hands over to the inherited Dispose. Anything Dispose does is therefore also reached from
    /// that thread, possibly after other managed objects this instance refers to have already been
    /// finalized.
    /// </summary>
    ~USBInterface()
    {
      Dispose();
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Returns a value identifying this type of DSP interface
    /// </summary>
    public override string InterfaceType => "USB";

    /// <summary>
    /// Returns the name of the interface DLL file for this type of interface
    /// </summary>
    public override string DLLName => dll;

    /// <summary>
    /// Test for existence of the DLL file used by this object.
    /// </summary>
    /// <returns>True if the file is present, False otherwise</returns>
    public override bool DLLExists()
    {
      // Delegates to the inherited overload with this class's library file name. The file checked
      // here is therefore always the same one the DllImport attributes load.
      return DLLExists(DLLName);
    }

    /// <summary>
    /// Checks if a ClientID has been created by the unmanaged interface library
    /// </summary>
    /// <param name="client">ClientID to check</param>
    /// <returns>True if ID exists, False if not</returns>
    public override bool ClientIDExists(uint client)
    {
      // Passes the argument rather than the inherited client, so any ID can be tested, including
      // IDs created for other instances.
      return static_ClientIDExists(client);
    }

    /// <summary>
    /// Retrieves a new ClientID from the unamanged interface library
    /// </summary>
    /// <returns>A ClientID</returns>
    public override uint GetNewClientID()
    {
      // Each call asks the native library for another ID. The result is not stored, so the caller
      // decides whether it becomes an instance's client.
      return static_GetNewClientID();
    }

    /// <summary>
    /// Unmanaged code uses this function to ensure validity of object
    /// </summary>
    public override void __auth()
    {
      // ReSharper disable once InconsistentNaming
      static_a(client);
    }

    /// <summary>
    /// Shuts down this instance of the of the interface, freeing USB context
    /// </summary>
    public override void Shutdown()
    {
      // Passes only this instance's client, so other clients in the same process are not named by
      // this call. Compare ShutdownAllClients and ShutdownDisconnectedClients, which take no ID at
      // all.
      static_Shutdown(client);
    }

    /// <summary>
    /// Shuts down all open instances of the interface library including all background threads and USB contexts
    /// without deallocation
    /// </summary>
    public override void ShutdownAllClients()
    {
      // Takes no client, so one call made through any instance reaches every client the library
      // holds, including those owned by other DSPInterface objects.
      static_ShutdownAllClients();
    }

    /// <summary>
    /// Shuts down all disconnected instances of the interface library including all background threads and USB contexts
    /// </summary>
    /// <remarks>
    /// A client is deemed 'disconnected' when one of the following occurs:
    /// 1. No device communications connection was made (client activity timeout)
    /// 2. A communications connection was made, but the device was closed (client activity timeout)
    /// 3. A communications connection was made and closed (client activity timeout)
    /// 4. An event occured between the interface library and the attached device that requests a disconnect
    /// In cases 1-3 the activity timeout only occures after the Writer retrieves the last record which indicates to the
    /// host that a disconnect has taken place. 
    /// </remarks>
    public override void ShutdownDisconnectedClients()
    {
      // Like ShutdownAllClients, this is process-wide. Which clients count as disconnected is
      // decided on the native side from the conditions listed above, not from anything this
      // instance passes.
      static_ShutdownDisconnectedClients();
    }

    /// <summary>
    /// Writes text to the unmanaged DSP interface library debug stream
    /// </summary>
    /// <param name="text">Text to be written</param>
    public override void Write(string text)
    {
      // Sends the text unchanged and adds no newline, so consecutive Write calls run together in
      // the debug stream. A null text reaches the library as a null pointer.
      static_Write(text);
    }

    /// <summary>
    /// Writes text to the unmanaged DSP interface library debug stream
    /// </summary>
    /// <param name="text">Text to be written</param>
    public override void WriteLine(string text)
    {
      // Appends a single line feed, not Environment.NewLine, before the same export call. A null
      // text sends just the newline, because string concatenation treats null as empty.
      static_Write(text + "\n");
    }

    /// <summary>
    /// Enables debug messages to be displayed on the console
    /// </summary>
    /// <param name="enable">(Optional) Option to disable debug messages</param>
    public override void EnableDebugOutputToConsole(bool enable = true)
    {
      // Forwards the flag for this client only. When called through a DSPInterface reference, the
      // default comes from the base declaration, not from this override.
      static_EnableDebugOutputToConsole(client, enable);
    }

    /// <summary>
    /// Returns the version of the interface library
    /// </summary>
    /// <returns></returns>
    public override string GetInterfaceVersion()
    {
      // Takes no client, so the reported version is the library's own. A null pointer is turned
      // into the empty-string fallback by ConvertToString.
      return ConvertToString(static_GetInterfaceVersion(), "");
    }


    /// <summary>
    /// Enumerate connectable DSP devices.
    /// </summary>
    /// <returns>Number of found devices, 0 for none found</returns>
    public override int FindFirstConnectableDevice()
    {
      // Returns the native signed count unchanged; per the summary, 0 means nothing was found. The
      // later index-based calls pass the same client.
      return static_FindFirstConnectableDevice(client);
    }

    public override string GetConnectableDeviceSerialNumber(uint index)
    {
      IntPtr p = static_GetConnectableDeviceSerialNumber(client, index);

      // Unlike the getters that use ConvertToString, this method checks for a null pointer itself,
      // so a null result and an empty serial number both give "". Marshal.PtrToStringAnsi copies
      // the bytes up to the first null into a new managed string, so the native text need not
      // outlive the call.
      return p == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(p);
    }

    public override int FindSpecifiedDevice(string serialnumber)
    {
      // Returns the native int unchanged. The serial number is passed as an ANSI string, the same
      // form GetConnectableDeviceSerialNumber returns, so a value read there can be passed back
      // here.
      return static_FindSpecifiedDevice(client, serialnumber);
    }

    public override bool OpenCommsConnection(int index = 0)
    {
      // The index is signed here, although the serial-number lookup takes a uint. Example:
      // OpenCommsConnection() called through a USBInterface reference uses index 0 from this
      // declaration, while through a DSPInterface reference it uses whatever default the base
      // declares.
      return static_OpenCommsConnection(client, index);
    }

    public override bool IsCommsConnectionOpen()
    {
      return static_IsCommsConnectionOpen(client);
    }

    public override void CloseCommsConnection()
    {
      // Closing passes only the client. Shutdown is a separate export, so a closed connection does
      // not by itself end the client.
      static_CloseCommsConnection(client);
    }

    public override bool StartTapDataServer(uint port)
    {
      // The port is forwarded as given, and only the native success flag reports whether the
      // server started. IsTapDataServerRunning and StopTapDataServer use the same client.
      return static_StartTapDataServer(client, port);
    }

    public override bool IsTapDataServerRunning()
    {
      return static_IsTapDataServerRunning(client);
    }

    public override void StopTapDataServer()
    {
      static_StopTapDataServer(client);
    }

    public override ulong GetTapFailureCount()
    {
      // The 64-bit count is returned unchanged. Since it is unsigned, a caller comparing two
      // readings should subtract the earlier from the later.
      return static_GetTapFailureCount(client);
    }

    public override string GetSerialNumber()
    {
      // Unlike GetConnectableDeviceSerialNumber, this takes no index: it asks about this client,
      // and falls back to the empty string through ConvertToString.
      return ConvertToString(static_GetSerialNumber(client), "");
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="tapid">The ID of the tap to enable</param>
    /// <param name="enable"></param>
    /// <param name="commit"></param>
    public override void EnableTap(byte tapid, bool enable = true, bool commit = true)
    {
      // All four arguments are forwarded as given. When called through a DSPInterface reference,
      // the enable and commit defaults come from the base declaration.
      static_EnableTap(client, tapid, enable, commit);
    }

    public override byte EnableNamedTap(string name, bool enable = true, bool commit = true)
    {
      // The tap is chosen by name instead of by ID, and the native byte result is returned
      // unchanged.
      return static_EnableNamedTap(client, name, enable, commit);
    }

    public override uint EnableNamedTaps(string pattern, bool enable = true, bool commit = true)
    {
      // A pattern string is passed instead of one name, and the native UInt32 result comes back as
      // uint, the same type.
      return static_EnableNamedTaps(client, pattern, enable, commit);
    }

    public override void CommitTapEnables()
    {
      // Takes only the client, so it covers whatever tap enables the native side holds for this
      // client.
      static_CommitTapEnables(client);
    }

    public override bool TapEnablesOutstanding()
    {
      // Returns the native flag unchanged for this client; together with CommitTapEnables it
      // concerns the commit flag that the enable calls carry.
      return static_TapEnablesOutstanding(client);
    }

    public override bool IsTapEnabled(byte tapid)
    {
      // A single tap's enabled state is read by byte ID for this client.
      return static_IsTapEnabled(client, tapid);
    }

    public override bool QueueEERead(uint addr, uint timeout)
    {
      // Returns only the native success flag. No value comes back from this call, unlike EERead
      // below.
      return static_QueueEERead(client, addr, timeout);
    }

    public override bool QueueEEWrite(uint addr, uint data, uint timeout)
    {
      return static_QueueEEWrite(client, addr, data, timeout);
    }

    public override bool EERead(uint addr, out uint result, uint timeout)
    {
      // The native read writes into globalmem, and MarshallResult is given the success flag to
      // produce result. Calls that use globalmem on one instance share that buffer, so they should
      // not run at the same time on different threads.
      return MarshallResult(static_EERead(client, addr, globalmem, timeout), out result);
    }

    public override bool EEWrite(uint addr, uint data, uint timeout)
    {
      // A direct write with a timeout, in contrast to QueueEEWrite, and with the same argument
      // order of address, data and timeout.
      return static_EEWrite(client, addr, data, timeout);
    }

    public override bool LoadEEParameterList(string filename)
    {
      // The file path is passed as an ANSI string, and the only outcome reported is the native
      // success flag.
      return static_LoadEEParameterList(client, filename);
    }

    public override uint GetEEParameterDatabaseVersionMajor()
    {
      // Major and minor database numbers come back as separate unsigned values.
      // GetEEParameterDatabaseVersionText gives the text form.
      return static_GetEEParameterDatabaseVersionMajor(client);
    }

    public override uint GetEEParameterDatabaseVersionMinor()
    {
      return static_GetEEParameterDatabaseVersionMinor(client);
    }

    public override string GetEEParameterDatabaseVersionText()
    {
      // Falls back to the empty string when ConvertToString is given a null pointer, like the
      // other text getters except GetTapDescription.
      return ConvertToString(static_GetEEParameterDatabaseVersionText(client), "");
    }

    public override bool IsEEParameterDatabaseCompatible()
    {
      // Returns the native compatibility flag unchanged. The two checks that follow test parameter
      // support in the two directions separately.
      return static_IsEEParameterDatabaseCompatible(client);
    }

    public override bool AreAllEEDatabaseParametersSupportedByDevice()
    {
      // Checks database parameters against the device; the next method checks device parameters
      // against the database, so both are needed for a two-way check.
      return static_AreAllEEDatabaseParametersSupportedByDevice(client);
    }

    public override bool AreAllEEDeviceParametersSupportedByDatabase()
    {
      return static_AreAllEEDeviceParametersSupportedByDatabase(client);
    }

    public override uint GetEEParameterCount(string groupname, string parametername)
    {
      // Overloads are told apart by argument count. Example: GetEEParameterCount("g", "p") binds
      // here, and GetEEParameterCount("g.p") binds to the full-name overload below.
      return static_GetEEParameterCount(client, groupname, parametername);
    }

    public override uint GetEEParameterCount(string fullname)
    {
      return static_GetEEParameterCountFullName(client, fullname);
    }

    public override uint GetEEParameterAddress(string groupname, string parametername, uint index = 0)
    {
      // Example: GetEEParameterAddress("g", "p") binds here with index 0, while
      // GetEEParameterAddress("n") binds to the full-name overload with usemode true, because only
      // that overload accepts a single string.
      return static_GetEEParameterAddress(client, groupname, parametername, index);
    }

    public override uint GetEEParameterAddress(string fullname, bool usemode = true)
    {
      return static_GetEEParameterAddressFullName(client, fullname, usemode);
    }

    public override bool IsEEParameterModeIndexed(string groupname, string parametername)
    {
      // The group-and-name form of the indexed-mode query; the next overload takes the full name
      // instead.
      return static_IsEEParameterModeIndexed(client, groupname, parametername);
    }

    public override bool IsEEParameterModeIndexed(string fullname)
    {
      return static_IsEEParameterModeIndexedFullName(client, fullname);
    }

    public override bool EEParameterRead(string groupname, string parametername, uint index, out int result, uint timeout, bool ignoreconvertors)
    {
      // The out parameter's type selects the export. Example: EEParameterRead("g", "p", 0, out
      // float f, 100, false) binds to the float overload, so static_EEParameterRead_float32_t
      // fills globalmem.
      return MarshallResult(static_EEParameterRead_int32_t(client, groupname, parametername, index, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(string groupname, string parametername, uint index, out uint result, uint timeout, bool ignoreconvertors)
    {
      return MarshallResult(static_EEParameterRead_uint32_t(client, groupname, parametername, index, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(string groupname, string parametername, uint index, out float result, uint timeout, bool ignoreconvertors)
    {
      return MarshallResult(static_EEParameterRead_float32_t(client, groupname, parametername, index, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterReadRaw(string groupname, string parametername, uint index, out uint result, uint timeout)
    {
      // Raw reads come in three addressing forms, by group and name here, then by full name and by
      // address, and all return a uint with no ignoreconvertors flag.
      return MarshallResult(static_EEParameterReadRaw(client, groupname, parametername, index, globalmem, timeout), out result);
    }

    public override bool EEParameterReadRaw(string fullname, out uint result, uint timeout)
    {
      return MarshallResult(static_EEParameterReadFullNameRaw(client, fullname, globalmem, timeout), out result);
    }

    public override bool EEParameterReadRaw(uint address, out uint result, uint timeout)
    {
      // Reads by numeric address, so no name lookup is involved. The value still arrives through
      // globalmem like the named reads.
      return MarshallResult(static_EEParameterReadAddressRaw(client, address, globalmem, timeout), out result);
    }

    public override bool EEParameterWrite(string groupname, string parametername, uint index, int value, uint timeout, bool ignoreconvertors)
    {
      // The value's static type selects the export. Example: passing 5 calls the int32_t export,
      // 5u the uint32_t export and 5f the float32_t export, each with the same group, name and
      // index.
      return static_EEParameterWrite_int32_t(client, groupname, parametername, index, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWrite(string groupname, string parametername, uint index, uint value, uint timeout, bool ignoreconvertors)
    {
      return static_EEParameterWrite_uint32_t(client, groupname, parametername, index, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWrite(string groupname, string parametername, uint index, float value, uint timeout, bool ignoreconvertors)
    {
      return static_EEParameterWrite_float32_t(client, groupname, parametername, index, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterRead(string fullname, out int result, uint timeout, bool ignoreconvertors)
    {
      // The full-name reads mirror the group-and-name reads: the out type picks the export, and
      // the value comes back through globalmem.
      return MarshallResult(static_EEParameterReadFullName_int32_t(client, fullname, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(string fullname, out uint result, uint timeout, bool ignoreconvertors)
    {
      return MarshallResult(static_EEParameterReadFullName_uint32_t(client, fullname, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(string fullname, out float result, uint timeout, bool ignoreconvertors)
    {
      return MarshallResult(static_EEParameterReadFullName_float32_t(client, fullname, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(uint address, out int result, uint timeout, bool ignoreconvertors)
    {
      // The address-based typed reads keep ignoreconvertors, unlike EEParameterReadRaw(uint
      // address, ...), which has no such flag.
      return MarshallResult(static_EEParameterReadAddress_int32_t(client, address, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(uint address, out uint result, uint timeout, bool ignoreconvertors)
    {
      return MarshallResult(static_EEParameterReadAddress_uint32_t(client, address, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterRead(uint address, out float result, uint timeout, bool ignoreconvertors)
    {
      return MarshallResult(static_EEParameterReadAddress_float32_t(client, address, globalmem, timeout, ignoreconvertors), out result);
    }

    public override bool EEParameterWrite(string fullname, int value, uint timeout, bool ignoreconvertors)
    {
      // The full-name writes pass the value by value, so no shared buffer is involved and only the
      // success flag comes back.
      return static_EEParameterWriteFullName_int32_t(client, fullname, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWrite(string fullname, uint value, uint timeout, bool ignoreconvertors)
    {
      return static_EEParameterWriteFullName_uint32_t(client, fullname, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWrite(string fullname, float value, uint timeout, bool ignoreconvertors)
    {
      return static_EEParameterWriteFullName_float32_t(client, fullname, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWriteRaw(string groupname, string parametername, uint index, uint value, uint timeout)
    {
      // Raw writes take a uint in all three addressing forms and carry no ignoreconvertors flag.
      return static_EEParameterWriteRaw(client, groupname, parametername, index, value, timeout);
    }

    public override bool EEParameterWriteRaw(string fullname, uint value, uint timeout)
    {
      return static_EEParameterWriteFullNameRaw(client, fullname, value, timeout);
    }

    public override bool EEParameterWriteRaw(uint address, uint value, uint timeout)
    {
      return static_EEParameterWriteAddressRaw(client, address, value, timeout);
    }

    public override bool EEParameterWrite(uint address, int value, uint timeout, bool ignoreconvertors)
    {
      // The address-based typed writes complete the set: each value type is available by group and
      // name, by full name and by address.
      return static_EEParameterWriteAddress_int32_t(client, address, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWrite(uint address, uint value, uint timeout, bool ignoreconvertors)
    {
      return static_EEParameterWriteAddress_uint32_t(client, address, value, timeout, ignoreconvertors);
    }

    public override bool EEParameterWrite(uint address, float value, uint timeout, bool ignoreconvertors)
    {
      return static_EEParameterWriteAddress_float32_t(client, address, value, timeout, ignoreconvertors);
    }

    public override bool GetEEParameterEnumName(string groupname, string parametername, uint index, out string name)
    {
      IntPtr temp = static_GetEEParameterEnumName(client, groupname, parametername, index);

      // The success flag given to MarshallResult is always true, because the export returns only a
      // pointer. The outcome therefore depends solely on how MarshallResult treats that pointer.
      return MarshallResult(true, temp, out name);
    }

    public override bool GetEEParameterEnumName(string fullname, uint index, out string name)
    {
      IntPtr temp = static_GetEEParameterEnumNameFullName(client, fullname, index);

      // Same pattern as the group-and-name form above; only the lookup differs, by full name.
      return MarshallResult(true, temp, out name);
    }

    public override bool GetEEParameterEnumText(string groupname, string parametername, uint index, out string text)
    {
      IntPtr temp = static_GetEEParameterEnumText(client, groupname, parametername, index);

      // Text lookups follow the same fixed-true pattern as the name lookups.
      return MarshallResult(true, temp, out text);
    }

    public override bool GetEEParameterEnumText(string fullname, uint index, out string text)
    {
      IntPtr temp = static_GetEEParameterEnumTextFullName(client, fullname, index);

      return MarshallResult(true, temp, out text);
    }

    public override bool GetEEParameterEnumValue(string groupname, string parametername, uint index, out int value)
    {
      IntPtr temp = static_GetEEParameterEnumValue(client, groupname, parametername, index);

      // The returned pointer is converted into an int by MarshallResult rather than into text,
      // while the success flag is again fixed at true.
      return MarshallResult(true, temp, out value);
    }

    public override bool GetEEParameterEnumValue(string fullname, uint index, out int value)
    {
      IntPtr temp = static_GetEEParameterEnumValueFullName(client, fullname, index);

      return MarshallResult(true, temp, out value);
    }

    public override bool StartEEParameterExport(string filename, string groupname = "")
    {
      // The groupname default is forwarded as an empty string, not null. The export runs natively,
      // and IsEEParameterExportComplete reports when it finishes.
      return static_StartEEParameterExport(client, filename, groupname);
    }

    public override bool StartEEParameterDummyExport(string groupname = "")
    {
      // Takes no filename, and otherwise has the same groupname handling as
      // StartEEParameterExport.
      return static_StartEEParameterDummyExport(client, groupname);
    }

    public override bool IsEEParameterExportComplete()
    {
      return static_IsEEParameterExportComplete(client);
    }

    public override bool ExportEEParameters(string filename, string groupname = "")
    {
      // The single-call export takes the same arguments as StartEEParameterExport and returns the
      // native flag directly.
      return static_ExportEEParameters(client, filename, groupname);
    }

    public override bool StartEEParameterImport(string filename)
    {
      // The import counterpart of StartEEParameterExport; IsEEParameterImportComplete is the
      // matching status query.
      return static_StartEEParameterImport(client, filename);
    }

    public override bool IsEEParameterImportComplete()
    {
      return static_IsEEParameterImportComplete(client);
    }

    public override bool ImportEEParameters(string filename)
    {
      // The single-call import returns the native flag directly, like ExportEEParameters.
      return static_ImportEEParameters(client, filename);
    }

    public override void CancelEEImportExport()
    {
      // Passes only the client, so the same call is used for both import and export.
      static_CancelEEImportExport(client);
    }

    protected override uint ProcessTapDataEx()
    {
      // Protected, and the only override here with no client argument in its export call; the
      // native count is returned unchanged.
      return static_ProcessTapData();
    }

    public override void AddDebugMessage(string str)
    {
      // Passes this client, unlike Write and WriteLine, which go to the debug export without one.
      static_AddDebugMessage(client, str);
    }

    public override void AddNote(string str)
    {
      // Same client-scoped form as AddDebugMessage, but bound to a different export.
      static_AddNote(client, str);
    }

    public override bool OpenADCFile(string filename)
    {
      // The returned flag reports only the native result of the open request;
      // IsADCFileOpenComplete and IsADCFileOpen are the separate status queries.
      return static_OpenADCFile(client, filename);
    }

    public override void CloseADCFile()
    {
      static_CloseADCFile(client);
    }

    public override bool IsADCFileOpenComplete()
    {
      return static_IsADCFileOpenComplete(client);
    }

    public override bool IsADCFileOpen()
    {
      return static_IsADCFileOpen(client);
    }

    public override void EnableADCFileLooping(bool enable = true)
    {
      // Forwards the flag. When called through a DSPInterface reference, the default comes from
      // the base declaration.
      static_EnableADCFileLooping(client, enable);
    }

    public override uint GetADCFileSamplePosition()
    {
      // The position and loop count are separate unsigned values, so a caller wanting a total
      // sample count must combine them itself.
      return static_GetADCFileSamplePosition(client);
    }

    public override uint GetADCFileLoopCount()
    {
      return static_GetADCFileLoopCount(client);
    }

    public override uint SendADCData(float[] data, uint startpair = 0, bool flush = false)
    {
      // The pair count is derived from the array length. Example: 10 floats make 5 pairs, and
      // startpair 2 sends 3 pairs; with 11 floats, 11/2 is still 5, so the last float is never
      // sent. A null array throws before the native call, and in the default unchecked context a
      // startpair above the pair count wraps the subtraction to a very large uint.
      return static_SendADCData(client, data, startpair, (uint)(data.Length / 2) - startpair, flush);
    }

    public override uint GetADCSendSpaceAvailable()
    {
      // Returns the native unsigned value unchanged; GetADCSendDataRemaining is the companion
      // query.
      return static_GetADCSendSpaceAvailable(client);
    }

    public override uint GetADCSendDataRemaining()
    {
      return static_GetADCSendDataRemaining(client);
    }

    public override bool TapListValid()
    {
      // Returns the native flag unchanged. The tap count, ID, partner and title lookups that
      // follow all use the same client.
      return static_TapListValid(client);
    }

    public override byte GetTapCount()
    {
      return static_GetTapCount(client);
    }

    public override byte GetTapID(string title)
    {
      // The tap title is passed as ANSI, and the byte result is returned unchanged.
      return static_GetTapID(client, title);
    }

    public override byte GetPartnerID(byte tapid)
    {
      return static_GetPartnerID(client, tapid);
    }

    public override string GetTapTitle(byte tapid)
    {
      // Falls back to the empty string for a title.
      return ConvertToString(static_GetTapTitle(client, tapid), "");
    }

    public override string GetTapDescription(byte tapid)
    {
      // The only text getter here whose ConvertToString fallback is "<unknown>" rather than "", so
      // callers cannot test this result for emptiness in the same way.
      return ConvertToString(static_GetTapDescription(client, tapid), "<unknown>");
    }

    public override void ResetDataStore()
    {
      // Resets the store for this client only. Indices obtained earlier from
      // GetDataStoreWriteIndex belong to the store as it was before the reset.
      static_ResetDataStore(client);
    }

    public override UInt64 GetDataStoreWriteIndex()
    {
      return static_GetDataStoreWriteIndex(client);
    }

    public override bool IsDataStoreIndexValid(UInt64 index)
    {
      // Validity is asked per index; the next method adds a tap ID for the per-tap form of the
      // same question.
      return static_IsDataStoreIndexValid(client, index);
    }

    public override bool IsDataStoreIndexValidForTap(byte tapid, UInt64 index)
    {
      return static_IsDataStoreIndexValidForTap(client, tapid, index);
    }

    public override bool IsDataStoreProcessingSentData(UInt64 index)
    {
      return static_IsDataStoreProcessingSentData(client, index);
    }

    public override bool WaitForNextDataStoreProcessingFrame(uint timeout)
    {
      // The timeout is forwarded unchanged, and only the native flag tells whether a frame
      // arrived.
      return static_WaitForNextDataStoreProcessingFrame(client, timeout);
    }

    public override bool GetDataStoreItem(byte tapid, UInt64 index, out long val)
    {
      // The out type selects the export: long gives the int64 reader, float the float reader and
      // double the double reader, each writing into globalmem.
      return MarshallResult(static_GetDataStoreItem_int64(client, tapid, index, globalmem), out val);
    }

    public override bool GetDataStoreItem(byte tapid, UInt64 index, out float val)
    {
      return MarshallResult(static_GetDataStoreItem_float(client, tapid, index, globalmem), out val);
    }

    public override bool GetDataStoreItem(byte tapid, UInt64 index, out double val)
    {
      return MarshallResult(static_GetDataStoreItem_double(client, tapid, index, globalmem), out val);
    }

    public override double CalcDataStoreItem_Average(byte tapid, UInt64 startindex, UInt64 endindex)
    {
      // Start and end indices are required here. Phase and RotatedSD below default to 0 and
      // UInt64.MaxValue.
      return static_CalcDataStoreItem_Average(client, tapid, startindex, endindex);
    }

    public override double CalcDataStoreItem_SD(byte tapid, UInt64 startindex, UInt64 endindex)
    {
      return static_CalcDataStoreItem_SD(client, tapid, startindex, endindex);
    }

    public override double CalcDataStoreItem_Phase(byte tapid, UInt64 startindex = 0, UInt64 endindex = UInt64.MaxValue)
    {
      // The default range of 0 to UInt64.MaxValue is passed to the native side as it stands.
      return static_CalcDataStoreItem_Phase(client, tapid, startindex, endindex);
    }

    public override double CalcDataStoreItem_RotatedSD(byte tapid, double angle, UInt64 startindex = 0, UInt64 endindex = UInt64.MaxValue)
    {
      // The angle is passed as a double before the range, and otherwise this follows the Phase
      // defaults.
      return static_CalcDataStoreItem_RotatedSD(client, tapid, angle, startindex, endindex);
    }

    public override uint CreateLevelTracker(byte tapid, double level, uint nsamples, double hysteresis = 0.1)
    {
      // Hysteresis defaults to 0.1 on this managed declaration only. The returned handle must be
      // kept so it can be given to the delete, reset and query methods.
      return static_CreateLevelTracker(client, tapid, level, nsamples, hysteresis);
    }

    public override void DeleteLevelTracker(uint tracker)
    {
      // The handle is passed together with this client; DeleteAllLevelTrackers clears all handles
      // for the client in one call.
      static_DeleteLevelTracker(client, tracker);
    }

    public override void DeleteAllLevelTrackers()
    {
      static_DeleteAllLevelTrackers(client);
    }

    public override void ResetLevelTracker(uint tracker)
    {
      static_ResetLevelTracker(client, tracker);
    }

    public override void ResetAllLevelTrackers()
    {
      static_ResetAllLevelTrackers(client);
    }

    public override bool IsLevelTrackerInactive(uint tracker)
    {
      // The three state queries each return a separate flag for the same handle, so a caller can
      // read them in any order.
      return static_IsLevelTrackerInactive(client, tracker);
    }

    public override bool IsLevelTrackerActive(uint tracker)
    {
      return static_IsLevelTrackerActive(client, tracker);
    }

    public override bool IsLevelTrackerComplete(uint tracker)
    {
      return static_IsLevelTrackerComplete(client, tracker);
    }

    public override UInt64 GetLevelTrackerActiveIndex(uint tracker)
    {
      // Both index getters return 64-bit data-store indices. Those indices can be passed on to the
      // data-store and Calc methods above.
      return static_GetLevelTrackerActiveIndex(client, tracker);
    }

    public override UInt64 GetLevelTrackerCompleteIndex(uint tracker)
    {
      return static_GetLevelTrackerCompleteIndex(client, tracker);
    }

    public override bool BoardInformationAvailable()
    {
      // Returns the native flag unchanged; BoardInformationCollectionFinished is the separate
      // query that follows.
      return static_BoardInformationAvailable(client);
    }

    public override bool BoardInformationCollectionFinished()
    {
      return static_BoardInformationCollectionFinished(client);
    }

    public override uint GetBoardReceiverTypeValue()
    {
      // Numeric board values are returned as given. Each has a Text counterpart that goes through
      // ConvertToString with the empty-string fallback.
      return static_GetBoardReceiverTypeValue(client);
    }

    public override string GetBoardReceiverTypeText()
    {
      return ConvertToString(static_GetBoardReceiverTypeText(client), "");
    }

    public override uint GetBoardTunedHeadFrequenciesValue()
    {
      return static_GetBoardTunedHeadFrequenciesValue(client);
    }

    public override string GetBoardTunedHeadFrequenciesText()
    {
      return ConvertToString(static_GetBoardTunedHeadFrequenciesText(client), "");
    }

    public override UInt64 GetBoardSerialNumberValue()
    {
      // The board serial number is a 64-bit value, wider than most other board values, which are
      // uint.
      return static_GetBoardSerialNumberValue(client);
    }

    public override string GetBoardSerialNumberText()
    {
      return ConvertToString(static_GetBoardSerialNumberText(client), "");
    }

    public override bool SetBoardSerialNumberText(string serialnumber, uint timeout)
    {
      // Sends the serial as an ANSI string with a timeout. Only the native flag reports the
      // result, and no read-back is done here.
      return static_SetBoardSerialNumberText(client, serialnumber, timeout);
    }

    public override uint GetBoardDSPUniqueIDValue()
    {
      return static_GetBoardDSPUniqueIDValue(client);
    }

    public override string GetBoardDSPUniqueIDText()
    {
      return ConvertToString(static_GetBoardDSPUniqueIDText(client), "");
    }

    public override UInt64 GetBoardHCBBoardIdentifierValue()
    {
      return static_GetBoardHCBBoardIdentifierValue(client);
    }

    public override string GetBoardHCBBoardIdentifierText()
    {
      return ConvertToString(static_GetBoardHCBBoardIdentifierText(client), "");
    }

    public override uint GetBoardHCBHardwareRevisionValue()
    {
      return static_GetBoardHCBHardwareRevisionValue(client);
    }

    public override string GetBoardHCBHardwareRevisionText()
    {
      return ConvertToString(static_GetBoardHCBHardwareRevisionText(client), "");
    }

    public override uint GetBoardHCBPartNumberValue()
    {
      return static_GetBoardHCBPartNumberValue(client);
    }

    public override string GetBoardHCBPartNumberText()
    {
      return ConvertToString(static_GetBoardHCBPartNumberText(client), "");
    }

    public override uint GetDebugInterfaceVersion()
    {
      // Passes the client like the board getters, but the native uint is returned unchanged.
      return static_GetDebugInterfaceVersion(client);
    }

    public override uint GetBoardFirmwareVersionMajor()
    {
      // The firmware version is read as four separate numbers plus a text form. Each call is made
      // on its own, so the parts come from separate native queries.
      return static_GetBoardFirmwareVersionMajor(client);
    }

    public override uint GetBoardFirmwareVersionMinor()
    {
      return static_GetBoardFirmwareVersionMinor(client);
    }

    public override uint GetBoardFirmwareVersionBuild()
    {
      return static_GetBoardFirmwareVersionBuild(client);
    }

    public override uint GetBoardFirmwareVersionChangeSet()
    {
      return static_GetBoardFirmwareVersionChangeSet(client);
    }

    public override string GetBoardFirmwareVersionText()
    {
      return ConvertToString(static_GetBoardFirmwareVersionText(client), "");
    }

    public override uint GetBoardParameterDatabaseVersionMajor()
    {
      return static_GetBoardParameterDatabaseVersionMajor(client);
    }

    public override uint GetBoardParameterDatabaseVersionMinor()
    {
      return static_GetBoardParameterDatabaseVersionMinor(client);
    }

    public override string GetBoardParameterDatabaseVersionText()
    {
      return ConvertToString(static_GetBoardParameterDatabaseVersionText(client), "");
    }

    public override uint GetBoardHCBFPGAVersionMajor()
    {
      return static_GetBoardHCBFPGAVersionMajor(client);
    }

    public override string GetBoardHCBFPGAVersionText()
    {
      return ConvertToString(static_GetBoardHCBFPGAVersionText(client), "");
    }

    public override bool GetBoardFPGATypeInformationAvailable()
    {
      // Returns the native flag unchanged; the HCB FPGA device-type and image-type getters follow
      // it.
      return static_GetBoardFPGATypeInformationAvailable(client);
    }

    public override uint GetBoardHCBFPGADeviceTypeValue()
    {
      return static_GetBoardHCBFPGADeviceTypeValue(client);
    }

    public override string GetBoardHCBFPGADeviceTypeText()
    {
      return ConvertToString(static_GetBoardHCBFPGADeviceTypeText(client), "");
    }

    public override uint GetBoardHCBFPGAImageTypeValue()
    {
      return static_GetBoardHCBFPGAImageTypeValue(client);
    }

    public override string GetBoardHCBFPGAImageTypeText()
    {
      return ConvertToString(static_GetBoardHCBFPGAImageTypeText(client), "");
    }

    public override bool GetBoardDSFTxBoardIdentifierAvailable()
    {
      // Returns the native flag unchanged; the DSFTx identifier, revision, part number and FPGA
      // getters follow it.
      return static_GetBoardDSFTxBoardIdentifierAvailable(client);
    }

    public override UInt64 GetBoardDSFTxBoardIdentifierValue()
    {
      return static_GetBoardDSFTxBoardIdentifierValue(client);
    }

    public override string GetBoardDSFTxBoardIdentifierText()
    {
      return ConvertToString(static_GetBoardDSFTxBoardIdentifierText(client), "");
    }

    public override uint GetBoardDSFTxHardwareRevisionValue()
    {
      return static_GetBoardDSFTxHardwareRevisionValue(client);
    }

    public override string GetBoardDSFTxHardwareRevisionText()
    {
      return ConvertToString(static_GetBoardDSFTxHardwareRevisionText(client), "");
    }

    public override uint GetBoardDSFTxPartNumberValue()
    {
      return static_GetBoardDSFTxPartNumberValue(client);
    }

    public override string GetBoardDSFTxPartNumberText()
    {
      return ConvertToString(static_GetBoardDSFTxPartNumberText(client), "");
    }

    public override uint GetBoardDSFTxFPGAVersionMajor()
    {
      return static_GetBoardDSFTxFPGAVersionMajor(client);
    }

    public override string GetBoardDSFTxFPGAVersionText()
    {
      return ConvertToString(static_GetBoardDSFTxFPGAVersionText(client), "");
    }

    public override uint GetBoardDSFTxFPGADeviceTypeValue()
    {
      return static_GetBoardDSFTxFPGADeviceTypeValue(client);
    }

    public override string GetBoardDSFTxFPGADeviceTypeText()
    {
      return ConvertToString(static_GetBoardDSFTxFPGADeviceTypeText(client), "");
    }

    public override uint GetBoardDSFTxFPGAImageTypeValue()
    {
      return static_GetBoardDSFTxFPGAImageTypeValue(client);
    }

    public override string GetBoardDSFTxFPGAImageTypeText()
    {
      return ConvertToString(static_GetBoardDSFTxFPGAImageTypeText(client), "");
    }

    public override bool OpenLogFile(LogFile_t type, string filename, uint csvdecimationrate, bool csvpeakhold, bool onlysentdata)
    {
      // All five settings go to the native side in one call. The CSV decimation and peak-hold
      // arguments are forwarded whatever type is chosen.
      return static_OpenLogFile(client, type, filename, csvdecimationrate, csvpeakhold, onlysentdata);
    }

    public override void CloseLogFile(LogFile_t type)
    {
      // Closes one log type for this client; CloseAllLogFiles closes every type in one call.
      static_CloseLogFile(client, type);
    }

    public override bool LogFileWriteErrorOccurred(LogFile_t type)
    {
      // The error flag is kept per log type; ResetLogFileWriteError takes the same type to clear
      // it.
      return static_LogFileWriteErrorOccurred(client, type);
    }

    public override void ResetLogFileWriteError(LogFile_t type)
    {
      static_ResetLogFileWriteError(client, type);
    }

    public override void EnableRawLogKeyframeGeneration(bool enable)
    {
      // Forwards the flag unchanged; IsRawLogKeyframeGenerationEnabled reads the same setting
      // back.
      static_EnableRawLogKeyframeGeneration(client, enable);
    }

    public override bool IsRawLogKeyframeGenerationEnabled()
    {
      return static_IsRawLogKeyframeGenerationEnabled(client);
    }

    public override void CloseAllLogFiles()
    {
      static_CloseAllLogFiles(client);
    }

    public override bool CreateFFT(string name, uint nstages, string windowname = "rectangular")
    {
      // The window name defaults to "rectangular" on this managed declaration only. The name
      // passed here must be reused in every later call for this FFT.
      return static_CreateFFT(client, name, nstages, windowname);
    }

    public override bool GetFFTPoints(string name, out uint npoints)
    {
      // The point count arrives through globalmem like the other out-value reads. GetFFTBlocks
      // below follows the same path.
      return MarshallResult(static_GetFFTPoints(client, name, globalmem), out npoints);
    }

    public override bool GetFFTBlocks(string name, out uint nblocks)
    {
      return MarshallResult(static_GetFFTBlocks(client, name, globalmem), out nblocks);
    }

    public override bool DeleteFFT(string name)
    {
      return static_DeleteFFT(client, name);
    }

    public override bool AddFFTData(string name, double x, double y = 0)
    {
      // The y value defaults to 0 when omitted, and both values are passed as doubles together
      // with the FFT name.
      return static_AddFFTData(client, name, x, y);
    }

    public override bool PerformFFT(string name)
    {
      return static_PerformFFT(client, name);
    }

    public override bool ResetFFT(string name)
    {
      // Resets one named FFT; ResetAllFFTs takes only the client and covers all of them.
      return static_ResetFFT(client, name);
    }

    public override void ResetAllFFTs()
    {
      static_ResetAllFFTs(client);
    }

    public override bool GetFFTResult(string name, uint index, out double mag, out double phase)
    {
      // Unlike the other reads, this MarshallResult call fills two out values from one buffer. The
      // order is mag then phase.
      return MarshallResult(static_GetFFTResult(client, name, index, globalmem), out mag, out phase);
    }

    public override bool IsReferencesCaptureActive()
    {
      return static_IsReferencesCaptureActive(client);
    }

    public override bool StartReferencesCapture()
    {
      // Returns the native start flag. The Is and Has queries below then report each stage of the
      // capture.
      return static_StartReferencesCapture(client);
    }

    public override void StopReferencesCapture()
    {
      static_StopReferencesCapture(client);
    }

    public override bool IsReferencesCaptureWaitingForFerriteStick()
    {
      return static_IsReferencesCaptureWaitingForFerriteStick(client);
    }

    public override bool ForceReferencesCaptureStickPass()
    {
      // Returns the native flag unchanged; it pairs with
      // IsReferencesCaptureWaitingForFerriteStick.
      return static_ForceReferencesCaptureStickPass(client);
    }

    public override bool IsReferencesCaptureProcessingData()
    {
      return static_IsReferencesCaptureProcessingData(client);
    }

    public override bool IsReferencesCaptureComplete()
    {
      return static_IsReferencesCaptureComplete(client);
    }

    public override bool HasReferencesCaptureTimedOut()
    {
      // The timeout and saturation results are separate flags, so a caller wanting both must make
      // two calls.
      return static_HasReferencesCaptureTimedOut(client);
    }

    public override bool DidReferencesCaptureReceiverSaturate()
    {
      return static_DidReferencesCaptureReceiverSaturate(client);
    }

    public override void ReinitialiseSignalGeneratorParameters()
    {
      // Takes only the client. The parameter name and description lookups below take no client at
      // all.
      static_ReinitialiseSignalGeneratorParameters(client);
    }

    public override string GetSignalGeneratorParameterName(SigGenParameterStyle_t style, uint parameter)
    {
      IntPtr p = static_GetSignalGeneratorParameterName(style, parameter);

      // Same null handling as GetConnectableDeviceSerialNumber: a null pointer gives "", and
      // otherwise the ANSI text is copied into a managed string.
      return p == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(p);
    }

    public override string GetSignalGeneratorParameterDescription(SigGenParameterStyle_t style, uint parameter)
    {
      IntPtr p = static_GetSignalGeneratorParameterDescription(style, parameter);

      // The description lookup follows the same null check and ANSI copy as the name lookup above.
      return p == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(p);
    }

    public override void EnableSignalGeneratorAutoStart()
    {
      // Enable and disable are separate exports rather than one flag;
      // IsSignalGeneratorAutoStartEnabled reads the setting back.
      static_EnableSignalGeneratorAutoStart(client);
    }

    public override void DisableSignalGeneratorAutoStart()
    {
      static_DisableSignalGeneratorAutoStart(client);
    }

    public override bool IsSignalGeneratorAutoStartEnabled()
    {
      return static_IsSignalGeneratorAutoStartEnabled(client);
    }

    public override void StartSignalGenerator()
    {
      // Start and stop return nothing, so IsSignalGeneratorRunning is how a caller observes the
      // resulting state.
      static_StartSignalGenerator(client);
    }

    public override bool IsSignalGeneratorRunning()
    {
      return static_IsSignalGeneratorRunning(client);
    }

    public override void StopSignalGenerator()
    {
      static_StopSignalGenerator(client);
    }

    public override bool CommitSignalGeneratorParameters()
    {
      // Returns the native flag unchanged. SetSignalGeneratorParameter is a separate call that
      // comes before it for the same client.
      return static_CommitSignalGeneratorParameters(client);
    }

    public override void StartProductPassInSignalGenerator()
    {
      // Takes only the client and returns nothing; no result is reported here.
      static_StartProductPassInSignalGenerator(client);
    }

    public override bool GetSignalGeneratorParameter(string name, out double value)
    {
      // The parameter's double value arrives through globalmem, and MarshallResult is given the
      // native success flag.
      return MarshallResult(static_GetSignalGeneratorParameter(client, name, globalmem), out value);
    }

    public override bool SetSignalGeneratorParameter(string name, double value)
    {
      // The parameter name is passed as ANSI, and the double is passed by value.
      return static_SetSignalGeneratorParameter(client, name, value);
    }

    public override bool IsModeValid(uint mode)
    {
      return static_IsModeValid(client, mode);
    }

    public override bool IsModeChannelActive(uint mode, uint channel)
    {
      return static_IsModeChannelActive(client, mode, channel);
    }

    public override double GetModeChannelFrequency(uint mode, uint channel)
    {
      // Returns the native double directly, with no success flag. Check the mode and channel first
      // with IsModeValid and IsModeChannelActive.
      return static_GetModeChannelFrequency(client, mode, channel);
    }

    public override void SelectDSFReceiver()
    {
      // Not implemented
    }

    #endregion
  }
}
