/*
 * Defines the names under which characteristics are built and searched. Each full name is a
 * prefix, CHARACTERISTIC or CUSTOM, followed by an upper-case suffix. The correction rules match
 * on a suffix alone through EndsWith or Contains, so they find a characteristic under either
 * prefix. The CharacteristicsID fields hold the full names that the fixed-material and extension
 * classes assign. Template fields carry string.Format placeholders and become names only once they
 * are formatted.
 */
using DataHubCommon.Model;

namespace DataHubQueryLib.Model
{
    /// <summary>
    /// Every member is a static field, neither const nor readonly, so any code can reassign it. The
    /// ID fields are computed once, when the type initialises, and keep their values even if a
    /// prefix or suffix is later reassigned.
    /// </summary>
    public class CharacteristicConstants
    {
        /// <summary>
        /// Joined to suffixes such as _TYPE_01 to form CHARACTERISTIC_TYPE_01, the head-type ID.
        /// </summary>
        public static string CharacteristicPrefix_ProductIndependent = "CHARACTERISTIC";
        /// <summary>
        /// Joined to suffixes such as _PLATFORM to form CUSTOM_PLATFORM.
        /// </summary>
        public static string CharacteristicPrefix_Custom = "CUSTOM";

        /// <summary>
        /// Each suffix starts with an underscore, so joining a prefix and a suffix needs no
        /// separator. Suffixes stay upper case because rules compare them against ToUpper() of a
        /// name, and any lower-case letter here would make those matches fail.
        /// </summary>
        public static string CharacteristicSuffix_Platform = "_PLATFORM";
        /// <summary>
        /// JPNFirmwareCorrection searches for this suffix with EndsWith, while the Pharma GF and
        /// Tablex rules use Contains; both approaches match CHARACTERISTIC_TYPE_01.
        /// </summary>
        public static string CharacteristicSuffix_HeadType = "_TYPE_01";
        public static string CharacteristicSuffix_ConstructionType = "_REDZ_01";
        public static string CharacteristicSuffix_NumberOfFrequencies = "_NUMBER_OF_FREQUENCIES";
        public static string CharacteristicSuffix_FrequencyText = "_FREQUENCY_TEXT";
        public static string CharacteristicSuffix_AvailableModes = "_AVAILABLE_MODES";
        /// <summary>
        /// These channel suffixes begin with _AVAILABLE_MODES. A Contains search for the plain
        /// available-modes suffix would therefore also hit CUSTOM_AVAILABLE_MODES_C1, whereas
        /// EndsWith keeps the two apart.
        /// </summary>
        public static string CharacteristicSuffix_AvailableModes_Channel1 = "_AVAILABLE_MODES_C1";
        public static string CharacteristicSuffix_AvailableModes_Channel2 = "_AVAILABLE_MODES_C2";
        public static string CharacteristicSuffix_EthernetAdapterFitted = "_ETH_01";
        public static string CharacteristicSuffix_PrinterFitted = "_PPORT_01";
        public static string CharacteristicSuffix_UsbFitted = "_USB_01";
        public static string CharacteristicSuffix_FimFitted = "_FIM_01";
        public static string CharacteristicSuffix_AtexSpecified = "_ATEX_01";
        public static string CharacteristicSuffix_ApertureType = "_APERT_01";
        /// <summary>
        /// No CharacteristicsID field uses this suffix, so the three firmware rules that rewrite
        /// the software version find it only by EndsWith on the suffix.
        /// </summary>
        public static string CharacteristicSuffix_SoftwareVersion = "_SW_01";
        public static string CharacteristicSuffix_Frequency = "_FREQ_02";
        public static string CharacteristicSuffix_ApertureWidth = "_APERTURE_WIDTH";
        public static string CharacteristicSuffix_ApertureHeight = "_APERTURE_HEIGHT";
        public static string CharacteristicSuffix_Mount = "_MOUNT_01";
        public static string CharacteristicSuffix_Material = "_MATL_01";
        public static string CharacteristicSuffix_QuickRelease = "_QUKREL_01";
        public static string CharacteristicSuffix_Liner = "_LINER_01";
        /// <summary>
        /// TablexFirmwareCorrection2 locates the version entry with Contains on this suffix, and it
        /// reads PRO or PRE from that entry.
        /// </summary>
        public static string CharacteristicSuffix_Version = "_VERS_01";
        public static string CharacteristicSuffix_LSPack = "_LSPACK_01";
        public static string CharacteristicSuffix_Electronics = "_ELEC_01";
        public static string CharacteristicSuffix_EnclosureEthernet = "_ENCETH_01";
        public static string CharacteristicSuffix_FrequencyStagger = "_STAG_01";
        public static string CharacteristicSuffix_ConveyorSystem = "_CONVY_01";
        public static string CharacteristicSuffix_Customer = "_CUST_01";
        /// <summary>
        /// With the CUSTOM prefix this gives CUSTOM_SYSTEM_TEST_REQUIRED, the name set by
        /// HDSMetalDetectorExtensions and the Tablex fixed materials.
        /// </summary>
        public static string CharacteristicSuffix_SystemTestRequired = "_SYSTEM_TEST_REQUIRED";

