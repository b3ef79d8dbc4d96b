using System;
using System.Linq;

namespace V5DSPDataWrapper
{
    /// <summary>
    /// Class to support using the V5 in-proc DSP to set the signal phase reference values
    /// </summary>
    public class ReferencePhaseCalculator
    {
        /// <summary>
        /// Codes indicating results of phase calculation
        /// </summary>
        public enum CalculationResultCode
        {
            Success,
            FailedBecauseReceiverSaturated,
            FailedToReadChannelFrequency,
            ChannelInactive,
            FailedToReadCalculatedReferencePhaseValue,
            FailedToReadCalculatedReferencePhaseQualityValue,
            FailedToReadReferencePhaseValue,
            FailedToWriteReferencePhaseValue,
            PhaseQualityTooLow,
            UnableToCalculatePhase,
        };

        /// <summary>
        /// Setup result code
        /// </summary>
        public enum SetupResultCode
        {
            NotSetup,               // Setup() has not been called
            Setup,                  // Setup() completed
            FailedToStartReferencesCapture,
            LostCommunitcation,
        };

        /// <summary>
        /// Setup state code
        /// </summary>
        public enum StateCode
        {
            NotSetup,               // Setup() has not been called
            Settling,               // Setup() was called and we are waiting for the initial tap settling to finish
            Waiting,                // We are waiting for the required number of ferrite cores to be available
            Processing,             // DSP is processing the tap data
            Complete,               // References capture is complete
        };

        /// <summary>
        /// Results data
        /// </summary>
        public struct ResultsData
        {
            public double freq;                 // Frequency
            public bool channelactive;          // Is channel active?
            public bool phaseandqualityvalid;   // Phase & quality are valid
            public double phase;                // Phase
            public double quality;              // Quality
            public double currentphase;         // Current reference phase
            public double newphase;             // New reference phase
        }

        private DSPInterface dspif;

        private ResultsData[] results;
        private SetupResultCode setupresult;
        private StateCode state;

        /// <summary>
        /// Returns calculation results as they are when available
        /// </summary>
        public ResultsData[] Results
        {
            get
            {
                return this.results;
            }
        }

        /// <summary>
        /// DSP interface timeout in ms for inter-process operations
        /// </summary>
        public uint DSPAccessTimeout { get; set; } = 500;

        /// <summary>
        /// Enable/disable this object outputting debug messages
        /// </summary>
        public bool Verbose { get; set; } = true;

        /// <summary>
        /// Constructor for reference phase calculator
        /// </summary>
        /// <param name="dspif">V5 DSP interface object</param>
        public ReferencePhaseCalculator(DSPInterface dspif)
        {
            this.dspif = dspif;
        }

        /// <summary>
        /// Destructor for reference phase calculator
        /// </summary>
        ~ReferencePhaseCalculator()
        {
            // Runs on the finalizer thread and calls into the DSP interface, which may already
            // have been finalized by then.
            this.Delete();
        }

        /// <summary>
        /// Returns nominal frequency parameter name
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <returns>Nominal frequency parameter path</returns>
        private string NominalFrequencyParameterName(int channel)
        {
            return "Head Parameters / Nominal Frequency[" + channel + "]";
        }

        /// <summary>
        /// Returns channel reference phase parameter name
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <returns>Channel reference phase parameter path</returns>
        private string ChannelReferencePhaseParameterName(int channel)
        {
            // The literal "<mode>" is part of the path passed to the DSP; it is not replaced here.
            // Channel numbers in this path start at 1, unlike the zero-based indices in the other
            // paths.
            return "Reference Phases / Channel " + (channel + 1) + "[<mode>]";
        }

        /// <summary>
        /// Returns calculated reference phase parameter name
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <returns>Calculated reference phase parameter path</returns>
        private string CalculatedReferencePhaseParameterName(int channel)
        {
            return "Setup Results / Signal Phase[" + channel + "]";
        }

        /// <summary>
        /// Returns calculated reference phase quality parameter name
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <returns>Calculated reference phase quality parameter path</returns>
        private string CalculatedReferencePhaseQualityParameterName(int channel)
        {
            return "Setup Results 2 / Phase Quality[" + channel + "]";
        }

