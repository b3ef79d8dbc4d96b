/*
 * Defines an abstract base for a DSP board interface, whose concrete subclasses supply nearly all
 * behaviour through abstract members, presumably backed by a native DLL. The base class adds DLL
 * lookup, convenience overloads for parameter reads and writes, a phase-quality calculation,
 * helpers that copy results out of native memory, and a start-up sequence. InitiateComms sets the
 * usual order: confirm the DLL, choose and open a device connection, load the first parameter
 * definition file that loads from a list of candidate paths, pump tap data until board information
 * is collected, then run compatibility checks. InitiateTest builds on that by enabling named taps
 * in one batch, and ShutdownTest closes log files before the connection. Subclasses share one
 * static native buffer through the MarshallResult helpers, so each result must be read back before
 * another call reuses the buffer.
 */
namespace V5DSPDataWrapper
{
    using System;
    using System.IO;
    using System.Diagnostics;
    using System.Threading;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Implements IDisposable so that a using block ends in Shutdown; a concrete subclass must
    /// supply every abstract member, including the parameterless DLLExists that InitiateComms calls
    /// first.
    /// </summary>
    public abstract class DSPInterface : IDisposable
    {
        /// <summary>
        /// Public byte constant 0 for use wherever a tap ID is expected; every tap method here
        /// takes and returns tap IDs as bytes.
        /// </summary>
        public const byte TAP_None = 0;

        //
        // Protected variables
        //
        protected uint client;
        /// <summary>
        /// Backs DevEEParametersFileSupport; when true, InitiateComms puts three source-tree
        /// parameter file locations at the front of its search list.
        /// </summary>
        protected bool devsupport;
        /// <summary>
        /// Directory, not full file path, where the DLL was found; stays null until
        /// DLLExists(string) finds it and is then cached, so later calls do no new search.
        /// </summary>
        protected string dllpath;
        /// <summary>
        /// Extra directories searched after the current directory and before PATH; they must be set
        /// before the first successful DLLExists(string) call, because the cached dllpath is never
        /// recomputed.
        /// </summary>
        protected string [] additionalDLLPaths;

        // Source code base & branch
        string sourcecodebase = "c:/Development/Tesla";
        /// <summary>
        /// Together with sourcecodebase and the code branch, these relative folders build the
        /// source-tree candidates, e.g. base/Main/folder/DSPParameters.def when the branch is
        /// "Main".
        /// </summary>
        string eeparametersfilelocation = "DSP/V5DSP_CORE_1/VersionParameterFiles";
        /// <summary>
        /// Second source-tree folder tried, after eeparametersfilelocation, for the same file name.
        /// </summary>
        string eeparametersautogenfilelocation = "Common/Include/autogen";
        /// <summary>
        /// File name looked for at every candidate location in InitiateComms, not only the
        /// source-tree ones.
        /// </summary>
        string eeparametersfile = "DSPParameters.def";

        // For connection index (used in CPC where multiple devices can be connected)
        int connectionindex = -1;

        //
        // Interface name
        //
        public abstract string InterfaceType
        {
            get;
        }

        //
        // DLL
        //
        public abstract string DLLName
        {
            get;
        }

        /// <summary>
        /// Implemented per subclass; InitiateComms returns DLLMissing when this is false, before
        /// any logging through WriteLine.
        /// </summary>
        public abstract bool DLLExists();

        //
        // Client
        //
        public abstract bool ClientIDExists( uint client );
        public abstract uint GetNewClientID();

        public abstract void __auth();

        //
        // Constructor
        //
        public DSPInterface()
        {
            // Seeds the protected client field from the object's hash code; the int is cast to
            // uint, so its bits are kept as they are. The abstract ClientIDExists and
            // GetNewClientID let subclasses check or replace this value.
            client = (uint)this.GetHashCode();
        }

