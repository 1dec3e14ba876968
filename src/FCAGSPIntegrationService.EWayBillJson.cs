/*
 * Builds the JSON request body for an e-way bill upload from a BillUpload object. A single static
 * method copies the document, consignor, consignee and transport fields into a dynamic JObject and
 * sets a few fixed codes. It then turns each upload line into a numbered BillDetail and attaches
 * the list as an array. The total value is summed from the line taxable amounts, while the tax
 * totals are copied from the bill as given. The result is returned as compact JSON text.
 */
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using LANRERIAIntUtility;
using System.Data.SqlClient;
using System.Xml;
using System.Net.NetworkInformation;
using System.IO.Compression;


namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {
        internal partial class TaxPro
        {
            #region EWay

            internal partial class EWay
            {
                private static string GetEWayBillDataJson(Integration.GSPIntegrationService.TaxPro.EWay.BillUpload bill)
                {
                    // Each dynamic property assignment adds a JSON property in assignment order,
                    // and assigning the same name again replaces its value, which the vehicle
                    // check below relies on.
                    dynamic objToJson = new JObject();
                    String json = string.Empty;

                    // genMode and supplyType are fixed literals for every bill, and userGstin
                    // repeats fromGstin, so the same GSTIN appears twice in the output.
                    objToJson.genMode = "API";
                    objToJson.userGstin = bill.fromGstin;

                    objToJson.supplyType = "O";
                    objToJson.subSupplyType = bill.subSupplyType.ToString();
                    objToJson.docType = bill.docType;						
                    objToJson.docNo = bill.docNo;
                    objToJson.docDate = bill.docDate;
                    objToJson.transactionType = bill.transType;
                    objToJson.cessNonAdvolValue = bill.TotNonAdvolVal;
                    objToJson.otherValue = bill.OthValue;
                    objToJson.fromGstin = bill.fromGstin;			
                    objToJson.fromTrdName = bill.fromTrdName;
                    objToJson.fromAddr1 = bill.fromAddr1;
                    objToJson.fromAddr2 = bill.fromAddr2;
                    objToJson.fromPlace = bill.fromPlace;
                    objToJson.fromPincode = bill.fromPincode;
                    objToJson.fromStateCode = bill.fromStateCode;
                    objToJson.actFromStateCode = bill.actFromStateCode;

                    //to
                    objToJson.toGstin = bill.toGstin;
                    objToJson.toTrdName = bill.toTrdName;
                    objToJson.toAddr1 = bill.toAddr1;
                    objToJson.toAddr2 = bill.toAddr2;
                    objToJson.toPlace = bill.toPlace;
                    objToJson.toPincode = bill.toPincode;
                    objToJson.toStateCode = bill.toStateCode;
                    objToJson.actToStateCode = bill.actToStateCode;

                    objToJson.transporterId = bill.transporterId;
                    objToJson.transporterName = bill.transporterName;
                    objToJson.transDocNo = bill.transDocNo;
                    objToJson.transDocDate = bill.transDocDate;
                    objToJson.transMode = bill.transMode.ToString().ToString();
                    // The distance goes through an integer conversion and is then sent as text
                    // rather than as a JSON number.
                    objToJson.transDistance = LANRERIAConvert.ToInt32(bill.transDistance).ToString();
                    objToJson.vehicleNo = bill.vehicleNo;
                    // vehicleType is the literal "R" for every bill, even when no vehicle number
                    // is given.
                    objToJson.vehicleType = "R";

                    objToJson.mainHsnCode = bill.mainHsnCode;
                    objToJson.totInvValue = bill.totInvValue;
                    // With a null, empty or whitespace vehicle number, the three transport fields
                    // are overwritten with empty strings but remain in the JSON, so a bill with no
                    // vehicle still sends transMode as "". transporterId and transporterName are
                    // not cleared.
                    if (string.IsNullOrWhiteSpace(bill.vehicleNo))
                    {
                        objToJson.transMode = "";
                        objToJson.transDocNo = "";
                        objToJson.transDocDate = "";
                    }

                    // values
                    double totalval = 0;                    

                    // Line numbers start at 1 and follow itemList order, so three upload lines
                    // become items 1, 2 and 3.
                    int noib = 1;
                    List<Integration.GSPIntegrationService.TaxPro.EWay.BillDetail> objgen = new List<Integration.GSPIntegrationService.TaxPro.EWay.BillDetail>();
                    foreach (Integration.GSPIntegrationService.TaxPro.EWay.BillDetailUpload b in bill.itemList)
                    {
                        Integration.GSPIntegrationService.TaxPro.EWay.BillDetail objnew1 = new Integration.GSPIntegrationService.TaxPro.EWay.BillDetail();
                        objnew1.itemNo = noib;
                        objnew1.productName = b.productName;
                        objnew1.productDesc = b.productDesc;
                        // The HSN code is converted to an integer, while mainHsnCode on the header
                        // is copied as it stands.
                        objnew1.hsnCode = LANRERIAConvert.ToInt32(b.hsnCode);
                        objnew1.quantity = b.quantity;
                        objnew1.qtyUnit = b.qtyUnit;
                        objnew1.cgstRate = b.cgstRate;
                        objnew1.sgstRate = b.sgstRate;
                        objnew1.igstRate = b.igstRate;			
                        // cessRate is always 0 whatever the input, and the advalorem cess amount
                        // comes from the line's cessAmount.
                        objnew1.cessRate = 0;
                        objnew1.cessNonAdvol = b.cessNonAdvol;
                        objnew1.cessAdvol = b.cessAmount;
                        objnew1.taxableAmount = b.taxableAmount;
                        // Lines with taxable amounts of 100.5 and 200 give a totalValue of 300.5,
                        // and an empty item list gives 0 with an empty itemList array.
                        totalval = totalval + b.taxableAmount;
                        objgen.Add(objnew1);
                        noib++;
                    }

                    // Only totalValue is derived from the lines. The CGST, SGST, IGST and cess
                    // totals are taken from the bill and are not checked against the item rates.
                    objToJson.totalValue = totalval;
                    objToJson.cgstValue = bill.cgstValue;
                    objToJson.sgstValue = bill.sgstValue;
                    objToJson.igstValue = bill.igstValue;					
                    objToJson.cessValue = bill.cessValue;

                    // The list is set as a JSON array so it serialises as a raw array value.
                    objToJson.itemList = JArray.FromObject(objgen);
                    // Formatting.None writes the JSON on one line without indentation.
                    json = objToJson.ToString(Newtonsoft.Json.Formatting.None);

                    return json;
                }

                
            }

            #endregion EWay
        }
    }
}