        /// <summary>
        /// Indicates setup result
        /// </summary>
        public SetupResultCode SetupResult
        {
            get
            {
                return this.setupresult;
            }
        }

        /// <summary>
        /// Tells DSP to start capturing demodulated signal phases ready for calculating new reference phase values
        /// </summary>
        /// <returns>Setup result code</returns>
        public SetupResultCode Setup()
        {
            // Start from a known starting point
            this.Delete();

            // Start references capture
            if (this.dspif.StartReferencesCapture())
            {
                this.setupresult = SetupResultCode.Setup;
            }
            else
            {
                this.setupresult = SetupResultCode.FailedToStartReferencesCapture;
            }

            return this.SetupResult;
        }

        /// <summary>
        /// Indicates setup state
        /// </summary>
        public StateCode State
        {
            get
            {
                // Have to access DSP to get signal data & continue processing, so just do it
                this.dspif.ProcessTapData(0);

                // Checked from the latest stage back to the earliest, so the most advanced state
                // the DSP reports is the one returned.
                if (this.dspif.IsReferencesCaptureComplete())
                {
                    // Complete
                    // Stop the DSP doing any further processing as we have the data we need
                    this.dspif.StopReferencesCapture();
                    this.state = StateCode.Complete;
                }
                else if (this.dspif.IsReferencesCaptureProcessingData())
                {
                    // Processing
                    this.state = StateCode.Processing;
                }
                else if (this.dspif.IsReferencesCaptureWaitingForFerriteStick())
                {
                    // Waiting for ferrite cores
                    this.state = StateCode.Waiting;
                }
                else if (this.dspif.IsReferencesCaptureActive())
                {
                    // Waiting for settling
                    this.state = StateCode.Settling;
                }
                else
                {
                    this.state = StateCode.NotSetup;
                }

                return this.state;
            }
        }

        /// <summary>
        /// Stops the DSP doing any more capture processing & resets calculate results
        /// Destructor is automatically called if you don't do it
        /// </summary>
        public void Delete()
        {
            // Results is null after Delete or Setup until Calculate runs again.
            this.results = null;

            // Indicate not setup
            this.setupresult = SetupResultCode.NotSetup;
            this.state = StateCode.NotSetup;

            // Do not allow the DSP to do any more capture processing
            this.dspif.StopReferencesCapture();
        }

