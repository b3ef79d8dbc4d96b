/*
 * Answers production-order queries against the DataHub database and assembles each order's full
 * characteristic list. Simple lookups go straight to the DataHubEntities context.
 * GetProductionOrderCharacteristicsProcessed reads the raw configuration rows. Process then
 * extends, corrects and normalises them, or, when an order has none, derives them from the
 * fixed-material or complete-build catalog, and finally post-processes the result. The context,
 * catalogs, processors and a BallSizeQueryInterface are created once per instance and shared by
 * every call. Material numbers with no characteristic source are collected in
 * MissingMaterialNumbers.
 */
using BallSizeQueryLib;
using DataHubCommon;
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DataHubQueryLib
{
    public class DataHubQueryInterface : IDataHubQueryInterface
    {
        /// <summary>
        /// One context serves every query of this instance and is also passed to each
        /// post-processing rule.
        /// </summary>
        private DataHubEntities db = null;

        /// <summary>
        /// Built with a reference back to this instance and handed to every post-processing rule.
        /// </summary>
        private BallSizeQueryInterface ballSizeInterface = null;

        private FixedMaterialsCatalog fixedMaterialCatalog = null;
        private CompleteBuildMaterialsCatalog completeBuildMaterialCatalog = null;
        private CharacteristicNormaliser characteristicNormaliser = null;
        private CharacteristicCorrector characteristicCorrector = null;
        private CharacteristicExtender characteristicExtender = null;
        private CharacteristicPostProcessor characteristicPostProcessor = null;

        /// <summary>
        /// Maps material number to English short text for each material that had neither
        /// configuration rows nor a catalog definition. Entries build up across calls, and nothing
        /// in this class clears them.
        /// </summary>
        public Dictionary<string, string> MissingMaterialNumbers { get; set; }

        private List<string> mandatoryCharacteristicNames = new List<string> { CharacteristicConstants.CharacteristicsID_Platform,
                                                                                     CharacteristicConstants.CharacteristicsID_HeadType,
                                                                                     CharacteristicConstants.CharacteristicsID_NumberOfFrequencies,
                                                                                     CharacteristicConstants.CharacteristicsID_FrequencyText,
                                                                                     CharacteristicConstants.CharacteristicsID_ApertureHeight,
                                                                                     CharacteristicConstants.CharacteristicsID_ApertureWidth
        };

        /// <summary>
        /// Constructor
        /// </summary>
        private DataHubQueryInterface()
        {
            db = new DataHubEntities();

            Initialise();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serverName">Name of the server where the DataHub database is to be found</param>
        /// <param name="dbName">Name of the DataHub database on the given server</param>
        public DataHubQueryInterface(string serverName, string dbName)
        {
            string connString = @"metadata = res://*/DataHubModel.csdl|res://*/DataHubModel.ssdl|res://*/DataHubModel.msl;provider=System.Data.SqlClient;provider connection string=""data source={0};initial catalog={1};integrated security=True;MultipleActiveResultSets=True;App=EntityFramework""";
            connString = string.Format(connString, serverName, dbName);

            db = new DataHubEntities(connString);

            Initialise();
        }

        /// <summary>
        /// Each catalog and processor scans this assembly by reflection when constructed, so that
        /// cost is paid once per instance and not per query.
        /// </summary>
        private void Initialise()
        {
            fixedMaterialCatalog = new FixedMaterialsCatalog();
            completeBuildMaterialCatalog = new CompleteBuildMaterialsCatalog();
            characteristicNormaliser = new CharacteristicNormaliser();
            characteristicExtender = new CharacteristicExtender();
            characteristicCorrector = new CharacteristicCorrector();
            characteristicPostProcessor = new CharacteristicPostProcessor();

            MissingMaterialNumbers = new Dictionary<string, string>();

            // The ball-size interface receives this instance after every other field, including
            // MissingMaterialNumbers, has been set.
            ballSizeInterface = new BallSizeQueryInterface(this);
        }

        public string GetMaterialNumberFromProductionOrderNumber(string poNumber)
        {
            // Several rows can share an order number. Sorting by PO_Modified descending takes the
            // material number from the most recently modified row, and the result is null when the
            // order is absent.
            string rval = db.RALREVAN_T_ProductionOrder.Where(x => x.PO_OrderNumber == poNumber).OrderByDescending(x => x.PO_Modified).Select(x => x.PO_MaterialNumber).FirstOrDefault();

            return rval;
        }

        public string GetMaterialNameFromMaterialNumber(string matNumber)
        {
            // Gives the English short text of the first matching material row, or null for an
            // unknown number.
            string rval = db.RALREVAN_T_Material.Where(x => x.MAT_Number == matNumber).Select(x => x.MAT_ShortTextEN).FirstOrDefault();

            return rval;
        }

        public bool DoesProductionOrderNumberExist(string poNumber)
        {
            int count = db.RALREVAN_T_ProductionOrder.Where(x => x.PO_OrderNumber == poNumber).Count();

            return (count > 0);
        }

        public FullPODetails GetProductionOrderDetails(string poNumber)
        {
            // The projection runs in the database. Among several rows for the order, the most
            // recently modified one wins, and the result is null when there are none.
            FullPODetails rval = db.RALREVAN_T_ProductionOrder.Where(x => x.PO_OrderNumber == poNumber)
                                                        .Select(x => new FullPODetails
                                                        {
                                                            CustomerName = x.PO_CustomerName,
                                                            CustomerNumber = x.PO_CustomerNumber,
                                                            MaterialNumber = x.PO_MaterialNumber,
                                                            MaterialTextEnglish = x.PO_MaterialDescriptionEN,
                                                            ProductionOrderLongText = x.PO_Longtext,
                                                            ProductionOrderNumber = x.PO_OrderNumber,
                                                            ProductionOrderText = x.PO_ProductionText,
                                                            PurchaseOrderCreatedDate = x.PO_Created,
                                                            PurchaseOrderModifiedDate = x.PO_Modified,
                                                            PurchaseOrderNumber = x.PO_PurchaseOrderNumber,
                                                            SalesOrderNumber = x.PO_SalesOrderNumber,
                                                            SmartConfigurationKey = x.PO_SmartConfigurationKey
                                                        }).OrderByDescending(x => x.PurchaseOrderModifiedDate).FirstOrDefault();

            if (rval != null)
            {
                //  get the serial number
                RALREVAN_T_ProductionOrderSerials pos = db.RALREVAN_T_ProductionOrderSerials.Where(x => x.POSE_PO_OrderNumber == poNumber).FirstOrDefault();
                // The serial comes from the first serial row found for the order, with no ordering
                // applied. SerialNumber stays unset when the order has no serial row.
                if (pos != null)
                {
                    rval.SerialNumber = pos.POSE_SerialNumber;
                }
            }

            return rval;
        }

        public List<string> GetUniqueHeadProductionOrders()
        {
            // Only orders with at least one serial row appear, each order number once.
            List<string> rval = db.RALREVAN_T_ProductionOrderSerials.Select(x => x.POSE_PO_OrderNumber).Distinct().ToList();

            return rval;
        }

        /// <summary>
        /// Return the characteristics defined against the given production order but with no processing or correction applied
        /// </summary>
        /// <param name="poNumber"></param>
        /// <returns></returns>
        public List<Characteristic> GetProductionOrderCharacteristicsRaw(string poNumber)
        {
            // Rows arrive in whatever order the database returns them, and the list is empty when
            // the order has no configuration rows.
            List<Characteristic> rval = db.RALREVAN_T_ProductionOrderConfiguration.Where(x => x.POC_OrderNumber == poNumber)
                                                            .Select(x => new Characteristic
                                                            {
                                                                Name = x.POC_CharacteristicName,
                                                                Description = x.POC_CharacteristicDescription,
                                                                Value = x.POC_Value,
                                                                ValueDescription = x.POC_ValueDescription
                                                            }).ToList();

            return rval;
        }

        /// <summary>
        /// Returns the characteristics defined against the given production order number adjusted to take into account of 
        /// any errata (including those that could change the structure of the configuration) and missing characteristics
        /// </summary>
        /// <param name="poNumber"></param>
        /// <returns></returns>
        public List<Characteristic> GetProductionOrderCharacteristicsProcessed(string poNumber)
        {
            // An unknown order returns an empty list and skips all processing. For a known order
            // the raw list goes to Process by reference because Process may swap it for a derived
            // list.
            List<Characteristic> rval = new List<Characteristic>();

            if (DoesProductionOrderNumberExist(poNumber))
            {
                rval = GetProductionOrderCharacteristicsRaw(poNumber);

                string materialNum = GetMaterialNumberFromProductionOrderNumber(poNumber);

                Process(poNumber, ref rval, materialNum);

                CheckForRequiredCharacteristics(rval, poNumber);
            }

            return rval;
        }

        /// <summary>
        /// Extension, correction and normalisation change the list in place and run in that order,
        /// so correction and normalisation also see characteristics the extender added. With no
        /// rows, the fixed-material catalog is tried before the complete-build catalog, and the
        /// chosen catalog's list replaces chars.
        /// </summary>
        private void Process(string poNumber, ref List<Characteristic> chars, string materialNumber)
        {
            if (chars.Count > 0)
            {
                //  first, check if we need to extend the characteristics
                characteristicExtender.ExtendCharacteristics(chars, materialNumber);

                //  now, check if specific errata need to be applied
                characteristicCorrector.CorrectCharacteristics(chars, poNumber);

                //  now take some normalization steps covering such things as encoding and redundant bits
                characteristicNormaliser.NormaliseCharacteristics(chars, poNumber);
            }
            else
            {
                //  there weren't any characteristics found for the given production order so see if we've got enough to 
                //  derive the characteristics

                if (fixedMaterialCatalog.ContainsFixedMaterialDefinition(materialNumber))
                {
                    //  this is a fixed material and the characteristics are derived from the material number
                    chars = fixedMaterialCatalog.GetCharacteristics(materialNumber);
                }
                else if (completeBuildMaterialCatalog.ContainsCompleteBuildMaterialDefinition(materialNumber))
                {
                    //  this is a complete build string that is always the same
                    chars = completeBuildMaterialCatalog.GetCharacteristics(materialNumber);
                }
                else
                {
                    //  nothing to derive characteristics from and no configuration for the production order - just ignore but note
                    //  so it can be dealt with in the UI

                    if (!MissingMaterialNumbers.ContainsKey(materialNumber))
                    {
                        // A material number is recorded only on its first occurrence, so repeated
                        // orders for the same material cost one name lookup.
                        MissingMaterialNumbers[materialNumber] = GetMaterialNameFromMaterialNumber(materialNumber);
                    }
                }
            }

            //  POST PROCESSING

            //  after we've finished pre-processing, do any post-processing

            if ((chars != null) && (chars.Count > 0))
            {
                // Post-processing applies both to processed configuration rows and to
                // catalog-derived lists. It is skipped when nothing was found, so an order whose
                // material is recorded as missing returns an empty list.
                characteristicPostProcessor.PostProcessCharacteristics(chars, poNumber, db, ballSizeInterface);
            }
        }



        private void CheckForRequiredCharacteristics(List<Characteristic> chars, string poNumber)
        {
            foreach (var charName in mandatoryCharacteristicNames)
            {
                Characteristic c = chars.Where(x => x.Name.ToUpper().Equals(charName)).FirstOrDefault();
            }
        }
    }
}
