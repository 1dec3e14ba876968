/*
 * Copies extra per-line detail for a document's material item lines from the database onto line
 * objects the caller already holds. One query fetches every detail row for document Id. Each line
 * in ListDetail is matched by its ID to a row, and its UDF texts, print name, converted effective
 * rate, cost price, ten attribute pairs, remark, pack units, rack, bin and serial fields are
 * overwritten from that row. Nothing is returned. Results land in the list in place, and any query
 * error text goes back through strErrorInfo.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Mutates the items of ListDetail in place rather than building new ones, so callers see
        /// the changes through their own references. On return, strErrorInfo holds whatever error
        /// text GetData produced, or stays empty when the query succeeds or its data is judged not
        /// valid.
        /// </summary>
        internal static void DisplayLineItemExtinDetail(APIExtendedData apiData, LANRERIAMenuMaster VType, string Id, double dblCurConvRate, Guid curID, 
            List<LANRERIAWebDocItemMaterialDetail> ListDetail, out string strErrorInfo)
        {
            DataRow[] dtRow = null;
            strErrorInfo = string.Empty;
            // A single query for document Id against apiData.db_name supplies the rows for all
            // lines at once. The loop below then only does in-memory lookups, with no query per
            // line.
            DataSet dsItemList = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayDocumentExtinDetailInfo, apiData.db_name, new object[] { Id },
                                                     true, out strErrorInfo, true);
            // When the query reports an error, nothing is copied: every line keeps its prior
            // values and only the error text goes back to the caller.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {

            }
            else
            {
                // If the helper judges the data set not valid, the method returns before the loop,
                // leaving all lines unchanged and strErrorInfo empty.
                if (LANRERIAValidateData.IsNotValidDataSet(dsItemList)) return;

                // Lines are handled one by one and independently. A line without a matching row
                // keeps its old values while later lines are still filled.
                foreach (LANRERIAWebDocItemMaterialDetail OrderLine in ListDetail)
                {
                    // The filter is built from the line's ID in single quotes, so ID 15 gives "ID
                    // = '15'". If several rows share that ID, only the first returned by Select is
                    // used.
                    dtRow = dsItemList.Tables[0].Select("ID = '" + OrderLine.ID + "'");
                    if (dtRow.Length == 0) continue;
                    var dtwebOrderDisplayDetailExtin = dtRow[0];

                    // Each ItemUDFn column is copied as text to UDFn for n from 1 to 20. Every
                    // named column must exist in table 0, since the DataRow indexer throws
                    // ArgumentException for an unknown column name, and that would stop the whole
                    // loop.
                    OrderLine.ItemExtin.UDF1 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF1"]);
                    OrderLine.ItemExtin.UDF2 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF2"]);
                    OrderLine.ItemExtin.UDF3 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF3"]);
                    OrderLine.ItemExtin.UDF4 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF4"]);
                    OrderLine.ItemExtin.UDF5 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF5"]);
                    OrderLine.ItemExtin.UDF6 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF6"]);
                    OrderLine.ItemExtin.UDF7 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF7"]);
                    OrderLine.ItemExtin.UDF8 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF8"]);
                    OrderLine.ItemExtin.UDF9 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF9"]);
                    OrderLine.ItemExtin.UDF10 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF10"]);
                    OrderLine.ItemExtin.UDF11 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF11"]);
                    OrderLine.ItemExtin.UDF12 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF12"]);
                    OrderLine.ItemExtin.UDF13 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF13"]);
                    OrderLine.ItemExtin.UDF14 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF14"]);
                    OrderLine.ItemExtin.UDF15 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF15"]);
                    OrderLine.ItemExtin.UDF16 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF16"]);
                    OrderLine.ItemExtin.UDF17 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF17"]);
                    OrderLine.ItemExtin.UDF18 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF18"]);
                    OrderLine.ItemExtin.UDF19 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF19"]);
                    OrderLine.ItemExtin.UDF20 = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["ItemUDF20"]);

                    OrderLine.PrintName = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["PrintName"]);
                    // Unlike the cost price below, the stored effective rate is passed through
                    // ToTransCurrency with dblCurConvRate and curID, so the two prices on a line
                    // can be in different terms.
                    OrderLine.EffectiveRate = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtwebOrderDisplayDetailExtin["EffectiveRate"]), dblCurConvRate, curID);

                    // Cost price is stored exactly as read, with no currency conversion applied.
                    OrderLine.ItemCostPrice = LANRERIAConvert.ToDouble(dtwebOrderDisplayDetailExtin["ItemCostPrice"]);

                    /* Start Change to set attrib IDs to orderline's model attribs */
                    OrderLine.ItemSDAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID1"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName1"]));
                    // As with Attribute1, attribute n takes SubDetAttribIDn and SubDetAttribNamen
                    // together through one SetValue call, so an ID and its name always come from
                    // the same row.
                    OrderLine.ItemSDAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID2"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName2"]));
                    OrderLine.ItemSDAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID3"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName3"]));
                    OrderLine.ItemSDAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID4"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName4"]));
                    OrderLine.ItemSDAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID5"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName5"]));
                    OrderLine.ItemSDAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID6"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName6"]));
                    OrderLine.ItemSDAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID7"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName7"]));
                    OrderLine.ItemSDAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID8"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName8"]));
                    OrderLine.ItemSDAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID9"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName9"]));
                    OrderLine.ItemSDAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribID10"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["SubDetAttribName10"]));
                    /* End Change to set attrib IDs to orderline's model attribs */
                    OrderLine.Remark = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["Remark"]);
                    // Pack unit, unit, rack and bin follow the same pattern: one SetValue call
                    // with an ID column and its matching name column.
                    OrderLine.GPackUnit.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["GPackUnitID"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["GPackUnitName"]));
                    OrderLine.PackUnit.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["PackUnitID"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["PackUnitName"]));
                    OrderLine.Rack.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["RackID"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["RackName"]));
                    OrderLine.Bin.SetValue(LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["BinID"]), 
                        LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["BinName"]));
                    // set unique serial no.
                    OrderLine.UniqueSerialNo = LANRERIAConvert.ToString(dtwebOrderDisplayDetailExtin["JweleryLotCode"]);
                    // The lot code goes in as text, while the lot number is converted to Int32, so
                    // the JweleryLotNo column must hold values ToInt32 can handle.
                    OrderLine.UniqueSerialValue = LANRERIAConvert.ToInt32(dtwebOrderDisplayDetailExtin["JweleryLotNo"]);
                }
            }
        }
    }
}