        /// <summary>
        /// Template suffixes contain placeholders for string.Format. For example, formatting
        /// CharacteristicsID_MaterialNumberOfUniqueTemplate with X gives CUSTOM_NUMBER_OF_UNIQUE_X.
        /// </summary>
        public static string CharacteristicSuffix_MaterialNumberOfUniqueTemplate = "_NUMBER_OF_UNIQUE_{0}";
        /// <summary>
        /// This template has two placeholders: {0} sits between underscores and {1} follows the
        /// letter I. Formatting the full ID with X and 2 gives CUSTOM_X_MATERIAL_NUMBER_I2, and the
        /// description and quantity templates follow the same pattern.
        /// </summary>
        public static string CharacteristicSuffix_MaterialNumberTemplate = "_{0}_MATERIAL_NUMBER_I{1}";
        public static string CharacteristicSuffix_MaterialDescriptionTemplate = "_{0}_DESCRIPTION_I{1}";
        public static string CharacteristicSuffix_MaterialQuantityTemplate = "_{0}_QUANTITY_I{1}";

        public static string CharacteristicSuffix_NumberOfTestSamples = "_NUMBER_OF_TEST_SAMPLES";

        /// <summary>
        /// This template has one placeholder after F, so formatting the full ID with 1 gives
        /// CUSTOM_MIN_BALL_FULL_SIZE_F1. The four min-ball templates differ only in FULL or BOOST
        /// and in SIZE or SENS.
        /// </summary>
        public static string CharacteristicSuffix_MinBallFullSizeTemplate = "_MIN_BALL_FULL_SIZE_F{0}";
        public static string CharacteristicSuffix_MinBallFullSensTemplate = "_MIN_BALL_FULL_SENS_F{0}";
        public static string CharacteristicSuffix_MinBallBoostSizeTemplate = "_MIN_BALL_BOOST_SIZE_F{0}";
        public static string CharacteristicSuffix_MinBallBoostSensTemplate = "_MIN_BALL_BOOST_SENS_F{0}";

        /// <summary>
        /// These plain suffixes have no placeholders and form complete names once joined to CUSTOM.
        /// </summary>
        public static string CharacteristicSuffix_CoilPitch = "_COIL_PITCH";
        public static string CharacteristicSuffix_ZDimension = "_Z_DIMENSION";
        public static string CharacteristicSuffix_FeetOffsetWidth = "_FEET_OFFSET_WIDTH";
        public static string CharacteristicSuffix_FeetOffsetLength = "_FEET_OFFSET_LENGTH";
        public static string CharacteristicSuffix_BalanceCoil = "_BALANCE_COIL";