        //
        // IDisposable
        //
        public void Dispose()
        {
            // Make sure the connection is shutdown
            Shutdown();

            // Suppress finalization
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Dispose calls this before GC.SuppressFinalize, so subclasses put connection teardown
        /// here rather than in Dispose.
        /// </summary>
        public abstract void Shutdown();

        //
        // DLL
        //

        //
        // Checks whether the DLL exists in the specified path, otherwise
        // checks in the current directory and all directories listed in
        // the PATH environment variable and in additionalDLLPaths
        //
        public bool DLLExists(string dllname)
        {
            // Searches only while no directory is cached; a failed search leaves dllpath null, so
            // the next call searches again. The dllname argument is used only on the call that
            // performs the search.
            if( dllpath == null )
                dllpath = FindFileInPathOrCurrentDirectory( dllname, additionalDLLPaths );

            // True means dllpath holds the directory that contains the DLL, which InitiateComms
            // later combines with the file name for its log line and for the three DLL-relative
            // parameter file locations.
            return dllpath != null;
        }

        public abstract void ShutdownAllClients();
        public abstract void ShutdownDisconnectedClients();

        //
        // Read and write DSP data log
        //
        public abstract void Write( string text );
        public abstract void WriteLine( string text );
        /// <summary>
        /// Defaults to enabling output when called with no argument.
        /// </summary>
        public abstract void EnableDebugOutputToConsole( bool enable = true );

        //
        // Version
        //
        public abstract string GetInterfaceVersion();

        //
        // Connection/disconnection
        //
        public abstract int FindFirstConnectableDevice();
        public abstract string GetConnectableDeviceSerialNumber( uint index );
        public abstract int FindSpecifiedDevice( string serialnumber );

        /// <summary>
        /// Result of InitiateComms. Each non-Success value matches the single point where that
        /// method stops or records a failure, and only the first failure found is reported.
        /// </summary>
        public enum InitiateCommsResult_t
        {
            /// <summary>
            /// Returned when every step and check in InitiateComms passed. Warnings about
            /// parameters one side does not support do not change it.
            /// </summary>
            Success,
            /// <summary>
            /// Returned before any device work when the subclass's DLLExists() is false.
            /// </summary>
            DLLMissing,
            /// <summary>
            /// Returned when OpenCommsConnection fails for the chosen index; no parameter file
            /// search or board checks are attempted.
            /// </summary>
            CommsOpenFailed,
            /// <summary>
            /// Set when a search was made (codebranch not null) and no candidate both existed and
            /// loaded; the board information wait and the later checks are then skipped.
            /// </summary>
            ParameterFileNotFound,
            /// <summary>
            /// Set when the connection is found closed after the board information wait.
            /// </summary>
            CommsClosed,
            /// <summary>
            /// Set when the connection is open but TapListValid is false.
            /// </summary>
            TapListInvalid,
            /// <summary>
            /// Set when IsEEParameterDatabaseCompatible is false after the tap list passed.
            /// </summary>
            NoCompatibleParameterDatabaseFound,
            /// <summary>
            /// Set when the board information wait ended, whether by completion or by the 10000 ms
            /// limit, and BoardInformationAvailable is still false.
            /// </summary>
            BoardInformationMissing
        };

        /// <summary>
        /// InitiateComms passes ConnectionIndex here, which by then is either a value set by the
        /// caller or the result of FindFirstConnectableDevice.
        /// </summary>
        public abstract bool OpenCommsConnection( int index = 0 );
        public abstract bool IsCommsConnectionOpen();
        public abstract void CloseCommsConnection();

        public abstract bool StartTapDataServer( uint port );
        public abstract bool IsTapDataServerRunning();
        public abstract void StopTapDataServer();

        public abstract ulong GetTapFailureCount();

        public abstract string GetSerialNumber();

        //
        // Tap enable/disable
        //
        public abstract void EnableTap( byte tapid, bool enable = true, bool commit = true );
        /// <summary>
        /// InitiateTest calls this with commit false for each name and stores the returned byte,
        /// then commits once through CommitTapEnables.
        /// </summary>
        public abstract byte EnableNamedTap( string name, bool enable = true, bool commit = true );
        public abstract uint EnableNamedTaps( string pattern, bool enable = true, bool commit = true );
        /// <summary>
        /// Applies enables queued with commit false. InitiateTest relies on a single call after its
        /// loop, so all requested taps are applied together.
        /// </summary>
        public abstract void CommitTapEnables();
        public abstract bool TapEnablesOutstanding();
        public abstract bool IsTapEnabled( byte tapid );

        //
        // Parameter read/write (low level/raw data)
        //
        public abstract bool QueueEERead(uint addr, uint timeout);
        public abstract bool QueueEEWrite(uint addr, uint data, uint timeout);

        //
        // Parameter read/write (raw data)
        //
        public abstract bool EERead(uint addr, out uint result, uint timeout);
        public abstract bool EEWrite(uint addr, uint data, uint timeout);

        //
        // EE parameter file
        //
        public abstract bool LoadEEParameterList( string filename );
        public abstract uint GetEEParameterDatabaseVersionMajor();
        public abstract uint GetEEParameterDatabaseVersionMinor();
        public abstract string GetEEParameterDatabaseVersionText();

        /// <summary>
        /// Compares the version text of the loaded parameter file with the text reported by the
        /// board, using ordinal string equality: "1.4" and "1.4 " differ, while two null texts
        /// count as identical.
        /// </summary>
        public bool IsEEParameterDatabaseIdentical()
        {
            return GetEEParameterDatabaseVersionText() == GetBoardParameterDatabaseVersionText();
        }

        /// <summary>
        /// Unlike IsEEParameterDatabaseIdentical, this is one of the checks that decide
        /// InitiateComms's result.
        /// </summary>
        public abstract bool IsEEParameterDatabaseCompatible();
        public abstract bool AreAllEEDatabaseParametersSupportedByDevice();
        public abstract bool AreAllEEDeviceParametersSupportedByDatabase();

        public abstract uint GetEEParameterCount( string groupname, string parametername );
        public abstract uint GetEEParameterCount( string fullname );

        public bool IsEEParameterValid( string groupname, string parametername )
        {
            // A parameter is valid when its count is non-zero, so an unknown name and a
            // zero-element entry are treated alike.
            return GetEEParameterCount( groupname, parametername ) != 0;
        }

        public bool IsEEParameterValid( string fullname )
        {
            // Same test as the group/parameter overload, but against the single full-name lookup.
            return GetEEParameterCount( fullname ) != 0;
        }

        public abstract uint GetEEParameterAddress( string groupname, string parametername, uint index );
        public abstract uint GetEEParameterAddress( string fullname, bool usemode=true );

        public abstract bool IsEEParameterModeIndexed( string groupname, string parametername );
        public abstract bool IsEEParameterModeIndexed( string fullname );

        public abstract bool EEParameterRead( string groupname, string parametername, uint index, out int    result, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterRead( string groupname, string parametername, uint index, out uint   result, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterRead( string groupname, string parametername, uint index, out float  result, uint timeout, bool ignoreconvertors=false );

        /// <summary>
        /// Index-0 shortcut. The timeout default of 500 applies only in these shortcuts; the
        /// indexed overloads require the timeout explicitly.
        /// </summary>
        public bool EEParameterRead( string groupname, string parametername, out int    result, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterRead( groupname, parametername, 0, out result, timeout, ignoreconvertors ); }
        public bool EEParameterRead( string groupname, string parametername, out uint   result, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterRead( groupname, parametername, 0, out result, timeout, ignoreconvertors ); }
        public bool EEParameterRead( string groupname, string parametername, out float  result, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterRead( groupname, parametername, 0, out result, timeout, ignoreconvertors ); }
        /// <summary>
        /// Index-0 shortcut that goes through the indexed double overload below, and so through the
        /// float read.
        /// </summary>
        public bool EEParameterRead( string groupname, string parametername, out double result, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterRead( groupname, parametername, 0, out result, timeout, ignoreconvertors ); }

        /// <summary>
        /// Double reads are built on the float read, so the value carries only float precision: a
        /// stored float 0.1 comes back as about 0.100000001490116 rather than 0.1.
        /// </summary>
        public bool EEParameterRead( string groupname, string parametername, uint index, out double result, uint timeout, bool ignoreconvertors=false )
        {
            float resultAsFloat;
            bool success = false;

            // The out parameter of the float read is always assigned by that call, but the code
            // assigns result only from its success path.
            if( EEParameterRead( groupname, parametername, index, out resultAsFloat, timeout, ignoreconvertors ) )
            {
                result = resultAsFloat;
                success = true;
            }
            else
            {
                // On failure result is 0 instead of whatever the float read produced.
                result = 0;
            }

            return success;
        }

        public abstract bool EEParameterWrite( string groupname, string parametername, uint index, int    value, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterWrite( string groupname, string parametername, uint index, uint   value, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterWrite( string groupname, string parametername, uint index, float  value, uint timeout, bool ignoreconvertors=false );

        public bool EEParameterWrite( string groupname, string parametername, int    value, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterWrite( groupname, parametername, 0, value, timeout, ignoreconvertors ); }
        public bool EEParameterWrite( string groupname, string parametername, uint   value, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterWrite( groupname, parametername, 0, value, timeout, ignoreconvertors ); }
        public bool EEParameterWrite( string groupname, string parametername, float  value, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterWrite( groupname, parametername, 0, value, timeout, ignoreconvertors ); }
        /// <summary>
        /// The double is narrowed to float before the write; magnitudes beyond float range become
        /// infinity under C# conversion rules, and extra digits are rounded away.
        /// </summary>
        public bool EEParameterWrite( string groupname, string parametername, double value, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterWrite( groupname, parametername, 0,(float)value, timeout, ignoreconvertors ); }

        /// <summary>
        /// Indexed double write, narrowed to float in the same way as the shortcut above.
        /// </summary>
        public bool EEParameterWrite( string groupname, string parametername, uint index, double value, uint timeout, bool ignoreconvertors=false )
            { return EEParameterWrite( groupname, parametername, index, (float)value, timeout, ignoreconvertors ); }

        public abstract bool EEParameterRead( string fullname, out int     result, uint timeout=500, bool ignoreconvertors=false );
        public abstract bool EEParameterRead( string fullname, out uint    result, uint timeout=500, bool ignoreconvertors=false );
        public abstract bool EEParameterRead( string fullname, out float   result, uint timeout=500, bool ignoreconvertors=false );
        /// <summary>
        /// Same float-based path as the indexed double read, applied to a full parameter name;
        /// failure yields 0.
        /// </summary>
        public bool          EEParameterRead( string fullname, out double  result, uint timeout=500, bool ignoreconvertors=false )
        {
            float resultAsFloat;
            bool success = false;

            if( EEParameterRead( fullname, out resultAsFloat, timeout, ignoreconvertors ) )
            {
                result = resultAsFloat;
                success = true;
            }
            else
            {
                result = 0;
            }

            return success;
        }

        public abstract bool EEParameterRead( uint    address, out int    result, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterRead( uint    address, out uint   result, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterRead( uint    address, out float  result, uint timeout, bool ignoreconvertors=false );
        /// <summary>
        /// Address-based variant of the float-backed double read; both outputs are forced to 0 on
        /// failure.
        /// </summary>
        public bool          EEParameterRead( uint    address, out double result, uint timeout, bool ignoreconvertors=false )
        {
            float resultAsFloat;
            bool success = false;

            if( EEParameterRead( address, out resultAsFloat, timeout, ignoreconvertors ) )
            {
                result = resultAsFloat;
                success = true;
            }
            else
            {
                result = 0;
            }

            return success;
        }

        /// <summary>
        /// Raw variants carry no ignoreconvertors flag, so reads and writes through them bypass
        /// that option entirely.
        /// </summary>
        public abstract bool EEParameterReadRaw  ( string groupname, string parametername, uint index, out uint result, uint timeout);

        /// <summary>
        /// Index-0 shortcut; unlike the converted-value shortcuts it has no default timeout.
        /// </summary>
        public bool EEParameterReadRaw( string groupname, string parametername, out uint result, uint timeout)
        {
            return EEParameterReadRaw(groupname, parametername, 0, out result, timeout);
        }

        public abstract bool EEParameterReadRaw  ( string fullname, out uint   result, uint timeout );
        public abstract bool EEParameterReadRaw  ( uint    address, out uint   result, uint timeout );

        public abstract bool EEParameterWrite( string fullname, int     value, uint timeout=500, bool ignoreconvertors=false );
        public abstract bool EEParameterWrite( string fullname, uint    value, uint timeout=500, bool ignoreconvertors=false );
        public abstract bool EEParameterWrite( string fullname, float   value, uint timeout=500, bool ignoreconvertors=false );
        /// <summary>
        /// Full-name double write, narrowed to float first.
        /// </summary>
        public bool          EEParameterWrite( string fullname, double  value, uint timeout=500, bool ignoreconvertors=false )
            { return EEParameterWrite( fullname, (float)value, timeout, ignoreconvertors ); }

        public abstract bool EEParameterWrite( uint    address, int    value, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterWrite( uint    address, uint   value, uint timeout, bool ignoreconvertors=false );
        public abstract bool EEParameterWrite( uint    address, float  value, uint timeout, bool ignoreconvertors=false );
        /// <summary>
        /// Address-based double write, narrowed to float first.
        /// </summary>
        public bool          EEParameterWrite( uint    address, double value, uint timeout, bool ignoreconvertors=false )
            { return EEParameterWrite( address, (float)value, timeout, ignoreconvertors ); }

        public abstract bool EEParameterWriteRaw (string groupname, string parametername, uint index, uint   value, uint timeout);

        /// <summary>
        /// Index-0 shortcut for the raw write; the timeout must be given.
        /// </summary>
        public bool EEParameterWriteRaw( string groupname, string parametername, uint value, uint timeout)
        {
            return EEParameterWriteRaw(groupname, parametername, 0, value, timeout);
        }

        public abstract bool EEParameterWriteRaw  ( string fullname, uint   value, uint timeout );
        public abstract bool EEParameterWriteRaw  ( uint    address, uint   value, uint timeout );

        /// <summary>
        /// Fetches name, text and value for one enum entry as a unit and returns true only when all
        /// three lookups succeed.
        /// </summary>
        public bool GetEEParameterEnumData( string groupname, string parametername, uint index, out string name, out string text, out int value )
        {
            // Defaults are assigned before the chain, so when a lookup fails and && stops early,
            // the outputs not reached keep "" or 0. The output passed to the failing lookup holds
            // whatever that callee assigned.
            name = text = "";
            value = 0;
            return GetEEParameterEnumName( groupname, parametername, index, out name ) &&
                   GetEEParameterEnumText( groupname, parametername, index, out text ) &&
                   GetEEParameterEnumValue( groupname, parametername, index, out value );
        }

        /// <summary>
        /// Full-name form of the same three-step lookup, with the same short-circuit behaviour.
        /// </summary>
        public bool GetEEParameterEnumData( string fullname, uint index, out string name, out string text, out int value )
        {
            name = text = "";
            value = 0;
            return GetEEParameterEnumName( fullname, index, out name ) &&
                   GetEEParameterEnumText( fullname, index, out text ) &&
                   GetEEParameterEnumValue( fullname, index, out value );
        }

        public abstract bool GetEEParameterEnumName( string groupname, string parametername, uint index, out string name );
        public abstract bool GetEEParameterEnumName( string fullname, uint index, out string name );

        public abstract bool GetEEParameterEnumText( string groupname, string parametername, uint index, out string text );
        public abstract bool GetEEParameterEnumText( string fullname, uint index, out string text );

        public abstract bool GetEEParameterEnumValue( string groupname, string parametername, uint index, out int value );
        public abstract bool GetEEParameterEnumValue( string fullname, uint index, out int value );

        //
        // Parameter file import/export
        //
        public abstract bool StartEEParameterExport( string filename, string groupname = "" );
        public abstract bool StartEEParameterDummyExport( string groupname = "" );
        public abstract bool IsEEParameterExportComplete();
        /// <summary>
        /// Non-Start variant; the Start/IsComplete pair suggests a polled form, but the shown code
        /// does not tie them together.
        /// </summary>
        public abstract bool ExportEEParameters( string filename, string groupname="" );

        public abstract bool StartEEParameterImport( string filename );
        public abstract bool IsEEParameterImportComplete();
        public abstract bool ImportEEParameters( string filename );

        /// <summary>
        /// Declared with no parameters, so a single call covers whichever import or export is
        /// running.
        /// </summary>
        public abstract void CancelEEImportExport();

        //
        // Process
        //
        public uint ProcessTapData( int sleep = 1 )
        {
            // Runs one processing pass in the subclass. A zero return, when sleep is positive,
            // causes a sleep of that many milliseconds; this keeps the board information wait in
            // InitiateComms from spinning at full speed.
            uint sleptcount = ProcessTapDataEx();

            // Passing sleep 0 or a negative value turns the call into a single non-blocking pass.
            if( sleptcount == 0 && sleep > 0 )
                Thread.Sleep( sleep );

            // The caller gets the pass's own count, not whether a sleep happened.
            return sleptcount;
        }

        /// <summary>
        /// Its return value is the only thing ProcessTapData checks to decide whether to sleep.
        /// </summary>
        protected abstract uint ProcessTapDataEx();

        public abstract void AddDebugMessage( string str );
        public abstract void AddNote( string str );

        //
        // USB comms testing
        //
        public abstract bool OpenADCFile( string filename );
        public abstract void CloseADCFile();
        public abstract bool IsADCFileOpenComplete();
        public abstract bool IsADCFileOpen();
        public abstract void EnableADCFileLooping( bool enable = true );
        public abstract UInt32 GetADCFileSamplePosition();
        public abstract UInt32 GetADCFileLoopCount();

        /// <summary>
        /// Defaults send from pair 0 without flushing; the returned UInt32 is the subclass's count.
        /// </summary>
        public abstract UInt32 SendADCData( float[] data, UInt32 startpair = 0, bool flush=false );
        public abstract UInt32 GetADCSendSpaceAvailable();
        public abstract UInt32 GetADCSendDataRemaining();

        //
        // Tap Handling
        //
        public abstract bool TapListValid();
        public abstract byte GetTapCount();
        public abstract byte GetTapID( string title );
        public abstract byte GetPartnerID( byte tapid );
        public abstract string GetTapTitle( byte tapid );
        public abstract string GetTapDescription( byte tapid );

        //
        // Tap indexing (data store)
        //
        public abstract void ResetDataStore();
        public abstract ulong GetDataStoreWriteIndex();
        public abstract bool IsDataStoreIndexValid(ulong index);
        public abstract bool IsDataStoreIndexValidForTap(byte tapid, ulong index);
        public abstract bool IsDataStoreProcessingSentData(ulong index);
        public abstract bool WaitForNextDataStoreProcessingFrame(uint timeout);
        public abstract bool GetDataStoreItem(byte tapid, ulong index, out long val);
        public abstract bool GetDataStoreItem(byte tapid, ulong index, out float val);
        public abstract bool GetDataStoreItem(byte tapid, ulong index, out double val);

        /// <summary>
        /// Hysteresis defaults to 0.1. CalcPhaseAndQuality reads the active and complete indices of
        /// a tracker made here to bound its data range.
        /// </summary>
        public abstract uint CreateLevelTracker( byte tapid, double level, uint nsamples, double hysteresis = 0.1 );
        public abstract void DeleteLevelTracker( uint tracker );
        public abstract void DeleteAllLevelTrackers();
        public abstract void ResetLevelTracker( uint tracker );
        public abstract void ResetAllLevelTrackers();
        public abstract bool IsLevelTrackerInactive( uint tracker );
        public abstract bool IsLevelTrackerActive( uint tracker );
        public abstract bool IsLevelTrackerComplete( uint tracker );
        public abstract ulong GetLevelTrackerActiveIndex( uint tracker );
        public abstract ulong GetLevelTrackerCompleteIndex( uint tracker );

        /// <summary>
        /// The defaults from 0 to UInt64.MaxValue span the whole index range; CalcPhaseAndQuality
        /// passes a narrower range taken from a tracker.
        /// </summary>
        public abstract double CalcDataStoreItem_Average( byte tapid, UInt64 startindex=0, UInt64 endindex=UInt64.MaxValue );
        public abstract double CalcDataStoreItem_SD( byte tapid, UInt64 startindex=0, UInt64 endindex=UInt64.MaxValue );
        public abstract double CalcDataStoreItem_Phase( byte tapid, UInt64 startindex=0, UInt64 endindex=UInt64.MaxValue );
        /// <summary>
        /// Takes an angle in the same units that CalcDataStoreItem_Phase returns, because
        /// CalcPhaseAndQuality passes that phase and the phase plus 90.
        /// </summary>
        public abstract double CalcDataStoreItem_RotatedSD( byte tapid, double angle, UInt64 startindex=0, UInt64 endindex=UInt64.MaxValue );

        /// <summary>
        /// Works only on a tracker that has completed. It uses the tracker's active-to-complete
        /// index range to get a phase, then measures spread along that phase and along the phase
        /// plus 90 to score how much of the signal lies on one axis.
        /// </summary>
        public bool CalcPhaseAndQuality( uint tracker, byte tapid, out double phase, out double quality )
        {
            bool success = false;

            // An incomplete tracker returns false at once with both outputs at 0.
            if( IsLevelTrackerComplete( tracker ) )
            {
                // Start of the window is the index at which the tracker became active; the end is
                // the index at which it completed.
                ulong startindex = GetLevelTrackerActiveIndex( tracker );
                ulong endindex   = GetLevelTrackerCompleteIndex( tracker );

                phase = CalcDataStoreItem_Phase(tapid, startindex, endindex);
                double sd_phase    = CalcDataStoreItem_RotatedSD(tapid, phase,    startindex, endindex);
                double sd_phase_90 = CalcDataStoreItem_RotatedSD(tapid, phase+90, startindex, endindex);
                // Squaring turns the two standard deviations into variances, so quality is the
                // share of variance in line with the phase.
                double v1 = sd_phase * sd_phase;
                double v2 = sd_phase_90 * sd_phase_90;
                // Quality is 100*(v1-v2)/v1. With sd_phase 10 and sd_phase_90 3, v1 is 100, v2 is
                // 9 and quality is 91. A zero v1 gives 0 instead of dividing by zero, and v2
                // larger than v1 gives a negative score.
                quality    = v1 > 0 ? 100 * (v1 - v2) / v1 : 0.0;
                // Success needs a score of at least 90, so the example above passes and a score of
                // 89.9 does not, even though phase and quality are still returned.
                success = quality >= 90.0;
            }
            else
            {
                // Both outputs must be assigned before return; zero marks no result.
                phase = quality = 0.0;
            }

            return success;
        }

        //
        // Data getters
        //
        protected static IntPtr globalmem = Marshal.AllocHGlobal(16);       // Enough for a double and a 'long long'

        /// <summary>
        /// Copies a native 32-bit int from ptr. The globalmem block these helpers default to is a
        /// static 16-byte allocation shared by every instance, sized for one double plus one 64-bit
        /// integer, and allocated once for the class.
        /// </summary>
        protected bool MarshallResult( bool success, IntPtr ptr, out int a )
        {
            // A null pointer turns a reported success into failure, so callers always get false
            // together with zero.
            if (success && ptr != IntPtr.Zero)
            {
                int[] resultarray = new int[1];
                Marshal.Copy(ptr, resultarray, 0, resultarray.Length);
                a = resultarray[0];
            }
            else
            {
                a = 0;
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Reads from the shared globalmem block, so a subclass must use this before any other
        /// native call writes the block again.
        /// </summary>
        protected bool MarshallResult( bool success, out int a )
            { return MarshallResult(success, globalmem, out a); }

        /// <summary>
        /// Same copy as the int version, reinterpreted as uint: a native -1 reads as 4294967295
        /// under the default unchecked conversion.
        /// </summary>
        protected bool MarshallResult( bool success, IntPtr ptr, out uint a )
        {
            if (success && ptr != IntPtr.Zero)
            {
                int[] resultarray = new int[1];
                Marshal.Copy(ptr, resultarray, 0, resultarray.Length);
                a = (uint)resultarray[0];
            }
            else
            {
                a = 0;
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Shared-buffer form of the uint read.
        /// </summary>
        protected bool MarshallResult( bool success, out uint a )
            { return MarshallResult(success, globalmem, out a); }

        /// <summary>
        /// Copies 8 bytes as a 64-bit integer, which fits within the 16-byte shared block.
        /// </summary>
        protected bool MarshallResult( bool success, IntPtr ptr, out long a )
        {
            if (success && ptr != IntPtr.Zero)
            {
                Int64[] resultarray = new Int64[1];
                Marshal.Copy(ptr, resultarray, 0, resultarray.Length);
                a = resultarray[0];
            }
            else
            {
                a = 0;
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Shared-buffer form of the 64-bit read.
        /// </summary>
        protected bool MarshallResult( bool success, out long a )
            { return MarshallResult(success, globalmem, out a); }

        /// <summary>
        /// Copies 4 bytes as a float.
        /// </summary>
        protected bool MarshallResult( bool success, IntPtr ptr, out float a )
        {
            if (success && ptr != IntPtr.Zero)
            {
                float[] resultarray = new float[1];
                Marshal.Copy(ptr, resultarray, 0, resultarray.Length);
                a = resultarray[0];
            }
            else
            {
                a = 0;
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Shared-buffer form of the float read.
        /// </summary>
        protected bool MarshallResult( bool success, out float a )
            { return MarshallResult(success, globalmem, out a); }

        /// <summary>
        /// Copies 8 bytes as a double.
        /// </summary>
        protected bool MarshallResult( bool success, IntPtr ptr, out double a )
        {
            if (success && ptr != IntPtr.Zero)
            {
                double[] resultarray = new double[1];
                Marshal.Copy(ptr, resultarray, 0, resultarray.Length);
                a = resultarray[0];
            }
            else
            {
                a = 0;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Shared-buffer form of the double read.
        /// </summary>
        protected bool MarshallResult( bool success, out double a )
            { return MarshallResult(success, globalmem, out a); }

        /// <summary>
        /// Reads two doubles back to back, 16 bytes in all, which is exactly the size of globalmem.
        /// It has no pointer argument and so no null check; failure only zeroes both outputs.
        /// </summary>
        protected bool MarshallResult( bool success, out double a, out double b )
        {
            if( success )
            {
                double[] resultarray = new double[2];
                Marshal.Copy(globalmem, resultarray, 0, resultarray.Length);
                a = resultarray[0];
                b = resultarray[1];
            }
            else
            {
                a = b = 0;
            }

            return success;
        }

        /// <summary>
        /// Copies a null-terminated ANSI string out of native memory into a managed string; failure
        /// or a null pointer yields "" and false.
        /// </summary>
        protected bool MarshallResult( bool success, IntPtr ptr, out string a )
        {
            if (success && ptr != IntPtr.Zero)
            {
                a = Marshal.PtrToStringAnsi(ptr);
            }
            else
            {
                a = "";
                success = false;
            }

            return success;
        }

        // For ID location queries
        protected string ConvertToString( IntPtr ptr, string defval="" )
        {
            // Null pointer returns the supplied default, "" when none is given; otherwise the ANSI
            // text is read up to its terminator.
            return ptr == IntPtr.Zero ? defval : Marshal.PtrToStringAnsi( ptr );
        }

        //
        // File load support (for BoardInformation)
        //
        public bool DevEEParametersFileSupport
        {
            // Must be set before InitiateComms to have any effect on the parameter file search.
            get { return devsupport; }
            set { devsupport = value; }
        }

        /// <summary>
        /// Root combined with the code branch to build the source-tree candidate paths; only used
        /// when DevEEParametersFileSupport is true.
        /// </summary>
        public string SourceCodeBase
        {
            get { return sourcecodebase; }
            set { sourcecodebase = value; }
        }

        /// <summary>
        /// Relative folder that InitiateComms tries both on its own and under the source root plus
        /// branch.
        /// </summary>
        public string EEParametersFileLocation
        {
            get { return eeparametersfilelocation; }
            set { eeparametersfilelocation = value; }
        }

        /// <summary>
        /// Relative folder tried only under the source root plus branch.
        /// </summary>
        public string EEParametersAutogenFileLocation
        {
            get { return eeparametersautogenfilelocation; }
            set { eeparametersautogenfilelocation = value; }
        }

        /// <summary>
        /// File name looked for at every candidate location.
        /// </summary>
        public string EEParametersFile
        {
            get { return eeparametersfile; }
            set { eeparametersfile = value; }
        }

        /// <summary>
        /// Starts at -1, meaning no device has been chosen; InitiateComms then stores
        /// FindFirstConnectableDevice's result here, so a later call reuses that index instead of
        /// searching again.
        /// </summary>
        public int ConnectionIndex
        {
            get { return connectionindex; }
            set { connectionindex = value; }
        }

        //
        // Returns the path of the file if it exists in any of the paths
        // eg "/usr/bin","/usr/local/bin","/home/user/bin"
        //
        protected string FindFileInPathOrCurrentDirectory(string filename, string [] additionalDirs = null)
        {
            // Search order is current directory, then additionalDirs in array order, then PATH
            // entries in order; the first match wins. The return value is the directory, not the
            // file path, and null means not found anywhere.
            string pathfound = null;

            // Look in the current working directory
            if (pathfound == null)
            {
                // Checked with the bare file name, which resolves against the current working
                // directory.
                if (File.Exists(filename))
                {
                    // Returns the absolute current directory even though the check used a relative
                    // name.
                    pathfound = Directory.GetCurrentDirectory();
                }
            }

            // Look in the additional paths specified by the user
            if( pathfound == null && additionalDirs != null )
            {
                foreach( string xdir in additionalDirs )
                {
                    // Entries are trimmed for the existence check, but the untrimmed entry is what
                    // gets returned.
                    if( File.Exists( Path.Combine( xdir.Trim(), filename ) ) )
                    {
                        pathfound = xdir;
                        break;
                    }
                }
            }

            // Look in the PATH
            if (pathfound == null)
            {
                // A missing PATH variable becomes an empty string, so no lookup fails on null;
                // entries are split on semicolons.
                string[] dirs = ( Environment.GetEnvironmentVariable("PATH") ?? string.Empty ).Split(';');
                foreach (string dir in dirs)
                {
                    if (File.Exists(Path.Combine(dir.Trim(), filename)))
                    {
                        pathfound = dir;
                        break;
                    }
                }
            }

            // Null when no location held the file.
            return pathfound;
        }

        /// <summary>
        /// Read-only; only DLLExists(string) sets the value behind it.
        /// </summary>
        public string DLLPath    { get { return dllpath; }                  }
        /// <summary>
        /// Changing this after a successful DLL search has no effect, because dllpath is already
        /// cached.
        /// </summary>
        public string[] AdditionalDLLPaths { get { return additionalDLLPaths; } set { additionalDLLPaths = value; } }

        //
        // Generic code to start up the interface (find DLL, open comms, etc.)
        // Used by the GUI and test scripts
        //
        public InitiateCommsResult_t InitiateComms(string codebranch = "Main")
        {
            // Stays Success unless a step below records a failure; each later stage runs only
            // while it is still Success. None of the failure paths closes the connection, which is
            // left to the caller, for example through ShutdownTest.
            InitiateCommsResult_t result = InitiateCommsResult_t.Success;

            if( !DLLExists() )
            {
                // Written to the console rather than through WriteLine, since the interface has
                // not been started at this point.
                Console.WriteLine("Failed to find DLL '" + DLLName + "' for " + InterfaceType + " test");
                return InitiateCommsResult_t.DLLMissing;
            }

            // Uses "/" as the separator between the cached directory and the DLL name in this
            // message.
            WriteLine("Starting " + InterfaceType + " interface from " + DLLPath + "/" + DLLName + " (Version " + GetInterfaceVersion() + ")");

            // If no index has been set, try to connect to the first device
            if (ConnectionIndex < 0)
                ConnectionIndex = FindFirstConnectableDevice();

            // Try to open a connection to the device
            if( OpenCommsConnection( ConnectionIndex ) )
            {
                // Only look for EEPROM if a VersionParameterFiles path has been specified
                // since the code is usually found in the executable directory or the PATH
                if( codebranch != null )
                {
                    // Candidates are tried in array order, and null entries are skipped. The first
                    // three exist only with dev support on, and the last three only once dllpath
                    // is known.
                    string[] locationstotry = {
                        devsupport ? Path.Combine(                                         eeparametersfilelocation       , eeparametersfile )   : null,
                        devsupport ? Path.Combine(Path.Combine(sourcecodebase, codebranch),eeparametersfilelocation       , eeparametersfile )   : null,
                        devsupport ? Path.Combine(Path.Combine(sourcecodebase, codebranch),eeparametersautogenfilelocation, eeparametersfile )   : null,
                    // Next two are for tess usage - load from the test folder
                        Path.Combine("Extra", eeparametersfile),
                        Path.Combine(Path.Combine("..","..") , "Extra", eeparametersfile),
                        Path.Combine(Directory.GetCurrentDirectory(),       eeparametersfile),      // Added for Polaris
                    // Next three are for when the library is located outside of the exe's location
                        dllpath == null ? null : Path.Combine(dllpath,                            Path.Combine("Extra", eeparametersfile)),
                        dllpath == null ? null : Path.Combine(dllpath, Path.Combine(Path.Combine("..","..") , "Extra", eeparametersfile)),
                        // new for ADE interface for Altium - copies interface dll to ADE/Polaris folder
                        dllpath == null ? null : Path.Combine(dllpath,                            Path.Combine(Directory.GetCurrentDirectory(),       eeparametersfile)),

                    };

                    // Declared outside the loop so that its final value tells whether the loop
                    // ended by break (a file loaded) or by exhausting every entry.
                    int i;
                    // Read the parameter file
                    for( i = 0; i < locationstotry.Length; i++ )
                    {
                        string location = locationstotry[i];
                        // Null slots stand for locations disabled by devsupport or a null dllpath
                        // and produce no log line.
                        if( location != null )
                        {
                            if (File.Exists(location))
                            {
                                // A file that exists but fails to load is logged and the search
                                // moves on to later locations.
                                if( LoadEEParameterList( location ) )
                                {
                                    WriteLine("Read parameters from '" + location + "' successfully");
                                    // Stopping here keeps i below the array length, which marks
                                    // the search as successful.
                                    break;
                                }
                                else
                                {
                                    WriteLine("Failed to read parameter file '" + location + "'");
                                }
                            }
                            else
                            {
                                WriteLine("Parameter file '" + location + "' does not exist");
                            }
                        }
                    }

                    // Reached only when no entry both existed and loaded, including the case where
                    // every slot was null.
                    if( i == locationstotry.Length )
                    {
                        WriteLine("No valid parameter file found");
                        result = InitiateCommsResult_t.ParameterFileNotFound;
                    }
                }

                // Wait for board information to be collected (if it's not already complete)
                if (result == InitiateCommsResult_t.Success)
                {
                    // The wait is capped at 10000 ms of elapsed time and ends early when
                    // collection finishes or the connection closes; ProcessTapData both feeds
                    // collection and sleeps 1 ms on idle passes.
                    Stopwatch stopwatch = new Stopwatch();

                    WriteLine("Waiting for board information...");
                    stopwatch.Start();
                    // A timeout does not set a failure here; BoardInformationAvailable below
                    // catches the case where information never arrived.
                    while( !BoardInformationCollectionFinished() && IsCommsConnectionOpen() && stopwatch.ElapsedMilliseconds < 10000 )
                        ProcessTapData();
                }

                // Check all is ok
                if( result == InitiateCommsResult_t.Success )
                {
                   // Checks run in a fixed order and only the first failing one sets the result:
                   // connection, tap list, parameter database, board information.
                   if( !IsCommsConnectionOpen() )
                   {
                       WriteLine( "Connection closed" );
                       result = InitiateCommsResult_t.CommsClosed;
                   }
                   else if( !TapListValid() )
                   {
                       WriteLine( "Tap list invalid" );
                       result = InitiateCommsResult_t.TapListInvalid;
                   }
                   else if( !IsEEParameterDatabaseCompatible() )
                   {
                       WriteLine( "No compatible DSP parameter database found" );
                       result = InitiateCommsResult_t.NoCompatibleParameterDatabaseFound;
                   }
                   else if( !BoardInformationAvailable() )
                   {
                       WriteLine( "Board information not available" );
                       result = InitiateCommsResult_t.BoardInformationMissing;
                   }
                   else
                   {
                       WriteLine( "Successfully read board information" );
                   }
                }

                // These mismatches produce warnings only, so a partly matching database still
                // returns Success.
                if( result == InitiateCommsResult_t.Success )
                {
                    if( !AreAllEEDatabaseParametersSupportedByDevice() )
                        WriteLine( "Warning: not all database parameters are supported by the device!" );

                    if( !AreAllEEDeviceParametersSupportedByDatabase() )
                        WriteLine( "Warning: not all device parameters are supported by the database!" );
                }
            }
            else
            {
                // Nothing else was attempted after the open failed.
                result = InitiateCommsResult_t.CommsOpenFailed;
            }

            // On Success the connection is open, a parameter file has been loaded unless
            // codebranch was null, and board information is available.
            return result;
        }

        public byte [] InitiateTest(string[] taps, string codebranch="Main")
        {
            // Stays null when comms fail or taps is null, so callers can test for null rather than
            // for an empty array.
            byte [] enabledtaps = null;

            // A null codebranch is passed through, which makes InitiateComms skip the parameter
            // file search.
            if( InitiateComms( codebranch ) == InitiateCommsResult_t.Success && taps != null )
            {
                // One entry per requested name, in the same order as taps.
                enabledtaps = new byte[taps.Length];

                for(int i=0;i<enabledtaps.Length;i++ )
                {
                    // Commit is false so that the enables are queued rather than applied one by
                    // one.
                    enabledtaps[i] = EnableNamedTap( taps[i], true, false );
                }

                // Applies all queued enables in one step after the loop.
                CommitTapEnables();
            }

            return enabledtaps;
        }

        public void ShutdownTest()
        {
            // Log files are closed while the connection is still open; the connection is closed
            // last.
            CloseAllLogFiles();
            CloseCommsConnection();
        }

        //
        // Start & stop log files
        //
        public enum LogFile_t
        {
            LogFile_Raw,
            LogFile_WAV,
            LogFile_CSV,
            LogFile_CSV_Full,
            LogFile_LabView,
            /// <summary>
            /// Not a log format: as the last member its value, 5, equals the number of formats
            /// above it.
            /// </summary>
            LogFile_Count
        }

        /// <summary>
        /// Defaults log every sample to CSV with peak hold on, and do not restrict logging to sent
        /// data.
        /// </summary>
        public abstract bool OpenLogFile( LogFile_t type, string filename, UInt32 csvdecimationrate=1,
                                          bool csvpeakhold = true, bool onlysentdata = false);
        public abstract void CloseLogFile( LogFile_t type );

        public abstract bool LogFileWriteErrorOccurred( LogFile_t type );
        public abstract void ResetLogFileWriteError( LogFile_t type );

        public abstract void EnableRawLogKeyframeGeneration( bool enable );
        public abstract bool IsRawLogKeyframeGenerationEnabled();

        /// <summary>
        /// ShutdownTest calls this before closing the connection.
        /// </summary>
        public abstract void CloseAllLogFiles();

        //
        // FFT
        //
        public abstract bool CreateFFT( string name, UInt32 nstages, string windowname );
        public abstract bool GetFFTPoints( string name, out UInt32 npoints );
        public abstract bool GetFFTBlocks( string name, out UInt32 nblockss );
        public abstract bool DeleteFFT( string name );
        public abstract bool AddFFTData( string name, double x, double y=0);
        public abstract bool PerformFFT( string name );
        public abstract bool ResetFFT( string name );
        public abstract void ResetAllFFTs();
        /// <summary>
        /// Returns magnitude and phase for one result index through out parameters.
        /// </summary>
        public abstract bool GetFFTResult( string name, UInt32 index, out double mag, out double phase );

        //
        // References capture
        //
        public abstract bool IsReferencesCaptureActive();
        public abstract bool StartReferencesCapture();
        public abstract void StopReferencesCapture();
        public abstract bool IsReferencesCaptureWaitingForFerriteStick();
        public abstract bool ForceReferencesCaptureStickPass();
        public abstract bool IsReferencesCaptureProcessingData();
        public abstract bool IsReferencesCaptureComplete();
        public abstract bool HasReferencesCaptureTimedOut();
        public abstract bool DidReferencesCaptureReceiverSaturate();

        //
        // Signal Generator
        //
        public abstract void ReinitialiseSignalGeneratorParameters();
        /// <summary>
        /// Selects the naming style used by GetSignalGeneratorParameterName and
        /// GetSignalGeneratorParameterDescription.
        /// </summary>
        public enum SigGenParameterStyle_t
        {
            Style_GUI,
            Style_short,
            Style_dotted
        };

        public abstract string    GetSignalGeneratorParameterName( SigGenParameterStyle_t style, uint parameter );
        public abstract string    GetSignalGeneratorParameterDescription( SigGenParameterStyle_t style, uint parameter );
        public abstract void EnableSignalGeneratorAutoStart();
        public abstract void DisableSignalGeneratorAutoStart();
        public abstract bool IsSignalGeneratorAutoStartEnabled();
        public abstract void StartSignalGenerator();
        public abstract bool IsSignalGeneratorRunning();
        public abstract void StopSignalGenerator();
        public abstract bool CommitSignalGeneratorParameters();
        public abstract void StartProductPassInSignalGenerator();
        public abstract bool GetSignalGeneratorParameter( string name, out double value );
        public abstract bool SetSignalGeneratorParameter( string name, double value );

        //
        // Housekeeping & Protocol
        //
        public abstract bool IsModeValid( uint mode );
        public abstract bool IsModeChannelActive( uint mode, uint channel );
        public abstract double GetModeChannelFrequency( uint mode, uint channel );

        // For switching between SER/QEP and CPC and DSF
        public abstract void SelectDSFReceiver();

        //
        // Board information
        //
        public abstract bool  BoardInformationAvailable();
        /// <summary>
        /// Polled by InitiateComms, together with IsCommsConnectionOpen, inside its bounded wait
        /// loop.
        /// </summary>
        public abstract bool  BoardInformationCollectionFinished();

        // DSPv5Info group
        public abstract uint  GetBoardReceiverTypeValue();
        public abstract string GetBoardReceiverTypeText();
        public abstract uint  GetBoardTunedHeadFrequenciesValue();
        public abstract string GetBoardTunedHeadFrequenciesText();
        public abstract ulong GetBoardSerialNumberValue();
        public abstract string GetBoardSerialNumberText();
        public abstract bool SetBoardSerialNumberText( string serialnumber, uint timeout = 500 );
        public abstract uint  GetBoardDSPUniqueIDValue();
        public abstract string GetBoardDSPUniqueIDText();
        public abstract ulong GetBoardHCBBoardIdentifierValue();
        public abstract string GetBoardHCBBoardIdentifierText();
        public abstract uint  GetBoardHCBHardwareRevisionValue();
        public abstract string GetBoardHCBHardwareRevisionText();
        public abstract uint  GetBoardHCBPartNumberValue();
        public abstract string GetBoardHCBPartNumberText();
        public abstract uint  GetDebugInterfaceVersion();
        public abstract uint  GetBoardFirmwareVersionMajor();
        public abstract uint  GetBoardFirmwareVersionMinor();
        public abstract uint  GetBoardFirmwareVersionBuild();
        public abstract uint  GetBoardFirmwareVersionChangeSet();
        public abstract string GetBoardFirmwareVersionText();
        public abstract uint  GetBoardParameterDatabaseVersionMajor();
        public abstract uint  GetBoardParameterDatabaseVersionMinor();
        /// <summary>
        /// IsEEParameterDatabaseIdentical compares this text with
        /// GetEEParameterDatabaseVersionText.
        /// </summary>
        public abstract string GetBoardParameterDatabaseVersionText();
        public abstract uint  GetBoardHCBFPGAVersionMajor();
        public abstract string GetBoardHCBFPGAVersionText();
        /// <summary>
        /// Paired availability flag for the FPGA device and image type values that follow.
        /// </summary>
        public abstract bool  GetBoardFPGATypeInformationAvailable();
        public abstract uint  GetBoardHCBFPGADeviceTypeValue();
        public abstract string GetBoardHCBFPGADeviceTypeText();
        public abstract uint  GetBoardHCBFPGAImageTypeValue();
        public abstract string GetBoardHCBFPGAImageTypeText();

        // DSPv5Info:7 group
        public abstract bool  GetBoardDSFTxBoardIdentifierAvailable();
        public abstract ulong GetBoardDSFTxBoardIdentifierValue();
        public abstract string GetBoardDSFTxBoardIdentifierText();
        public abstract uint  GetBoardDSFTxHardwareRevisionValue();
        public abstract string GetBoardDSFTxHardwareRevisionText();
        public abstract uint  GetBoardDSFTxPartNumberValue();
        public abstract string GetBoardDSFTxPartNumberText();
        public abstract uint  GetBoardDSFTxFPGAVersionMajor();
        public abstract string GetBoardDSFTxFPGAVersionText();
        public abstract uint  GetBoardDSFTxFPGADeviceTypeValue();
        public abstract string GetBoardDSFTxFPGADeviceTypeText();
        public abstract uint  GetBoardDSFTxFPGAImageTypeValue();
        public abstract string GetBoardDSFTxFPGAImageTypeText();
    }
}
