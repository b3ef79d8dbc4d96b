/*
 * Command-line example that takes a SQLite DataHub file and a production order number. It prints
 * the order's details and characteristics, then opens a USB board connection, checks the board
 * serial number and runs a reference phase capture. Tap data is processed until the capture
 * completes or 1000 steps have passed, and then the result for each channel is printed. Returns 1
 * on wrong arguments or a failed board connection, and 0 otherwise.
 */
using System;
using System.Linq;
using DataHubQueryLib;
using DataHubStandIn;
using V5.Common.Helpers;
using V5DSPDataWrapper;

namespace Examples
{
    /// <summary>
    /// Reads a production order from a DataHub file on the DataHub stand-in, then connects to the
    /// board stand-in and runs one reference phase calibration.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: DataHubAndBoard <DataHub SQLite file> <production order number>");
                return 1;
            }

            // Must come before the query interface is used, because it hooks EF's configuration
            // loading. The file path is passed where a server name goes and becomes the SQLite
            // data source.
            DataHubSqlServerStandIn.Register();
            var dataHub = new DataHubQueryInterface(args[0], "UK11-MES");
            // Null means the order was not found. The board part still runs either way.
            var details = dataHub.GetProductionOrderDetails(args[1]);
            if (details == null)
            {
                Console.WriteLine("Production order " + args[1] + " does not exist");
            }
            else
            {
                Console.WriteLine($"Production order {details.ProductionOrderNumber}: material {details.MaterialNumber}, customer {details.CustomerName}, serial number {details.SerialNumber}");
                foreach (var c in dataHub.GetProductionOrderCharacteristicsProcessed(args[1]))
                {
                    Console.WriteLine($"  {c.Name} = {c.Value} ({c.ValueDescription})");
                }
                foreach (var missing in dataHub.MissingMaterialNumbers)
                {
                    Console.WriteLine($"  No characteristics for material {missing.Key} ({missing.Value})");
                }
            }

            // AdditionalDLLPaths lets the board library be found next to the executable. The using
            // block disposes the connection on every exit, including the early return 1.
            using (DSPInterface board = new USBInterface { AdditionalDLLPaths = new[] { AppContext.BaseDirectory } })
            {
                var result = board.InitiateComms();
                Console.WriteLine("Board connection: " + result);
                if (result != DSPInterface.InitiateCommsResult_t.Success)
                {
                    return 1;
                }

                string serialNumber = board.GetBoardSerialNumberText();
                // IsValid returns one flag per check. The serial number counts as valid only when
                // there are exactly ten flags and all of them are true.
                var valid = HeadSerialNumberValidationHelper.IsValid(serialNumber);
                Console.WriteLine($"Board serial number {serialNumber}: {(valid.Count == 10 && valid.All(x => x) ? "valid" : "not valid")}");

                var calculator = new ReferencePhaseCalculator(board) { Verbose = false };
                // The setup result is only printed. The capture loop and Calculate run whatever it
                // says.
                Console.WriteLine("Reference phase setup: " + calculator.Setup());
                // Each ProcessTapData(1) call moves the capture on. The 1000-call cap stops a
                // capture that never completes from hanging the program, and Calculate then runs
                // on whatever state was reached.
                for (int i = 0; i < 1000 && calculator.State != ReferencePhaseCalculator.StateCode.Complete; i++)
                {
                    board.ProcessTapData(1);
                }

                // As the board tests show, Calculate(true) writes the new reference phase back to
                // the board.
                var codes = calculator.Calculate(true);
                for (int channel = 0; channel < codes.Length; channel++)
                {
                    var r = calculator.Results[channel];
                    // Results is indexed in step with the codes. Phase values are printed only for
                    // Success, and other channels show just their code.
                    string values = codes[channel] == ReferencePhaseCalculator.CalculationResultCode.Success
                        ? $": phase {r.phase:F2}, quality {r.quality:F3}, reference phase {r.currentphase:F2} -> {r.newphase:F2}" : "";
                    Console.WriteLine($"Channel {channel + 1}: {codes[channel]}{values}");
                }
            }

            return 0;
        }
    }
}
