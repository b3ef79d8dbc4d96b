/*
 * Runs the DSP tab of a WPF calibration tool. A BackgroundWorker polls a DSPInterface connection:
 * when a board appears it connects, loads the board's parameters into bindable string properties,
 * and then refreshes live measurements about once a second. Edits made in the view go back through
 * property setters. While _canWriteParameter is true, a setter writes the value to the DSP, mostly
 * on a pool task, after taking connectDspLock; the worker and the reference phase calibration take
 * the same lock. Any code that refreshes properties from the DSP clears _canWriteParameter first,
 * so values read from the board are not written straight back, and the worker sets it true again
 * on its next connected pass. Reference phase calibration runs on its own thread behind a modal
 * dialog and reports progress through MvvmLight messages. It also stores a hash of the control
 * parameters so a later run can warn when they have changed. Alarms are decoded from a raw bit
 * mask and published to other views by message.
 */
namespace V5.HeadCalibrationTool.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using global::HeadCalibrationTool;
    using global::HeadCalibrationTool.Data;
    using global::HeadCalibrationTool.Interfaces;
    using global::HeadCalibrationTool.Messages;
    using global::HeadCalibrationTool.Views;
    using V5.Common.Helpers;
    using static V5.HeadCalibrationTool.Data.BindingEnums;
    using BindingEnums = V5.HeadCalibrationTool.Data.BindingEnums;
    using V5DSPDataWrapper;

    /// <summary>
    /// view model for DSP tab
    /// </summary>
    public class DspViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Parameters
        /// <summary>
        /// describes reason in a few sentences of why HCT cant connect to the board
        /// </summary>
        private string connectionErrorReason;

        /// <summary>
        /// short message to describe connection status
        /// </summary>
        private string connectionErrorMessage;

        /// <summary>
        /// Production Order Number
        /// </summary>
        private string _productionOrderNumber;

        /// <summary>
        /// Collapses Production Order Number Button
        /// </summary>
        private Visibility _isProductionOnly;

        /// <summary>
        /// List of head frequencies for SF
        /// </summary>
        private Dictionary<uint, string> _headFrequenciesSF;

        /// <summary>
        /// List of current frequency modes
        /// </summary>
        private Dictionary<uint, string> _currentFrequencyModes;

        /// <summary>
        /// SF or DSF Channel
        /// </summary>
        private ReceiverType? _receiverType;

        /// <summary>
        /// Auto Detect Visibility
        /// </summary>
        private Visibility _autoDetectVisibility;

        /// <summary>
        /// Dsf Visibility
        /// </summary>
        private Visibility _dsfPanelVisibility;

        /// <summary>
        /// Sf Visibility
        /// </summary>
        private Visibility _sfPanelVisibility;

        /// <summary>
        /// Dsf Transmitter Enable visibility
        /// </summary>
        private Visibility _dsfTransmitterEnableVisible;

        /// <summary>
        /// Dsf Transmitter Current visibility
        /// </summary>
        private Visibility _dsfTransmitterCurrentVisible;

        /// <summary>
        /// HeadFrequencies_SF
        /// </summary>
        private uint? _headFrequencies_SF;

        /// <summary>
        /// Current Frequency Mode
        /// </summary>
        private uint? _currentFrequencyMode;

        /// <summary>
        /// Channel 1 Visibility.
        /// </summary>
        private Visibility _channel1Visibility;

        /// <summary>
        /// Channel 2 Visibility.
        /// </summary>
        private Visibility _channel2Visibility;

        /// <summary>
        /// Usable Modes.
        /// </summary>
        private uint _usableModes;

        /// <summary>
        /// Dsf Coil Max Voltage.
        /// </summary>
        private string _dsfCoilMaxVoltageMon;

        /// <summary>
        /// Dsf Coil Instantaneous Current.
        /// </summary>
        private string _dsfCoilInstantaneousCurrentMon;

        /// <summary>
        /// Power Drive Mon Label.
        /// </summary>
        private string _powerDriveMon;

        /// <summary>
        /// TxCurr Mon.
        /// </summary>
        private string _txCurrMon;

        /// <summary>
        /// Self Check Phase C1.
        /// </summary>
        private string _selfCheckPhaseC1;

        /// <summary>
        /// Self Check Ref Phase C1.
        /// </summary>
        private string _selfCheckPhaseRefC1;

        /// <summary>
        /// Self Check Phase C2.
        /// </summary>
        private string _selfCheckPhaseC2;

        /// <summary>
        /// Self Check Ref Phase C2.
        /// </summary>
        private string _selfCheckPhaseRefC2;

        /// <summary>
        /// Drive Phase Diff Ref.
        /// </summary>
        private string _driveDelayRef;

        /// <summary>
        /// Self Check Magnitude C1.
        /// </summary>
        private string _selfCheckMagnitudeC1;

        /// <summary>
        /// Self Check Ref Magnitude C1.
        /// </summary>
        private string _selfCheckMagnitudeRefC1;

        /// <summary>
        /// Self Check Magnitude C2.
        /// </summary>
        private string _selfCheckMagnitudeC2;

        /// <summary>
        /// Self Check Ref Magnitude C2.
        /// </summary>
        private string _selfCheckMagnitudeRefC2;

        /// <summary>
        /// Self Check Control Gain.
        /// </summary>
        private string _selfCheckControlGain;

        /// <summary>
        /// Head Serial Number.
        /// </summary>
        private string _headSerialNumber;

        /// <summary>
        /// Firmware Version.
        /// </summary>
        private string _firmwareVersion;

        /// <summary>
        /// Coil Pitch.
        /// </summary>
        private string _coilPitch;

        /// <summary>
        /// Aperture Width.
        /// </summary>
        private string _apertureWidth;

        /// <summary>
        /// Aperture Height.
        /// </summary>
        private string _apertureHeight;

        /// <summary>
        /// Z Dimension.
        /// </summary>
        private string _zDimension;

        /// <summary>
        /// Current Control (DSF only).
        /// </summary>
        private string _currentControl;

        /// <summary>
        /// Power Drive Control (SF only).
        /// </summary>
        private string _powerDriveControl;

        /// <summary>
        /// Power Drive Mag.
        /// </summary>
        private string _powerDriveMagnitude;

        /// <summary>
        /// Power Drive Mag Ref.
        /// </summary>
        private string _powerDriveMagnitudeRef;

        /// <summary>
        /// Drive Phase Diff.
        /// </summary>
        private string _drivePhaseDifference;

        /// <summary>
        /// Power Drive Dist.
        /// </summary>
        private string _powerDriveDistortion;

        /// <summary>
        /// Power Drive Distort Ref.
        /// </summary>
        private string _powerDriveDistortionRef;

        /// <summary>
        /// Transmitter Current.
        /// </summary>
        private string _transmitterCurrent;

        /// <summary>
        /// Transmitter Current Ref.
        /// </summary>
        private string _transmitterCurrentRef;

        /// <summary>
        /// Balance X1.
        /// </summary>
        private string _balanceX1;

        /// <summary>
        /// Balance Y1.
        /// </summary>
        private string _balanceY1;

        /// <summary>
        /// Balance X2.
        /// </summary>
        private string _balanceX2;

        /// <summary>
        /// Balance Y2.
        /// </summary>
        private string _balanceY2;

        /// <summary>
        /// RC Loop C1.
        /// </summary>
        private string _rcLoopC1;

        /// <summary>
        /// RC Loop C2.
        /// </summary>
        private string _rcLoopC2;

        /// <summary>
        /// RC Loop R1.
        /// </summary>
        private string _rcLoopR1;

        /// <summary>
        /// R Loop R2.
        /// </summary>
        private string _rcLoopR2;

        /// <summary>
        /// Reference Phase Diff C1.
        /// </summary>
        private string _referencePhaseDifferenceC1;

        /// <summary>
        /// Reference Phase Difference C2.
        /// </summary>
        private string _referencePhaseDifferenceC2;

        /// <summary>
        /// Reference Phase New C1.
        /// </summary>
        private string _referencePhaseNewC1;

        /// <summary>
        ///Reference Phase New C2.
        /// </summary>
        private string _referencePhaseNewC2;

        /// <summary>
        /// Reference Phase Quality C1.
        /// </summary>
        private string _referencePhaseQualityC1;

        /// <summary>
        /// Reference Phase Quality C2.
        /// </summary>
        private string _referencePhaseQualityC2;

        /// <summary>
        /// Param DB Version.
        /// </summary>
        private string _parameterDatabaseVersion;

        /// <summary>
        /// Receiver Stagger.
        /// </summary>
        private string _stagger;

        /// <summary>
        /// Balance Control Enabled.
        /// </summary>
        private bool _balanceControlEnabled;

        /// <summary>
        /// The object used to lock out the write function for the DSP parameters whilst writing a parameter
        /// </summary>
        private readonly object writeParameterLock = new object();

        /// <summary>
        /// The object used to serialise access to the DSP connection
        /// </summary>
        private readonly object connectDspLock = new object();

        /// <summary>
        /// Last alarm count.
        /// </summary>
        private uint? _lastAlarmCount;

        /// <summary>
        /// raw active alarm bits
        /// </summary>
        private uint? _activeAlarms;

        /// <summary>
        /// Current Mode.
        /// </summary>
        private string _mode;

        /// <summary>
        /// Digital Balance Loop.
        /// </summary>
        private string _digitalBalanceLoop;

        /// <summary>
        /// Digital Balance Loop Items.
        /// </summary>
        private Dictionary<int, string> _digitalBalanceLoopItems;

        /// <summary>
        /// Transmitter Enable.
        /// </summary>
        private string _transmitterEnable;

        /// <summary>
        /// Transmitter Enable Items.
        /// </summary>
        private Dictionary<int, string> _transmitterEnableItems;

        /// <summary>
        /// Head Type.
        /// </summary>
        private string _headType;

        /// <summary>
        /// Head Type Items.
        /// </summary>
        private Dictionary<int, string> _headTypeItems;

        /// <summary>
        /// Alarms button count text.
        /// </summary>
        private string alarmsButtonCount;

        /// <summary>
        /// data hub query lib service
        /// </summary>
        private IDataHubService _dataHubService;

        /// <summary>
        /// background worker used to auto connect and update data
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// saves and restores the speed parameters around reference phase calibration
        /// </summary>
        private ParameterSaver speedParameterSaver;

        /// <summary>
        /// list of parameters read from the DSP
        /// </summary>
        private List<Parameter> parameterList;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the update DSP data command. Copies the dsp data from the application wrapper to the dsp view model class
        /// properties for read (and informational) purposes
        /// </summary>
        /// <value>The update DSP data command.</value>
        public ICommand UpdateDSPDataCommand { get; }

        /// <summary>
        /// Gets calculate ref phase command
        /// </summary>
        public RelayCommand<Window> CalculateRefPhaseCommand { get; private set; }

        /// <summary>
        /// Gets production detail command
        /// </summary>
        public RelayCommand<string> ProductionDetailsCommand { get; private set; }

        /// <summary>
        /// Gets show alarms command
        /// </summary>
        public RelayCommand<Window> ShowAlarmsCommand { get; private set; }

        /// <summary>
        /// Gets show server select command
        /// </summary>
        public RelayCommand<Window> ShowSelectServerWindowCommand { get; private set; }

        /// <summary>
        /// Gets or sets ConnectionErrorReason.
        /// </summary>
        public string ConnectionErrorReason
        {
            get
            {
                return this.connectionErrorReason;
            }

            set
            {
                // Set from the worker thread in UpdateDSPData. A failed InitiateComms fills it
                // with the text from GetDspErrorMessage, and it is cleared to an empty string once
                // a board connects or when no board is found.
                this.connectionErrorReason = value;
                this.RaisePropertyChanged("ConnectionErrorReason");
            }
        }

        /// <summary>
        /// Gets or sets ConnectionErrorMessage.
        /// </summary>
        public string ConnectionErrorMessage
        {
            get
            {
                return this.connectionErrorMessage;
            }

            set
            {
                // UpdateDSPData sets this to "Connecting..." while InitiateComms runs and to "No
                // HCB Connected" when no device is found. It is emptied once the connection
                // succeeds.
                this.connectionErrorMessage = value;
                this.RaisePropertyChanged("ConnectionErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets ProductionOrderNumber.
        /// </summary>
        public string ProductionOrderNumber
        {
            get
            {
                return this._productionOrderNumber;
            }

            set
            {
                // GetProductionDetails sets this to the entered order number, and sets it back to
                // null after a successful lookup. UpdateDSPData also resets it to null on every
                // new connection.
                this._productionOrderNumber = value;
                this.RaisePropertyChanged("ProductionOrderNumber");
            }
        }

        /// <summary>
        /// Gets or sets IsProductionOnly.
        /// </summary>
        public Visibility IsProductionOnly
        {
            get
            {
                return this._isProductionOnly;
            }

            set
            {
                // Set only by SetProductionTool from a SetProductionToolMessage: Visible for a
                // production tool, Collapsed otherwise.
                this._isProductionOnly = value;
                this.RaisePropertyChanged("IsProductionOnly");
            }
        }

        /// <summary>
        /// Gets or sets the HeadFrequenciesSF property.
        /// </summary>
        public Dictionary<uint, string> HeadFrequenciesSF
        {
            get
            {
                return this._headFrequenciesSF;
            }

            set
            {
                // UpdateDSPData assigns null and then the dictionary from GetHeadFrequencies, so
                // two change notifications are raised. Keys are DSP enum values and values are
                // their texts; GetProductionDetails matches an order's frequency against the
                // trimmed texts.
                this._headFrequenciesSF = value;
                this.RaisePropertyChanged("HeadFrequenciesSF");
            }
        }

        /// <summary>
        /// Gets or sets the CurrentFrequencyModes property.
        /// </summary>
        public Dictionary<uint, string> CurrentFrequencyModes
        {
            get
            {
                return this._currentFrequencyModes;
            }

            set
            {
                // Holds only the modes whose bit is set in UsableModes, keyed by mode number.
                // GetCurrentFrequencyMode checks the DSP's current mode against these keys. The
                // HeadFrequencies_SF setter sets this to null before GetUsableModes rebuilds it.
                this._currentFrequencyModes = value;
                this.RaisePropertyChanged("CurrentFrequencyModes");
            }
        }

        /// <summary>
        /// Gets or sets SF or DSF Channel
        /// </summary>
        public ReceiverType? ReceiverType
        {
            get
            {
                return this._receiverType;
            }

            set
            {
                // Cast directly from the DSP's Head Parameters / Receiver Type value. Most
                // switches in this class treat DSF as the special case and send every other value
                // down the SF path. CreateParameterList adds extra entries only for the exact SF
                // or DSF values.
                this._receiverType = value;
                this.RaisePropertyChanged("ReceiverType");
            }
        }

        /// <summary>
        /// Gets or sets AutoDetectVisibility.
        /// </summary>
        public Visibility AutoDetectVisibility
        {
            get
            {
                return this._autoDetectVisibility;
            }

            set
            {
                // Visible while no board is connected. UpdateDSPData collapses it after a
                // successful connect. DisconnectComms checks it to decide whether to scroll the
                // view back to the top.
                this._autoDetectVisibility = value;
                this.RaisePropertyChanged("AutoDetectVisibility");
            }
        }

        /// <summary>
        /// Gets or sets DsfPanelVisibility.
        /// </summary>
        public Visibility DsfPanelVisibility
        {
            get
            {
                return this._dsfPanelVisibility;
            }

            set
            {
                // UpdateDSPData makes exactly one of the DSF and SF panels Visible, depending on
                // the receiver type; DisconnectComms sets both to Hidden.
                this._dsfPanelVisibility = value;
                this.RaisePropertyChanged("DsfPanelVisibility");
            }
        }

        /// <summary>
        /// Gets or sets SfPanelVisibility.
        /// </summary>
        public Visibility SfPanelVisibility
        {
            get
            {
                return this._sfPanelVisibility;
            }

            set
            {
                // Mirrors DsfPanelVisibility: Visible for every receiver type other than DSF once
                // connected, and Hidden on disconnect.
                this._sfPanelVisibility = value;
                this.RaisePropertyChanged("SfPanelVisibility");
            }
        }

        /// <summary>
        /// Gets or sets DsfTransmitterEnableVisiblity.
        /// </summary>
        public Visibility DsfTransmitterEnableVisible
        {
            get
            {
                return this._dsfTransmitterEnableVisible;
            }

            set
            {
                // Visible only when IsEEParameterValid reports Mode Independent Data / DSF
                // Transmitter Output Enable. It is checked once per connection, in the DSF branch
                // of UpdateDSPData.
                this._dsfTransmitterEnableVisible = value;
                this.RaisePropertyChanged("DsfTransmitterEnableVisible");
            }
        }

        /// <summary>
        /// Gets or sets DsfTransmitterCurrentVisibility.
        /// </summary>
        public Visibility DsfTransmitterCurrentVisible
        {
            get
            {
                return this._dsfTransmitterCurrentVisible;
            }

            set
            {
                // Visible only when both the live Transmitter Current and its per-mode Transmitter
                // Current Ref parameter exist on the DSP. The same pair gates the reference copy
                // in WriteReferences.
                this._dsfTransmitterCurrentVisible = value;
                this.RaisePropertyChanged("DsfTransmitterCurrentVisible");
            }
        }

        /// <summary>
        /// Gets or sets HeadFrequencies_SF.
        /// </summary>
        public uint? HeadFrequencies_SF
        {
            get
            {
                return this._headFrequencies_SF;
            }

            set
            {
                // The previous frequency and current mode are kept so the failure path can put
                // both back if the background write fails.
                var oldValue = _headFrequencies_SF;
                var oldValueCurrentFreq = CurrentFrequencyMode;

                this._headFrequencies_SF = value;
                // Only user edits reach the DSP. While values are being loaded from the board the
                // flag is false, so the assignment from ReadParameterList only updates the field.
                if (this._canWriteParameter)
                {
                    
                    // Cleared before the write starts, so that the property assignments made by
                    // GetUsableModes and ReadParameterList on the pool task are not written back.
                    // UpdateDSPData turns writing on again on its next connected pass, and that
                    // pass cannot run while this code holds connectDspLock.
                    this._canWriteParameter = false;

                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    // Set on a lock timeout or a failed write. It is acted on only after the lock
                    // has been released.
                    bool error = false;

                    // The USB write runs on a pool task. The setter carries on and raises its
                    // change notification at once, before the outcome of the write is known.
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);

                            // If another DSP user holds connectDspLock for more than 500 ms, the
                            // write is abandoned and handled as an error.
                            if (lockTaken)
                            {
                                // After a successful write, the mode list is cleared and rebuilt
                                // from the DSP. GetUsableModes also re-reads the current mode and
                                // selects it when it is usable.
                                if (this._dspUsbWrapper.EEParameterWrite("Head Parameters", "Tuned Head Frequencies", this.HeadFrequencies_SF.Value))
                                {
                                    CurrentFrequencyModes = null;
                                    GetUsableModes();
                                }
                                else
                                {
                                    error = true;
                                }

                                // Refreshes the bound parameter values. Passing true skips the
                                // head frequency read, so this setter is not called again from
                                // inside its own write.
                                ReadParameterList(true);
                            }
                            else
                            {
                                error = true;
                            }

                        }
                        finally
                        {
                            // Released only if it was actually taken; Monitor.Exit on a lock that
                            // is not held would throw SynchronizationLockException.
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }

                        // Runs after the finally block, outside the lock. The frequency field is
                        // restored directly, the mode goes back through the CurrentFrequencyMode
                        // setter, and an error box is requested by message.
                        if (error)
                        {
                            _headFrequencies_SF = oldValue;
                            CurrentFrequencyMode = oldValueCurrentFreq;
                            ShowErrorMessage("Failed to write Head Frequency", "Head Parameters");
                        }
                    });
                }

                // Notifies the view at once with the requested value, before the background write
                // has finished.
                this.RaisePropertyChanged("HeadFrequencies_SF");
            }
        }

        /// <summary>
        /// Gets or sets CurrentFrequencyModes.
        /// </summary>
        public uint? CurrentFrequencyMode
        {
            get
            {
                return this._currentFrequencyMode;
            }

            set
            {
                // Kept so a failed DSP write can put the previous mode back into the field.
                var oldValue = _currentFrequencyMode;

                this._currentFrequencyMode = value;
                // Every assignment clears the reference phase difference and quality for both
                // channels before anything else, including null and reassigning the same mode.
                this.ReferencePhaseDifferenceC1 = null;
                this.ReferencePhaseQualityC1 = null;
                this.ReferencePhaseDifferenceC2 = null;
                this.ReferencePhaseQualityC2 = null;

                // Null is never written. GetCurrentFrequencyMode assigns null when the DSP reports
                // a mode that is not in CurrentFrequencyModes.
                if (this._canWriteParameter && this._currentFrequencyMode != null)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    // Like the other writing setters, the USB write runs on a pool task guarded by
                    // connectDspLock with a 500 ms wait.
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                // Here the flag is cleared only after the lock is held. A lock
                                // timeout therefore leaves writing enabled and drops the change
                                // without an error box.
                                this._canWriteParameter = false;

                                // write current frequency
                                if (this._dspUsbWrapper.EEParameterWrite("Product Data", "Mode", this.CurrentFrequencyMode.Value, 5000))
                                {
                                    // The mode write uses a 5000 ms timeout. After it succeeds,
                                    // channel availability is re-read for the new mode and the
                                    // parameter list is refreshed; the true argument skips the
                                    // head frequency read.
                                    GetAvailableChannels();
                                    ReadParameterList(true);
                                }
                                else
                                {
                                    // On failure the old mode is put back into the field from the
                                    // pool thread, and the user is told through an error box.
                                    _currentFrequencyMode = oldValue;
                                    ShowErrorMessage("Failed to write Current Frequency Mode", "Current Frequency");                                    
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("CurrentFrequencyMode");
            }
        }

        /// <summary>
        /// Updates the channel visibility.
        /// </summary>
        /// <param name="channelsAvailable">Count of channels available.</param>
        private void UpdateChannelVisibility(int channelsAvailable)
        {
            // GetAvailableChannels never passes zero because it falls back to one channel. A count
            // of zero or less leaves both visibilities unchanged.
            if (channelsAvailable > 0)
            {
                // Visibility follows the availability flags, not the count. For example, a count
                // of 1 with only channel 2 active shows channel 2 and collapses channel 1.
                this.Channel1Visibility = this.Channel1Available ? Visibility.Visible : Visibility.Collapsed;
                this.Channel2Visibility = this.Channel2Available ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets available channels. (Used in parameter write and refphase etc)
        /// </summary>
        private int AvailableChannels { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether channel 1 is available. (Used in parameter write and refphase etc)
        /// </summary>
        private bool Channel1Available { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether channel 2 is available. (Used in parameter write and refphase etc)
        /// </summary>
        private bool Channel2Available { get; set; }

        /// <summary>
        /// Gets or sets ChannelVisibility.
        /// </summary>
        public Visibility Channel1Visibility
        {
            get
            {
                return this._channel1Visibility;
            }

            set
            {
                this._channel1Visibility = value;
                this.RaisePropertyChanged("Channel1Visibility");
            }
        }

        /// <summary>
        /// Gets or sets channel2Visibility.
        /// </summary>
        public Visibility Channel2Visibility
        {
            get
            {
                return this._channel2Visibility;
            }

            set
            {
                this._channel2Visibility = value;
                this.RaisePropertyChanged("Channel2Visibility");
            }
        }

        /// <summary>
        /// Gets the available channels for the current mode
        /// </summary>
        private int GetAvailableChannels()
        {
            // Asks the DSP whether channel index 0 and index 1 are active in the current mode and
            // counts them. For example, channel 1 active and channel 2 inactive gives a count of
            // 1.
            int channelCount = 0;

            if (this.CurrentFrequencyMode != null)
            {
                var mode = this.CurrentFrequencyMode ?? 0;
                this.Channel1Available = this._dspUsbWrapper.IsModeChannelActive(mode, 0);
                this.Channel2Available = this._dspUsbWrapper.IsModeChannelActive(mode, 1);
                channelCount = (this.Channel1Available ? 1 : 0) + (this.Channel2Available ? 1 : 0);
            }
            else
            {
                // With no mode selected, nothing is queried and the message goes to the wrapper's
                // output. The fallback below then applies.
                this._dspUsbWrapper.WriteLine("Mode not valid!");
            }

            // if number of channels available cant be ascertained, fault back to 1
            if (channelCount == 0)
            {
                channelCount = 1;
                this.Channel1Available = true;
                this.Channel2Available = false;
            }

            // The availability flags set here also decide which live balance values
            // LiveReadParameterList reads, and which reference phase results SetReferencesPhases
            // checks and shows.
            this.UpdateChannelVisibility(channelCount);
            AvailableChannels = channelCount;

            return channelCount;
        }

        /// <summary>
        /// Gets or sets Useable Modes from DSP (Bit Pattern). (used to validate mode against)
        /// </summary>
        public uint UsableModes
        {
            get
            {
                return _usableModes;
            }

            set
            {
                // A raw bit pattern in which bit n set means mode n is usable. For example, 10
                // (binary 1010) marks modes 1 and 3. GetUsableModes uses it to filter the DSP's
                // Mode enum.
                _usableModes = value;
                RaisePropertyChanged("UsableModes");
            }
        }

        /// <summary>
        /// Gets or sets drive_dsf_vmax from dsp
        /// </summary>
        public string DsfCoilMaxVoltageMon
        {
            get
            {
                return this._dsfCoilMaxVoltageMon;
            }

            set
            {
                this._dsfCoilMaxVoltageMon = value;
                this.RaisePropertyChanged("DsfCoilMaxVoltageMon");
            }
        }

        /// <summary>
        /// Gets or sets drive_dsf_current from dsp
        /// </summary>
        public string DsfCoilInstantaneousCurrentMon
        {
            get
            {
                return this._dsfCoilInstantaneousCurrentMon;
            }

            set
            {
                this._dsfCoilInstantaneousCurrentMon = value;
                this.RaisePropertyChanged("DsfCoilInstantaneousCurrentMon");
            }
        }

        /// <summary>
        /// Gets or sets power drive mon label
        /// </summary>
        public string PowerDriveMon
        {
            get
            {
                return this._powerDriveMon;
            }

            set
            {
                this._powerDriveMon = value;
                this.RaisePropertyChanged("PowerDriveMon");
            }
        }

        /// <summary>
        /// Gets or sets txcurrent_mon from dsp
        /// </summary>
        public string TxCurrMon
        {
            get
            {
                return this._txCurrMon;
            }

            set
            {
                this._txCurrMon = value;
                this.RaisePropertyChanged("TxCurrMon");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheck C1 Phase
        /// </summary>
        public string SelfCheckPhaseC1
        {
            get
            {
                return this._selfCheckPhaseC1;
            }

            set
            {
                // Written by LiveReadParameterList roughly once a second from Live Measurements
                // Self Check Phase[0], formatted with two decimals.
                this._selfCheckPhaseC1 = value;
                this.RaisePropertyChanged("SelfCheckPhaseC1");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheckRef C1 Phase
        /// </summary>
        public string SelfCheckPhaseRefC1
        {
            get
            {
                return this._selfCheckPhaseRefC1;
            }

            set
            {
                // Loaded from the per-mode Self Check Ref Phase / Channel 1 parameter by
                // ReadParameterList. WriteReferences overwrites it from the live phase after a
                // successful calibration.
                this._selfCheckPhaseRefC1 = value;
                this.RaisePropertyChanged("SelfCheckPhaseRefC1");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheck C2 Phase
        /// </summary>
        public string SelfCheckPhaseC2
        {
            get
            {
                return this._selfCheckPhaseC2;
            }

            set
            {
                // Channel 2 counterpart of SelfCheckPhaseC1, read from index 1. It is refreshed
                // regardless of channel availability.
                this._selfCheckPhaseC2 = value;
                this.RaisePropertyChanged("SelfCheckPhaseC2");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheckRef C2 Phase
        /// </summary>
        public string SelfCheckPhaseRefC2
        {
            get
            {
                return this._selfCheckPhaseRefC2;
            }

            set
            {
                // Channel 2 counterpart of SelfCheckPhaseRefC1, loaded by ReadParameterList and
                // set again by WriteReferences.
                this._selfCheckPhaseRefC2 = value;
                this.RaisePropertyChanged("SelfCheckPhaseRefC2");
            }
        }

        /// <summary>
        /// Gets or sets drive_delay_ref from dsp
        /// </summary>
        public string DriveDelayRef
        {
            get
            {
                return this._driveDelayRef;
            }

            set
            {
                // Used for SF and other non-DSF heads. Holds Drive Phase Difference Ref for the
                // current mode: ReadParameterList reads it, and WriteReferences copies it from the
                // live drive phase difference.
                this._driveDelayRef = value;
                this.RaisePropertyChanged("DriveDelayRef");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheck C1 Magnitude
        /// </summary>
        public string SelfCheckMagnitudeC1
        {
            get
            {
                return this._selfCheckMagnitudeC1;
            }

            set
            {
                // Live Self Check Magnitude[0] with two decimals. WriteReferences copies the same
                // live value into the channel 1 magnitude reference.
                this._selfCheckMagnitudeC1 = value;
                this.RaisePropertyChanged("SelfCheckMagnitudeC1");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheckRef C1 Magnitude
        /// </summary>
        public string SelfCheckMagnitudeRefC1
        {
            get
            {
                return this._selfCheckMagnitudeRefC1;
            }

            set
            {
                // Loaded from Self Check Ref Magnitude / Channel 1 for the current mode, and
                // replaced after calibration by WriteReferences through reflection on this
                // property's name.
                this._selfCheckMagnitudeRefC1 = value;
                this.RaisePropertyChanged("SelfCheckMagnitudeRefC1");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheck C2 Magnitude
        /// </summary>
        public string SelfCheckMagnitudeC2
        {
            get
            {
                return this._selfCheckMagnitudeC2;
            }

            set
            {
                this._selfCheckMagnitudeC2 = value;
                this.RaisePropertyChanged("SelfCheckMagnitudeC2");
            }
        }

        /// <summary>
        /// Gets or sets SelfCheckRef C2 Magnitude
        /// </summary>
        public string SelfCheckMagnitudeRefC2
        {
            get
            {
                return this._selfCheckMagnitudeRefC2;
            }

            set
            {
                this._selfCheckMagnitudeRefC2 = value;
                this.RaisePropertyChanged("SelfCheckMagnitudeRefC2");
            }
        }

        /// <summary>
        /// Gets or sets self check control
        /// </summary>
        public string SelfCheckControlGain
        {
            get
            {
                return this._selfCheckControlGain;
            }

            set
            {
                // The field is stored first, so both the getter and the pool task see the new
                // text.
                this._selfCheckControlGain = value;

                // Write-back happens only for user edits. Values loaded by ReadParameterList
                // arrive while the flag is false.
                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    // The task reads _selfCheckControlGain when it runs, not when the setter was
                    // called. Two quick edits can therefore both write the later text.
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint currentMode;
                                uint val;

                                // Text that does not parse as an unsigned whole number is not
                                // written and no error is shown. The field keeps the text until
                                // the next refresh replaces it.
                                if (uint.TryParse(this._selfCheckControlGain, out val))
                                {
                                    // The per-mode write is attempted only when the current mode
                                    // can also be read from the DSP. This gain is one of the five
                                    // inputs to the references hash.
                                    if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out currentMode))
                                    {
                                        this._dspUsbWrapper.EEParameterWrite("Self Check Control / Gain[<mode>]", val);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("SelfCheckControlGain");
            }
        }

        /// <summary>
        /// Gets or sets head serial number
        /// </summary>
        public string HeadSerialNumber
        {
            get
            {
                return this._headSerialNumber;
            }

            set
            {
                // The field changes immediately, so the IDataErrorInfo indexer validates the new
                // text even when nothing is written to the board.
                this._headSerialNumber = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                // Written only when the text is exactly 10 characters and passes
                                // IsHeadSerialNumberValid, the same check that produces the
                                // field's validation message. Any other text stays in the view but
                                // is not sent.
                                if (!string.IsNullOrEmpty(this._headSerialNumber) && this._headSerialNumber.Length == 10 && this.IsHeadSerialNumberValid())
                                {
                                    // A failed write reports an error and returns early; the
                                    // finally block still releases the lock.
                                    if (!this._dspUsbWrapper.SetBoardSerialNumberText(this._headSerialNumber))
                                    {
                                        ShowErrorMessage("Failed to write Head Serial Number", "Head Serial Number");
                                        return;
                                    }

                                    // After a successful write, parameter writes stay off until
                                    // the worker's next connected pass turns them on again.
                                    this._canWriteParameter = false;
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("HeadSerialNumber");
            }
        }

        /// <summary>
        /// Gets or sets firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this._firmwareVersion;
            }

            set
            {
                // Read once per connection with GetBoardFirmwareVersionText. It is display only
                // and has no write path.
                this._firmwareVersion = value;
                this.RaisePropertyChanged("FirmwareVersion");
            }
        }

        /// <summary>
        /// Gets or sets coil pitch
        /// </summary>
        public string CoilPitch
        {
            get
            {
                return this._coilPitch;
            }

            set
            {
                // Stored first; the pool task parses whatever the field holds when it runs.
                this._coilPitch = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            double val;

                            // Parsed as a double in the current culture. Nothing is written if the
                            // lock is not obtained within 500 ms or the text does not parse, and
                            // no error box is shown in either case.
                            if (lockTaken && double.TryParse(this._coilPitch, out val))
                            {
                                // Written by group and name. CreateParameterList reads it back as
                                // a double with no decimals and a scaling factor of 1, so 12.6
                                // entered here is shown as 13 after the next refresh.
                                this._dspUsbWrapper.EEParameterWrite("Head Parameters", "CoilPitch", val);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("CoilPitch");
            }
        }

        /// <summary>
        /// Gets or sets aperture width
        /// </summary>
        public string ApertureWidth
        {
            get
            {
                return this._apertureWidth;
            }

            set
            {
                this._apertureWidth = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            double val;

                            // Same pattern as CoilPitch: a culture-dependent double parse, then a
                            // write only if the lock was taken within 500 ms. The write result is
                            // not reported to the user.
                            if (lockTaken && double.TryParse(this._apertureWidth, out val))
                            {
                                this._dspUsbWrapper.EEParameterWrite("Head Parameters", "Aperture Width", val);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("ApertureWidth");
            }
        }

        /// <summary>
        /// Gets or sets aperture height
        /// </summary>
        public string ApertureHeight
        {
            get
            {
                return this._apertureHeight;
            }

            set
            {
                this._apertureHeight = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            double val;

                            // Same pattern as ApertureWidth, for the Aperture Height head
                            // parameter.
                            if (lockTaken && double.TryParse(this._apertureHeight, out val))
                            {
                                this._dspUsbWrapper.EEParameterWrite("Head Parameters", "Aperture Height", val);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("ApertureHeight");
            }
        }

        /// <summary>
        /// Gets or sets z dimension
        /// </summary>
        public string ZDimension
        {
            get
            {
                return this._zDimension;
            }

            set
            {
                this._zDimension = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            double val;

                            // Same pattern as ApertureWidth, for Z Dimension. GetProductionDetails
                            // sets this value from the data hub, which triggers this write when
                            // writes are enabled.
                            if (lockTaken && double.TryParse(this._zDimension, out val))
                            {
                                this._dspUsbWrapper.EEParameterWrite("Head Parameters", "Z Dimension", val);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("ZDimension");
            }
        }

        /// <summary>
        /// Gets or sets current gain
        /// </summary>
        public string CurrentControl
        {
            get
            {
                return this._currentControl;
            }

            set
            {
                this._currentControl = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint val;
                                // Used only for DSF heads, and written per mode as an unsigned
                                // integer. StoreCalculatedHashValues hashes this parameter for DSF
                                // heads, so changing it after a calibration makes the next
                                // calibration report a checksum mismatch.
                                if (uint.TryParse(this._currentControl, out val))
                                {
                                    this._dspUsbWrapper.EEParameterWrite("DSF Current Control / Control[<mode>]", val);
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("CurrentControl");
            }
        }

        /// <summary>
        /// Gets or sets power drive control
        /// </summary>
        public string PowerDriveControl
        {
            get
            {
                return this._powerDriveControl;
            }

            set
            {
                this._powerDriveControl = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint currentMode;
                                uint val;

                                // Counterpart of CurrentControl for heads that are not DSF. It is
                                // written per mode and is part of the references hash for those
                                // heads.
                                if (uint.TryParse(this._powerDriveControl, out val))
                                {
                                    // As with the self check gain, the write happens only when the
                                    // current mode can be read first.
                                    if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out currentMode))
                                    {
                                        this._dspUsbWrapper.EEParameterWrite("Power Drive Control / Gain[<mode>]", val);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("PowerDriveControl");
            }
        }

        /// <summary>
        /// Gets or sets power drive magnitude
        /// </summary>
        public string PowerDriveMagnitude
        {
            get
            {
                return this._powerDriveMagnitude;
            }

            set
            {
                // Live Power Drive Voltage with two decimals. LiveReadParameterList updates it
                // only for SF heads.
                this._powerDriveMagnitude = value;
                this.RaisePropertyChanged("PowerDriveMagnitude");
            }
        }

        /// <summary>
        /// Gets or sets power drive magnitude reference
        /// </summary>
        public string PowerDriveMagnitudeRef
        {
            get
            {
                return this._powerDriveMagnitudeRef;
            }

            set
            {
                // Loaded from Power Drive Ref / Ref for the current mode (SF list only), and
                // replaced by WriteReferences when both the live voltage and the reference
                // parameter exist.
                this._powerDriveMagnitudeRef = value;
                this.RaisePropertyChanged("PowerDriveMagnitudeRef");
            }
        }

        /// <summary>
        /// Gets or sets drive phase diff
        /// </summary>
        public string DrivePhaseDifference
        {
            get
            {
                return this._drivePhaseDifference;
            }

            set
            {
                // Live Drive Phase Difference for SF heads. Its reference counterpart is
                // DriveDelayRef.
                this._drivePhaseDifference = value;
                this.RaisePropertyChanged("DrivePhaseDifference");
            }
        }

        /// <summary>
        /// Gets or sets power drive distortion
        /// </summary>
        public string PowerDriveDistortion
        {
            get
            {
                return this._powerDriveDistortion;
            }

            set
            {
                // Live Drive Distortion for SF heads, refreshed with the other live values roughly
                // every second.
                this._powerDriveDistortion = value;
                this.RaisePropertyChanged("PowerDriveDistortion");
            }
        }

        /// <summary>
        /// Gets or sets power drive distortion reference
        /// </summary>
        public string PowerDriveDistortionRef
        {
            get
            {
                return this._powerDriveDistortionRef;
            }

            set
            {
                // Reference distortion for the current mode. WriteReferences copies it from the
                // live distortion for every non-DSF head.
                this._powerDriveDistortionRef = value;
                this.RaisePropertyChanged("PowerDriveDistortionRef");
            }
        }

        /// <summary>
        /// Gets or sets transmitter current
        /// </summary>
        public string TransmitterCurrent
        {
            get
            {
                return this._transmitterCurrent;
            }

            set
            {
                // Live DSF transmitter current, multiplied by 1000 and truncated to a whole number
                // in LiveReadParameterList.
                this._transmitterCurrent = value;
                this.RaisePropertyChanged("TransmitterCurrent");
            }
        }

        /// <summary>
        /// Gets or sets transmitter current reference
        /// </summary>
        public string TransmitterCurrentRef
        {
            get
            {
                return this._transmitterCurrentRef;
            }

            set
            {
                // Set by ReadParameterList (stored value multiplied by 1000, with no decimals) and
                // by WriteReferences after calibration (the live value with two decimals).
                this._transmitterCurrentRef = value;
                this.RaisePropertyChanged("TransmitterCurrentRef");
            }
        }

        /// <summary>
        /// Gets or sets balance X1
        /// </summary>
        public string BalanceX1
        {
            get
            {
                return this._balanceX1;
            }

            set
            {
                // Updated only while channel 1 is available; otherwise it keeps its last text.
                this._balanceX1 = value;
                this.RaisePropertyChanged("BalanceX1");
            }
        }

        /// <summary>
        /// Gets or sets balance Y1
        /// </summary>
        public string BalanceY1
        {
            get
            {
                return this._balanceY1;
            }

            set
            {
                // Channel 1 Balance Y, read alongside BalanceX1 under the same availability check.
                this._balanceY1 = value;
                this.RaisePropertyChanged("BalanceY1");
            }
        }

        /// <summary>
        /// Gets or sets balance X2
        /// </summary>
        public string BalanceX2
        {
            get
            {
                return this._balanceX2;
            }

            set
            {
                // Updated only while channel 2 is available, from Live Measurements Balance X[1].
                this._balanceX2 = value;
                this.RaisePropertyChanged("BalanceX2");
            }
        }

        /// <summary>
        /// Gets or sets balance Y2
        /// </summary>
        public string BalanceY2
        {
            get
            {
                return this._balanceY2;
            }

            set
            {
                // Channel 2 Balance Y, under the same channel 2 availability check.
                this._balanceY2 = value;
                this.RaisePropertyChanged("BalanceY2");
            }
        }

        /// <summary>
        /// Gets or sets RCloopC1
        /// </summary>
        public string RCLoopC1
        {
            get
            {
                return this._rcLoopC1;
            }

            set
            {
                // The field is set first; the pool task below parses it when it runs.
                this._rcLoopC1 = value;
                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint currentMode;
                                uint val;

                                // Sent to the per-mode RCLoopC1 Enabled parameter as an unsigned
                                // integer, only after the current mode read succeeds. Parse
                                // failures are dropped silently.
                                if (uint.TryParse(this._rcLoopC1, out val))
                                {
                                    if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out currentMode))
                                    {
                                        this._dspUsbWrapper.EEParameterWrite("RCLoopC1 / Enabled[<mode>]", val);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("RCLoopC1");
            }
        }

        /// <summary>
        /// Gets or sets RCloopC2
        /// </summary>
        public string RCLoopC2
        {
            get
            {
                return this._rcLoopC2;
            }

            set
            {
                // Same pattern as RCLoopC1, for the RCLoopC2 Enabled parameter.
                this._rcLoopC2 = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint currentMode;
                                uint val;

                                // Parsed as uint. For example, "1" is written and "on" is not
                                // written.
                                if (uint.TryParse(this._rcLoopC2, out val))
                                {
                                    if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out currentMode))
                                    {
                                        this._dspUsbWrapper.EEParameterWrite("RCLoopC2 / Enabled[<mode>]", val);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("RCLoopC2");
            }
        }

        /// <summary>
        /// Gets or sets RCloopR1
        /// </summary>
        public string RCLoopR1
        {
            get
            {
                return this._rcLoopR1;
            }

            set
            {
                // Same pattern as RCLoopC1, for the RCLoopR1 Enabled parameter.
                this._rcLoopR1 = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint currentMode;
                                uint val;

                                // Non-numeric or negative text fails uint.TryParse and nothing is
                                // written.
                                if (uint.TryParse(this._rcLoopR1, out val))
                                {
                                    if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out currentMode))
                                    {
                                        this._dspUsbWrapper.EEParameterWrite("RCLoopR1 / Enabled[<mode>]", val);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("RCLoopR1");
            }
        }

        /// <summary>
        /// Gets or sets RCloopR2
        /// </summary>
        public string RCLoopR2
        {
            get
            {
                return this._rcLoopR2;
            }

            set
            {
                // Same pattern as RCLoopC1, for the RCLoopR2 Enabled parameter.
                this._rcLoopR2 = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                uint currentMode;
                                uint val;

                                if (uint.TryParse(this._rcLoopR2, out val))
                                {
                                    if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out currentMode))
                                    {
                                        this._dspUsbWrapper.EEParameterWrite("RCLoopR2 / Enabled[<mode>]", val);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("RCLoopR2");
            }
        }

        /// <summary>
        /// Gets or sets reference phase difference C1
        /// </summary>
        public string ReferencePhaseDifferenceC1
        {
            get
            {
                return this._referencePhaseDifferenceC1;
            }

            set
            {
                // SetReferencesPhases sets this on the UI thread from the calculator's channel 1
                // phase, with two decimals. Every assignment to CurrentFrequencyMode clears it.
                this._referencePhaseDifferenceC1 = value;
                this.RaisePropertyChanged("ReferencePhaseDifferenceC1");
            }
        }

        /// <summary>
        /// Gets or sets reference phase difference C2
        /// </summary>
        public string ReferencePhaseDifferenceC2
        {
            get
            {
                return this._referencePhaseDifferenceC2;
            }

            set
            {
                // Channel 2 phase difference from the calculator, also cleared on every mode
                // assignment.
                this._referencePhaseDifferenceC2 = value;
                this.RaisePropertyChanged("ReferencePhaseDifferenceC2");
            }
        }

        /// <summary>
        /// Gets or sets reference phase new C1
        /// </summary>
        public string ReferencePhaseNewC1
        {
            get
            {
                return this._referencePhaseNewC1;
            }

            set
            {
                // Set from the calculator's new phase after calibration. ReadParameterList also
                // loads it from Reference Phases / Channel 1 for the current mode.
                this._referencePhaseNewC1 = value;
                this.RaisePropertyChanged("ReferencePhaseNewC1");
            }
        }

        /// <summary>
        /// Gets or sets reference phase new C2
        /// </summary>
        public string ReferencePhaseNewC2
        {
            get
            {
                return this._referencePhaseNewC2;
            }

            set
            {
                // Channel 2 counterpart, loaded from Reference Phases / Channel 2.
                this._referencePhaseNewC2 = value;
                this.RaisePropertyChanged("ReferencePhaseNewC2");
            }
        }

        /// <summary>
        /// Gets or sets reference phase quality C1
        /// </summary>
        public string ReferencePhaseQualityC1
        {
            get
            {
                return this._referencePhaseQualityC1;
            }

            set
            {
                // Quality of the channel 1 result, shown with two decimals and cleared on mode
                // changes.
                this._referencePhaseQualityC1 = value;
                this.RaisePropertyChanged("ReferencePhaseQualityC1");
            }
        }

        /// <summary>
        /// Gets or sets reference phase quality C2
        /// </summary>
        public string ReferencePhaseQualityC2
        {
            get
            {
                return this._referencePhaseQualityC2;
            }

            set
            {
                this._referencePhaseQualityC2 = value;
                this.RaisePropertyChanged("ReferencePhaseQualityC2");
            }
        }

        /// <summary>
        /// Gets or sets parameter database version
        /// </summary>
        public string ParameterDatabaseVersion
        {
            get
            {
                return this._parameterDatabaseVersion;
            }

            set
            {
                this._parameterDatabaseVersion = value;
                this.RaisePropertyChanged("ParameterDatabaseVersion");
            }
        }

        /// <summary>
        /// Gets or sets stagger
        /// </summary>
        public string Stagger
        {
            get
            {
                return this._stagger;
            }

            set
            {
                // Stored first; the pool task reads the field when it runs.
                this._stagger = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;
                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            int val;
                            // Stagger is parsed as a signed int, which matches its int entry in
                            // CreateParameterList. StoreCalculatedHashValues later casts it to
                            // uint for the hash.
                            if (lockTaken && int.TryParse(this._stagger, out val))
                            {
                                this._dspUsbWrapper.EEParameterWrite("Mode Independent Data", "Stagger", val);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }
                    });
                }

                this.RaisePropertyChanged("Stagger");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether balance control is enabled?
        /// </summary>
        public bool BalanceControlEnabled
        {
            get
            {
                return this._balanceControlEnabled;
            }

            set
            {
                // Set as a side effect of reading DigitalBalanceLoop: true when the selected
                // item's text is "Disabled".
                this._balanceControlEnabled = value;
                this.RaisePropertyChanged("BalanceControlEnabled");
            }
        }

        /// <summary>
        /// Gets or sets raw active alarms
        /// </summary>
        public uint? ActiveAlarms
        {
            get
            {
                return this._activeAlarms;
            }

            set
            {
                // The mask is stored before the comparison, so GetActiveAlarms decodes the new
                // value.
                this._activeAlarms = value;

                // Work happens only when the mask differs from the previous one. For example, 4
                // followed by 4 does nothing, while 4 followed by 6 rebuilds the list. Null
                // compares unequal to any number, so null after 4 sends an empty list.
                if (_lastAlarmCount != _activeAlarms)
                {
                    List<AlarmData> activeAlarms = GetActiveAlarms();

                    // The count text has a leading space, for example " 2" for two alarms; with no
                    // alarms it is an empty string.
                    AlarmsButtonCount = activeAlarms.Count == 0 ? "" :
                                        string.Format(" {0}", activeAlarms.Count);

                    // notify alarms info
                    Messenger.Default.Send(new NotificationMessage(this, activeAlarms, "AlarmsInfoList"));
                }

                // Recorded after every assignment, so the next call compares against this value.
                _lastAlarmCount = _activeAlarms;
            }
        }

        /// <summary>
        /// Writes a parameter from the parameter list to the DSP
        /// </summary>
        /// <param name="groupName">Parameter group name.</param>
        /// <param name="parameterName">Parameter name.</param>
        /// <param name="newValue">New value as text.</param>
        /// <returns>status flag</returns>
        private bool WriteParameter(string groupName, string parameterName, string newValue)
        {
            // Calls to this method are serialised on writeParameterLock. The method does not take
            // connectDspLock.
            lock (this.writeParameterLock)
            {
                bool written = false;
                // Finds the entry with this exact Group and Name. SingleOrDefault throws
                // InvalidOperationException when more than one entry matches.
                var parameter = this.parameterList.SingleOrDefault(x => x.Name == parameterName && x.Group == groupName);
                // The boxed Type value is only a marker: its runtime type chooses the parse and
                // write overload below. For example, (uint)0 leads to uint.TryParse and the uint
                // write.
                Type type = parameter.Type.GetType();

                if (type.Equals(typeof(int)))
                {
                    int intValue;
                    if (int.TryParse(newValue, out intValue))
                    {
                        written = this._dspUsbWrapper.EEParameterWrite(parameter.Group, parameter.Name, intValue);
                    }
                }
                else if (type.Equals(typeof(uint)))
                {
                    uint uintValue;
                    if (uint.TryParse(newValue, out uintValue))
                    {
                        written = this._dspUsbWrapper.EEParameterWrite(parameter.Group, parameter.Name, uintValue);
                    }
                }
                else if (type.Equals(typeof(float)))
                {
                    float floatValue;
                    if (float.TryParse(newValue, out floatValue))
                    {
                        written = this._dspUsbWrapper.EEParameterWrite(parameter.Group, parameter.Name, floatValue);
                    }
                }
                else
                {
                    // A type other than int, uint, float or double leaves written false.
                    double doubleValue;
                    if (type.Equals(typeof(double)) && double.TryParse(newValue, out doubleValue))
                    {
                        written = this._dspUsbWrapper.EEParameterWrite(parameter.Group, parameter.Name, doubleValue);
                    }
                }

                // False covers both text that did not parse and a failed write; callers cannot
                // tell the two apart.
                return written;
            }
        }

        /// <summary>
        /// Gets or sets current mode
        /// </summary>
        public string Mode
        {
            get
            {
                return this._mode;
            }

            set
            {
                // Text of the mode number, set by GetCurrentFrequencyMode and by
                // ReadParameterList. Unlike CurrentFrequencyMode, it is set even when the mode is
                // not usable.
                this._mode = value;
                this.RaisePropertyChanged("Mode");
            }
        }

        /// <summary>
        /// Gets or sets digital balance loop
        /// </summary>
        public string DigitalBalanceLoop
        {
            get
            {
                int key;
                // Every read of this property, including reads by bindings, updates
                // BalanceControlEnabled from the selected item's text. DigitalBalanceLoopItems
                // holds only the Enabled and Disabled entries, so a numeric value that is not one
                // of its keys makes the lookup throw KeyNotFoundException.
                if (!string.IsNullOrEmpty(this._digitalBalanceLoop) && int.TryParse(this._digitalBalanceLoop, out key))
                {
                    string text = this.DigitalBalanceLoopItems[key];
                    this.BalanceControlEnabled = text == "Disabled";
                }

                return this._digitalBalanceLoop;
            }

            set
            {
                // The value is stored before any write attempt, so the view keeps the chosen item
                // even if the write fails.
                this._digitalBalanceLoop = value;

                // Unlike most writing setters, this one takes the lock and writes on the calling
                // thread. A UI edit can therefore wait up to 500 ms for connectDspLock, plus the
                // time of the write.
                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    try
                    {
                        // try and enter lock but timeout after a while
                        Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                        uint val;
                        // An error box appears only when the write itself fails. A lock timeout or
                        // unparsable text passes without a message.
                        if (lockTaken && uint.TryParse(this._digitalBalanceLoop, out val) && !this._dspUsbWrapper.EEParameterWrite("Digital Balance Loop / Mode", val))
                        {
                            ShowErrorMessage("Failed to write Digital Balance Loop", "Digital Balance Loop");
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(this.connectDspLock);
                        }
                    }
                }

                this.RaisePropertyChanged("DigitalBalanceLoop");
            }
        }

        /// <summary>
        /// Gets or sets digital balance loop items
        /// </summary>
        public Dictionary<int, string> DigitalBalanceLoopItems
        {
            get
            {
                return this._digitalBalanceLoopItems;
            }

            set
            {
                this._digitalBalanceLoopItems = value;
                this.RaisePropertyChanged("DigitalBalanceLoopItems");
            }
        }

        /// <summary>
        /// Gets or sets transmitter enable (DSF only)
        /// </summary>
        public string TransmitterEnable
        {
            get
            {
                return this._transmitterEnable;
            }

            set
            {
                // Stored first; the item list for this value comes from
                // GetDsfTransmitterOutputEnableItems.
                this._transmitterEnable = value;

                // Same synchronous pattern as DigitalBalanceLoop: the lock wait and the write
                // happen on the caller's thread.
                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    try
                    {
                        // try and enter lock but timeout after a while
                        Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                        uint val;
                        // Parsed as uint and written to the DSF Transmitter Output Enable
                        // parameter. Only a failed write shows an error.
                        if (lockTaken && uint.TryParse(this._transmitterEnable, out val) && !this._dspUsbWrapper.EEParameterWrite("Mode Independent Data / DSF Transmitter Output Enable", val))
                        {
                            ShowErrorMessage("Failed to write DSF Transmitter Output Enable", "DSF Transmitter Output Enable");
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(this.connectDspLock);
                        }
                    }
                }

                this.RaisePropertyChanged("TransmitterEnable");
            }
        }

        /// <summary>
        /// Gets or sets transmitter enable items
        /// </summary>
        public Dictionary<int, string> TransmitterEnableItems
        {
            get
            {
                return this._transmitterEnableItems;
            }

            set
            {
                this._transmitterEnableItems = value;
                this.RaisePropertyChanged("TransmitterEnableItems");
            }
        }

        /// <summary>
        /// Gets or sets head type
        /// </summary>
        public string HeadType
        {
            get
            {
                return this._headType;
            }

            set
            {
                this._headType = value;

                if (this._canWriteParameter)
                {
                    // dispatcher timeout
                    var timeout = TimeSpan.FromMilliseconds(500);

                    // timeout flag
                    bool lockTaken = false;

                    // Set on a lock timeout, a parse failure or a failed write; all three lead to
                    // the same error box.
                    bool error = false;

                    Task.Run(() =>
                    {
                        try
                        {
                            // try and enter lock but timeout after a while
                            Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                            if (lockTaken)
                            {
                                int val;
                                // The value is the numeric key of HeadTypeItems.
                                // GetProductionDetails sets it from an item's text, and
                                // ReadParameterList sets it from the DSP.
                                if (!int.TryParse(this._headType, out val) || !this._dspUsbWrapper.EEParameterWrite("Head Parameters / Head Type", val))
                                {
                                    error = true;
                                }
                            }
                            else
                            {
                                error = true;
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(this.connectDspLock);
                            }
                        }

                        // Shown from the pool task after the lock is released.
                        if (error)
                        {
                            ShowErrorMessage("Failed to write Head Type", "Head Type");
                        }
                    });
                }

                this.RaisePropertyChanged("HeadType");
            }
        }

        /// <summary>
        /// Gets or sets head type items
        /// </summary>
        public Dictionary<int, string> HeadTypeItems
        {
            get
            {
                return this._headTypeItems;
            }

            set
            {
                // Loaded from the DSP's Head Type enum by GetHeadTypeItems, keyed by enum value.
                this._headTypeItems = value;
                this.RaisePropertyChanged("HeadTypeItems");
            }
        }

        /// <summary>
        /// Gets or sets ShowAlarm Button Count Text
        /// </summary>
        public string AlarmsButtonCount
        {
            get
            {
                return alarmsButtonCount;
            }

            set
            {
                // Written only by the ActiveAlarms setter, as an empty string or a leading space
                // followed by the alarm count.
                alarmsButtonCount = value;
                RaisePropertyChanged("AlarmsButtonCount");
            }
        }

        /// <summary>
        /// Gets or sets DSP Alarms Enum List
        /// </summary>
        private EnumParameter DspAlarmsEnumList { get; set; }

        /// <summary>
        /// Gets or sets is connected to DSP?
        /// </summary>
        private bool _isConnected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the application is able to write a parameter to the DSP
        /// </summary>
        private bool _canWriteParameter { get; set; }

        /// <summary>
        /// reference phase cancelled
        /// </summary>
        private bool _refPhaseCalculationCancelled;

        /// <summary>
        /// Gets or sets dsp wrapper into app
        /// </summary>
        private DSPInterface _dspUsbWrapper { get; set; }

        #endregion

        #region Ctor        

        /// <summary>
        /// Initializes a new instance of the <see cref="DspViewModel"/> class.
        /// </summary>
        /// <param name="dspInterface">The DSP interface wrapper.</param>
        /// <param name="dataHubService">data hub query lib service</param>
        public DspViewModel(DSPInterface dspInterface, IDataHubService dataHubService)
        {
            // In the designer, no messages, commands or DSP access are set up, so every property
            // keeps its default.
            if (!this.IsInDesignMode)
            {
                // ref phase cancelled
                Messenger.Default.Register<CalculateRefPhaseCancelledMessage>(this, this.CalculateRefPhaseCancelled);
                // Registered before anything else, so these handlers are in place before the
                // worker starts.
                Messenger.Default.Register<SetProductionToolMessage>(this, this.SetProductionTool);

                // alarm msgs
                Messenger.Default.Register<NotificationMessage>(this, (msg) =>
                {
                    // StartAutoConnect starts the polling worker once; later StartAutoConnect
                    // messages are ignored while the worker field is set. KillComms and
                    // ExitApplication request cancellation.
                    switch (msg.Notification)
                    {
                        case "StartAutoConnect":
                            if (this.worker == null)
                            {
                                this.worker = new BackgroundWorker();
                                this.worker.DoWork += this.Worker_DoWork;
                                this.worker.WorkerSupportsCancellation = true;
                                this.worker.RunWorkerAsync();
                            }

                            break;
                        case "ShowAlarms":
                            ShowAlarms();
                            break;
                        case "KillComms":
                        case "ExitApplication":
                            // Cancellation only sets a flag, which Worker_DoWork checks between
                            // passes. This handler then blocks for 500 ms. A pass that is waiting
                            // for connectDspLock can take up to 5 s, so the loop may still be
                            // running afterwards.
                            this.worker.CancelAsync();
                            Thread.Sleep(500);

                            break;
                    }
                });

                this._dataHubService = dataHubService;

                // All DSP access in this class goes through this wrapper, and DisconnectComms and
                // the finalizer close it.
                this._dspUsbWrapper = dspInterface;

                // debug logging, to log all debug output to network server use tap manager app
                if (File.Exists(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/HCT_NetworkServerEnabled.txt"))
                {
                    this._dspUsbWrapper.WriteLine("Starting network tap data server...");
                    // The tap data server starts only when a marker file named
                    // HCT_NetworkServerEnabled.txt exists in the user's Personal folder.
                    this._dspUsbWrapper.StartTapDataServer(47152);
                }

                try
                {
                    // If this call throws, an error box is requested by message and
                    // Environment.Exit(0) then ends the process; Environment.Exit does not return.
                    this._dspUsbWrapper.__auth();
                }
                catch (Exception e)
                {
                    ShowErrorMessage("Error: _dspUsbWrapper.__auth() failed: " + e.Message, "DspViewModel");
                    Environment.Exit(0);
                }

                // initialise commands
                this.CalculateRefPhaseCommand = new RelayCommand<Window>(s => this.CalculateRefPhaseAsync(s), false);
                // ProductionDetailsCommand receives the entered order number text as its
                // parameter. The window parameters of the other commands are used only by
                // CalculateRefPhase, as the dialog owner.
                this.ProductionDetailsCommand = new RelayCommand<string>(s => this.GetProductionDetails(s), true);
                this.ShowAlarmsCommand = new RelayCommand<Window>(s => ShowAlarms(s), true);

                // server selection
                this.ShowSelectServerWindowCommand = new RelayCommand<Window>(s => ShowServerSelectionView(s), true);

                // The start state is disconnected: both head panels hidden, the auto-detect panel
                // shown, and writes disabled until the worker connects.
                this.SfPanelVisibility = Visibility.Hidden;
                this.DsfPanelVisibility = Visibility.Hidden;
                this.AutoDetectVisibility = Visibility.Visible;
                this._isConnected = false;
                this._canWriteParameter = false;

                // If no server has been chosen yet, the server selection window is requested
                // straight away.
                if (CurrentSelectedServer.Instance.Current == null)
                {
                    ShowServerSelectionView(null);
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows the server selection view.
        /// </summary>
        /// <param name="window">The window.</param>
        private void ShowServerSelectionView(Window window = null)
        {
            // Dispatcher.Invoke runs the send on the UI thread and blocks until the handlers
            // return, so callers on any thread get the same behaviour.
            Application.Current.Dispatcher.Invoke(new ThreadStart(() =>
            {
                Messenger.Default.Send(new NotificationMessage(this, null, MessageIds.SelectServerWindowShowMessage));
            }));
        }

        /// <summary>
        /// Shows the alarms view.
        /// </summary>
        private void ShowAlarms(Window window = null)
        {
            // Builds the list from the current ActiveAlarms mask. Nothing is sent when no bit is
            // set or the mask is null.
            List<AlarmData> activeAlarmsList = this.GetActiveAlarms();
            if (activeAlarmsList != null && activeAlarmsList.Count > 0)
            {
                // Marshalled to the UI thread because callers include the worker's
                // first-connection path.
                Application.Current.Dispatcher.Invoke(new ThreadStart(() =>
                {
                    Messenger.Default.Send(new NotificationMessage(this, activeAlarmsList, "AlarmsInfoStart"));
                }));
            }
        }

        /// <summary>
        /// Gets active Alarms List
        /// </summary>
        /// <returns>List of Alarms</returns>
        private List<AlarmData> GetActiveAlarms()
        {
            // Decodes the mask into alarm records, in ascending bit order.
            uint? activeAlarms = this.ActiveAlarms;

            List<AlarmData> activeAlarmsList = new List<AlarmData>();
            // Tests bits 0 to 30. For example, a mask of 5 (binary 101) selects alarm indexes 0
            // and 2. With a null mask, the lifted shift and & give null, the comparison is false,
            // and the list stays empty.
            for (int i = 0; i < 31; i++)
            {
                if (((activeAlarms >> i) & 1) == 1)
                {
                    // The alarm text table is created on first need. It is kept until
                    // DisconnectComms, or the first pass after a connection, sets it to null.
                    if (DspAlarmsEnumList == null)
                    {
                        DspAlarmsEnumList = new EnumParameter(this._dspUsbWrapper, "alarms_dsp");
                    }

                    if (DspAlarmsEnumList != null)
                    {
                        string retStr;
                        // Indexes with no text are skipped. Each text has three '|'-separated
                        // fields: numeric code, name and description. uint.Parse throws on a
                        // non-numeric code, and fewer than three fields throw
                        // IndexOutOfRangeException.
                        if (DspAlarmsEnumList.IndexToText((uint)i, out retStr))
                        {
                            string[] strSplitText = retStr.Split('|');
                            activeAlarmsList.Add(new AlarmData { ErrorCode = uint.Parse(strSplitText[0]),
                                Name = strSplitText[1],
                                Description = strSplitText[2]});
                        }
                    }
                }
            }
            return activeAlarmsList;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread until CancelAsync is called. Every pass updates the
        /// connection and tap data; live measurements are read only after at least 1000 ms of
        /// TickCount. For example, with last at 10000, a current count of 10980 skips them, and
        /// 11005 reads them and moves last to 11005.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            int lastTickTicks = System.Environment.TickCount;

            while (!this.worker.CancellationPending)
            {
                int currentTickCount = System.Environment.TickCount;

                bool readLiveMeasurements = (currentTickCount - lastTickTicks) >= 1000;

                this.AutoConnectOrUpdateData(readLiveMeasurements);                

                // This 20 ms pause comes between passes. A single pass can itself wait up to 5 s
                // for connectDspLock.
                Thread.Sleep(20);
                if (readLiveMeasurements)
                {
                    lastTickTicks = currentTickCount;
                }
            }

            // Marks the work as cancelled in the result the BackgroundWorker reports on
            // completion.
            e.Cancel = true;
        }

        /// <summary>
        /// Executes handler for receiving of ProductionToolMessage.
        /// </summary>
        /// <param name="setProductionToolMessage">message.</param>
        private void SetProductionTool(SetProductionToolMessage setProductionToolMessage)
        {
            // Production-only controls show or hide according to the message flag.
            this.IsProductionOnly = setProductionToolMessage.IsProductionTool ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Executes handler for Production Details click.
        /// </summary>
        /// <param name="productionOrderNumber">Production Order Number</param>
        private void GetProductionDetails(string productionOrderNumber)
        {
            // Blank or whitespace-only input gets an error box and no lookup is made.
            if (!string.IsNullOrEmpty(productionOrderNumber) && !string.IsNullOrWhiteSpace(productionOrderNumber))
            {
                this.ProductionOrderNumber = productionOrderNumber;
                string errorMessage = null;
                // On failure the data hub fills errorMessage. On success its getters below return
                // the order's fields.
                if (this._dataHubService.GetProductionDetails(ProductionOrderNumber, ref errorMessage))
                {

                    // Each assignment goes through the property setter. When writes are enabled,
                    // the setter writes the value to the DSP on a pool task; the lookup itself
                    // runs on the calling thread.
                    this.ApertureWidth = this._dataHubService.GetApertureWidth();
                    this.ApertureHeight = this._dataHubService.GetApertureHeight();
                    this.ZDimension = this._dataHubService.GetZDimension();
                    this.CoilPitch = this._dataHubService.GetCoilPitch();

                    var headType = this._dataHubService.GetHeadType();
                    var construction = this._dataHubService.GetConstruction();

                    // A head type of R with construction RZ, compared without regard to case,
                    // becomes RZ before it is matched against the HeadTypeItems texts.
                    if (headType.ToUpperInvariant() == "R" && construction.ToUpperInvariant() == "RZ")
                    {
                        headType = "RZ";
                    }

                    // Matches the item by its exact text. With no match, FirstOrDefault yields a
                    // default pair, and its key 0 is assigned as "0".
                    this.HeadType = this.HeadTypeItems.FirstOrDefault(x => x.Value == headType).Key.ToString();

                    // Set frequency
                    var headFrequency = this._dataHubService.GetHeadFrequency();

                    // Only SF heads take a tuned frequency from the order; every other receiver
                    // type skips this step.
                    switch (this.ReceiverType)
                    {
                        case BindingEnums.ReceiverType.SF:
                            // The order's frequency must match exactly one entry after both sides
                            // are trimmed, so trailing spaces on either side do not matter. Zero
                            // or several matches report a data mismatch.
                            var frequency = HeadFrequenciesSF.Where(x => x.Value.Trim() == headFrequency.Trim());
                            if (frequency != null && frequency.Count() == 1)
                            {
                                // Goes through the HeadFrequencies_SF setter, which writes the
                                // frequency and rebuilds the mode list.
                                this.HeadFrequencies_SF = frequency.First().Key;
                            }
                            else
                            {
                                ShowErrorMessage("Error: Cannot write Head Frequency due to data mismatch", "Production Details");
                            }

                            break;
                        default:
                            break;
                    }

                    // Assigned last. Its setter writes only a valid 10-character value, and after
                    // a successful write it turns writes off until the worker's next connected
                    // pass.
                    this.HeadSerialNumber = this._dataHubService.GetHeadSerialNumber();
                    this.ProductionOrderNumber = null;
                    // The success box follows the setter calls, which have only started their
                    // background writes, so it does not wait for their results.
                    ShowInfoMessage("Production Details Successfully Written", "Production Details");
                }
                else
                {
                    ShowErrorMessage("Error: " + errorMessage, "Production Details");
                }
            }
            else
            {
                ShowErrorMessage("Error: Please Enter a valid Production Order Number", "Production Details");
            }

            // Focus is reset in every case: success, lookup failure or invalid input.
            Messenger.Default.Send(new SetFocusMessage());
        }

        /// <summary>
        /// Get Head frequency string for the view
        /// </summary>
        /// <param name="headFrequency">Head Frequency</param>
        private void GetHeadFrequencyFromString(string headFrequency)
        {
        }

        /// <summary>
        /// Handles close ref phase window event (can be called in multiple ways).
        /// </summary>
        /// <param name="obj">CalculateRefPhaseCancelledMessage.</param>
        private void CalculateRefPhaseCancelled(CalculateRefPhaseCancelledMessage obj)
        {
            // SetReferencesPhases polls this flag and stops on its next pass. The closed-window
            // message goes out straight away.
            this._refPhaseCalculationCancelled = true;
            Messenger.Default.Send(new CalculateRefPhaseClosedWindowMessage(true));
        }

        /// <summary>
        /// Handles click event of refphase button message.
        /// </summary>
        /// <param name="window">The parent window object passed in.</param>
        private void CalculateRefPhaseAsync(Window window)
        {
            // Runs CalculateRefPhase on the command's thread and returns only when the calibration
            // dialog closes.
            this.CalculateRefPhase(window);
        }

        /// <summary>
        /// Executes CalculateRefPhase command
        /// </summary>
        /// <param name="window">The parent window object passed in.</param>
        private void CalculateRefPhase(Window window)
        {
            // The dialog is created on the UI thread and owned by the passed window. The
            // calibration itself runs on a separate thread, started before ShowDialog.
            var calculateReferencePhase = new CalculateReferencePhase();
            calculateReferencePhase.Owner = window;
            // The thread takes connectDspLock, so the worker's polling pauses for the whole
            // calibration. If the lock is not obtained within 500 ms, the thread ends and nothing
            // is calibrated.
            new Thread(() => 
            {
                // dispatcher timeout
                var timeout = TimeSpan.FromMilliseconds(500);

                // timeout flag
                bool lockTaken = false;

                try
                {
                    // try and enter lock but timeout after a while
                    Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                    if (lockTaken)
                    {
                        // Writes are turned off so the property updates made by ReadParameterList
                        // and WriteReferences are not sent back. The worker turns them on again
                        // after this thread releases the lock.
                        this._canWriteParameter = false;
                        this.SetReferencesPhases();
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this.connectDspLock);
                    }
                }
            }).Start();
            
            // ShowDialog runs a nested message loop, so the calibration thread's Dispatcher.Invoke
            // calls and messages reach the UI while the dialog is open.
            calculateReferencePhase.ShowDialog();
        }

        /// <summary>
        /// Sets up reference phases, determines stick location, then sends progress messages back
        /// to view
        /// </summary>
        private void SetReferencesPhases()
        {
            // Reset at the start, so a cancel from an earlier run does not stop this one.
            this._refPhaseCalculationCancelled = false;
            var showHashMismatch = false;
            uint calculatedHashValue;
            uint currentRefHashValue;

            // Compares a hash of the current control parameters with the hash stored at the last
            // calibration. A mismatch is only shown later, as a warning. A read failure aborts
            // before any setting is changed.
            if (this.StoreCalculatedHashValues(out calculatedHashValue, out currentRefHashValue))
            {
                if (calculatedHashValue != currentRefHashValue)
                {
                    showHashMismatch = true;
                }
            }
            else
            {
                Messenger.Default.Send(new StatusMessage("Failed to Get DSP Capture Reference Values", null));
                return;
            }

            // The speed parameters are saved and forced to fixed values before the calculator is
            // set up. A failure here puts back what was saved and returns before Setup is called.
            if (!this.StoreCurrentSpeedSettings())
            {
                Messenger.Default.Send(new StatusMessage("Failed to Store Current Speed Settings", null));
                if (this.speedParameterSaver != null)
                {
                    this.speedParameterSaver.Restore();
                    this.speedParameterSaver = null;
                }

                return;
            }

            ReferencePhaseCalculator.StateCode refphasestate = ReferencePhaseCalculator.StateCode.NotSetup;
            // The calculator works on the same DSP wrapper. Both the setup failure path and the
            // normal end call Delete on it and restore the saved speed settings.
            var refphase = new ReferencePhaseCalculator(this._dspUsbWrapper);

            if (refphase != null)
            {
                // Any result other than Setup is turned into a status text for the dialog.
                var cr = refphase.Setup();
                if (cr == ReferencePhaseCalculator.SetupResultCode.Setup)
                {
                    refphasestate = ReferencePhaseCalculator.StateCode.NotSetup;
                }
                else
                {
                    string msg = string.Empty;
                    if (cr == ReferencePhaseCalculator.SetupResultCode.FailedToStartReferencesCapture)
                    {
                        msg = "Setup Error: Failed To Start References Capture";
                    }
                    else if (cr == ReferencePhaseCalculator.SetupResultCode.LostCommunitcation)
                    {
                        msg = "Setup Error: Lost Communitcation";
                    }
                    else if (cr == ReferencePhaseCalculator.SetupResultCode.NotSetup)
                    {
                        msg = "Setup Error: Not Setup";
                    }
                    else
                    {
                        msg = "Setup Error: Unknown Error";
                    }

                    Messenger.Default.Send(new StatusMessage(msg, null));
                    // Waits 2.5 s after sending the failure text, then cleans up and returns.
                    System.Threading.Thread.Sleep(2500);

                    refphase.Delete();
                    refphase = null;
                    if (this.speedParameterSaver != null)
                    {
                        this.speedParameterSaver.Restore();
                        this.speedParameterSaver = null;
                    }

                    return;
                }
            }

            if (refphase != null)
            {
                var result = ReferencePhaseCalculator.StateCode.NotSetup;

                // Polls until the run is cancelled, the connection drops, or the calculator
                // reports Complete. Each pass processes tap data with argument 1 and then reads
                // State.
                while (!this._refPhaseCalculationCancelled
                    && this._dspUsbWrapper.IsCommsConnectionOpen()
                    && refphasestate != ReferencePhaseCalculator.StateCode.Complete)
                {
                    this._dspUsbWrapper.ProcessTapData(1);
                    result = refphase.State;

                    // Messages are sent only when the state changes, so each state's text goes out
                    // once per transition.
                    if (result != refphasestate)
                    {
                        refphasestate = result;

                        string statusMsg;
                        string hashMsg;

                        switch (refphasestate)
                        {
                            case ReferencePhaseCalculator.StateCode.NotSetup:
                                // refphasestate starts at NotSetup, so this case is reached only
                                // when the calculator goes back to NotSetup after another state.
                                Messenger.Default.Send(new CalculateRefPhaseCancelledMessage(false));
                                break;

                            case ReferencePhaseCalculator.StateCode.Settling:
                                Messenger.Default.Send(new StatusMessage("Waiting for signal to settle...", null));
                                break;

                            case ReferencePhaseCalculator.StateCode.Waiting:
                                // The checksum warning travels only with the first Waiting
                                // message, because showHashMismatch is cleared just after it.
                                statusMsg = "Ready to measure reference phase, pass stick...";
                                hashMsg = null;
                                if (showHashMismatch)
                                {
                                    // hashMsg is null at this point, and appending to null yields
                                    // just the formatted text.
                                    hashMsg += string.Format("Warning: Checksum Mismatch Detected. Calculated Hash: {0}, DSP Stored Hash: {1}", calculatedHashValue, currentRefHashValue);
                                }

                                showHashMismatch = false;
                                Messenger.Default.Send(new StatusMessage(statusMsg, hashMsg));
                                break;

                            case ReferencePhaseCalculator.StateCode.Processing:
                                Messenger.Default.Send(new StatusMessage("Signal detected, processing data...", null));
                                break;

                            case ReferencePhaseCalculator.StateCode.Complete:
                                // The completion text is sent before Calculate runs. If the
                                // calculation fails, a later status message replaces it.
                                Messenger.Default.Send(new StatusMessage("Calibrate Reference Phase Completed Successfully", null));

                                // resultsCodes holds one code per channel: index 0 for channel 1
                                // and index 1 for channel 2. Only available channels are checked,
                                // and the first failing channel is the one reported.
                                var resultsCodes = refphase.Calculate(true);

                                if (resultsCodes != null)
                                {
                                    var errorMessage = string.Empty;

                                    if (this.Channel1Available && resultsCodes[0] != ReferencePhaseCalculator.CalculationResultCode.Success)
                                    {
                                        errorMessage = this.GetReferencePhaseError(resultsCodes, 1);
                                    }
                                    if (this.Channel2Available && resultsCodes[1] != ReferencePhaseCalculator.CalculationResultCode.Success && string.IsNullOrEmpty(errorMessage))
                                    {
                                        errorMessage = this.GetReferencePhaseError(resultsCodes, 2);
                                    }

                                    // GetReferencePhaseError returns an empty string for codes it
                                    // does not list, and such a code follows the same path as
                                    // success.
                                    if (!string.IsNullOrEmpty(errorMessage))
                                    {
                                        Messenger.Default.Send(new StatusMessage(errorMessage, null));
                                    }
                                    else
                                    {
                                        if (this.Channel1Available)
                                        {
                                            // Results are formatted with two decimals and set on
                                            // the UI thread through Dispatcher.Invoke, which
                                            // blocks this thread until they are set.
                                            Application.Current.Dispatcher.Invoke(new ThreadStart(() =>
                                            {
                                                this.ReferencePhaseDifferenceC1 = refphase.Results[0].phase.ToString("F2");
                                                this.ReferencePhaseNewC1 = refphase.Results[0].newphase.ToString("F2");
                                                this.ReferencePhaseQualityC1 = refphase.Results[0].quality.ToString("F2");
                                            }));
                                        }

                                        if (this.Channel2Available)
                                        {
                                            Application.Current.Dispatcher.Invoke(new ThreadStart(() =>
                                            {
                                                this.ReferencePhaseDifferenceC2 = refphase.Results[1].phase.ToString("F2");
                                                this.ReferencePhaseNewC2 = refphase.Results[1].newphase.ToString("F2");
                                                this.ReferencePhaseQualityC2 = refphase.Results[1].quality.ToString("F2");
                                            }));
                                        }                                        

                                        // WriteReferences copies live measurements into the
                                        // per-mode reference parameters. Only if that succeeds is
                                        // the new hash computed and stored, with save set to true,
                                        // so the next run compares against these values.
                                        var writeReferencesSucceded = this.WriteReferences();
                                        if (writeReferencesSucceded)
                                        {
                                            // Calculate and store the hash value for new references
                                            calculatedHashValue = 0;
                                            currentRefHashValue = 0;

                                            writeReferencesSucceded = this.StoreCalculatedHashValues(out calculatedHashValue, out currentRefHashValue, true);
                                        }

                                        if (!writeReferencesSucceded)
                                        {
                                            Messenger.Default.Send(new StatusMessage("Failed to Write/Store References", null));
                                        }

                                        // Refreshes every listed property from the DSP, skipping
                                        // the head frequency. Writes are off, so the refreshed
                                        // values are not written back.
                                        this.ReadParameterList(true);
                                    }
                                }

                                break;
                        }
                    }
                }
            }

            if (refphase != null)
            {
                // Deletes the calculator and restores the saved speed settings, whether the loop
                // ended through completion, cancellation or a lost connection.
                refphase.Delete();
                refphase = null;
            }

            if (this.speedParameterSaver != null)
            {
                this.speedParameterSaver.Restore();
                this.speedParameterSaver = null;
            }
        }

        /// <summary>
        /// Stores current speed settings in cache and restores them at the end of reference phase calibration
        /// </summary>
        private bool StoreCurrentSpeedSettings()
        {
            // reference phase might crash unless DSP locked at constant speed
            var status = true;

            // Every step below throws on failure, except the write of the speed setting.
            try
            {
                // The speed setting is an enum parameter, so the text "Variable" is converted to
                // the numeric value stored on the DSP.
                EnumParameter speedSetting = new EnumParameter(this._dspUsbWrapper, "Mode Independent Data / Speed Setting");

                // The saver covers the speed setting, Speed and Speed Scale. Save is called before
                // any of them is changed, and the caller restores them later through the same
                // field.
                this.speedParameterSaver = new ParameterSaver(this._dspUsbWrapper, new[] { speedSetting.Parameter, "Speed", "Speed Scale" }, true);

                this.speedParameterSaver.Save();

                int value;
                if (speedSetting.TextToValue("Variable", out value))
                {
                    // write "Variable"
                    if (!this._dspUsbWrapper.EEParameterWrite(speedSetting.Parameter, (float)value))
                    {
                        // A failed write of the speed setting is only logged. A missing "Variable"
                        // entry, or a failed write of Speed Scale or Speed, throws and makes the
                        // method return false.
                        this._dspUsbWrapper.WriteLine("Failed to write " + speedSetting.Parameter);
                    }
                }
                else
                {
                    throw new Exception("'Variable' is not a valid value for parameter " + speedSetting.Parameter);
                }

                // write "1"
                if (!this._dspUsbWrapper.EEParameterWrite("Mode Independent Data / Speed Scale", (double)1))
                {
                    throw new Exception("Failed to write Speed Scale");
                }

                // write "40"
                if (!this._dspUsbWrapper.EEParameterWrite("Product Data / Speed", (double)40))
                {
                    throw new Exception("Failed to write Speed");
                }
            }
            catch (Exception)
            {
                // Every exception, including ones from EnumParameter or ParameterSaver, becomes a
                // false return. The saver field may already be set, and the caller uses it to
                // restore the settings.
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Checks to see if parameter are different to the ones used in last calibration
        /// </summary>
        /// <param name="calculatedHashValue">New Calculated Hash Value</param>
        /// <param name="currentRefHashValue">Current Ref Hash Value</param>
        /// <param name="saveCalculatedHashValue">Wether we need to save the new hash value</param>
        /// <returns>status flag</returns>
        private bool StoreCalculatedHashValues(out uint calculatedHashValue, out uint currentRefHashValue, bool saveCalculatedHashValue = false)
        {
            // Both outputs start at 0. When the method returns false, they hold 0 or whatever had
            // been read before the failure.
            calculatedHashValue = 0;
            currentRefHashValue = 0;

            var status = true;

            try
            {
                // Calculate current hash
                uint selfCheckEnabled;
                // Reads, in order: the self check enable flag, one control value depending on the
                // receiver type, stagger, the stored hash, and the self check gain. The first
                // failed read throws, and the method returns false.
                if (this._dspUsbWrapper.EEParameterRead("Mode Independent Data / Self Check Enable", out selfCheckEnabled))
                {
                    uint powerDriveControl = 0;
                    uint currentControl = 0;

                    // DSF heads hash the current control and leave powerDriveControl at 0. All
                    // other types hash the power drive gain and leave currentControl at 0.
                    switch (this.ReceiverType)
                    {
                        case BindingEnums.ReceiverType.DSF:
                            if (!this._dspUsbWrapper.EEParameterRead("DSF Current Control / Control[<mode>]", out currentControl))
                            {
                                throw new Exception("DSF Current Control / Control[< mode >] Read Failed");
                            }

                            break;

                        default:
                            if (!this._dspUsbWrapper.EEParameterRead("Power Drive Control / Gain[<mode>]", out powerDriveControl))
                            {
                                throw new Exception("Power Drive Control / Gain[<mode>] Read Failed");
                            }

                            break;
                    }

                    int stagger;
                    if (this._dspUsbWrapper.EEParameterRead("Mode Independent Data / Stagger", out stagger))
                    {
                        if (!this._dspUsbWrapper.EEParameterRead("References Hash / Hash[<mode>]", out currentRefHashValue))
                        {
                            throw new Exception("References Hash / Hash[<mode>] Read Failed");
                        }

                        uint selfCheckControl;
                        if (!this._dspUsbWrapper.EEParameterRead("Self Check Control / Gain[<mode>]", out selfCheckControl))
                        {
                            throw new Exception("Self Check Control / Gain[<mode>] Read Failed");
                        }

                        // Stagger is read as int and cast to uint, so a negative stagger such as
                        // -1 is hashed as 4294967295.
                        calculatedHashValue = this.CalculateHashFromControlParameters(selfCheckEnabled, powerDriveControl, currentControl, selfCheckControl, (uint)stagger);
                        // Only the call made after calibration saves the hash; the check before
                        // calibration only compares.
                        if (saveCalculatedHashValue)
                        {
                            if (!this._dspUsbWrapper.EEParameterWrite("References Hash / Hash[<mode>]", calculatedHashValue))
                            {
                                throw new Exception("References Hash / Hash[<mode>] Write Failed");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Mode Independent Data / Stagger Read Failed");
                    }
                }
                else
                {
                    throw new Exception("Mode Independent Data / Self Check Enable Read Failed");
                }
            }
            catch (Exception)
            {
                status = false;
            }            

            return status;
        }

        /// <summary>
        /// Copies the measured live values into the DSP reference parameters for the current mode
        /// </summary>
        /// <returns>Status flag</returns>
        private bool WriteReferences()
        {
            // Becomes false on the first exception from the copy loop; later entries are then not
            // processed.
            var passedStatus = true;

            // Each entry reads ReadParam and writes the value to WriteParam for the current mode.
            // Entries with a PropertyName also update that view model property.
            var referenceParameters = new List<ReferenceParameters>
            {
                new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Self Check Magnitude[0]",
                    WriteParam = "Self Check Ref Magnitude / Channel 1[<mode>]",
                    PropertyName = "SelfCheckMagnitudeRefC1"
                },
                new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Self Check Magnitude[1]",
                    WriteParam = "Self Check Ref Magnitude / Channel 2[<mode>]",
                    PropertyName = "SelfCheckMagnitudeRefC2"
                },
                new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Self Check Phase[0]",
                    WriteParam = "Self Check Ref Phase / Channel 1[<mode>]",
                    PropertyName = "SelfCheckPhaseRefC1"
                },
                new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Self Check Phase[1]",
                    WriteParam = "Self Check Ref Phase / Channel 2[<mode>]",
                    PropertyName = "SelfCheckPhaseRefC2"
                }
            };

            // optional
            if (this._dspUsbWrapper.IsEEParameterValid("Balance Channel 1 Ref / Balance X[<mode>]"))
            {
                // The balance references are added only when the channel 1 Balance X reference
                // exists, and then for both channels. These entries have no PropertyName, so no
                // property is updated for them.
                referenceParameters.Add(new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Balance X[0]",
                    WriteParam = "Balance Channel 1 Ref / Balance X[<mode>]"
                });

                referenceParameters.Add(new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Balance Y[0]",
                    WriteParam = "Balance Channel 1 Ref / Balance Y[<mode>]"
                });

                referenceParameters.Add(new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Balance X[1]",
                    WriteParam = "Balance Channel 2 Ref / Balance X[<mode>]"
                });

                referenceParameters.Add(new ReferenceParameters
                {
                    ReadParam = "Live Measurements / Balance Y[1]",
                    WriteParam = "Balance Channel 2 Ref / Balance Y[<mode>]"
                });
            }

            switch (this.ReceiverType)
            {
                case BindingEnums.ReceiverType.DSF:
                    // DSF heads add the transmitter current reference only when both the live and
                    // the reference parameters exist.
                    if (this._dspUsbWrapper.IsEEParameterValid("Live Measurements / Transmitter Current")
                        && this._dspUsbWrapper.IsEEParameterValid("Transmitter Current Ref / Ref[<mode>]"))
                    {
                        referenceParameters.Add(new ReferenceParameters
                        {
                            ReadParam = "Live Measurements / Transmitter Current",
                            WriteParam = "Transmitter Current Ref / Ref[<mode>]",
                            PropertyName = "TransmitterCurrentRef"
                        });
                    }

                    break;
                default:
                    // The power drive voltage reference for non-DSF heads is also optional. The
                    // two entries below are always added.
                    if (this._dspUsbWrapper.IsEEParameterValid("Live Measurements / Power Drive Voltage")
                        && this._dspUsbWrapper.IsEEParameterValid("Power Drive Ref / Ref[<mode>]"))
                    {
                        referenceParameters.Add(new ReferenceParameters
                        {
                            ReadParam = "Live Measurements / Power Drive Voltage",
                            WriteParam = "Power Drive Ref / Ref[<mode>]",
                            PropertyName = "PowerDriveMagnitudeRef"
                        });
                    }

                    referenceParameters.Add(new ReferenceParameters
                    {
                        ReadParam = "Live Measurements / Drive Phase Difference",
                        WriteParam = "Drive Phase Difference Ref / Ref[<mode>]",
                        PropertyName = "DriveDelayRef"
                    });

                    referenceParameters.Add(new ReferenceParameters
                    {
                        ReadParam = "Live Measurements / Drive Distortion",
                        WriteParam = "Drive Distortion Ref / Ref[<mode>]",
                        PropertyName = "PowerDriveDistortionRef"
                    });

                    break;
            }

            try
            {
                // loop through the parameters, read each live value and store it as the reference value for the current mode
                uint mode;
                // The mode read, with a 200 ms timeout, must succeed before any reference is
                // copied.
                if (this._dspUsbWrapper.EEParameterRead("Mode", out mode, 200))
                {
                    // Entries are processed in list order, and the first read or write failure
                    // throws. References written before the failure stay written on the DSP.
                    foreach (var param in referenceParameters)
                    {
                        double val;
                        if (this._dspUsbWrapper.EEParameterRead(param.ReadParam, out val, 200))
                        {
                            if (this._dspUsbWrapper.EEParameterWrite(param.WriteParam, val))
                            {
                                if (!string.IsNullOrWhiteSpace(param.PropertyName))
                                {
                                    // The property is found by name through reflection. A renamed
                                    // property whose PropertyName is not updated here makes this
                                    // throw and the method return false.
                                    PropertyInfo propertyInfo = this.GetType().GetProperty(param.PropertyName);
                                    if (propertyInfo != null)
                                    {
                                        // Shown with two decimals. This runs on the calibration
                                        // thread, not through the dispatcher.
                                        propertyInfo.SetValue(this, val.ToString("F2"));
                                    }
                                    else
                                    {
                                        // error: property not found in view model
                                        throw new Exception("WriteReferences Error > Property not defined in VM >> " + param.PropertyName);
                                    }
                                }
                            }
                            else
                            {
                                // error: failed to write parameter
                                throw new Exception("WriteReferences Error > Failed to write parameter >> " + param.WriteParam);
                            }
                        }
                        else
                        {
                            // error: failed to read parameter
                            throw new Exception("WriteReferences Error > Failed to read parameter >> " + param.ReadParam);
                        }
                    }
                }
                else
                {
                    // error: failed to read parameter
                    throw new Exception("WriteReferences Error > Failed to read mode");
                }
            }
            catch (Exception)
            {
                // Any failure in the loop, including a missing property, is reported only as
                // false.
                passedStatus = false;
            }

            return passedStatus;
        }

        /// <summary>
        /// Gets refernce phase error from calc results
        /// </summary>
        private string GetReferencePhaseError(ReferencePhaseCalculator.CalculationResultCode[] results, int channelNo)
        {
            // An empty string is returned for any code that has no case below.
            string msg = string.Empty;
            // channelNo is 1-based, so channel 2 reads results[1].
            switch (results[channelNo - 1])
            {
                case ReferencePhaseCalculator.CalculationResultCode.FailedToReadReferencePhaseValue:
                    msg = string.Format("Failed To Read Reference Phase Value C{0}", channelNo);
                    break;

                case ReferencePhaseCalculator.CalculationResultCode.FailedToWriteReferencePhaseValue:
                    msg = string.Format("Failed To Write Reference Phase Value C{0}", channelNo);
                    break;

                case ReferencePhaseCalculator.CalculationResultCode.PhaseQualityTooLow:
                    msg = string.Format("Reference Phase Quality Too Low C{0}", channelNo);
                    break;

                case ReferencePhaseCalculator.CalculationResultCode.UnableToCalculatePhase:
                    msg = string.Format("Unable To Calculate Reference Phase C{0}", channelNo);
                    break;

                // Saturation produces the same text for either channel, with no channel number.
                case ReferencePhaseCalculator.CalculationResultCode.FailedBecauseReceiverSaturated:
                    msg = "Receiver Saturation Detected, Use Smaller Ferrite Sample";
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Creates Parameter list  
        /// </summary>
        /// <param name="receiverType">SF/DSF Receiver Type</param>
        private void CreateParameterList(ReceiverType? receiverType)
        {
            // Any previous list is dropped and a new one is built. UpdateDSPData calls this once
            // per connection, after the receiver type is known.
            if (this.parameterList != null)
            {
                this.parameterList.Clear();
                this.parameterList = null;
            }

            // Each entry maps a DSP parameter to a property name. If FullName is set, reads use
            // it; otherwise they use Group and Name. The boxed Type value selects the read
            // overload, and DecimalPlaces and ScalingFactor shape the text for float and double
            // entries.
            this.parameterList = new List<Parameter>
            {
                // common
                new Parameter
                {
                    // Mode comes first in the list, so Mode is updated before the per-mode values
                    // that follow it.
                    Group = "Product Data",
                    Name = "Mode",
                    PropertyName = "Mode",
                    Type = (uint)0
                },

                new Parameter
                {
                    Group = "Mode Independent Data",
                    Name = "Stagger",
                    PropertyName = "Stagger",
                    Type = (int)0
                },

                new Parameter
                {
                    FullName = "Self Check Control / Gain[<mode>]",
                    Group = "Self Check Control",
                    Name = "Gain",
                    PropertyName = "SelfCheckControlGain",
                    Type = (uint)0
                },

                new Parameter
                {
                    Group = "Head Parameters",
                    Name = "CoilPitch",
                    PropertyName = "CoilPitch",
                    Type = (double)0,
                    DecimalPlaces = 0,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    Group = "Head Parameters",
                    Name = "Aperture Width",
                    PropertyName = "ApertureWidth",
                    Type = (double)0,
                    DecimalPlaces = 0,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    Group = "Head Parameters",
                    Name = "Aperture Height",
                    PropertyName = "ApertureHeight",
                    Type = (double)0,
                    DecimalPlaces = 0,
                    ScalingFactor = 1
                },
                    
                new Parameter
                {
                    Group = "Head Parameters",
                    Name = "Z Dimension",
                    PropertyName = "ZDimension",
                    Type = (double)0,
                    DecimalPlaces = 0,
                    ScalingFactor = 1
                },           

                new Parameter
                {
                    FullName = "RCLoopC1 / Enabled[<mode>]",
                    Group = "RCLoopC1",
                    Name = "Enabled",
                    PropertyName = "RCLoopC1",
                    Type = (uint)0
                },

                new Parameter
                {
                    FullName = "RCLoopR1 / Enabled[<mode>]",
                    Group = "RCLoopR1",
                    Name = "Enabled",
                    PropertyName = "RCLoopR1",
                    Type = (uint)0
                },

                new Parameter
                {
                    FullName = "RCLoopC2 / Enabled[<mode>]",
                    Group = "RCLoopC2",
                    Name = "Enabled",
                    PropertyName = "RCLoopC2",
                    Type = (uint)0
                },

                new Parameter
                {
                    FullName = "RCLoopR2 / Enabled[<mode>]",
                    Group = "RCLoopR2",
                    Name = "Enabled",
                    PropertyName = "RCLoopR2",
                    Type = (uint)0
                },

                new Parameter
                {
                    FullName = "Self Check Ref Magnitude / Channel 1[<mode>]",
                    Group = "Self Check Ref Magnitude",
                    Name = "Channel 1",
                    PropertyName = "SelfCheckMagnitudeRefC1",
                    Type = (double)0,
                    DecimalPlaces = 2,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    FullName = "Self Check Ref Magnitude / Channel 2[<mode>]",
                    Group = "Self Check Ref Magnitude",
                    Name = "Channel 2",
                    PropertyName = "SelfCheckMagnitudeRefC2",
                    Type = (double)0,
                    DecimalPlaces = 2,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    FullName = "Self Check Ref Phase / Channel 1[<mode>]",
                    Group = "Self Check Ref Magnitude",
                    Name = "Channel 1",
                    PropertyName = "SelfCheckPhaseRefC1",
                    Type = (double)0,
                    DecimalPlaces = 2,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    FullName = "Self Check Ref Phase / Channel 2[<mode>]",
                    Group = "Self Check Ref Magnitude",
                    Name = "Channel 2",
                    PropertyName = "SelfCheckPhaseRefC2",
                    Type = (double)0,
                    DecimalPlaces = 2,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    FullName = "Digital Balance Loop / Mode",
                    Name = "Digital Balance Loop",
                    PropertyName = "DigitalBalanceLoop",
                    Type = (uint)0
                },

                new Parameter
                {
                    FullName = "Head Parameters / Head Type",
                    Name = "Digital Balance Loop",
                    PropertyName = "HeadType",
                    Type = (uint)0
                },

                new Parameter
                {
                    FullName = "Reference Phases / Channel 1[<mode>]",
                    Group = "Reference Phases",
                    Name = "Channel 1",
                    PropertyName = "ReferencePhaseNewC1",
                    Type = (double)0,
                    DecimalPlaces = 2,
                    ScalingFactor = 1
                },

                new Parameter
                {
                    FullName = "Reference Phases / Channel 2[<mode>]",
                    Group = "Reference Phases",
                    Name = "Channel 2",
                    PropertyName = "ReferencePhaseNewC2",
                    Type = (double)0,
                    DecimalPlaces = 2,
                    ScalingFactor = 1
                },
            };

            // The extra entries depend on the exact receiver type. SF adds the power drive
            // entries, and DSF adds the current control plus optional transmitter entries. Any
            // other value, including null, keeps only the common list.
            switch (receiverType)
            {
                case BindingEnums.ReceiverType.SF: // SF
                    var sf = new List<Parameter>
                    {
                        new Parameter
                        {
                            FullName = "Power Drive Control / Gain[<mode>]",
                            Group = "Power Drive Control",
                            Name = "Gain",
                            PropertyName = "PowerDriveControl",
                            Type = (uint)0
                        },
                        new Parameter
                        {
                            FullName = "Power Drive Ref / Ref[<mode>]",
                            Group = "Power Drive Ref",
                            Name = "Ref",
                            PropertyName = "PowerDriveMagnitudeRef",
                            Type = (double)0,
                            DecimalPlaces = 2,
                            ScalingFactor = 1
                        },
                        new Parameter
                        {
                            FullName = "Drive Phase Difference Ref / Ref[<mode>]",
                            Group = "Drive Phase Difference Ref",
                            Name = "Ref",
                            PropertyName = "DriveDelayRef",
                            Type = (double)0,
                            DecimalPlaces = 2,
                            ScalingFactor = 1
                        },
                        new Parameter
                        {
                            FullName = "Drive Distortion Ref / Ref[<mode>]",
                            Group = "Drive Distortion Ref",
                            Name = "Ref",
                            PropertyName = "PowerDriveDistortionRef",
                            Type = (double)0,
                            DecimalPlaces = 2,
                            ScalingFactor = 1
                        }
                    };

                    this.parameterList.AddRange(sf);
                    break;

                case BindingEnums.ReceiverType.DSF: // DSF
                    var dsf = new List<Parameter>
                    {
                        new Parameter
                        {
                            FullName = "DSF Current Control / Control[<mode>]",
                            Group = "DSF Current Control",
                            Name = "Control",
                            PropertyName = "CurrentControl",
                            Type = (uint)0
                        }
                    };

                    // Optional DSF entries are added only when IsEEParameterValid reports them,
                    // and they come before the current control entry.
                    if (this._dspUsbWrapper.IsEEParameterValid("Mode Independent Data / DSF Transmitter Output Enable"))
                    {
                        this.parameterList.Add(new Parameter
                        {
                            FullName = "Mode Independent Data / DSF Transmitter Output Enable",
                            Name = "DSF Transmitter Output Enable",
                            PropertyName = "TransmitterEnable",
                            Type = (uint)0
                        });
                    }

                    if (this._dspUsbWrapper.IsEEParameterValid("Transmitter Current Ref / Ref[<mode>]"))
                    {
                        // With ScalingFactor 1000 and no decimals, a stored value of 0.0123 is
                        // shown as 12.
                        this.parameterList.Add(new Parameter
                        {
                            FullName = "Transmitter Current Ref / Ref[<mode>]",
                            Group = "Transmitter Current Ref",
                            Name = "Ref",
                            PropertyName = "TransmitterCurrentRef",
                            Type = (double)0,
                            DecimalPlaces = 0,
                            ScalingFactor = 1000
                        });
                    }

                    this.parameterList.AddRange(dsf);
                    break;
            }
        }

        /// <summary>
        /// Runs one worker pass under connectDspLock, waiting up to 5 s for it. If a setter's pool
        /// task or the calibration holds the lock longer, the pass is skipped and tried again after
        /// the worker's 20 ms sleep.
        /// </summary>
        private void AutoConnectOrUpdateData(bool readLiveMeasurements)
        {
            // dispatcher timeout
            var timeout = TimeSpan.FromMilliseconds(5000);

            // timeout flag
            bool lockTaken = false;

            try
            {
                // try and enter lock but timeout after a while
                Monitor.TryEnter(this.connectDspLock, timeout, ref lockTaken);
                if (lockTaken)
                {
                    this.UpdateDSPData(readLiveMeasurements);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.connectDspLock);
                }
            }
        }

        /// <summary>
        /// true until the alarms have been read after a connection
        /// </summary>
        private bool firstConnection = true;

        /// <summary>
        /// Update DSP dato into view model class
        /// Part of the connect comms procedure
        /// </summary>
        private void UpdateDSPData(bool readLiveMeasurements)
        {   
            // Each pass handles one of three cases. With no open connection, it looks for a board
            // and connects. If the connection closed since the first check, it disconnects.
            // Otherwise it reads live values when due and processes tap data. Any exception
            // disconnects.
            try
            {
                if (!this._dspUsbWrapper.IsCommsConnectionOpen())
                {
                    this._isConnected = false;

                    // A negative id means no connectable device was found.
                    int foundID = this._dspUsbWrapper.FindFirstConnectableDevice();

                    if (foundID > -1)
                    {
                        this.ConnectionErrorMessage = "Connecting...";

                        var result = this._dspUsbWrapper.InitiateComms("Main");

                        // Only Success counts as connected. Any other result is turned into
                        // user-facing text by GetDspErrorMessage.
                        this._isConnected = (result == DSPInterface.InitiateCommsResult_t.Success);

                        if (this._isConnected)
                        {
                            this.ConnectionErrorReason = string.Empty;
                        }
                        else
                        {
                            this.ConnectionErrorReason = this.GetDspErrorMessage(result);
                        }
                    }
                    else
                    {
                        this.ConnectionErrorReason = "";
                        this.ConnectionErrorMessage = "No HCB Connected";
                    }


                    if (this._isConnected)
                    {
                        // clear any previous messages
                        this.ConnectionErrorReason = string.Empty;
                        this.ConnectionErrorMessage = string.Empty;
                        this.AutoDetectVisibility = Visibility.Collapsed;

                        // The one-time load runs while writes are still off, so values loaded
                        // through the setters are not written back. It repeats after every
                        // reconnect, because DisconnectComms clears the flag again.
                        if (!this._canWriteParameter)
                        {
                            // read once only
                            this.HeadSerialNumber = this._dspUsbWrapper.GetBoardSerialNumberText();
                            // The item lists are loaded before ReadParameterList, so the bound
                            // values have matching items. The DigitalBalanceLoop getter looks its
                            // value up in these items.
                            this.GetDigitalBalanceLoopItems();
                            this.GetHeadTypeItems();
                            this.FirmwareVersion = this._dspUsbWrapper.GetBoardFirmwareVersionText();

                            uint receiverType;
                            // Read with a 10 s timeout. If the read fails, the receiver type
                            // branch and CreateParameterList are skipped for this connection.
                            if (this._dspUsbWrapper.EEParameterRead("Head Parameters", "Receiver Type", out receiverType, 10000))
                            {
                                this.ReceiverType = (ReceiverType?)receiverType;

                                switch (this.ReceiverType)
                                {
                                    case BindingEnums.ReceiverType.DSF: // DSF
                                        // DSF loads the mode list before channel availability,
                                        // because GetAvailableChannels needs the
                                        // CurrentFrequencyMode that GetUsableModes sets.
                                        this.GetDsfTransmitterOutputEnableItems();
                                        this.GetUsableModes();
                                        this.GetAvailableChannels();

                                        var transmitterCurrent = this._dspUsbWrapper.IsEEParameterValid("Live Measurements / Transmitter Current")
                                            && this._dspUsbWrapper.IsEEParameterValid("Transmitter Current Ref / Ref[<mode>]");

                                        var transmitterEnable = this._dspUsbWrapper.IsEEParameterValid("Mode Independent Data / DSF Transmitter Output Enable");

                                        this.DsfTransmitterEnableVisible = transmitterEnable ? Visibility.Visible : Visibility.Collapsed;
                                        this.DsfTransmitterCurrentVisible = transmitterCurrent ? Visibility.Visible : Visibility.Collapsed;

                                        this.DsfPanelVisibility = Visibility.Visible;
                                        this.SfPanelVisibility = Visibility.Hidden;
                                        break;

                                    default: // SF
                                        // SF heads load the list of tuned frequencies. The mode
                                        // list follows later, when ReadParameterList reads the
                                        // head frequency.
                                        this.HeadFrequenciesSF = null;
                                        this.HeadFrequenciesSF = this.GetHeadFrequencies();
                                        this.GetAvailableChannels();

                                        this.SfPanelVisibility = Visibility.Visible;
                                        this.DsfPanelVisibility = Visibility.Hidden;
                                        break;
                                }

                                this.CreateParameterList(this.ReceiverType);
                            }

                            // Loads every listed property, then the head frequency and usable
                            // modes, all with writes off.
                            this.ReadParameterList();

                            this.ProductionOrderNumber = null;

                            Messenger.Default.Send(new SetFocusMessage());
                        }
                    }
                    else
                    {
                        // Connecting failed or no board was found. The view is reset and the
                        // wrapper closed, and this repeats on every pass until a board connects.
                        this.DisconnectComms();
                    }
                }
                else if (!this._dspUsbWrapper.IsCommsConnectionOpen())
                {
                    // The connection was open at the first check but has closed by this one, so
                    // the view is reset.
                    this.DisconnectComms();
                }
                else
                {
                    if (readLiveMeasurements)
                    {
                        this.LiveReadParameterList();
                    }

                    // Tap data is processed on every connected pass, about every 20 ms, with
                    // argument 0.
                    this._dspUsbWrapper.ProcessTapData(0);
                }

                if (this._isConnected)
                {
                    // Writes are enabled on every connected pass. This is what turns them back on
                    // after a setter or the calibration has turned them off.
                    this._canWriteParameter = true;

                    // Once per connection, the alarm table is dropped, the alarm mask is read, and
                    // the alarm view is shown if any alarm is active.
                    if (firstConnection)
                    {
                        DspAlarmsEnumList = null;
                        uint value;
                        if (this._dspUsbWrapper.EEParameterRead("Debug Measurements / Raw Active Alarms", out value))
                        {
                            this.ActiveAlarms = value;
                        }

                        ShowAlarms(null);

                        firstConnection = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during a pass, such as one from the wrapper, closes the
                // connection; the next pass tries to reconnect.
                this.DisconnectComms();
            }
        }

        /// <summary>
        /// Gets the digital balance loop items and updates the view
        /// </summary>
        private void GetDigitalBalanceLoopItems()
        {
            // The old items are cleared and the value is set to null before the new list arrives.
            // Writes are off at this point, so the null assignment is not sent to the DSP.
            if (this.DigitalBalanceLoopItems != null)
            {
                this.DigitalBalanceLoopItems.Clear();
                this.DigitalBalanceLoopItems = null;
                this.DigitalBalanceLoop = null;
            }

            var enumParameter = new EnumParameter(this._dspUsbWrapper, "Digital Balance Loop / Mode");
            var valueList = enumParameter.GetValuetoTextList();
            // Only entries whose text is exactly Enabled or Disabled are offered to the view.
            var filteredValueList = valueList.Where(x => x.Value == "Enabled" || x.Value == "Disabled");
            var dictionary = filteredValueList.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            this.DigitalBalanceLoopItems = new Dictionary<int, string>(dictionary);
        }

        /// <summary>
        /// Gets the transmitter (DSF) items and updates the view
        /// </summary>
        private void GetDsfTransmitterOutputEnableItems()
        {
            // Same reset as for the balance loop items. Writes are off while this runs, so the
            // null value is not written.
            if (this.TransmitterEnableItems != null)
            {
                this.TransmitterEnableItems.Clear();
                this.TransmitterEnableItems = null;
                this.TransmitterEnable = null;
            }

            var enumParameter = new EnumParameter(this._dspUsbWrapper, "Mode Independent Data / DSF Transmitter Output Enable");
            var valueList = enumParameter.GetValuetoTextList();
            // All enum entries are kept, keyed by their numeric values.
            this.TransmitterEnableItems = new Dictionary<int, string>(valueList);
        }

        /// <summary>
        /// Gets the head type items and updates the view
        /// </summary>
        private void GetHeadTypeItems()
        {
            // Clears the old items and the selected head type. The HeadType setter does not write
            // because writes are off during the connect load.
            if (this.HeadTypeItems != null)
            {
                this.HeadTypeItems.Clear();
                this.HeadTypeItems = null;
                this.HeadType = null;
            }

            var enumParameter = new EnumParameter(this._dspUsbWrapper, "Head Parameters / Head Type");
            var valueList = enumParameter.GetValuetoTextList();
            this.HeadTypeItems = new Dictionary<int, string>(valueList);
        }

        /// <summary>
        /// Sends a message to show an error message box
        /// </summary>
        /// <param name="messageText">Message text.</param>
        /// <param name="messageCaption">Message caption.</param>
        private void ShowErrorMessage(string messageText, string messageCaption)
        {
            // Only sends a ShowWindowMessage, on the calling thread. The box itself is shown by
            // whatever recipient handles that message.
            Messenger.Default.Send(new ShowWindowMessage
            {
                MessageBoxText = messageText,
                Caption = messageCaption,
                Button = MessageBoxButton.OK,
                Icon = MessageBoxImage.Error
            });
        }

        /// <summary>
        /// Sends a message to show an information message box
        /// </summary>
        /// <param name="messageText">Message text.</param>
        /// <param name="messageCaption">Message caption.</param>
        private void ShowInfoMessage(string messageText, string messageCaption)
        {
            // Same as ShowErrorMessage, but with the information icon.
            Messenger.Default.Send(new ShowWindowMessage
            {
                MessageBoxText = messageText,
                Caption = messageCaption,
                Button = MessageBoxButton.OK,
                Icon = MessageBoxImage.Information
            });
        }

        /// <summary>
        /// Gets a user readable message for a connection result
        /// </summary>
        /// <param name="dspCommResult">Connection result.</param>
        /// <returns>message text</returns>
        private string GetDspErrorMessage(DSPInterface.InitiateCommsResult_t dspCommResult)
        {
            // Results that have no branch below produce an empty string.
            string message = string.Empty;

            if (dspCommResult == DSPInterface.InitiateCommsResult_t.Success)
            {
                message = "Connection was successful and board information read correctly";
            }
            else if (dspCommResult == DSPInterface.InitiateCommsResult_t.DLLMissing)
            {
                message = "Application Installation Issue - please re-install HCT";
            }
            else if (dspCommResult == DSPInterface.InitiateCommsResult_t.CommsOpenFailed)
            {
                message = "Connection failed - please disconnect then reconnect HCB";
            }
            else if (dspCommResult == DSPInterface.InitiateCommsResult_t.ParameterFileNotFound)
            {
                message = "Application Installation Issue - please upgrade or re-install HCT";
            }
            else if (dspCommResult == DSPInterface.InitiateCommsResult_t.BoardInformationMissing)
            {
                message = "Connection failed - please disconnect then reconnect HCB";
            }
            else if (dspCommResult == DSPInterface.InitiateCommsResult_t.CommsClosed)
            {
                message = "Communications failure - please try again";
            }
            else if (dspCommResult == DSPInterface.InitiateCommsResult_t.NoCompatibleParameterDatabaseFound)
            {
                message = "The HCB firmware is newer than HCT supports - please upgrade HCT";
            }

            return message;
        }

        /// <summary>
        /// Reads the live measurements from the DSP into the view model
        /// </summary>
        private void LiveReadParameterList()
        {
            // Each value is read independently. A failed read leaves the previous text in place.
            double selfCheckPhaseC1;
            if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Self Check Phase[0]", out selfCheckPhaseC1))
            {
                this.SelfCheckPhaseC1 = selfCheckPhaseC1.ToString("F2");
            }

            double selfCheckPhaseC2;
            if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Self Check Phase[1]", out selfCheckPhaseC2))
            {
                this.SelfCheckPhaseC2 = selfCheckPhaseC2.ToString("F2");
            }

            double selfCheckMagnitudeC1;
            if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Self Check Magnitude[0]", out selfCheckMagnitudeC1))
            {
                this.SelfCheckMagnitudeC1 = selfCheckMagnitudeC1.ToString("F2");
            }

            double selfCheckMagnitudeC2;
            if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Self Check Magnitude[1]", out selfCheckMagnitudeC2))
            {
                this.SelfCheckMagnitudeC2 = selfCheckMagnitudeC2.ToString("F2");
            }

            uint activeAlarms;
            // The mask goes through the ActiveAlarms setter, which republishes the alarms only
            // when the mask has changed.
            if (this._dspUsbWrapper.EEParameterRead("Debug Measurements / Raw Active Alarms", out activeAlarms))
            {
                this.ActiveAlarms = activeAlarms;
            }

            double balanceX1, balanceY1;
            // Balance values are read only for channels found active by GetAvailableChannels.
            if (this.Channel1Available)
            {
                if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Balance X[0]", out balanceX1))
                {
                    this.BalanceX1 = balanceX1.ToString("F2");
                }

                if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Balance Y[0]", out balanceY1))
                {
                    this.BalanceY1 = balanceY1.ToString("F2");
                }
            }

            double balanceX2, balanceY2;
            if (this.Channel2Available)
            {
                if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Balance X[1]", out balanceX2))
                {
                    this.BalanceX2 = balanceX2.ToString("F2");
                }

                if (this._dspUsbWrapper.EEParameterRead("Live Measurements/Balance Y[1]", out balanceY2))
                {
                    this.BalanceY2 = balanceY2.ToString("F2");
                }
            }

            double powerDriveVoltage, drivePhaseDifference, driveDistortion;
            // Drive values are read only for SF heads; for other types they keep their last text.
            if (this.ReceiverType == BindingEnums.ReceiverType.SF)
            {
                if (this._dspUsbWrapper.EEParameterRead("Live Measurements", "Power Drive Voltage", out powerDriveVoltage))
                {
                    this.PowerDriveMagnitude = powerDriveVoltage.ToString("F2");
                }

                if (this._dspUsbWrapper.EEParameterRead("Live Measurements", "Drive Phase Difference", out drivePhaseDifference))
                {
                    this.DrivePhaseDifference = drivePhaseDifference.ToString("F2");
                }

                if (this._dspUsbWrapper.EEParameterRead("Live Measurements", "Drive Distortion", out driveDistortion))
                {
                    this.PowerDriveDistortion = driveDistortion.ToString("F2");
                }
            }

            double transmitterCurrent;
            // Transmitter current is shown multiplied by 1000 and truncated toward zero. For
            // example, 0.0127 becomes 12.
            if (this.ReceiverType == BindingEnums.ReceiverType.DSF
                && this._dspUsbWrapper.IsEEParameterValid("Live Measurements / Transmitter Current")
                && this._dspUsbWrapper.EEParameterRead("Live Measurements", "Transmitter Current", out transmitterCurrent))
            {
                this.TransmitterCurrent = ((int)((float)transmitterCurrent * 1000f)).ToString();
            }
        }

        /// <summary>
        /// Resets the view and closes the connection to the DSP
        /// </summary>
        private void DisconnectComms()
        {
            // Both head panels are hidden first, whether or not a board was ever connected.
            this.SfPanelVisibility = Visibility.Hidden;
            this.DsfPanelVisibility = Visibility.Hidden;

            // The view is scrolled to the top only when the auto-detect panel was collapsed, which
            // means a connected view was showing.
            if (this.AutoDetectVisibility == Visibility.Collapsed)
            {
                Messenger.Default.Send(new ScrollerMessage(ScrollerMessage.ScrollerEventType.ScrollToTop));
            }

            this.AutoDetectVisibility = Visibility.Visible;
            this._canWriteParameter = false;

            try
            {
                // The alarm view is told to close, and the mask is set to null, which sends an
                // empty alarm list and clears the button count. Both happen before the connection
                // is closed.
                Messenger.Default.Send(new NotificationMessage("AlarmsInfoExit"));
                this.ActiveAlarms = null;
                this._dspUsbWrapper.CloseCommsConnection();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether or not closing threw, so the next pass starts a fresh connect and
                // reloads the alarms.
                this._isConnected = false;
                firstConnection = true;
                DspAlarmsEnumList = null;
            }
        }

        /// <summary>
        /// Reads the parameter list from the DSP into the view model
        /// </summary>
        /// <param name="ignoreHeadFreq">Whether the head frequency is left unread.</param>
        private void ReadParameterList(bool ignoreHeadFreq = false)
        {
            // Each entry is read and formatted by ReadParameter, then set through the property
            // named by PropertyName. Every caller runs with writes off, so the setters do not
            // write the values back.
            foreach (var parameter in this.parameterList)
            {
                string readValue = string.Empty;
                if (this.ReadParameter(parameter.FullName, parameter.Group, parameter.Name, parameter.Type, ref readValue, parameter.DecimalPlaces, parameter.ScalingFactor))
                {
                    // An entry whose PropertyName has no matching public property is skipped; a
                    // failed read also leaves the property unchanged.
                    PropertyInfo propertyInfo = this.GetType().GetProperty(parameter.PropertyName);
                    if (propertyInfo != null)
                    {
                        propertyInfo.SetValue(this, readValue);
                    }
                }
            }

            uint headFrequency;
            // The head frequency is read with a 10 s timeout and goes through the
            // HeadFrequencies_SF setter, after which the usable mode list is rebuilt.
            if (!ignoreHeadFreq && this._dspUsbWrapper.EEParameterRead("Head Parameters", "Tuned Head Frequencies", out headFrequency, 10000))
            {
                this.HeadFrequencies_SF = headFrequency;
                this.GetUsableModes();
            }
        }

        /// <summary>
        /// Retrieve Useable Modes from DSP (Bit Pattern) and builds the list of current frequency modes
        /// </summary>
        private void GetUsableModes()
        {
            var modes = new Dictionary<uint, string>();
            uint usableModes;

            // On failure, an error box is shown and the mode list keeps its previous contents.
            if (this._dspUsbWrapper.EEParameterRead("Head Parameters / Usable Modes", out usableModes))
            {
                this.UsableModes = usableModes;

                uint index = 0;
                string enumName, enumText;
                int enumInt;

                // Walks the Mode enum entries by index until the wrapper returns false, keeping
                // those whose bit is set. For example, a usableModes value of 10 keeps enum values
                // 1 and 3. Add throws on a repeated enum value.
                while (this._dspUsbWrapper.GetEEParameterEnumData("Mode", index, out enumName, out enumText, out enumInt))
                {
                    if (((int)usableModes & (1 << enumInt)) != 0)
                    {
                        modes.Add((uint)enumInt, enumText);
                    }

                    index++;
                }

                if (this.ReceiverType == BindingEnums.ReceiverType.SF)
                {
                    // SF lists the modes in reverse of the order they were found; other types sort
                    // them by text.
                    this.CurrentFrequencyModes = modes.Reverse().ToDictionary(x => x.Key, x => x.Value);
                }
                else
                {
                    this.CurrentFrequencyModes = modes.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                }

                // Selects the DSP's current mode in the newly built list.
                this.GetCurrentFrequencyMode();
            }
            else
            {
                ShowErrorMessage("Error: Call to GetUsableModes() failed", "Usable Modes");
            }
        }

        /// <summary>
        /// Reads the current mode from the DSP and selects it when it is a usable mode
        /// </summary>
        private void GetCurrentFrequencyMode()
        {
            uint mode;
            // Read with a 10 s timeout. If it fails, an error box is shown and both Mode and
            // CurrentFrequencyMode keep their old values.
            if (this._dspUsbWrapper.EEParameterRead("Product Data", "Mode", out mode, 10000))
            {
                this.Mode = mode.ToString();
                // A mode that is not in the usable list selects nothing (null), and the setter
                // never writes null back.
                this.CurrentFrequencyMode = this.CurrentFrequencyModes.ContainsKey(mode) ? mode : (uint?)null;
            }
            else
            {
                ShowErrorMessage("Error: Failed to Get Current Frequency Mode", "Current Frequency Mode");
            }
        }

        /// <summary>
        /// Reads a parameter from the DSP as text
        /// </summary>
        /// <param name="fullName">Full parameter name, used when set.</param>
        /// <param name="groupName">Parameter group name.</param>
        /// <param name="parameterName">Parameter name.</param>
        /// <param name="initialiseType">Value giving the parameter type.</param>
        /// <param name="readValue">Value read as text.</param>
        /// <param name="decimalPlaces">Decimal places of the text.</param>
        /// <param name="scalingFactor">Factor the value is multiplied by.</param>
        /// <returns>status flag</returns>
        private bool ReadParameter(string fullName, string groupName, string parameterName, object initialiseType, ref string readValue, int decimalPlaces = 2, int scalingFactor = 1)
        {
            // readValue is set even when the read fails; callers use it only when the method
            // returns true.
            readValue = string.Empty;
            bool read = false;
            // Only int, uint, float and double are handled. Any other marker type returns false
            // with an empty string.
            Type type = initialiseType.GetType();

            if (type.Equals(typeof(int)))
            {
                int intValue;
                // When FullName is set it takes precedence over Group and Name.
                if (!string.IsNullOrEmpty(fullName))
                {
                    read = this._dspUsbWrapper.EEParameterRead(fullName, out intValue);
                }
                else
                {
                    read = this._dspUsbWrapper.EEParameterRead(groupName, parameterName, out intValue);
                }

                // For int and uint, the decimal places and scaling factor are ignored.
                readValue = intValue.ToString();
            }
            else if (type.Equals(typeof(uint)))
            {
                uint uintValue;
                if (!string.IsNullOrEmpty(fullName))
                {
                    read = this._dspUsbWrapper.EEParameterRead(fullName, out uintValue);
                }
                else
                {
                    read = this._dspUsbWrapper.EEParameterRead(groupName, parameterName, out uintValue);
                }

                readValue = uintValue.ToString();
            }
            else if (type.Equals(typeof(float)))
            {
                float floatValue;
                if (!string.IsNullOrEmpty(fullName))
                {
                    read = this._dspUsbWrapper.EEParameterRead(fullName, out floatValue);
                }
                else
                {
                    read = this._dspUsbWrapper.EEParameterRead(groupName, parameterName, out floatValue);
                }

                // float uses the fixed-point F format, with no group separators.
                readValue = (floatValue * scalingFactor).ToString(string.Format("F{0}", decimalPlaces));
            }
            else if (type.Equals(typeof(double)))
            {
                double doubleValue;
                if (!string.IsNullOrEmpty(fullName))
                {
                    read = this._dspUsbWrapper.EEParameterRead(fullName, out doubleValue);
                }
                else
                {
                    read = this._dspUsbWrapper.EEParameterRead(groupName, parameterName, out doubleValue);
                }

                // double uses the N format, which adds the current culture's group separators. For
                // example, 1234.5 with 2 places becomes "1,234.50" in an English culture.
                readValue = (doubleValue * scalingFactor).ToString(string.Format("N{0}", decimalPlaces));
            }

            return read;
        }
        
        #region IDataErrorInfo Interface
        /// <summary>
        /// this[] interface implementation for IDataErrorInfo
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                // Only HeadSerialNumber is validated; every other property reports no error.
                string result = string.Empty;
                if (propertyName == "HeadSerialNumber")
                {
                    this.IsHeadSerialNumberValid(ref result);
                }

                return result;
            }
        }

        /// <summary>
        /// Determines whether head serial number is valid.
        /// </summary>
        /// <returns>status.</returns>
        private bool IsHeadSerialNumberValid()
        {
            string errorMessage = string.Empty;
            // Starts from an empty message, so the result is true exactly when no check fails.
            return IsHeadSerialNumberValid(ref errorMessage);
        }

        /// <summary>
        /// Determines whether head serial number is valid.
        /// </summary>
        /// <param name="result">Validation result message.</param>
        /// <returns>status.</returns>
        private bool IsHeadSerialNumberValid(ref string result)
        {
            // The helper returns one flag per checked position; an empty list is reported as an
            // empty serial number.
            List<bool> valid = HeadSerialNumberValidationHelper.IsValid(this._headSerialNumber);

            if (valid.Count == 0)
            {
                result = "Head Serial Number cannot be empty";
            }
            else if (valid.Count > 0)
            {
                // When every position fails, the problem is reported as a length error.
                if (valid.All(x => x == false))
                {
                    result = "Head Serial Number requires 10 characters";
                }
                else
                {
                    // When several positions fail, the last failing one sets the message. For
                    // example, failures at positions 1 and 5 report the message for characters 4
                    // to 9.
                    for (int i = 0; i < valid.Count; i++)
                    {
                        if (!valid[i])
                        {
                            switch (i)
                            {
                                case 0:
                                    result = "Invalid Head Serial Number Structure - First Character A - K Only";
                                    break;
                                case 1:
                                    result = "Invalid Head Serial Number Structure - Second Character 0 - 9 Only";
                                    break;
                                case 2:
                                case 3:
                                    result = "Invalid Head Serial Number Structure - Third & Fourth Characters Numeric Only Combined Value Range 1-53";
                                    break;
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                    result = "Invalid Head Serial Number Structure - Characters 4 to 9 must be Numeric in Range of 000001 to 999999";
                                    break;
                            }
                        }
                    }
                }
            }

            // Valid exactly when no message was set; both callers pass in an empty string.
            return string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// Error interface implementation for IDataErrorInfo
        /// </summary>
        public string Error
        {
            get
            { 
                // The object-level error is always empty; errors are reported only per property
                // through the indexer.
                return string.Empty;
            }
        }
        #endregion

        #region DestructorDisposal
        /// <summary>
        /// Destroys this instance.
        /// </summary>
        ~DspViewModel()
        {
            // Runs on the finalizer thread. It detaches the worker's handler without cancelling
            // it, shuts the wrapper down, and ignores any exception.
            try
            {
                if (this.worker != null)
                {
                    this.worker.DoWork -= this.Worker_DoWork;
                    this.worker = null;
                }

                if (this._dspUsbWrapper != null)
                {
                    this._dspUsbWrapper.Shutdown();
                    this._dspUsbWrapper = null;
                }
            }
            catch (Exception)
            {                
            }
        }
        #endregion        

        /// <summary>
        /// Gets Head frequencies.
        /// </summary>
        /// <returns>Dictionary.</returns>
        private Dictionary<uint, string> GetHeadFrequencies()
        {
            var headFrequencies = new Dictionary<uint, string>();

            uint index = 0;
            string enumName, enumText;
            int enumInt;

            // Keys are the enum values and values are their texts, in the order the wrapper
            // returns them. A repeated value throws from Add.
            while (this._dspUsbWrapper.GetEEParameterEnumData("Head Parameters / Tuned Head Frequencies", index, out enumName, out enumText, out enumInt))
            {
                headFrequencies.Add((uint)enumInt, enumText);
                index++;
            }

            return headFrequencies;
        }

        /// <summary>
        /// Calculates a Hash based on the current calibration information
        /// uint selfCheckEnabled, uint powerDriveControl, uint currentControl, uint selfcheckControl, uint stagger
        /// </summary>
        /// <returns>hash value</returns>
        public uint CalculateHashFromControlParameters(uint selfCheckEnabled, uint powerDriveControl, uint currentControl, uint selfcheckControl, uint stagger)
        {
            // The order of the five inputs is part of the hash. Reordering them changes every
            // calculated hash, so stored hashes would no longer match, and the next calibration
            // would show the checksum warning.
            return this.CalculateHash(new[] { selfCheckEnabled, powerDriveControl, currentControl, selfcheckControl, stagger });
        }

        /// <summary>
        /// Calculates an FNV-style hash of an array of integer values
        /// </summary>
        /// <returns>has value</returns>
        public uint CalculateHash(uint[] data)
        {
            // Starts from 2166136261; an empty array returns this value unchanged.
            var hash = 2166136261u;

            for (int i = 0; i < data.Length; i++)
            {
                // Each value is XORed in before the multiply, so the same numbers in a different
                // order generally give a different hash.
                hash = hash ^ data[i];
                // In an unchecked context, the product wraps modulo 2^32.
                hash *= 16777219;
            }

            return hash;
        }
    }
}