        /// <summary>
        /// After the DSP has captured signal phase values, calculate new reference phase values
        /// </summary>
        /// <param name="updatephases">If true, write the new reference phase values to the DSP, else just calculate and return them</param>
        /// <returns>Array of reference calculation results indicating success or why phases were not calculated</returns>
        public CalculationResultCode[] Calculate(bool updatephases = false)
        {
            CalculationResultCode[] resultcode = null;

            // Clear any existing calculation results data
            this.results = new ResultsData[2];
            for (var loop = 0; loop < this.results.Length; loop++)
            {
                this.results[loop].phaseandqualityvalid = false;
            }

            resultcode = new CalculationResultCode[this.results.Length];

            for (var loop = 0; loop < this.results.Length; loop++)
            {
                // If during signal capturing the receiver input was saturated, fail
                if (this.dspif.DidReferencesCaptureReceiverSaturate())
                {
                    resultcode[loop] = CalculationResultCode.FailedBecauseReceiverSaturated;
                }
                // Is channel active?
                else
                {
                    // Read channel frequency
                    if (this.dspif.EEParameterRead(this.NominalFrequencyParameterName(loop), out this.results[loop].freq, this.DSPAccessTimeout, false))
                    {
                        // Set channel active flag
                        this.results[loop].channelactive = (this.results[loop].freq > 0.0);

                        // Active?
                        if (this.results[loop].channelactive)
                        {
                            // Get calculated phase
                            if (this.dspif.EEParameterRead(this.CalculatedReferencePhaseParameterName(loop), out this.results[loop].phase, this.DSPAccessTimeout, false))
                            {
                                // Get phase quality
                                if (this.dspif.EEParameterRead(this.CalculatedReferencePhaseQualityParameterName(loop), out this.results[loop].quality, this.DSPAccessTimeout, false))
                                {
                                    // Mark phase and quality valid
                                    this.results[loop].phaseandqualityvalid = true;

                                    // Is quality OK?
                                    if (this.results[loop].quality >= 0.98)
                                    {
                                        if (this.Verbose)
                                        {
                                            this.dspif.WriteLine("Phase " + (loop + 1) + " " + this.results[loop].phase + ", quality " + this.results[loop].quality + "%%");
                                        }

                                        if (updatephases)
                                        {
                                            // Get current reference phase
                                            if (this.dspif.EEParameterRead(this.ChannelReferencePhaseParameterName(loop), out this.results[loop].currentphase, this.DSPAccessTimeout, false))
                                            {
                                                // Calculate new reference phase
                                                this.results[loop].newphase = results[loop].currentphase + results[loop].phase;

                                                // Wraps into the range [-180, 180); a value of
                                                // exactly 180 becomes -180.
                                                while (this.results[loop].newphase < -180.0)
                                                {
                                                    this.results[loop].newphase += 360.0;
                                                }

                                                while (this.results[loop].newphase >= 180.0)
                                                {
                                                    this.results[loop].newphase -= 360.0;
                                                }

                                                if (this.Verbose)
                                                {
                                                    this.dspif.WriteLine("Existing phase " + (loop + 1) + " value is " + this.results[loop].currentphase + ", new value will be " + this.results[loop].newphase);
                                                }

                                                // Write new reference phase
                                                if (this.dspif.EEParameterWrite(this.ChannelReferencePhaseParameterName(loop), this.results[loop].newphase, this.DSPAccessTimeout, false))
                                                {
                                                    if (this.Verbose)
                                                    {
                                                        this.dspif.WriteLine("Updated reference phase " + (loop + 1) + " value");
                                                    }

                                                    resultcode[loop] = CalculationResultCode.Success;
                                                }
                                                else
                                                {
                                                    if (this.Verbose)
                                                    {
                                                        this.dspif.WriteLine("Failed to update reference phase " + (loop + 1) + " value");
                                                    }

                                                    resultcode[loop] = CalculationResultCode.FailedToWriteReferencePhaseValue;
                                                }
                                            }
                                            else
                                            {
                                                if (this.Verbose)
                                                {
                                                    this.dspif.WriteLine("Failed to read reference phase " + (loop + 1) + " value");
                                                }

                                                resultcode[loop] = CalculationResultCode.FailedToReadReferencePhaseValue;
                                            }
                                        }
                                        else
                                        {
                                            // Without updatephases, success means only that the
                                            // phase passed the quality check; nothing is written.
                                            resultcode[loop] = CalculationResultCode.Success;
                                        }
                                    }
                                    else
                                    {
                                        if (this.Verbose)
                                        {
                                            this.dspif.WriteLine("Phase " + (loop + 1) + " quality too low (" + this.results[loop].quality + "%%)");
                                        }

                                        resultcode[loop] = CalculationResultCode.PhaseQualityTooLow;
                                    }

                                }
                                else
                                {
                                    if (this.Verbose)
                                    {
                                        this.dspif.WriteLine("Failed to read calculated reference phase quality " + (loop + 1) + " value");
                                    }

                                    resultcode[loop] = CalculationResultCode.FailedToReadCalculatedReferencePhaseQualityValue;
                                }
                            }
                            else
                            {
                                if (this.Verbose)
                                {
                                    this.dspif.WriteLine("Failed to read calculated reference phase " + (loop + 1) + " value");
                                }

                                resultcode[loop] = CalculationResultCode.FailedToReadCalculatedReferencePhaseValue;
                            }
                        }
                        else
                        {
                            if (this.Verbose)
                            {
                                this.dspif.WriteLine("Channel " + (loop + 1) + " inactive");
                            }

                            resultcode[loop] = CalculationResultCode.ChannelInactive;
                        }
                    }
                    else
                    {
                        if (this.Verbose)
                        {
                            this.dspif.WriteLine("Failed to read channel " + (loop + 1) + " frequency value");
                        }

                        resultcode[loop] = CalculationResultCode.FailedToReadChannelFrequency;
                    }
                }
            }

            return resultcode;
        }
    }
}