        /// <summary>
        /// The ID fields must stay declared below the prefixes and suffixes they join, because
        /// static field initialisers run in textual order. A field read before its own initialiser
        /// has run is still null, and string concatenation treats null as empty, so the ID would
        /// silently lose that part. Worked example: CUSTOM plus _PLATFORM gives CUSTOM_PLATFORM.
        /// </summary>
        public static string CharacteristicsID_Platform = CharacteristicPrefix_Custom + CharacteristicSuffix_Platform;
        /// <summary>
        /// The head type and the fitted-option IDs in this block use the CHARACTERISTIC prefix, for
        /// example CHARACTERISTIC_TYPE_01 and CHARACTERISTIC_VERS_01. The platform, frequency,
        /// modes, aperture and system-test IDs use CUSTOM.
        /// </summary>
        public static string CharacteristicsID_HeadType = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_HeadType;
        public static string CharacteristicsID_ConstructionType = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_ConstructionType;
        public static string CharacteristicsID_NumberOfFrequencies = CharacteristicPrefix_Custom + CharacteristicSuffix_NumberOfFrequencies;
        public static string CharacteristicsID_FrequencyText = CharacteristicPrefix_Custom + CharacteristicSuffix_FrequencyText;
        public static string CharacteristicsID_AvailableModes = CharacteristicPrefix_Custom + CharacteristicSuffix_AvailableModes;
        public static string CharacteristicsID_AvailableModes_Channel1 = CharacteristicPrefix_Custom + CharacteristicSuffix_AvailableModes_Channel1;
        public static string CharacteristicsID_AvailableModes_Channel2 = CharacteristicPrefix_Custom + CharacteristicSuffix_AvailableModes_Channel2;
        public static string CharacteristicsID_EthernetAdapterFitted = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_EthernetAdapterFitted;
        public static string CharacteristicsID_PrinterFitted = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_PrinterFitted;
        public static string CharacteristicsID_UsbFitted = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_UsbFitted;
        public static string CharacteristicsID_FimFitted = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_FimFitted;
        public static string CharacteristicsID_AtexSpecified = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_AtexSpecified;
        /// <summary>
        /// This gives CUSTOM_APERTURE_WIDTH. The TSA fixed materials set it to 700 or 1100, with
        /// the height set to 550 or 800.
        /// </summary>
        public static string CharacteristicsID_ApertureWidth = CharacteristicPrefix_Custom + CharacteristicSuffix_ApertureWidth;
        public static string CharacteristicsID_ApertureHeight = CharacteristicPrefix_Custom + CharacteristicSuffix_ApertureHeight;
        public static string CharacteristicsID_Mount = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_Mount;
        public static string CharacteristicsID_Material = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_Material;
        public static string CharacteristicsID_QuickRelease = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_QuickRelease;
        public static string CharacteristicsID_Liner = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_Liner;
        public static string CharacteristicsID_Version = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_Version;
        public static string CharacteristicsID_LSPack = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_LSPack;
        public static string CharacteristicsID_Electronics = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_Electronics;
        public static string CharacteristicsID_EnclosureEthernet = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_EnclosureEthernet;
        public static string CharacteristicsID_FrequencyStagger = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_FrequencyStagger;
        public static string CharacteristicsID_ConveyorSystem = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_ConveyorSystem;
        public static string CharacteristicsID_Customer = CharacteristicPrefix_ProductIndependent + CharacteristicSuffix_Customer;
        public static string CharacteristicsID_SystemTestRequired = CharacteristicPrefix_Custom + CharacteristicSuffix_SystemTestRequired;

        /// <summary>
        /// Each template ID keeps the placeholders of its suffix behind the CUSTOM prefix and
        /// becomes a usable name only after string.Format. For example, the quantity template
        /// formatted with X and 3 gives CUSTOM_X_QUANTITY_I3.
        /// </summary>
        public static string CharacteristicsID_MaterialNumberOfUniqueTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MaterialNumberOfUniqueTemplate;
        public static string CharacteristicsID_MaterialNumberTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MaterialNumberTemplate;
        public static string CharacteristicsID_MaterialDescriptionTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MaterialDescriptionTemplate;
        public static string CharacteristicsID_MaterialQuantityTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MaterialQuantityTemplate;

        public static string CharacteristicsID_NumberOfTestSamples = CharacteristicPrefix_Custom + CharacteristicSuffix_NumberOfTestSamples;

        /// <summary>
        /// Formatting this template with 2 gives CUSTOM_MIN_BALL_FULL_SIZE_F2. The boost variants
        /// formatted with the same number differ only in that word.
        /// </summary>
        public static string CharacteristicsID_MinBallFullSizeTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MinBallFullSizeTemplate;
        public static string CharacteristicsID_MinBallFullSensTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MinBallFullSensTemplate;
        public static string CharacteristicsID_MinBallBoostSizeTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MinBallBoostSizeTemplate;
        public static string CharacteristicsID_MinBallBoostSensTemplate = CharacteristicPrefix_Custom + CharacteristicSuffix_MinBallBoostSensTemplate;

        /// <summary>
        /// The geometry IDs all take the CUSTOM prefix; for example, this one is CUSTOM_COIL_PITCH.
        /// </summary>
        public static string CharacteristicsID_CoilPitch = CharacteristicPrefix_Custom + CharacteristicSuffix_CoilPitch;
        public static string CharacteristicsID_ZDimension = CharacteristicPrefix_Custom + CharacteristicSuffix_ZDimension;
        public static string CharacteristicsID_FeetOffsetWidth = CharacteristicPrefix_Custom + CharacteristicSuffix_FeetOffsetWidth;
        public static string CharacteristicsID_FeetOffsetLength = CharacteristicPrefix_Custom + CharacteristicSuffix_FeetOffsetLength;
        /// <summary>
        /// This is the last initialiser in textual order and gives CUSTOM_BALANCE_COIL.
        /// </summary>
        public static string CharacteristicsID_BalanceCoil = CharacteristicPrefix_Custom + CharacteristicSuffix_BalanceCoil;
    }
}
