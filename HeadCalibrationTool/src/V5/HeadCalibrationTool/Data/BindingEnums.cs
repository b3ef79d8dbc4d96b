/*
 * Holds the enums that bind receiver types, head frequency choices and operating modes to display
 * text, with most members carrying a System.ComponentModel Description string. ReceiverType
 * separates SF from DSF, and each mode enum carries one of those names as its suffix. Member names
 * may differ from the Description text, so code that shows descriptions and code that parses
 * member names see different numbers.
 */
namespace V5.HeadCalibrationTool.Data
{
    public static class BindingEnums
    {
        /// <summary>
        /// SF is 0, so a default-initialised ReceiverType field reads as SF.
        /// </summary>
        public enum ReceiverType
        { 
            SF = 0,
            DSF = 1
        }

        /// <summary>
        /// Values start at 1, so the default value 0 matches no member; identifiers cannot start
        /// with a digit, hence the leading underscore on every name.
        /// </summary>
        public enum HeadFrequencies_SF
        {
            /// <summary>
            /// The Description text, not the name, holds the shown number: _26 is labelled 25, _48
            /// is 50, _108 is 100, _290 is 300 and _870 is 900, while _200, _400 and _600 match
            /// their labels.
            /// </summary>
            [System.ComponentModel.Description("25")]
            _26 = 1,
            [System.ComponentModel.Description("50")]
            _48 = 2,
            [System.ComponentModel.Description("100")]
            _108 = 3,
            [System.ComponentModel.Description("200")]
            _200 = 4,
            [System.ComponentModel.Description("300")]
            _290 = 5,
            [System.ComponentModel.Description("400")]
            _400 = 6,
            [System.ComponentModel.Description("600")]
            _600 = 7,
            [System.ComponentModel.Description("900")]
            _870 = 8,
            /// <summary>
            /// Two-frequency combinations run from 9 to 18, each name and label joining its single
            /// entries, e.g. _108_290 is labelled 100/300.
            /// </summary>
            [System.ComponentModel.Description("25/100")]
            _26_108 = 9,
            [System.ComponentModel.Description("50/200")]
            _48_200 = 10,
            [System.ComponentModel.Description("50/300")]
            _48_300 = 11,
            [System.ComponentModel.Description("100/200")]
            _108_200 = 12,
            [System.ComponentModel.Description("100/300")]
            _108_290 = 13,
            [System.ComponentModel.Description("100/900")]
            _108_870 = 14,
            [System.ComponentModel.Description("200/300")]
            _200_290 = 15,
            [System.ComponentModel.Description("200/400")]
            _200_400 = 16,
            [System.ComponentModel.Description("300/600")]
            _290_600 = 17,
            [System.ComponentModel.Description("300/900")]
            _290_870 = 18,
            /// <summary>
            /// Three-frequency combinations take the values 19 to 30.
            /// </summary>
            [System.ComponentModel.Description("25/50/100")]
            _26_48_108 = 19,
            [System.ComponentModel.Description("25/100/200")]
            _26_108_200 = 20,
            [System.ComponentModel.Description("25/100/300")]
            _26_108_290 = 21,
            [System.ComponentModel.Description("25/200/400")]
            _26_200_400 = 22,
            [System.ComponentModel.Description("25/300/900")]
            _26_290_870 = 23,
            [System.ComponentModel.Description("50/100/200")]
            _48_108_200 = 24,
            [System.ComponentModel.Description("100/200/300")]
            _108_200_290 = 25,
            [System.ComponentModel.Description("100/200/400")]
            _108_200_400 = 26,
            [System.ComponentModel.Description("100/300/600")]
            _108_290_600 = 27,
            [System.ComponentModel.Description("100/300/900")]
            _108_290_870 = 28,
            [System.ComponentModel.Description("200/300/400")]
            _200_290_400 = 29,
            [System.ComponentModel.Description("300/600/900")]
            _290_600_870 = 30,
        }

        /// <summary>
        /// Plain modes 0 to 7 run from 900 down to 25.
        /// </summary>
        public enum ModeNumber_SF
        {
            [System.ComponentModel.Description("900")]
            SF_900 = 0,
            [System.ComponentModel.Description("600")]
            SF_600 = 1,
            [System.ComponentModel.Description("400")]
            SF_400 = 2,
            [System.ComponentModel.Description("300")]
            SF_300 = 3,
            [System.ComponentModel.Description("200")]
            SF_200 = 4,
            [System.ComponentModel.Description("100")]
            SF_100 = 5,
            [System.ComponentModel.Description("50")]
            SF_50 = 6,
            [System.ComponentModel.Description("25")]
            SF_25 = 7, 
            /// <summary>
            /// Each attenuated mode is its plain mode plus 8: SF_300 is 3 and SF_300Att is 11, and
            /// both ranges keep the same order.
            /// </summary>
            [System.ComponentModel.Description("900 with Attenuator")]
            SF_900Att = 8,
            [System.ComponentModel.Description("600 with Attenuator")]
            SF_600Att = 9,
            [System.ComponentModel.Description("400 with Attenuator")]
            SF_400Att = 10,
            [System.ComponentModel.Description("300 with Attenuator")]
            SF_300Att = 11,
            [System.ComponentModel.Description("200 with Attenuator")]
            SF_200Att = 12,
            [System.ComponentModel.Description("100 with Attenuator")]
            SF_100Att = 13,
            [System.ComponentModel.Description("50 with Attenuator")]
            SF_50Att = 14,
            [System.ComponentModel.Description("25 with Attenuator")]
            SF_25Att = 15,
        }

        /// <summary>
        /// Has no Description attributes, so its trailing comments are the only text for each mode;
        /// values run 0 to 15 without gaps.
        /// </summary>
        public enum ModeNumber_DSF
        {
            DSF_S1_900 = 0,             // 900, no covers, TB - Real Time Image
            DSF_S2_300 = 1,             // 300, no covers, TB
            DSF_S3_100 = 2,             // 100, no covers, TB
            DSF_S4_50 = 3,              // 50, no covers, TB
            /// <summary>
            /// D entries pair an A and a B setting, while S entries have a single one.
            /// </summary>
            DSF_D1_900_100 = 4,         // A=900, B=100, no covers, TB
            DSF_D2_900Att_50 = 5,       // A=900Att, B=50, no covers, TB
            DSF_D3_300_100 = 6,         // A=300, B=100, no covers, TB
            DSF_D4_300_50 = 7,          // A=300, B=50, no covers, PE
            DSF_D5_300Att_50 = 8,       // A=300Att, B=50, no covers, PE
            /// <summary>
            /// S5 takes 9, after D5, so the S index in a name does not follow the numeric value.
            /// </summary>
            DSF_S5_50Att = 9,           // 50 Att, no covers, FB
            DSF_S6_900_FB = 10,         // 900, full coverage on COLA - FB
            DSF_S7_900_CC = 11,         // 900, crumb collector covering COLA
            DSF_S8_300_CC = 12,         // 300, crumb collector covering COLA
            DSF_S9_100_CC = 13,         // 100, crumb collector covering COLA
            DSF_S10_50_CC = 14,         // 50, crumb collector covering COLA
            DSF_S11_900_HB = 15         // 900, head base covering COLA
        }

    }
}
