/*
 * Runs DataHubQueryInterface against a SQLite file that DataHubFile builds once and seeds with six
 * production orders and their materials, serials, configuration and BOM rows. Through
 * IClassFixture, xUnit creates one DataHubFile for all tests in DataHubQueryInterfaceTests and
 * disposes it after the last one, so the tests only read from it. Each test builds its own
 * DataHubQueryInterface on that path. Orders 1001 and 1002 exercise the configured path, while
 * 2001, 2002 and 2003 have no configuration and exercise the fallback to material catalogues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BallSizeQueryLib;
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubStandIn;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// A DataHub file on the stand-in, filled with the orders the tests below ask about.
    /// </summary>
    public class DataHubFile : IDisposable
    {
        /// <summary>
        /// A new GUID per fixture keeps concurrent or leftover runs from sharing one database file.
        /// </summary>
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "datahub-" + Guid.NewGuid() + ".db");

        public DataHubFile()
        {
            DataHubSqlServerStandIn.Register();
            DataHubSqlServerStandIn.CreateTables(Path);

            // Order 1001 has two rows. The tests expect material 28000200 and modified date
            // 2024-06-01, so queries are expected to pick the row modified later.
            Order("1001", "28000100", "2024-01-01");
            Order("1001", "28000200", "2024-06-01");
            Material("28000200", "HEAD R 300X150");
            // Of the two serials, GetProductionOrderDetails is expected to report the first,
            // A107000123.
            Serial("1001", "A107000123");
            Serial("1001", "A107000124");
            Config("1001", ("SU_TYPE_01", "R", "Rectangular"), ("SU_WIDTH_01", "300 mm", "300 mm"), ("SU_HEIGHT_01", "150 mm", "150 mm"),
                   ("SU_FREQ_01", "300", "300 kHz"), ("SU_VERS_01", "SIG", "Signature"), ("SU_SW_01", "F3", "F3"));
            // The BOM gives 1001 a manual, 28000300 with quantity 2, and an IPAC item 28000400
            // whose text names material 28000500, which is also seeded with its own text.
            Bom("1001", "28000300", 2m);
            Bom("1001", "28000400", 1m);
            Material("28000300", "Operating Manual EN");
            Material("28000400", "IPAC FOR 28000500");
            Material("28000500", "IPac Head R");

            Order("1002", "28000200", "2024-02-01");
            Serial("1002", "A107000125");
            Config("1002", ("SU_TYPE_01", "R", "Rectangular"), ("SU_WIDTH_01", "400 mm", "400 mm"), ("SU_HEIGHT_01", "200 mm", "200 mm"),
                   ("SU_FREQ_01", "300", "300 kHz"), ("SU_VERS_01", "PRO", "Pro"), ("SU_SW_01", "F5", "F5"));

            // These three orders get no configuration rows. 28019241 and 28018128 are the numbers
            // the catalogue tests resolve, and 28999999 is in neither catalogue.
            Order("2001", "28019241", "2024-03-01");
            Order("2002", "28018128", "2024-03-01");
            Order("2003", "28999999", "2024-03-01");
            Material("28999999", "UNLISTED HEAD");
        }

        private void Insert(string table, params (string Column, object Value)[] values)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Column names go into the SQL text as given, while each value is bound as an
                // @Column parameter, so strings and the decimal BOM quantity share one path.
                command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", values.Select(v => v.Column)) + ") VALUES (" + string.Join(", ", values.Select(v => "@" + v.Column)) + ")";
                foreach (var v in values)
                {
                    command.Parameters.AddWithValue("@" + v.Column, v.Value);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Appending midnight is what lets the details test compare PO_Modified against new
        /// DateTime(2024, 6, 1) exactly.
        /// </summary>
        private void Order(string po, string material, string modified)
        {
            Insert("RALREVAN_T_ProductionOrder", ("PO_OrderNumber", po), ("PO_MaterialNumber", material), ("PO_CustomerName", "Customer " + po), ("PO_Modified", modified + " 00:00:00"));
        }

        private void Material(string number, string text) => Insert("RALREVAN_T_Material", ("MAT_Number", number), ("MAT_ShortTextEN", text));

        private void Serial(string po, string serial) => Insert("RALREVAN_T_ProductionOrderSerials", ("POSE_PO_OrderNumber", po), ("POSE_SerialNumber", serial));

        private void Bom(string po, string material, decimal quantity) => Insert("RALREVAN_T_BomItems", ("BOIT_BOHE_OrderNumber", po), ("BOIT_MaterialNumber", material), ("BOIT_Quantity", quantity));

        private void Config(string po, params (string Name, string Value, string Text)[] chars)
        {
            foreach (var c in chars)
            {
                Insert("RALREVAN_T_ProductionOrderConfiguration", ("POC_OrderNumber", po), ("POC_CharacteristicName", c.Name), ("POC_CharacteristicDescription", c.Name), ("POC_Value", c.Value), ("POC_ValueDescription", c.Text));
            }
        }

        public void Dispose()
        {
            // Pooled Microsoft.Data.Sqlite connections can hold the file open, so the pools are
            // cleared before File.Delete, which otherwise can fail where open files are locked.
            SqliteConnection.ClearAllPools();
            File.Delete(Path);
        }
    }

    public class DataHubQueryInterfaceTests : IClassFixture<DataHubFile>
    {
        private readonly DataHubQueryInterface dataHub;

        public DataHubQueryInterfaceTests(DataHubFile file)
        {
            dataHub = new DataHubQueryInterface(file.Path, "UK11-MES");
        }

        private static string ValueOf(List<Characteristic> chars, string name)
        {
            return chars.Single(c => c.Name == name).Value;
        }

        [Fact]
        public void OrderQueriesReadTheOrderTables()
        {
            Assert.Equal("28000200", dataHub.GetMaterialNumberFromProductionOrderNumber("1001"));
            Assert.Equal("HEAD R 300X150", dataHub.GetMaterialNameFromMaterialNumber("28000200"));
            Assert.True(dataHub.DoesProductionOrderNumberExist("1001"));
            Assert.False(dataHub.DoesProductionOrderNumberExist("9999"));

            var details = dataHub.GetProductionOrderDetails("1001");
            Assert.Equal(("28000200", "Customer 1001", "A107000123"), (details.MaterialNumber, details.CustomerName, details.SerialNumber));
            Assert.Equal(new DateTime(2024, 6, 1), details.PurchaseOrderModifiedDate);
            // An unknown order gives null here, while the processed characteristics query returns
            // an empty list for it.
            Assert.Null(dataHub.GetProductionOrderDetails("9999"));

            // Only 1001 and 1002, the orders with serials and configuration, are expected; sorting
            // makes the check independent of query order.
            Assert.Equal(new[] { "1001", "1002" }, dataHub.GetUniqueHeadProductionOrders().OrderBy(x => x));
            // The raw read keeps the stored SU_ names and values, unlike the processed read used
            // in the later tests.
            Assert.Equal("F3", dataHub.GetProductionOrderCharacteristicsRaw("1001").Single(c => c.Name == "SU_SW_01").Value);
        }

        [Fact]
        public void F3OrderGetsBallSizesDocumentationTestSamplesAndSystemTest()
        {
            // 1001 is an F3 head with one frequency, 300, so only F300 ball-size entries are
            // expected, and no coil pitch, which the F5 order below does get.
            var chars = dataHub.GetProductionOrderCharacteristicsProcessed("1001");

            Assert.Equal("F3", ValueOf(chars, "CUSTOM_PLATFORM"));
            Assert.Equal("2.4", ValueOf(chars, "CUSTOM_MIN_BALL_FULL_SIZE_F300"));
            Assert.Equal("80", ValueOf(chars, "CUSTOM_MIN_BALL_FULL_SENS_F300"));
            Assert.Equal("1.9", ValueOf(chars, "CUSTOM_MIN_BALL_BOOST_SIZE_F300"));
            // The manual count and quantity come from 28000300's BOM row. The IPAC entries carry
            // 28000500 and its text "IPac Head R", not 28000400's own row.
            Assert.Equal("1", ValueOf(chars, "CUSTOM_NUMBER_OF_UNIQUE_MANUALS"));
            Assert.Equal("Operating Manual EN", ValueOf(chars, "CUSTOM_MANUAL_DESCRIPTION_I1"));
            Assert.Equal("2", ValueOf(chars, "CUSTOM_MANUAL_QUANTITY_I1"));
            Assert.Equal("IPac Head R", ValueOf(chars, "CUSTOM_IPAC_DESCRIPTION_I1"));
            Assert.Equal("28000500", ValueOf(chars, "CUSTOM_IPAC_MATERIAL_NUMBER_I1"));
            Assert.Equal("0", ValueOf(chars, "CUSTOM_NUMBER_OF_UNIQUE_EC_DECLARATIONS"));
            Assert.Equal("5", ValueOf(chars, "CUSTOM_NUMBER_OF_TEST_SAMPLES"));
            Assert.Equal("N", ValueOf(chars, "CUSTOM_SYSTEM_TEST_REQUIRED"));
            Assert.DoesNotContain(chars, c => c.Name == "CUSTOM_COIL_PITCH");
        }

        [Fact]
        public void F5OrderWithRectangularHeadGetsHeadDimensions()
        {
            // 1002 is a rectangular 400×200 head, so the dimensions match
            // HeadDimensions(HeadType.R, 400, 200): feet offset width held at 237, Z = 237 + 2*3 +
            // 32 = 275, length 600.
            var chars = dataHub.GetProductionOrderCharacteristicsProcessed("1002");

            Assert.Equal("F5S", ValueOf(chars, "CUSTOM_PLATFORM"));
            Assert.Equal("100.0", ValueOf(chars, "CUSTOM_COIL_PITCH"));
            Assert.Equal("275.0", ValueOf(chars, "CUSTOM_Z_DIMENSION"));
            Assert.Equal("237.0", ValueOf(chars, "CUSTOM_FEET_OFFSET_WIDTH"));
            Assert.Equal("600.0", ValueOf(chars, "CUSTOM_FEET_OFFSET_LENGTH"));
            Assert.Equal("193.0", ValueOf(chars, "CUSTOM_BALANCE_COIL"));
            Assert.DoesNotContain(chars, c => c.Name.StartsWith("CUSTOM_MIN_BALL"));
        }

        [Fact]
        public void OrdersWithoutConfigurationAreDerivedFromTheirMaterial()
        {
            // Without configuration, 2001 is expected to take the same values
            // FixedMaterialsCatalog gives 28019241 (F45T, 700), and 2002 the complete-build values
            // for 28018128.
            var fixedMaterial = dataHub.GetProductionOrderCharacteristicsProcessed("2001");
            Assert.Equal("F45T", ValueOf(fixedMaterial, "CUSTOM_PLATFORM"));
            Assert.Equal("700", ValueOf(fixedMaterial, "CUSTOM_APERTURE_WIDTH"));

            var completeBuild = dataHub.GetProductionOrderCharacteristicsProcessed("2002");
            Assert.Equal("HDS", ValueOf(completeBuild, "CHARACTERISTIC_TYPE_01"));
            Assert.Equal("4", ValueOf(completeBuild, "CUSTOM_NUMBER_OF_TEST_SAMPLES"));

            // 2003's material is in neither catalogue, so its result is empty and its short text
            // is recorded under its number; the nonexistent 9999 also gives an empty list.
            Assert.Empty(dataHub.GetProductionOrderCharacteristicsProcessed("2003"));
            Assert.Equal("UNLISTED HEAD", dataHub.MissingMaterialNumbers["28999999"]);

            Assert.Empty(dataHub.GetProductionOrderCharacteristicsProcessed("9999"));
        }

        [Fact]
        public void BallSizeQueryReadsTheOrderFromTheDataHub()
        {
            var ballSize = new BallSizeQueryInterface(dataHub);

            // With one frequency, V3V4 has a single entry holding the same 2.4 and 1.9 as the
            // processed F300 characteristics; V45 has 7 entries, one of them at 300.
            var v3v4 = ballSize.GetV3V4Info("1001").Single();
            Assert.Equal((300, 2.4, 1.9), (v3v4.ApplicableFrequency, v3v4.FullSize, v3v4.BoostSize));

            var v45 = ballSize.GetV45Info("1001");
            Assert.Equal(7, v45.Count);
            Assert.Equal(2.4, v45.Single(i => i.ApplicableFrequency == 300).FullSize);
        }
    }
}
