using System;
using System.Collections.Generic;

namespace V5DSPDataWrapper
{
    /// <summary>
    /// Class to handle DSP enum parameters
    /// </summary>
    public class EnumParameter
    {
        private string parameter;
        /// <summary>
        /// The eight maps are filled together in one pass, so each name, text, index and value that
        /// survives is reachable from any of the others.
        /// </summary>
        private SortedDictionary<string, uint> nametoindex = new SortedDictionary<string, uint>();   // enum name to index
        private SortedDictionary<uint, string> indextoname = new SortedDictionary<uint, string>();   // enum index to name
        private SortedDictionary<string, uint> texttoindex = new SortedDictionary<string, uint>();   // enum text to index
        private SortedDictionary<uint, string> indextotext = new SortedDictionary<uint, string>();   // enum index to text
        private SortedDictionary<string, int> nametovalue = new SortedDictionary<string, int>();     // enum name to value
        private SortedDictionary<int, string> valuetoname = new SortedDictionary<int, string>();     // enum value to name
        private SortedDictionary<string, int> texttovalue = new SortedDictionary<string, int>();     // enum text to value
        private SortedDictionary<int, string> valuetotext = new SortedDictionary<int, string>();     // enum value to text

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dspif">V5 DSP interface object</param>
        /// <param name="parameter">Parameter name</param>
        public EnumParameter(DSPInterface dspif, string parameter)
        {
            string name;
            string text;
            int value;

            this.parameter = parameter;

            // Read each enum
            uint index = 0;
            // Indices are read from zero upward until the unit reports no enum at the current
            // index, so a gap in the indices ends the read early. If the first read fails, every
            // map stays empty and Valid is false.
            while (dspif.GetEEParameterEnumData(parameter, index, out name, out text, out value))
            {
                // Store name & text vs index
                indextoname[index] = name;
                nametoindex[name] = index;
                indextotext[index] = text;
                texttoindex[text] = index;
                // A value, name or text shared by two entries keeps only the last entry read, so
                // the value maps can hold fewer entries than the index maps.
                valuetoname[value] = name;
                nametovalue[name] = value;
                valuetotext[value] = text;
                texttovalue[text] = value;

                // Next enum
                index++;
            }
        }

        /// <summary>
        /// Parameter path
        /// </summary>
        public string Parameter
        {
            get
            {
                return this.parameter;
            }
        }

        /// <summary>
        /// Indicates if enum is valid
        /// </summary>
        public bool Valid
        {
            get
            {
                // Only the name map is checked; a parameter that yielded at least one enum counts
                // as valid.
                return (this.nametoindex.Count > 0);
            }
        }

        /// <summary>
        /// Converts enum name to value
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Value - which will be set to 0 if the name could not be found</param>
        /// <returns>True if the name could be found else false</returns>
        public bool NameToValue(string name, out int value)
        {
            // ContainsKey is checked first because the indexer would throw on an unknown key; a
            // SortedDictionary also throws on a null key here.
            if (this.nametovalue.ContainsKey(name))
            {
                value = this.nametovalue[name];
                return true;
            }

            // Enum not found
            value = 0;
            return false;
        }

        /// <summary>
        /// Converts enum text to value
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="value">Value - which will be set to 0 if the text could not be found</param>
        /// <returns>True if the text could be found else false</returns>
        public bool TextToValue(string text, out int value)
        {
            if (this.texttovalue.ContainsKey(text))
            {
                value = this.texttovalue[text];
                return true;
            }

            // Enum not found
            value = 0;
            return false;
        }

        /// <summary>
        /// Converts enum name to index
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="index">Index - which will be set to 0 if the name could not be found</param>
        /// <returns>True if the name could be found else false</returns>
        public bool NameToIndex(string name, out uint index)
        {
            if (this.nametoindex.ContainsKey(name))
            {
                index = this.nametoindex[name];
                return true;
            }

            // Enum not found
            index = 0;
            return false;
        }

        /// <summary>
        /// Converts enum text to index
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="index">Index - which will be set to 0 if the text could not be found</param>
        /// <returns>True if the text could be found else false</returns>
        public bool TextToIndex(string text, out uint index)
        {
            if (this.texttoindex.ContainsKey(text))
            {
                index = this.texttoindex[text];
                return true;
            }

            // Enum not found
            index = 0;
            return false;
        }

        /// <summary>
        /// Converts value to name
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="name">Name - which will be set to empty string if the value could not be found</param>
        /// <returns>True if the value could be found else false</returns>
        public bool ValueToName(int value, out string name)
        {
            if (this.valuetoname.ContainsKey(value))
            {
                name = this.valuetoname[value];
                return true;
            }

            // Enum not found
            name = "";
            return false;
        }

        /// <summary>
        /// Converts value to text
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="text">Text - which will be set to empty string if the value could not be found</param>
        /// <returns>True if the value could be found else false</returns>
        public bool ValueToText(int value, out string text)
        {
            if (this.valuetotext.ContainsKey(value))
            {
                text = this.valuetotext[value];
                return true;
            }

            // Enum not found
            text = "";
            return false;
        }

        /// <summary>
        /// Converts index to name
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="name">Name - which will be set to empty string if the index could not be found</param>
        /// <returns>True if the index could be found else false</returns>
        public bool IndexToName(uint index, out string name)
        {
            if (this.indextoname.ContainsKey(index))
            {
                name = this.indextoname[index];
                return true;
            }

            // Enum not found
            name = "";
            return false;
        }

        /// <summary>
        /// Converts index to text
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="text">Text - which will be set to empty string if the index could not be found</param>
        /// <returns>True if the index could be found else false</returns>
        public bool IndexToText(uint index, out string text)
        {
            if (this.indextotext.ContainsKey(index))
            {
                text = this.indextotext[index];
                return true;
            }

            // Enum not found
            text = "";
            return false;
        }

        /// <summary>
        /// Returns sorted dictionary of values vs text
        /// </summary>
        /// <returns>Sorted dictionary of values vs text</returns>
        public SortedDictionary<int, string> GetValuetoTextList()
        {
            // This is the live internal map, not a copy, so a caller that changes it changes later
            // ValueToText results.
            return this.valuetotext;
        }
    }
}
