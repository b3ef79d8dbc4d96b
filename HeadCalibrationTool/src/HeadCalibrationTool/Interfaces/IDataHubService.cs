/*
 * Declares a production-details lookup by order number that reports through a bool result and a
 * ref error string, plus argument-free getters that each return a string.
 */
namespace HeadCalibrationTool.Interfaces
{
    public interface IDataHubService
    {
        bool GetProductionDetails(string productionOrderNumber, ref string errorString);

        string GetHeadSerialNumber();

        string GetApertureHeight();

        string GetApertureWidth();

        string GetZDimension();

        string GetHeadFrequency();

        string GetCoilPitch();

        string GetHeadType();

        string GetConstruction();
    }
}
