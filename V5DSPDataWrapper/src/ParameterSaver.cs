using System.Collections.Generic;

namespace V5DSPDataWrapper
{
    /// <summary>
    /// Class to support saving/restoring V5 in-proc DSP parameters
    /// </summary>
    public class ParameterSaver
    {
        // Class to save/restore one parameter
        private class SavedParameter
        {
            private DSPInterface dspif;
            private string parameter;
            /// <summary>
            /// Values are kept raw as a uint so that any parameter type is restored exactly as it
            /// was read, without conversion.
            /// </summary>
            private uint value;
            private uint timeout;
            /// <summary>
            /// Set only by a successful read and cleared by a successful write, so a value is
            /// written back at most once for each save.
            /// </summary>
            private bool saved;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="dspif">V5 DSP interface object</param>
            /// <param name="parameter">Parameter path</param>
            /// <param name="timeout">DSP operation timeout (ms)</param>
            public SavedParameter(DSPInterface dspif, string parameter, uint timeout = 200)
            {
                this.dspif = dspif;
                this.parameter = parameter;
                this.timeout = timeout;
            }

            /// <summary>
            /// Save the parameter
            /// </summary>
            /// <returns>True if successful</returns>
            public bool Save()
            {
                bool result = false;

                // Read the current value
                if (this.dspif.EEParameterReadRaw(this.parameter, out this.value, this.timeout))
                {
                    result = this.saved = true;
                }
                else
                {
                    this.dspif.WriteLine("Failed to read parameter '" + this.parameter + "'");
                    // A failed save drops any earlier saved value, so a later Restore leaves this
                    // parameter untouched.
                    this.saved = false;
                }

                return result;
            }

            /// <summary>
            /// Restore the parameter
            /// </summary>
            /// <returns>True if successful</returns>
            public bool Restore()
            {
                bool result = false;

                // Do we have a saved value to restore?
                if (this.saved)
                {
                    // Write the saved value
                    if (this.dspif.EEParameterWriteRaw(this.parameter, this.value, this.timeout))
                    {
                        // Clearing after the write makes a second Restore a no-op instead of
                        // writing the same value again.
                        this.saved = false;
                        result = true;
                    }
                    else
                    {
                        // On a failed write the value stays saved, so a later Restore can retry
                        // it.
                        this.dspif.WriteLine("Failed to write parameter '" + this.parameter + "' with value 0x" + this.value.ToString("X08"));
                    }
                }
                else
                {
                    // Nothing to restore counts as success, so Restore before Save, or a repeated
                    // Restore, reports true.
                    result = true;
                }

                return result;
            }
        }

        private DSPInterface dspif;
        private List<SavedParameter> parameterlist = new List<SavedParameter>();


        /// <summary>
        /// Constructor for parameter saver
        /// </summary>
        /// <param name="dspif">V5 DSP interface object</param>
        /// <param name="parameters">List of parameter paths</param>
        /// <param name="save">If true, save the parameters immediately</param>
        public ParameterSaver(DSPInterface dspif, string[] parameters = null, bool save = true)
        {
            this.dspif = dspif;

            // With no parameter list the saver holds nothing and Save and Restore both return
            // true.
            if (parameters != null)
            {
                // Store each parameter
                for (var loop = 0; loop < parameters.Length; loop++)
                {
                    string parameter = parameters[loop];

                    // Check parameter exists
                    if (dspif.IsEEParameterValid(parameter))
                    {
                        // Store specified parameter
                        this.parameterlist.Add(new SavedParameter(dspif, parameter));
                    }
                    else
                    {
                        this.dspif.WriteLine("Parameter '" + parameter + "' is not valid");
                    }
                }

                // Save current parameter values
                if (save)
                {
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Save parameter values
        /// </summary>
        /// <returns>True if successful, else false if any parameters could not be saved</returns>
        public bool Save()
        {
            bool success = true;

            // Save each parameter
            for (var loop = 0; loop < this.parameterlist.Count; loop++)
            {
                // Try and save parameter & update result
                success &= this.parameterlist[loop].Save();
            }

            return success;
        }

        /// <summary>
        /// Restore parameter values
        /// </summary>
        /// <returns>True if successful, else false if any parameters could not be restored</returns>
        public bool Restore()
        {
            bool success = true;

            // Restore each parameter
            for (var loop = 0; loop < this.parameterlist.Count; loop++)
            {
                // Try and restore parameter & update result
                success &= this.parameterlist[loop].Restore();
            }

            return success;
        }

    }
}
