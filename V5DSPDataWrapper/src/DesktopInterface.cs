/*
 * Binds the abstract DSPInterface contract to the exports of V5DSPDesktopInterface.dll through
 * P/Invoke, so callers program against the base class while each operation runs in native code.
 * Every public override forwards its arguments to a private extern stub, and most put the
 * inherited client value first among the native arguments. Where a native export takes a result
 * pointer, the wrapper passes the inherited globalmem buffer and hands the native status together
 * with that buffer to the inherited MarshallResult, which fills the out parameter. Native text
 * arrives as a raw pointer that ConvertToString or Marshal.PtrToStringAnsi turns into a managed
 * string. Apart from the library name constant, the class declares no state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace V5DSPDataWrapper
{
	/// <summary>
	/// Everything used here without a declaration comes from DSPInterface or its ancestors: client,
	/// globalmem, ConnectionIndex, MarshallResult, ConvertToString, DLLExists(string) and Dispose.
	/// This subclass supplies only the native binding and its marshalling.
	/// </summary>
	public class DesktopInterface : DSPInterface
	{
		//declare our actual interface accessor function
		private const string dll = "V5DSPDesktopInterface.dll";
		/// <summary>
		/// The runtime resolves the EntryPoint string, not the C# method name. A stub can therefore
		/// be renamed freely, but its EntryPoint must match the native export exactly. A missing
		/// export makes only the stub that needs it throw EntryPointNotFoundException, on its first
		/// call. ClientIDExists takes the client as an explicit argument, and GetNewClientID takes
		/// none, because both work on ids rather than on this instance's own id.
		/// </summary>
		[DllImport(dll, EntryPoint = "ClientIDExists", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_ClientIDExists(uint client);
		[DllImport(dll, EntryPoint = "GetNewClientID", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetNewClientID();
		/// <summary>
		/// Bound by the entry point name exactly as written. The only caller is __auth, which
		/// passes the inherited client.
		/// </summary>
		[DllImport(dll, EntryPoint = "a", CallingConvention = CallingConvention.Cdecl)] private static extern void static_Auth(uint client);
		/// <summary>
		/// Shutdown passes one client id. The next two stubs take no client argument, so nothing
		/// from this instance narrows what they act on.
		/// </summary>
		[DllImport(dll, EntryPoint = "Shutdown", CallingConvention = CallingConvention.Cdecl)] private static extern void static_Shutdown(uint client);
		[DllImport(dll, EntryPoint = "ShutdownAllClients", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ShutdownAllClients();
		[DllImport(dll, EntryPoint = "ShutdownDisconnectedClients", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ShutdownDisconnectedClients();
		/// <summary>
		/// Bound to the export named debug. By default the marshaller sends the string as a
		/// temporary null-terminated ANSI copy that lives only for the duration of the call, so the
		/// native side must copy the text if it needs it afterwards.
		/// </summary>
		[DllImport(dll, EntryPoint = "debug", CallingConvention = CallingConvention.Cdecl)] private static extern void static_Write(string text);

		//declare the actual interface calls
		[DllImport(dll, EntryPoint = "EnableDebugOutputToConsole", CallingConvention = CallingConvention.Cdecl)] private static extern void static_EnableDebugOutputToConsole(uint client, bool enable);
		/// <summary>
		/// Each stub below uses the Cdecl convention, which has to match how the native exports
		/// were built, or the stack is left wrong after the call. Under the default P/Invoke rules,
		/// each bool return or argument travels as a 4-byte integer, read as true when nonzero.
		/// Text results are declared as IntPtr rather than string. A string return would make the
		/// marshaller free the native buffer, while an IntPtr leaves that memory owned by the
		/// library and only reads it.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetInterfaceVersion", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetInterfaceVersion();
		/// <summary>
		/// Returns a signed int, the same type that OpenCommsConnection takes as its index, so the
		/// result can be passed straight on. FindSpecifiedDevice below also returns int.
		/// </summary>
		[DllImport(dll, EntryPoint = "FindFirstConnectableDevice", CallingConvention = CallingConvention.Cdecl)] private static extern int static_FindFirstConnectableDevice(uint client);
		/// <summary>
		/// The index is uint here but int in OpenCommsConnection. A value taken from one and passed
		/// to the other needs an explicit cast.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetConnectableDeviceSerialNumber", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetConnectableDeviceSerialNumber(uint client, uint index);
		[DllImport(dll, EntryPoint = "FindSpecifiedDevice", CallingConvention = CallingConvention.Cdecl)] private static extern int static_FindSpecifiedDevice(uint client, string serialnumber);
		/// <summary>
		/// The index is forwarded as a signed 32-bit value. The wrapper's default of 0 applies only
		/// when the managed caller leaves it out.
		/// </summary>
		[DllImport(dll, EntryPoint = "OpenCommsConnection", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_OpenCommsConnection(uint client, int index);
		[DllImport(dll, EntryPoint = "IsCommsConnectionOpen", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsCommsConnectionOpen(uint client);
		[DllImport(dll, EntryPoint = "CloseCommsConnection", CallingConvention = CallingConvention.Cdecl)] private static extern void static_CloseCommsConnection(uint client);
		/// <summary>
		/// The port travels as an unsigned 32-bit value. No range check is made on the managed
		/// side, so any uint the caller supplies reaches the export unchanged.
		/// </summary>
		[DllImport(dll, EntryPoint = "StartTapDataServer", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_StartTapDataServer(uint client, uint port);
		[DllImport(dll, EntryPoint = "IsTapDataServerRunning", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsTapDataServerRunning(uint client);
		[DllImport(dll, EntryPoint = "StopTapDataServer", CallingConvention = CallingConvention.Cdecl)] private static extern void static_StopTapDataServer(uint client);
		/// <summary>
		/// UInt64 maps to a native 64-bit unsigned integer returned by value. The data store
		/// indices and level tracker indices further down use the same width.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetTapFailureCount", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetTapFailureCount(uint client);
		[DllImport(dll, EntryPoint = "GetSerialNumber", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetSerialNumber(uint client);
		/// <summary>
		/// Tap ids are single bytes, giving the range 0 to 255 across EnableTap, IsTapEnabled,
		/// GetTapID, GetPartnerID and the data store calls. GetTapCount also returns a byte.
		/// </summary>
		[DllImport(dll, EntryPoint = "EnableTap", CallingConvention = CallingConvention.Cdecl)] private static extern void static_EnableTap(uint client, byte tapid, bool enable, bool commit);
		/// <summary>
		/// The single-name form returns a byte, the same type as a tap id. The pattern form returns
		/// a uint.
		/// </summary>
		[DllImport(dll, EntryPoint = "EnableNamedTap", CallingConvention = CallingConvention.Cdecl)] private static extern byte static_EnableNamedTap(uint client, string name, bool enable, bool commit);
		[DllImport(dll, EntryPoint = "EnableNamedTaps", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_EnableNamedTaps(uint client, string pattern, bool enable, bool commit);
		[DllImport(dll, EntryPoint = "CommitTapEnables", CallingConvention = CallingConvention.Cdecl)] private static extern void static_CommitTapEnables(uint client);
		[DllImport(dll, EntryPoint = "TapEnablesOutstanding", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_TapEnablesOutstanding(uint client);
		[DllImport(dll, EntryPoint = "IsTapEnabled", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsTapEnabled(uint client, byte tapid);
		/// <summary>
		/// The queued forms return only a status and take no result pointer, so QueueEERead gives
		/// no value back to its caller. The immediate EERead instead receives a pointer to write
		/// into.
		/// </summary>
		[DllImport(dll, EntryPoint = "QueueEERead", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_QueueEERead(uint client, uint addr, uint timeout);
		[DllImport(dll, EntryPoint = "QueueEEWrite", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_QueueEEWrite(uint client, uint addr, uint data, uint timeout);
		/// <summary>
		/// The result is an IntPtr rather than a ref uint. The wrapper passes its shared globalmem
		/// buffer here and reads the value afterwards through MarshallResult.
		/// </summary>
		[DllImport(dll, EntryPoint = "EERead", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EERead(uint client, uint addr, IntPtr result, uint timeout);
		[DllImport(dll, EntryPoint = "EEWrite", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEWrite(uint client, uint addr, uint data, uint timeout);
		/// <summary>
		/// The filename is sent as ANSI text. Characters outside the active code page cannot reach
		/// the native side unchanged, which applies to every path parameter in this class.
		/// </summary>
		[DllImport(dll, EntryPoint = "LoadEEParameterList", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_LoadEEParameterList(uint client, string filename);
		[DllImport(dll, EntryPoint = "GetEEParameterDatabaseVersionMajor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetEEParameterDatabaseVersionMajor(uint client);
		[DllImport(dll, EntryPoint = "GetEEParameterDatabaseVersionMinor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetEEParameterDatabaseVersionMinor(uint client);
		[DllImport(dll, EntryPoint = "GetEEParameterDatabaseVersionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterDatabaseVersionText(uint client);
		[DllImport(dll, EntryPoint = "IsEEParameterDatabaseCompatible", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsEEParameterDatabaseCompatible(uint client);
		[DllImport(dll, EntryPoint = "AreAllEEDatabaseParametersSupportedByDevice", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_AreAllEEDatabaseParametersSupportedByDevice(uint client);
		[DllImport(dll, EntryPoint = "AreAllEEDeviceParametersSupportedByDatabase", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_AreAllEEDeviceParametersSupportedByDatabase(uint client);
		/// <summary>
		/// Each parameter lookup exists in two shapes: group name plus parameter name, or a single
		/// full name. The address lookup for a full name takes a usemode flag in place of an index.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetEEParameterCount", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetEEParameterCount(uint client, string groupname, string parametername);
		[DllImport(dll, EntryPoint = "GetEEParameterCountFullName", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetEEParameterCountFullName(uint client, string fullname);
		[DllImport(dll, EntryPoint = "GetEEParameterAddress", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetEEParameterAddress(uint client, string groupname, string parametername, uint index);
		[DllImport(dll, EntryPoint = "GetEEParameterAddressFullName", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetEEParameterAddressFullName(uint client, string fullname, bool usemode);
		[DllImport(dll, EntryPoint = "IsEEParameterModeIndexed", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsEEParameterModeIndexed(uint client, string groupname, string parametername);
		[DllImport(dll, EntryPoint = "IsEEParameterModeIndexedFullName", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsEEParameterModeIndexedFullName(uint client, string fullname);
		/// <summary>
		/// Typed reads come in three value types: int32, uint32 and float32. Each writes through
		/// the result pointer and forwards ignoreconvertors unchanged. Every addressing style,
		/// whether by group and parameter, by full name or by raw address, repeats the same three.
		/// </summary>
		[DllImport(dll, EntryPoint = "EEParameterRead_int32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterRead_int32_t(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterRead_uint32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterRead_uint32_t(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterRead_float32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterRead_float32_t(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout, bool ignoreconvertors);
		/// <summary>
		/// The raw reads have no ignoreconvertors argument and always yield a UInt32, whichever
		/// type the parameter has.
		/// </summary>
		[DllImport(dll, EntryPoint = "EEParameterReadRaw", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadRaw(uint client, string groupname, string parametername, uint index, IntPtr result, uint timeout);
		[DllImport(dll, EntryPoint = "EEParameterReadFullNameRaw", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadFullNameRaw(uint client, string fullname, IntPtr result, uint timeout);
		[DllImport(dll, EntryPoint = "EEParameterReadAddressRaw", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadAddressRaw(uint client, uint address, IntPtr result, uint timeout);
		/// <summary>
		/// Writes pass the value by value in its own type, so no result buffer is involved, only
		/// the returned status.
		/// </summary>
		[DllImport(dll, EntryPoint = "EEParameterWrite_int32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWrite_int32_t(uint client, string groupname, string parametername, uint index, Int32 value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWrite_uint32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWrite_uint32_t(uint client, string groupname, string parametername, uint index, uint value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWrite_float32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWrite_float32_t(uint client, string groupname, string parametername, uint index, float value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterReadFullName_int32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadFullName_int32_t(uint client, string fullname, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterReadFullName_uint32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadFullName_uint32_t(uint client, string fullname, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterReadFullName_float32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadFullName_float32_t(uint client, string fullname, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterReadAddress_int32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadAddress_int32_t(uint client, uint address, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterReadAddress_uint32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadAddress_uint32_t(uint client, uint address, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterReadAddress_float32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterReadAddress_float32_t(uint client, uint address, IntPtr result, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWriteFullName_int32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteFullName_int32_t(uint client, string fullname, Int32 value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWriteFullName_uint32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteFullName_uint32_t(uint client, string fullname, uint value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWriteFullName_float32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteFullName_float32_t(uint client, string fullname, float value, uint timeout, bool ignoreconvertors);
		/// <summary>
		/// The raw writes, like the raw reads, carry a plain UInt32 and no ignoreconvertors flag.
		/// </summary>
		[DllImport(dll, EntryPoint = "EEParameterWriteRaw", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteRaw(uint client, string groupname, string parametername, uint index, UInt32 value, uint timeout);
		[DllImport(dll, EntryPoint = "EEParameterWriteFullNameRaw", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteFullNameRaw(uint client, string fullname, UInt32 value, uint timeout);
		[DllImport(dll, EntryPoint = "EEParameterWriteAddressRaw", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteAddressRaw(uint client, uint address, UInt32 value, uint timeout);
		[DllImport(dll, EntryPoint = "EEParameterWriteAddress_int32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteAddress_int32_t(uint client, uint address, Int32 value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWriteAddress_uint32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteAddress_uint32_t(uint client, uint address, uint value, uint timeout, bool ignoreconvertors);
		[DllImport(dll, EntryPoint = "EEParameterWriteAddress_float32_t", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_EEParameterWriteAddress_float32_t(uint client, uint address, float value, uint timeout, bool ignoreconvertors);
		/// <summary>
		/// All six enum lookups return a pointer rather than a status, including
		/// GetEEParameterEnumValue, whose Int32 result therefore also arrives through a pointer.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetEEParameterEnumName", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterEnumName(uint client, string groupname, string parametername, uint index);
		[DllImport(dll, EntryPoint = "GetEEParameterEnumNameFullName", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterEnumNameFullName(uint client, string fullname, uint index);
		[DllImport(dll, EntryPoint = "GetEEParameterEnumText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterEnumText(uint client, string groupname, string parametername, uint index);
		[DllImport(dll, EntryPoint = "GetEEParameterEnumTextFullName", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterEnumTextFullName(uint client, string fullname, uint index);
		[DllImport(dll, EntryPoint = "GetEEParameterEnumValue", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterEnumValue(uint client, string groupname, string parametername, uint index);
		[DllImport(dll, EntryPoint = "GetEEParameterEnumValueFullName", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetEEParameterEnumValueFullName(uint client, string fullname, uint index);
		/// <summary>
		/// Export and import each have a Start form, an IsComplete poll, and a form named by the
		/// action alone. CancelEEImportExport covers both directions for this client.
		/// </summary>
		[DllImport(dll, EntryPoint = "StartEEParameterExport", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_StartEEParameterExport(uint client, string filename, string groupname);
		[DllImport(dll, EntryPoint = "StartEEParameterDummyExport", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_StartEEParameterDummyExport(uint client, string groupname);
		[DllImport(dll, EntryPoint = "IsEEParameterExportComplete", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsEEParameterExportComplete(uint client);
		[DllImport(dll, EntryPoint = "ExportEEParameters", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_ExportEEParameters(uint client, string filename, string groupname);
		[DllImport(dll, EntryPoint = "StartEEParameterImport", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_StartEEParameterImport(uint client, string filename);
		[DllImport(dll, EntryPoint = "IsEEParameterImportComplete", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsEEParameterImportComplete(uint client);
		[DllImport(dll, EntryPoint = "ImportEEParameters", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_ImportEEParameters(uint client, string filename);
		[DllImport(dll, EntryPoint = "CancelEEImportExport", CallingConvention = CallingConvention.Cdecl)] private static extern void static_CancelEEImportExport(uint client);
		/// <summary>
		/// The only stub in the data section that takes no client argument. It is reached through
		/// the protected ProcessTapDataEx override.
		/// </summary>
		[DllImport(dll, EntryPoint = "ProcessTapData", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_ProcessTapData();
		[DllImport(dll, EntryPoint = "AddDebugMessage", CallingConvention = CallingConvention.Cdecl)] private static extern void static_AddDebugMessage(uint client, string str);
		[DllImport(dll, EntryPoint = "AddNote", CallingConvention = CallingConvention.Cdecl)] private static extern void static_AddNote(uint client, string str);
		[DllImport(dll, EntryPoint = "OpenADCFile", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_OpenADCFile(uint client, string filename);
		[DllImport(dll, EntryPoint = "CloseADCFile", CallingConvention = CallingConvention.Cdecl)] private static extern void static_CloseADCFile(uint client);
		[DllImport(dll, EntryPoint = "IsADCFileOpenComplete", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsADCFileOpenComplete(uint client);
		[DllImport(dll, EntryPoint = "IsADCFileOpen", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsADCFileOpen(uint client);
		[DllImport(dll, EntryPoint = "EnableADCFileLooping", CallingConvention = CallingConvention.Cdecl)] private static extern void static_EnableADCFileLooping(uint client, bool enable);
		[DllImport(dll, EntryPoint = "GetADCFileSamplePosition", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetADCFileSamplePosition(uint client);
		[DllImport(dll, EntryPoint = "GetADCFileLoopCount", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetADCFileLoopCount(uint client);
		/// <summary>
		/// The float array is blittable, so the marshaller pins it for the call and passes a
		/// pointer to its first element. The native side must not keep that pointer after it
		/// returns. Pair counts and the start pair are counted in pairs of floats, not single
		/// floats.
		/// </summary>
		[DllImport(dll, EntryPoint = "SendADCData", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_SendADCData(uint client, float[] data, uint startpair, uint paircount, bool flush);
		[DllImport(dll, EntryPoint = "GetADCSendSpaceAvailable", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetADCSendSpaceAvailable(uint client);
		[DllImport(dll, EntryPoint = "GetADCSendDataRemaining", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetADCSendDataRemaining(uint client);
		[DllImport(dll, EntryPoint = "TapListValid", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_TapListValid(uint client);
		[DllImport(dll, EntryPoint = "GetTapCount", CallingConvention = CallingConvention.Cdecl)] private static extern byte static_GetTapCount(uint client);
		[DllImport(dll, EntryPoint = "GetTapID", CallingConvention = CallingConvention.Cdecl)] private static extern byte static_GetTapID(uint client, string title);
		[DllImport(dll, EntryPoint = "GetPartnerID", CallingConvention = CallingConvention.Cdecl)] private static extern byte static_GetPartnerID(uint client, byte tapid);
		[DllImport(dll, EntryPoint = "GetTapTitle", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetTapTitle(uint client, byte tapid);
		[DllImport(dll, EntryPoint = "GetTapDescription", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetTapDescription(uint client, byte tapid);
		[DllImport(dll, EntryPoint = "ResetDataStore", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ResetDataStore(uint client);
		/// <summary>
		/// Data store positions are 64-bit unsigned. The same width is used by the validity checks,
		/// the item getters and the range arguments of the Calc functions.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetDataStoreWriteIndex", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetDataStoreWriteIndex(uint client);
		[DllImport(dll, EntryPoint = "IsDataStoreIndexValid", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsDataStoreIndexValid(uint client, UInt64 index);
		[DllImport(dll, EntryPoint = "IsDataStoreIndexValidForTap", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsDataStoreIndexValidForTap(uint client, byte tapid, UInt64 index);
		[DllImport(dll, EntryPoint = "IsDataStoreProcessingSentData", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsDataStoreProcessingSentData(uint client, UInt64 index);
		[DllImport(dll, EntryPoint = "WaitForNextDataStoreProcessingFrame", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_WaitForNextDataStoreProcessingFrame(uint client, uint timeout);
		/// <summary>
		/// Each getter writes one value through val, in the width named by its entry point. The
		/// wrappers pass globalmem as val.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetDataStoreItem_int64", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetDataStoreItem_int64(uint client, byte tapid, UInt64 index, IntPtr val);
		[DllImport(dll, EntryPoint = "GetDataStoreItem_uint64", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetDataStoreItem_uint64(uint client, byte tapid, UInt64 index, IntPtr val);
		[DllImport(dll, EntryPoint = "GetDataStoreItem_float", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetDataStoreItem_float(uint client, byte tapid, UInt64 index, IntPtr val);
		[DllImport(dll, EntryPoint = "GetDataStoreItem_double", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetDataStoreItem_double(uint client, byte tapid, UInt64 index, IntPtr val);
		/// <summary>
		/// The Calc functions return their double directly, with no status, so the caller cannot
		/// tell a failed calculation apart from a computed value. RotatedSD takes an angle before
		/// its range.
		/// </summary>
		[DllImport(dll, EntryPoint = "CalcDataStoreItem_Average", CallingConvention = CallingConvention.Cdecl)] private static extern double static_CalcDataStoreItem_Average(uint client, byte tapid, UInt64 startindex, UInt64 endindex);
		[DllImport(dll, EntryPoint = "CalcDataStoreItem_SD", CallingConvention = CallingConvention.Cdecl)] private static extern double static_CalcDataStoreItem_SD(uint client, byte tapid, UInt64 startindex, UInt64 endindex);
		[DllImport(dll, EntryPoint = "CalcDataStoreItem_Phase", CallingConvention = CallingConvention.Cdecl)] private static extern double static_CalcDataStoreItem_Phase(uint client, byte tapid, UInt64 startindex, UInt64 endindex);
		[DllImport(dll, EntryPoint = "CalcDataStoreItem_RotatedSD", CallingConvention = CallingConvention.Cdecl)] private static extern double static_CalcDataStoreItem_RotatedSD(uint client, byte tapid, double angle, UInt64 startindex, UInt64 endindex);
		/// <summary>
		/// The tracker id comes back as a uint, and the tracker functions that follow all take a
		/// uint tracker of that same type. The level and hysteresis travel as doubles.
		/// </summary>
		[DllImport(dll, EntryPoint = "CreateLevelTracker", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_CreateLevelTracker(uint client, byte tapid, Double level, uint nsamples, Double hysteresis);
		[DllImport(dll, EntryPoint = "DeleteLevelTracker", CallingConvention = CallingConvention.Cdecl)] private static extern void static_DeleteLevelTracker(uint client, uint tracker);
		[DllImport(dll, EntryPoint = "DeleteAllLevelTrackers", CallingConvention = CallingConvention.Cdecl)] private static extern void static_DeleteAllLevelTrackers(uint client);
		[DllImport(dll, EntryPoint = "ResetLevelTracker", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ResetLevelTracker(uint client, uint tracker);
		[DllImport(dll, EntryPoint = "ResetAllLevelTrackers", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ResetAllLevelTrackers(uint client);
		[DllImport(dll, EntryPoint = "IsLevelTrackerInactive", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsLevelTrackerInactive(uint client, uint tracker);
		[DllImport(dll, EntryPoint = "IsLevelTrackerActive", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsLevelTrackerActive(uint client, uint tracker);
		[DllImport(dll, EntryPoint = "IsLevelTrackerComplete", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsLevelTrackerComplete(uint client, uint tracker);
		[DllImport(dll, EntryPoint = "GetLevelTrackerActiveIndex", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetLevelTrackerActiveIndex(uint client, uint tracker);
		[DllImport(dll, EntryPoint = "GetLevelTrackerCompleteIndex", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetLevelTrackerCompleteIndex(uint client, uint tracker);
		/// <summary>
		/// Board details come in pairs: a Value form returning a number and a Text form returning a
		/// pointer to native text. The DSP unique id, HCB and DSFTx groups follow the same pattern.
		/// </summary>
		[DllImport(dll, EntryPoint = "BoardInformationAvailable", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_BoardInformationAvailable(uint client);
		[DllImport(dll, EntryPoint = "BoardInformationCollectionFinished", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_BoardInformationCollectionFinished(uint client);
		[DllImport(dll, EntryPoint = "GetBoardReceiverTypeValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardReceiverTypeValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardReceiverTypeText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardReceiverTypeText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardTunedHeadFrequenciesValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardTunedHeadFrequenciesValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardTunedHeadFrequenciesText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardTunedHeadFrequenciesText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardSerialNumberValue", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetBoardSerialNumberValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardSerialNumberText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardSerialNumberText(uint client);
		/// <summary>
		/// The one board setter. It sends the serial number as ANSI text and takes a timeout like
		/// the EE writes.
		/// </summary>
		[DllImport(dll, EntryPoint = "SetBoardSerialNumberText", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_SetBoardSerialNumberText(uint client, string serialnumber, uint timeout);
		[DllImport(dll, EntryPoint = "GetBoardDSPUniqueIDValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardDSPUniqueIDValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSPUniqueIDText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSPUniqueIDText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBBoardIdentifierValue", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetBoardHCBBoardIdentifierValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBBoardIdentifierText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardHCBBoardIdentifierText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBHardwareRevisionValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardHCBHardwareRevisionValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBHardwareRevisionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardHCBHardwareRevisionText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBPartNumberValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardHCBPartNumberValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBPartNumberText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardHCBPartNumberText(uint client);
		[DllImport(dll, EntryPoint = "GetDebugInterfaceVersion", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetDebugInterfaceVersion(uint client);
		[DllImport(dll, EntryPoint = "GetBoardFirmwareVersionMajor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardFirmwareVersionMajor(uint client);
		[DllImport(dll, EntryPoint = "GetBoardFirmwareVersionMinor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardFirmwareVersionMinor(uint client);
		[DllImport(dll, EntryPoint = "GetBoardFirmwareVersionBuild", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardFirmwareVersionBuild(uint client);
		[DllImport(dll, EntryPoint = "GetBoardFirmwareVersionChangeSet", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardFirmwareVersionChangeSet(uint client);
		[DllImport(dll, EntryPoint = "GetBoardFirmwareVersionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardFirmwareVersionText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardParameterDatabaseVersionMajor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardParameterDatabaseVersionMajor(uint client);
		[DllImport(dll, EntryPoint = "GetBoardParameterDatabaseVersionMinor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardParameterDatabaseVersionMinor(uint client);
		[DllImport(dll, EntryPoint = "GetBoardParameterDatabaseVersionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardParameterDatabaseVersionText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBFPGAVersionMajor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardHCBFPGAVersionMajor(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBFPGAVersionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardHCBFPGAVersionText(uint client);
		/// <summary>
		/// Availability checks that sit beside the FPGA type fields and the DSFTx identifier
		/// fields. They return only a bool.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetBoardFPGATypeInformationAvailable", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetBoardFPGATypeInformationAvailable(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBFPGADeviceTypeValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardHCBFPGADeviceTypeValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBFPGADeviceTypeText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardHCBFPGADeviceTypeText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBFPGAImageTypeValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardHCBFPGAImageTypeValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardHCBFPGAImageTypeText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardHCBFPGAImageTypeText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxBoardIdentifierAvailable", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetBoardDSFTxBoardIdentifierAvailable(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxBoardIdentifierValue", CallingConvention = CallingConvention.Cdecl)] private static extern UInt64 static_GetBoardDSFTxBoardIdentifierValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxBoardIdentifierText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSFTxBoardIdentifierText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxHardwareRevisionValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardDSFTxHardwareRevisionValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxHardwareRevisionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSFTxHardwareRevisionText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxPartNumberValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardDSFTxPartNumberValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxPartNumberText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSFTxPartNumberText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAVersionMajor", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardDSFTxFPGAVersionMajor(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAVersionText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSFTxFPGAVersionText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxFPGADeviceTypeValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardDSFTxFPGADeviceTypeValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxFPGADeviceTypeText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSFTxFPGADeviceTypeText(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAImageTypeValue", CallingConvention = CallingConvention.Cdecl)] private static extern uint static_GetBoardDSFTxFPGAImageTypeValue(uint client);
		[DllImport(dll, EntryPoint = "GetBoardDSFTxFPGAImageTypeText", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetBoardDSFTxFPGAImageTypeText(uint client);
		/// <summary>
		/// LogFile_t is marshalled as its underlying integer type, so that type must have the width
		/// the native parameter expects. The same holds for SigGenParameterStyle_t below.
		/// </summary>
		[DllImport(dll, EntryPoint = "OpenLogFile", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_OpenLogFile(uint client, LogFile_t type, string filename, uint csvdecimationrate, bool csvpeakhold, bool onlysentdata);
		[DllImport(dll, EntryPoint = "CloseLogFile", CallingConvention = CallingConvention.Cdecl)] private static extern void static_CloseLogFile(uint client, LogFile_t type);
		[DllImport(dll, EntryPoint = "LogFileWriteErrorOccurred", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_LogFileWriteErrorOccurred(uint client, LogFile_t type);
		[DllImport(dll, EntryPoint = "ResetLogFileWriteError", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ResetLogFileWriteError(uint client, LogFile_t type);
		[DllImport(dll, EntryPoint = "EnableRawLogKeyframeGeneration", CallingConvention = CallingConvention.Cdecl)] private static extern void static_EnableRawLogKeyframeGeneration(uint client, bool enable);
		[DllImport(dll, EntryPoint = "IsRawLogKeyframeGenerationEnabled", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsRawLogKeyframeGenerationEnabled(uint client);
		[DllImport(dll, EntryPoint = "CloseAllLogFiles", CallingConvention = CallingConvention.Cdecl)] private static extern void static_CloseAllLogFiles(uint client);
		/// <summary>
		/// Each FFT is identified by the name string passed to every FFT call, not by a numeric
		/// handle. The window is chosen by name as well.
		/// </summary>
		[DllImport(dll, EntryPoint = "CreateFFT", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_CreateFFT(uint client, string name, uint nstages, string windowname);
		/// <summary>
		/// The point and block counts are written through ptr. GetFFTResult below writes two values
		/// through a single pointer.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetFFTPoints", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetFFTPoints(uint client, string name, IntPtr ptr);
		[DllImport(dll, EntryPoint = "GetFFTBlocks", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetFFTBlocks(uint client, string name, IntPtr ptr);
		[DllImport(dll, EntryPoint = "DeleteFFT", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_DeleteFFT(uint client, string name);
		[DllImport(dll, EntryPoint = "AddFFTData", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_AddFFTData(uint client, string name, double x, double y);
		[DllImport(dll, EntryPoint = "PerformFFT", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_PerformFFT(uint client, string name);
		[DllImport(dll, EntryPoint = "ResetFFT", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_ResetFFT(uint client, string name);
		[DllImport(dll, EntryPoint = "ResetAllFFTs", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ResetAllFFTs(uint client);
		/// <summary>
		/// A single result pointer carries both outputs. The wrapper hands the same globalmem
		/// buffer to a MarshallResult overload with two out parameters.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetFFTResult", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetFFTResult(uint client, string name, uint index, IntPtr res);
		[DllImport(dll, EntryPoint = "IsReferencesCaptureActive", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsReferencesCaptureActive(uint client);
		[DllImport(dll, EntryPoint = "StartReferencesCapture", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_StartReferencesCapture(uint client);
		[DllImport(dll, EntryPoint = "StopReferencesCapture", CallingConvention = CallingConvention.Cdecl)] private static extern void static_StopReferencesCapture(uint client);
		[DllImport(dll, EntryPoint = "IsReferencesCaptureWaitingForFerriteStick", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsReferencesCaptureWaitingForFerriteStick(uint client);
		[DllImport(dll, EntryPoint = "ForceReferencesCaptureStickPass", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_ForceReferencesCaptureStickPass(uint client);
		[DllImport(dll, EntryPoint = "IsReferencesCaptureProcessingData", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsReferencesCaptureProcessingData(uint client);
		[DllImport(dll, EntryPoint = "IsReferencesCaptureComplete", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsReferencesCaptureComplete(uint client);
		[DllImport(dll, EntryPoint = "HasReferencesCaptureTimedOut", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_HasReferencesCaptureTimedOut(uint client);
		[DllImport(dll, EntryPoint = "DidReferencesCaptureReceiverSaturate", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_DidReferencesCaptureReceiverSaturate(uint client);
		[DllImport(dll, EntryPoint = "ReinitialiseSignalGeneratorParameters", CallingConvention = CallingConvention.Cdecl)] private static extern void static_ReinitialiseSignalGeneratorParameters(uint client);
		/// <summary>
		/// These two take a style and a parameter number but no client, so the text they return
		/// cannot depend on this instance's client.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetSignalGeneratorParameterName", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetSignalGeneratorParameterName(SigGenParameterStyle_t style, uint parameter);
		[DllImport(dll, EntryPoint = "GetSignalGeneratorParameterDescription", CallingConvention = CallingConvention.Cdecl)] private static extern IntPtr static_GetSignalGeneratorParameterDescription(SigGenParameterStyle_t style, uint parameter);
		[DllImport(dll, EntryPoint = "EnableSignalGeneratorAutoStart", CallingConvention = CallingConvention.Cdecl)] private static extern void static_EnableSignalGeneratorAutoStart(uint client);
		[DllImport(dll, EntryPoint = "DisableSignalGeneratorAutoStart", CallingConvention = CallingConvention.Cdecl)] private static extern void static_DisableSignalGeneratorAutoStart(uint client);
		[DllImport(dll, EntryPoint = "IsSignalGeneratorAutoStartEnabled", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsSignalGeneratorAutoStartEnabled(uint client);
		[DllImport(dll, EntryPoint = "StartSignalGenerator", CallingConvention = CallingConvention.Cdecl)] private static extern void static_StartSignalGenerator(uint client);
		[DllImport(dll, EntryPoint = "IsSignalGeneratorRunning", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsSignalGeneratorRunning(uint client);
		[DllImport(dll, EntryPoint = "StopSignalGenerator", CallingConvention = CallingConvention.Cdecl)] private static extern void static_StopSignalGenerator(uint client);
		[DllImport(dll, EntryPoint = "CommitSignalGeneratorParameters", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_CommitSignalGeneratorParameters(uint client);
		[DllImport(dll, EntryPoint = "StartProductPassInSignalGenerator", CallingConvention = CallingConvention.Cdecl)] private static extern void static_StartProductPassInSignalGenerator(uint client);
		/// <summary>
		/// The parameter value comes back through the value pointer, while
		/// SetSignalGeneratorParameter passes its Double by value.
		/// </summary>
		[DllImport(dll, EntryPoint = "GetSignalGeneratorParameter", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_GetSignalGeneratorParameter(uint client, string name, IntPtr value);
		[DllImport(dll, EntryPoint = "SetSignalGeneratorParameter", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_SetSignalGeneratorParameter(uint client, string name, Double value);
		/// <summary>
		/// Modes and channels are plain uint numbers. GetModeChannelFrequency returns a double with
		/// no status.
		/// </summary>
		[DllImport(dll, EntryPoint = "IsModeValid", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsModeValid(uint client, uint mode);
		[DllImport(dll, EntryPoint = "IsModeChannelActive", CallingConvention = CallingConvention.Cdecl)] private static extern bool static_IsModeChannelActive(uint client, uint mode, uint channel);
		[DllImport(dll, EntryPoint = "GetModeChannelFrequency", CallingConvention = CallingConvention.Cdecl)] private static extern double static_GetModeChannelFrequency(uint client, uint mode, uint channel);

		//destructor
		~DesktopInterface()
		{
			// The finalizer runs on the garbage collector's finalizer thread, at no set time after
			// the object becomes unreachable. It hands all cleanup to the inherited Dispose.
			Dispose();
		}

		//implement required virtual functions
		public override string InterfaceType { get { return "Desktop"; } }
		public override string DLLName { get { return dll; } }
		/// <summary>
		/// Forwards DLLName to the inherited overload, so the check always concerns the same
		/// library that the extern stubs load.
		/// </summary>
		public override bool DLLExists() { return DLLExists(DLLName); }

		//implement the interface functions
		public override bool ClientIDExists(uint client)
		{
			// Uses the id passed in rather than the inherited client, so it can test any id, for
			// example one just returned by GetNewClientID.
			return static_ClientIDExists(client);
		}
		public override UInt32 GetNewClientID()
		{
			// Returns the native id without storing it. This method does not assign client.
			return static_GetNewClientID();
		}
		public override void __auth()
		{
			// Passes the inherited client, so it acts on whichever id that field holds at the
			// moment of the call.
			static_Auth(client);
		}
		public override void Shutdown()
		{
			// Scoped to this instance's client, unlike the two methods below, which pass no id at
			// all.
			static_Shutdown(client);
		}
		public override void ShutdownAllClients()
		{
			// Forwards with no client, so whatever it does cannot be limited to this instance.
			static_ShutdownAllClients();
		}
		public override void ShutdownDisconnectedClients()
		{
			static_ShutdownDisconnectedClients();
		}
		public override void Write(string text)
		{
			// Sends the text exactly as given, adding no line ending.
			static_Write(text);
		}
		public override void WriteLine(string text)
		{
			// Appends a bare "\n" rather than Environment.NewLine and makes a single native call.
			// For example, WriteLine("ok") sends the three characters o, k and newline as one
			// string.
			static_Write(text + "\n");
		}
		public override void EnableDebugOutputToConsole(bool enable = true)
		{
			// Calling with no argument passes true. Passing false is the only way to send a
			// disable through this method.
			static_EnableDebugOutputToConsole(client, enable);
		}
		public override string GetInterfaceVersion()
		{
			// No client is passed, so the value is the same for every instance. The pointer goes
			// through ConvertToString, like most text getters here.
			return ConvertToString(static_GetInterfaceVersion());
		}
		public override int FindFirstConnectableDevice()
		{
			return static_FindFirstConnectableDevice(client);
		}
		public override String GetConnectableDeviceSerialNumber(uint index)
		{
			// The native call can return a null pointer, and Marshal.PtrToStringAnsi returns null
			// for IntPtr.Zero.
			IntPtr val = static_GetConnectableDeviceSerialNumber(client, index);
			// Turns a null pointer into an empty string, so callers never see null here. They also
			// cannot tell a null pointer from a genuinely empty serial number.
			if (val == IntPtr.Zero) return "";
			// Copies the bytes up to the first zero into a new managed string, using the ANSI
			// decoding of the platform. The native buffer is only read and stays with the library.
			return Marshal.PtrToStringAnsi(val);
		}
		public override int FindSpecifiedDevice(string serialnumber)
		{
			// The serial number goes out as a temporary ANSI copy. The int result has the same
			// type as the index OpenCommsConnection takes.
			return static_FindSpecifiedDevice(client, serialnumber);
		}
		public override bool OpenCommsConnection(int index = 0)
		{
			// Uses only its index argument, defaulting to 0. It does not read ConnectionIndex,
			// which SelectDSFReceiver sets.
			return static_OpenCommsConnection(client, index);
		}
		public override bool IsCommsConnectionOpen()
		{
			return static_IsCommsConnectionOpen(client);
		}
		public override void CloseCommsConnection()
		{
			static_CloseCommsConnection(client);
		}
		public override bool StartTapDataServer(UInt32 port)
		{
			// The port is forwarded unchanged and the native status is returned as it is.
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
		public override UInt64 GetTapFailureCount()
		{
			// A 64-bit count returned by value, with no status beside it.
			return static_GetTapFailureCount(client);
		}
		public override String GetSerialNumber()
		{
			return ConvertToString(static_GetSerialNumber(client));
		}
		public override void EnableTap(byte tapid, bool enable = true, bool commit = true)
		{
			// Both flags default to true. A call such as EnableTap(5) therefore sends enable true
			// and commit true for tap 5.
			static_EnableTap(client, tapid, enable, commit);
		}
		public override byte EnableNamedTap(string name, bool enable = true, bool commit = true)
		{
			// Same defaults as EnableTap. The byte result is passed back from native unchanged.
			return static_EnableNamedTap(client, name, enable, commit);
		}
		public override uint EnableNamedTaps(string pattern, bool enable = true, bool commit = true)
		{
			// The pattern string is sent as ANSI text. The uint result is returned as the native
			// side gives it.
			return static_EnableNamedTaps(client, pattern, enable, commit);
		}
		public override void CommitTapEnables()
		{
			static_CommitTapEnables(client);
		}
		public override bool TapEnablesOutstanding()
		{
			// Returns only what the native side reports. No local record of pending enables is
			// kept.
			return static_TapEnablesOutstanding(client);
		}
		public override bool IsTapEnabled(byte tapid)
		{
			return static_IsTapEnabled(client, tapid);
		}
		public override bool QueueEERead(UInt32 addr, uint timeout)
		{
			// Returns only whether the queueing call succeeded. This method gives no read value
			// back to its caller.
			return static_QueueEERead(client, addr, timeout);
		}
		public override bool QueueEEWrite(UInt32 addr, UInt32 data, UInt32 timeout)
		{
			return static_QueueEEWrite(client, addr, data, timeout);
		}
		public override bool EERead(UInt32 addr, out UInt32 result, uint timeout)
		{
			// The native call runs first and fills globalmem. Its status and that buffer then go
			// to MarshallResult, which sets result, all in one expression. Every pointer-result
			// read in this class passes that same globalmem, so on one instance such reads must
			// not run at the same time on different threads.
			return MarshallResult(static_EERead(client, addr, globalmem, timeout), out result);
		}
		public override bool EEWrite(UInt32 addr, UInt32 data, UInt32 timeout)
		{
			// Data and timeout are forwarded by value. Unlike EERead, no shared buffer is touched.
			return static_EEWrite(client, addr, data, timeout);
		}
		public override bool LoadEEParameterList(string filename)
		{
			// The status reports whether native loading succeeded. The database version and
			// compatibility getters below are separate calls.
			return static_LoadEEParameterList(client, filename);
		}
		public override UInt32 GetEEParameterDatabaseVersionMajor()
		{
			return static_GetEEParameterDatabaseVersionMajor(client);
		}
		public override UInt32 GetEEParameterDatabaseVersionMinor()
		{
			return static_GetEEParameterDatabaseVersionMinor(client);
		}
		public override String GetEEParameterDatabaseVersionText()
		{
			// Text through ConvertToString, paired with the numeric Major and Minor getters above.
			return ConvertToString(static_GetEEParameterDatabaseVersionText(client));
		}
		public override bool IsEEParameterDatabaseCompatible()
		{
			return static_IsEEParameterDatabaseCompatible(client);
		}
		public override bool AreAllEEDatabaseParametersSupportedByDevice()
		{
			return static_AreAllEEDatabaseParametersSupportedByDevice(client);
		}
		public override bool AreAllEEDeviceParametersSupportedByDatabase()
		{
			return static_AreAllEEDeviceParametersSupportedByDatabase(client);
		}
		public override uint GetEEParameterCount(string groupname, string parametername)
		{
			// The two-string overload. A call with two string arguments lands here, while one
			// string selects the full-name form below.
			return static_GetEEParameterCount(client, groupname, parametername);
		}
		public override uint GetEEParameterCount(string fullname)
		{
			// Reached by a call with a single string. It binds the separate full-name export.
			return static_GetEEParameterCountFullName(client, fullname);
		}
		public override uint GetEEParameterAddress(string groupname, string parametername, uint index = 0)
		{
			// With two strings and no index, this overload sends index 0.
			return static_GetEEParameterAddress(client, groupname, parametername, index);
		}
		public override uint GetEEParameterAddress(string fullname, bool usemode = true)
		{
			// One string binds here, with usemode defaulting to true. A call such as
			// GetEEParameterAddress("x", "y") cannot bind here, because the second argument must
			// be a bool.
			return static_GetEEParameterAddressFullName(client, fullname, usemode);
		}
		public override bool IsEEParameterModeIndexed(string groupname, string parametername)
		{
			// Two strings select this form. A single string selects the full-name overload that
			// follows.
			return static_IsEEParameterModeIndexed(client, groupname, parametername);
		}
		public override bool IsEEParameterModeIndexed(string fullname)
		{
			return static_IsEEParameterModeIndexedFullName(client, fullname);
		}
		public override bool EEParameterRead(string groupname, string parametername, uint index, out Int32 result, uint timeout, bool ignoreconvertors)
		{
			// C# overload resolution picks the typed read from the type of the out variable. An
			// out int goes to the int32_t export, an out uint to uint32_t, and an out float to
			// float32_t. All three share globalmem and MarshallResult, as EERead does.
			return MarshallResult(static_EEParameterRead_int32_t(client, groupname, parametername, index, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(string groupname, string parametername, uint index, out UInt32 result, uint timeout, bool ignoreconvertors)
		{
			return MarshallResult(static_EEParameterRead_uint32_t(client, groupname, parametername, index, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(string groupname, string parametername, uint index, out float result, uint timeout, bool ignoreconvertors)
		{
			return MarshallResult(static_EEParameterRead_float32_t(client, groupname, parametername, index, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterReadRaw(string groupname, string parametername, uint index, out UInt32 result, uint timeout)
		{
			// Raw reads always fill a UInt32 and send no ignoreconvertors flag. The three
			// overloads differ only in how the parameter is addressed.
			return MarshallResult(static_EEParameterReadRaw(client, groupname, parametername, index, globalmem, timeout), out result);
		}
		public override bool EEParameterReadRaw(string fullname, out UInt32 result, uint timeout)
		{
			// A single string plus an out UInt32 selects this full-name raw read.
			return MarshallResult(static_EEParameterReadFullNameRaw(client, fullname, globalmem, timeout), out result);
		}
		public override bool EEParameterReadRaw(UInt32 address, out UInt32 result, uint timeout)
		{
			// A UInt32 address selects this form. The string overloads cannot bind to a numeric
			// first argument.
			return MarshallResult(static_EEParameterReadAddressRaw(client, address, globalmem, timeout), out result);
		}
		public override bool EEParameterWrite(string groupname, string parametername, uint index, Int32 value, uint timeout, bool ignoreconvertors)
		{
			// The write overload is chosen by the static type of value. A literal 1 binds the
			// Int32 form, 1u the UInt32 form and 1f the float form. A double argument binds none
			// of them, because double has no implicit conversion to int, uint or float.
			return static_EEParameterWrite_int32_t(client, groupname, parametername, index, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWrite(string groupname, string parametername, uint index, UInt32 value, uint timeout, bool ignoreconvertors)
		{
			return static_EEParameterWrite_uint32_t(client, groupname, parametername, index, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWrite(string groupname, string parametername, uint index, float value, uint timeout, bool ignoreconvertors)
		{
			return static_EEParameterWrite_float32_t(client, groupname, parametername, index, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterRead(string fullname, out Int32 result, uint timeout, bool ignoreconvertors)
		{
			// The full-name counterparts follow the same out-type rule as the group and parameter
			// reads above.
			return MarshallResult(static_EEParameterReadFullName_int32_t(client, fullname, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(string fullname, out UInt32 result, uint timeout, bool ignoreconvertors)
		{
			return MarshallResult(static_EEParameterReadFullName_uint32_t(client, fullname, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(string fullname, out float result, uint timeout, bool ignoreconvertors)
		{
			return MarshallResult(static_EEParameterReadFullName_float32_t(client, fullname, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(UInt32 address, out Int32 result, uint timeout, bool ignoreconvertors)
		{
			// Address forms take the address as UInt32. The first argument's type, numeric or
			// string, separates them from the full-name forms.
			return MarshallResult(static_EEParameterReadAddress_int32_t(client, address, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(UInt32 address, out UInt32 result, uint timeout, bool ignoreconvertors)
		{
			return MarshallResult(static_EEParameterReadAddress_uint32_t(client, address, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterRead(UInt32 address, out float result, uint timeout, bool ignoreconvertors)
		{
			return MarshallResult(static_EEParameterReadAddress_float32_t(client, address, globalmem, timeout, ignoreconvertors), out result);
		}
		public override bool EEParameterWrite(string fullname, Int32 value, uint timeout, bool ignoreconvertors)
		{
			// Full-name writes follow the same value-type selection as the group and parameter
			// writes.
			return static_EEParameterWriteFullName_int32_t(client, fullname, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWrite(string fullname, UInt32 value, uint timeout, bool ignoreconvertors)
		{
			return static_EEParameterWriteFullName_uint32_t(client, fullname, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWrite(string fullname, float value, uint timeout, bool ignoreconvertors)
		{
			return static_EEParameterWriteFullName_float32_t(client, fullname, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWriteRaw(string groupname, string parametername, uint index, UInt32 value, uint timeout)
		{
			// Raw writes carry the value as a plain UInt32, and no ignoreconvertors flag is sent.
			return static_EEParameterWriteRaw(client, groupname, parametername, index, value, timeout);
		}
		public override bool EEParameterWriteRaw(string fullname, UInt32 value, uint timeout)
		{
			return static_EEParameterWriteFullNameRaw(client, fullname, value, timeout);
		}
		public override bool EEParameterWriteRaw(UInt32 address, UInt32 value, uint timeout)
		{
			return static_EEParameterWriteAddressRaw(client, address, value, timeout);
		}
		public override bool EEParameterWrite(UInt32 address, Int32 value, uint timeout, bool ignoreconvertors)
		{
			// Address writes, again chosen by the static type of value.
			return static_EEParameterWriteAddress_int32_t(client, address, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWrite(UInt32 address, UInt32 value, uint timeout, bool ignoreconvertors)
		{
			return static_EEParameterWriteAddress_uint32_t(client, address, value, timeout, ignoreconvertors);
		}
		public override bool EEParameterWrite(UInt32 address, float value, uint timeout, bool ignoreconvertors)
		{
			return static_EEParameterWriteAddress_float32_t(client, address, value, timeout, ignoreconvertors);
		}
		public override bool GetEEParameterEnumName(string groupname, string parametername, uint index, out string name)
		{
			// The native call returns a pointer instead of a status, so a constant true is passed
			// as the status. The pointer goes to the MarshallResult overload that produces a
			// string. Whether the method returns false is decided inside that overload.
			return MarshallResult(true, static_GetEEParameterEnumName(client, groupname, parametername, index), out name);
		}
		public override bool GetEEParameterEnumName(string fullname, uint index, out string name)
		{
			return MarshallResult(true, static_GetEEParameterEnumNameFullName(client, fullname, index), out name);
		}
		public override bool GetEEParameterEnumText(string groupname, string parametername, uint index, out string text)
		{
			// Same pattern as the enum name lookup: a constant status, with the text taken from
			// the returned pointer.
			return MarshallResult(true, static_GetEEParameterEnumText(client, groupname, parametername, index), out text);
		}
		public override bool GetEEParameterEnumText(string fullname, uint index, out string text)
		{
			return MarshallResult(true, static_GetEEParameterEnumTextFullName(client, fullname, index), out text);
		}
		public override bool GetEEParameterEnumValue(string groupname, string parametername, uint index, out Int32 value)
		{
			// The Int32 value also comes from a returned pointer. It is read through a
			// MarshallResult overload with an Int32 out parameter, not through globalmem.
			return MarshallResult(true, static_GetEEParameterEnumValue(client, groupname, parametername, index), out value);
		}
		public override bool GetEEParameterEnumValue(string fullname, uint index, out Int32 value)
		{
			return MarshallResult(true, static_GetEEParameterEnumValueFullName(client, fullname, index), out value);
		}
		public override bool StartEEParameterExport(string filename, string groupname = "")
		{
			// The default groupname is the empty string, which is sent as a pointer to an empty
			// string, not as a null pointer.
			return static_StartEEParameterExport(client, filename, groupname);
		}
		public override bool StartEEParameterDummyExport(string groupname = "")
		{
			// Takes no filename, only the optional group, which also defaults to an empty string.
			return static_StartEEParameterDummyExport(client, groupname);
		}
		public override bool IsEEParameterExportComplete()
		{
			return static_IsEEParameterExportComplete(client);
		}
		public override bool ExportEEParameters(string filename, string groupname = "")
		{
			// Same arguments and default as StartEEParameterExport, but bound to a separate
			// export.
			return static_ExportEEParameters(client, filename, groupname);
		}
		public override bool StartEEParameterImport(string filename)
		{
			return static_StartEEParameterImport(client, filename);
		}
		public override bool IsEEParameterImportComplete()
		{
			return static_IsEEParameterImportComplete(client);
		}
		public override bool ImportEEParameters(string filename)
		{
			return static_ImportEEParameters(client, filename);
		}
		public override void CancelEEImportExport()
		{
			// A single cancel serves both import and export for this client.
			static_CancelEEImportExport(client);
		}
		protected override UInt32 ProcessTapDataEx()
		{
			// Protected, so outside callers reach it only through the base class. It passes no
			// client, and its UInt32 result comes back unchanged.
			return static_ProcessTapData();
		}
		public override void AddDebugMessage(string str)
		{
			// The message goes out as a temporary ANSI copy tied to this client.
			static_AddDebugMessage(client, str);
		}
		public override void AddNote(string str)
		{
			static_AddNote(client, str);
		}
		public override bool OpenADCFile(string filename)
		{
			// The filename is sent as ANSI text. IsADCFileOpenComplete and IsADCFileOpen below are
			// separate queries.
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
			// Calling with no argument passes true, so disabling looping needs an explicit false.
			static_EnableADCFileLooping(client, enable);
		}
		public override uint GetADCFileSamplePosition()
		{
			return static_GetADCFileSamplePosition(client);
		}
		public override uint GetADCFileLoopCount()
		{
			return static_GetADCFileLoopCount(client);
		}
		public override uint SendADCData(float[] data, uint startpair = 0, bool flush = false)
		{
			// The pair count is worked out from the array. For example, with 10 floats (5 pairs)
			// and startpair 2, the native side receives a paircount of 3. Integer division drops
			// an odd trailing float, so 9 floats also count as 4 pairs. startpair must not exceed
			// the pair count, or the uint subtraction wraps in an unchecked context: 2 pairs with
			// startpair 3 gives 4294967295. A null data throws before any native call.
			return static_SendADCData(client, data, startpair, ((uint)data.Length / 2) - startpair, flush);
		}
		public override uint GetADCSendSpaceAvailable()
		{
			// A plain uint read from native with no status beside it, like GetADCSendDataRemaining
			// below.
			return static_GetADCSendSpaceAvailable(client);
		}
		public override uint GetADCSendDataRemaining()
		{
			return static_GetADCSendDataRemaining(client);
		}
		public override bool TapListValid()
		{
			return static_TapListValid(client);
		}
		public override byte GetTapCount()
		{
			// The tap count is a byte, matching the byte tap ids used elsewhere.
			return static_GetTapCount(client);
		}
		public override byte GetTapID(string title)
		{
			// The title goes out as ANSI text, and the byte id is returned unchanged.
			return static_GetTapID(client, title);
		}
		public override byte GetPartnerID(byte tapid)
		{
			return static_GetPartnerID(client, tapid);
		}
		public override String GetTapTitle(byte tapid)
		{
			// The title pointer goes through ConvertToString with no second argument.
			return ConvertToString(static_GetTapTitle(client, tapid));
		}
		public override String GetTapDescription(byte tapid)
		{
			// The only ConvertToString call here with a second argument, the literal "<unknown>".
			// The other text getters pass only the pointer.
			return ConvertToString(static_GetTapDescription(client, tapid), "<unknown>");
		}
		public override void ResetDataStore()
		{
			static_ResetDataStore(client);
		}
		public override UInt64 GetDataStoreWriteIndex()
		{
			// The 64-bit write index comes back by value.
			return static_GetDataStoreWriteIndex(client);
		}
		public override bool IsDataStoreIndexValid(UInt64 index)
		{
			return static_IsDataStoreIndexValid(client, index);
		}
		public override bool IsDataStoreIndexValidForTap(byte tapid, UInt64 index)
		{
			// Checks validity for one tap, while IsDataStoreIndexValid above takes only the index.
			return static_IsDataStoreIndexValidForTap(client, tapid, index);
		}
		public override bool IsDataStoreProcessingSentData(UInt64 index)
		{
			return static_IsDataStoreProcessingSentData(client, index);
		}
		public override bool WaitForNextDataStoreProcessingFrame(UInt32 timeout)
		{
			// The timeout goes out unchanged, and the bool reports the native outcome.
			return static_WaitForNextDataStoreProcessingFrame(client, timeout);
		}

		public override bool GetDataStoreItem(byte tapid, UInt64 index, out Int64 val)
		{
			// The overload is chosen by the out variable's type: Int64, float or double. Each
			// passes globalmem as val and then reads it back through MarshallResult, so the same
			// rule about overlapping calls on one instance applies.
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
			// Average and SD have no default range, so both bounds must be given.
			return static_CalcDataStoreItem_Average(client, tapid, startindex, endindex);
		}
		public override double CalcDataStoreItem_SD(byte tapid, UInt64 startindex, UInt64 endindex)
		{
			return static_CalcDataStoreItem_SD(client, tapid, startindex, endindex);
		}
		public override double CalcDataStoreItem_Phase(byte tapid, UInt64 startindex = 0, UInt64 endindex = UInt64.MaxValue)
		{
			// With the defaults, the range covers the whole UInt64 index space.
			// CalcDataStoreItem_Phase(3) sends startindex 0 and endindex 18446744073709551615 for
			// tap 3.
			return static_CalcDataStoreItem_Phase(client, tapid, startindex, endindex);
		}
		public override double CalcDataStoreItem_RotatedSD(byte tapid, double angle, UInt64 startindex = 0, UInt64 endindex = UInt64.MaxValue)
		{
			// The angle comes before the optional range, so it must always be supplied. The range
			// defaults match CalcDataStoreItem_Phase.
			return static_CalcDataStoreItem_RotatedSD(client, tapid, angle, startindex, endindex);
		}

		public override UInt32 CreateLevelTracker(byte tapid, double level, uint nsamples, double hysteresis = 0.1)
		{
			// Hysteresis defaults to 0.1. The returned UInt32 is the value the tracker methods
			// below take as tracker.
			return static_CreateLevelTracker(client, tapid, level, nsamples, hysteresis);
		}
		public override void DeleteLevelTracker(uint tracker)
		{
			// Deletes one tracker by its id for this client. DeleteAllLevelTrackers takes no id.
			static_DeleteLevelTracker(client, tracker);
		}
		public override void DeleteAllLevelTrackers()
		{
			static_DeleteAllLevelTrackers(client);
		}
		public override void ResetLevelTracker(UInt32 tracker)
		{
			// Resets one tracker by id, while ResetAllLevelTrackers below covers every tracker of
			// this client.
			static_ResetLevelTracker(client, tracker);
		}
		public override void ResetAllLevelTrackers()
		{
			static_ResetAllLevelTrackers(client);
		}
		public override bool IsLevelTrackerInactive(UInt32 tracker)
		{
			return static_IsLevelTrackerInactive(client, tracker);
		}
		public override bool IsLevelTrackerActive(UInt32 tracker)
		{
			return static_IsLevelTrackerActive(client, tracker);
		}
		public override bool IsLevelTrackerComplete(UInt32 tracker)
		{
			return static_IsLevelTrackerComplete(client, tracker);
		}
		public override UInt64 GetLevelTrackerActiveIndex(UInt32 tracker)
		{
			// The active and complete indices are 64-bit, the same width as the data store
			// indices.
			return static_GetLevelTrackerActiveIndex(client, tracker);
		}
		public override UInt64 GetLevelTrackerCompleteIndex(UInt32 tracker)
		{
			return static_GetLevelTrackerCompleteIndex(client, tracker);
		}
		public override bool BoardInformationAvailable()
		{
			return static_BoardInformationAvailable(client);
		}
		public override bool BoardInformationCollectionFinished()
		{
			// A separate query from BoardInformationAvailable, bound to its own export.
			return static_BoardInformationCollectionFinished(client);
		}
		public override UInt32 GetBoardReceiverTypeValue()
		{
			return static_GetBoardReceiverTypeValue(client);
		}
		public override String GetBoardReceiverTypeText()
		{
			// Text getters in this block all use the single-argument ConvertToString, unlike
			// GetTapDescription.
			return ConvertToString(static_GetBoardReceiverTypeText(client));
		}
		public override UInt32 GetBoardTunedHeadFrequenciesValue()
		{
			return static_GetBoardTunedHeadFrequenciesValue(client);
		}
		public override String GetBoardTunedHeadFrequenciesText()
		{
			return ConvertToString(static_GetBoardTunedHeadFrequenciesText(client));
		}
		public override UInt64 GetBoardSerialNumberValue()
		{
			// The board serial number is read as a 64-bit number here and as text by the getter
			// below.
			return static_GetBoardSerialNumberValue(client);
		}
		public override String GetBoardSerialNumberText()
		{
			return ConvertToString(static_GetBoardSerialNumberText(client));
		}
		public override bool SetBoardSerialNumberText(string serialnumber, uint timeout)
		{
			// The only board field this class can write. The text goes out as ANSI, together with
			// a timeout.
			return static_SetBoardSerialNumberText(client, serialnumber, timeout);
		}
		public override UInt32 GetBoardDSPUniqueIDValue()
		{
			return static_GetBoardDSPUniqueIDValue(client);
		}
		public override String GetBoardDSPUniqueIDText()
		{
			return ConvertToString(static_GetBoardDSPUniqueIDText(client));
		}
		public override UInt64 GetBoardHCBBoardIdentifierValue()
		{
			return static_GetBoardHCBBoardIdentifierValue(client);
		}
		public override String GetBoardHCBBoardIdentifierText()
		{
			return ConvertToString(static_GetBoardHCBBoardIdentifierText(client));
		}
		public override UInt32 GetBoardHCBHardwareRevisionValue()
		{
			return static_GetBoardHCBHardwareRevisionValue(client);
		}
		public override String GetBoardHCBHardwareRevisionText()
		{
			return ConvertToString(static_GetBoardHCBHardwareRevisionText(client));
		}
		public override UInt32 GetBoardHCBPartNumberValue()
		{
			return static_GetBoardHCBPartNumberValue(client);
		}
		public override String GetBoardHCBPartNumberText()
		{
			return ConvertToString(static_GetBoardHCBPartNumberText(client));
		}
		public override UInt32 GetDebugInterfaceVersion()
		{
			// Passes the client like the board getters around it. The UInt32 result is returned
			// unchanged.
			return static_GetDebugInterfaceVersion(client);
		}
		public override UInt32 GetBoardFirmwareVersionMajor()
		{
			return static_GetBoardFirmwareVersionMajor(client);
		}
		public override UInt32 GetBoardFirmwareVersionMinor()
		{
			return static_GetBoardFirmwareVersionMinor(client);
		}
		public override UInt32 GetBoardFirmwareVersionBuild()
		{
			return static_GetBoardFirmwareVersionBuild(client);
		}
		public override UInt32 GetBoardFirmwareVersionChangeSet()
		{
			return static_GetBoardFirmwareVersionChangeSet(client);
		}
		public override String GetBoardFirmwareVersionText()
		{
			// The firmware version is available both as four numeric parts and as text, through
			// separate exports.
			return ConvertToString(static_GetBoardFirmwareVersionText(client));
		}
		public override UInt32 GetBoardParameterDatabaseVersionMajor()
		{
			return static_GetBoardParameterDatabaseVersionMajor(client);
		}
		public override UInt32 GetBoardParameterDatabaseVersionMinor()
		{
			return static_GetBoardParameterDatabaseVersionMinor(client);
		}
		public override String GetBoardParameterDatabaseVersionText()
		{
			return ConvertToString(static_GetBoardParameterDatabaseVersionText(client));
		}
		public override UInt32 GetBoardHCBFPGAVersionMajor()
		{
			return static_GetBoardHCBFPGAVersionMajor(client);
		}
		public override String GetBoardHCBFPGAVersionText()
		{
			return ConvertToString(static_GetBoardHCBFPGAVersionText(client));
		}
		public override bool GetBoardFPGATypeInformationAvailable()
		{
			// A bool query with no text counterpart, unlike the value and text pairs around it.
			return static_GetBoardFPGATypeInformationAvailable(client);
		}
		public override UInt32 GetBoardHCBFPGADeviceTypeValue()
		{
			return static_GetBoardHCBFPGADeviceTypeValue(client);
		}
		public override String GetBoardHCBFPGADeviceTypeText()
		{
			return ConvertToString(static_GetBoardHCBFPGADeviceTypeText(client));
		}
		public override UInt32 GetBoardHCBFPGAImageTypeValue()
		{
			return static_GetBoardHCBFPGAImageTypeValue(client);
		}
		public override String GetBoardHCBFPGAImageTypeText()
		{
			return ConvertToString(static_GetBoardHCBFPGAImageTypeText(client));
		}
		public override bool GetBoardDSFTxBoardIdentifierAvailable()
		{
			// A bool query that stands beside the DSFTx identifier value and text getters.
			return static_GetBoardDSFTxBoardIdentifierAvailable(client);
		}
		public override UInt64 GetBoardDSFTxBoardIdentifierValue()
		{
			return static_GetBoardDSFTxBoardIdentifierValue(client);
		}
		public override String GetBoardDSFTxBoardIdentifierText()
		{
			return ConvertToString(static_GetBoardDSFTxBoardIdentifierText(client));
		}
		public override UInt32 GetBoardDSFTxHardwareRevisionValue()
		{
			return static_GetBoardDSFTxHardwareRevisionValue(client);
		}
		public override String GetBoardDSFTxHardwareRevisionText()
		{
			return ConvertToString(static_GetBoardDSFTxHardwareRevisionText(client));
		}
		public override UInt32 GetBoardDSFTxPartNumberValue()
		{
			return static_GetBoardDSFTxPartNumberValue(client);
		}
		public override String GetBoardDSFTxPartNumberText()
		{
			return ConvertToString(static_GetBoardDSFTxPartNumberText(client));
		}
		public override UInt32 GetBoardDSFTxFPGAVersionMajor()
		{
			return static_GetBoardDSFTxFPGAVersionMajor(client);
		}
		public override String GetBoardDSFTxFPGAVersionText()
		{
			return ConvertToString(static_GetBoardDSFTxFPGAVersionText(client));
		}
		public override UInt32 GetBoardDSFTxFPGADeviceTypeValue()
		{
			return static_GetBoardDSFTxFPGADeviceTypeValue(client);
		}
		public override String GetBoardDSFTxFPGADeviceTypeText()
		{
			return ConvertToString(static_GetBoardDSFTxFPGADeviceTypeText(client));
		}
		public override UInt32 GetBoardDSFTxFPGAImageTypeValue()
		{
			return static_GetBoardDSFTxFPGAImageTypeValue(client);
		}
		public override String GetBoardDSFTxFPGAImageTypeText()
		{
			return ConvertToString(static_GetBoardDSFTxFPGAImageTypeText(client));
		}
		public override bool OpenLogFile(LogFile_t type, string filename, uint csvdecimationrate, bool csvpeakhold, bool onlysentdata)
		{
			// All five settings go to the native side in one call. The log type travels as the
			// underlying integer of LogFile_t.
			return static_OpenLogFile(client, type, filename, csvdecimationrate, csvpeakhold, onlysentdata);
		}
		public override void CloseLogFile(LogFile_t type)
		{
			// Closes the log of the given type, while CloseAllLogFiles below takes no type.
			static_CloseLogFile(client, type);
		}
		public override bool LogFileWriteErrorOccurred(LogFile_t type)
		{
			return static_LogFileWriteErrorOccurred(client, type);
		}
		public override void ResetLogFileWriteError(LogFile_t type)
		{
			static_ResetLogFileWriteError(client, type);
		}
		public override void EnableRawLogKeyframeGeneration(bool enable)
		{
			static_EnableRawLogKeyframeGeneration(client, enable);
		}
		public override bool IsRawLogKeyframeGenerationEnabled()
		{
			return static_IsRawLogKeyframeGenerationEnabled(client);
		}
		public override void CloseAllLogFiles()
		{
			// Takes only the client, with no log type.
			static_CloseAllLogFiles(client);
		}
		public override bool CreateFFT(string name, uint nstages, string windowname = "rectangular")
		{
			// The window defaults to the name "rectangular". The FFT's name is the key that every
			// later FFT call for this FFT must repeat.
			return static_CreateFFT(client, name, nstages, windowname);
		}
		public override bool GetFFTPoints(string name, out uint npoints)
		{
			// The point count is written into globalmem and read back as a uint through
			// MarshallResult. GetFFTBlocks below works the same way.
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
		public override bool AddFFTData(string name, double x, double y = 0.0)
		{
			// y defaults to 0.0, so a caller supplying only x sends a zero second value.
			return static_AddFFTData(client, name, x, y);
		}
		public override bool PerformFFT(string name)
		{
			return static_PerformFFT(client, name);
		}
		public override bool ResetFFT(string name)
		{
			return static_ResetFFT(client, name);
		}
		public override void ResetAllFFTs()
		{
			// Takes no name and acts for the whole client.
			static_ResetAllFFTs(client);
		}
		public override bool GetFFTResult(string name, uint index, out double mag, out double phase)
		{
			// One native write into globalmem supplies both mag and phase, read through the
			// MarshallResult overload with two out parameters.
			return MarshallResult(static_GetFFTResult(client, name, index, globalmem), out mag, out phase);
		}
		public override bool IsReferencesCaptureActive()
		{
			return static_IsReferencesCaptureActive(client);
		}
		public override bool StartReferencesCapture()
		{
			// Returns the native status, while StopReferencesCapture below returns nothing.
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
			// Returns the native bool unchanged, with no local state touched.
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
			return static_HasReferencesCaptureTimedOut(client);
		}
		public override bool DidReferencesCaptureReceiverSaturate()
		{
			// A bool query forwarded unchanged, like the other references capture checks.
			return static_DidReferencesCaptureReceiverSaturate(client);
		}
		public override void ReinitialiseSignalGeneratorParameters()
		{
			static_ReinitialiseSignalGeneratorParameters(client);
		}
		public override String GetSignalGeneratorParameterName(SigGenParameterStyle_t style, uint parameter)
		{
			// No client is passed. A null pointer becomes an empty string here, exactly as in
			// GetConnectableDeviceSerialNumber.
			IntPtr val = static_GetSignalGeneratorParameterName(style, parameter);
			if (val == IntPtr.Zero) return "";
			return Marshal.PtrToStringAnsi(val);
		}
		public override String GetSignalGeneratorParameterDescription(SigGenParameterStyle_t style, uint parameter)
		{
			// The same null-to-empty handling as the name getter, with the same style and
			// parameter arguments.
			IntPtr val = static_GetSignalGeneratorParameterDescription(style, parameter);
			if (val == IntPtr.Zero) return "";
			return Marshal.PtrToStringAnsi(val);
		}
		public override void EnableSignalGeneratorAutoStart()
		{
			// Takes no argument. Auto start is switched on and off by two separate exports rather
			// than a flag.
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
			// Returns the native status for committing the signal generator parameters.
			return static_CommitSignalGeneratorParameters(client);
		}
		public override void StartProductPassInSignalGenerator()
		{
			static_StartProductPassInSignalGenerator(client);
		}
		public override bool GetSignalGeneratorParameter(string name, out double value)
		{
			// The double value is read from globalmem through MarshallResult, so the rule about
			// overlapping calls on one instance applies here as well.
			return MarshallResult(static_GetSignalGeneratorParameter(client, name, globalmem), out value);
		}
		public override bool SetSignalGeneratorParameter(string name, double value)
		{
			// The value is sent as a double by value. No shared buffer is involved.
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
			// The frequency is returned directly as a double with no status.
			return static_GetModeChannelFrequency(client, mode, channel);
		}
		/// <summary>
		/// Makes no native call. It only sets the inherited ConnectionIndex to 1.
		/// </summary>
		public override void SelectDSFReceiver() { ConnectionIndex = 1; }
	}
}
