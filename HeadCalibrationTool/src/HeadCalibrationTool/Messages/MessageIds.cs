/*
 * Holds two string message identifiers whose values each repeat their own constant names.
 */
namespace HeadCalibrationTool.Messages
{
    internal static class MessageIds
    {
        // SelectServerWindow messages
        internal const string SelectServerWindowShowMessage = "SelectServerWindowShowMessage";
        internal const string SelectServerWindowExitMessage = "SelectServerWindowExitMessage";
    }
}
