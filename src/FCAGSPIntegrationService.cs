/*
 * Fetches GSTR2B data for one GSTIN, month and year, and stores its B2B line items in MySQL. A
 * successful fetch (return code 8000) starts a batch with a delete of that period's rows. Each
 * item of every invoice of every B2B entry in the JSON response then adds one insert. The whole
 * batch is handed to SetData in a single call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Script.Serialization;
using LANRERIAIntUtility;
using Newtonsoft.Json;

namespace SyreZa
{
    internal static partial class FCAGSPIntegrationService
    {

        internal partial class TaxPro
        {
            internal partial class GSTR2B
            {

                internal static void UpdateGSTR2B(APIExtendedData apiData, string gstin, int month, int year, string otp)
                {
                    LANRERIAServiceRetObject retObject = GetGstr2B(apiData, gstin, month, year, otp);
                    // A null result or any code other than 8000 returns before a batch is built,
                    // so rows already stored for the period stay as they are.
                    if (retObject == null || (int)retObject.ReturnCode != 8000) { return; }

                    List<SetDataInfo> sds = new List<SetDataInfo>();
                    // The delete is placed first in the list, ahead of every insert. Each insert
                    // gets a fresh Guid, so without it a repeated run would add a second copy of
                    // each row. Apostrophes are stripped from the GSTIN, so "AB'C" is matched as
                    // "ABC".
                    sds.Add(new SetDataInfo(database: DatabaseType.MySql,
                    setQuerySubType: FCADBQueries.LANRERIASetQuerySubType.DeleteTaxproGSTR2B,
                    queryParams: new QueryParamML[] {
                        new QueryParamML (ParamTypeML.String, gstin.Replace("'", ""), 0),
                        new QueryParamML (ParamTypeML.Integer, month, 0),
                        new QueryParamML (ParamTypeML.Integer, year, 0)
                    }));

                    dynamic obj = LANRERIAConvert.JsonToDynamicObject(retObject.JsonDataTable);

                    // If the response has no B2B section, the batch holds only the delete, and
                    // SetData still clears the period.
                    if (obj != null && obj.data != null && obj.data.docdata != null && obj.data.docdata.b2b != null)
                    {
                        foreach (dynamic b2b in obj.data.docdata.b2b)
                        {
                            foreach (dynamic inv in b2b.inv)
                            {
                                // One row is written per item, not per invoice. An invoice with
                                // three items gives three rows, each repeating the invoice fields
                                // and the supplier ctin.
                                foreach (dynamic item in inv.items)
                                {
                                    // The 19 parameters are positional and must stay in this
                                    // order. The invoice date is turned into a string and parsed
                                    // as day, month, year. The top-level chksum is the same on
                                    // every row.
                                    sds.Add(new SetDataInfo(database: DatabaseType.MySql,
                                    setQuerySubType: FCADBQueries.LANRERIASetQuerySubType.InsertGSTR2BB2B,
                                    queryParams: new QueryParamML[19] {
                                        new QueryParamML (ParamTypeML.Guid, Guid.NewGuid().ToString(), 0),
                                        new QueryParamML (ParamTypeML.DateTime, DateTime.UtcNow, 0),
                                        new QueryParamML (ParamTypeML.String, gstin.Replace("'", ""), 0),
                                        new QueryParamML (ParamTypeML.Integer, month, 0),
                                        new QueryParamML (ParamTypeML.Integer, year, 0),
                                        new QueryParamML (ParamTypeML.String, b2b.ctin),
                                        new QueryParamML (ParamTypeML.Decimal, item.cess),
                                        new QueryParamML (ParamTypeML.Decimal, item.sgst),
                                        new QueryParamML (ParamTypeML.Decimal, item.rt),
                                        new QueryParamML (ParamTypeML.Decimal, item.txval),
                                        new QueryParamML (ParamTypeML.Decimal, item.cgst),
                                        new QueryParamML (ParamTypeML.Decimal, item.igst),
                                        new QueryParamML (ParamTypeML.Decimal, inv.val),
                                        new QueryParamML (ParamTypeML.String, inv.srctyp),
                                        new QueryParamML (ParamTypeML.String, inv.pos),
                                        new QueryParamML (ParamTypeML.Date, LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(LANRERIAConvert.ToString(inv.idt))),
                                        new QueryParamML (ParamTypeML.String, inv.rev),
                                        new QueryParamML (ParamTypeML.String, inv.inum),
                                        new QueryParamML (ParamTypeML.String, obj.chksum)
                                    }));
                                }
                            }
                        }
                    }

                    // Runs the delete and all inserts, built above, in one SetData call.
                    LANRERIAWebDataUtility.SetData(apiData, sds);
                }
            }
        }
    }
}
