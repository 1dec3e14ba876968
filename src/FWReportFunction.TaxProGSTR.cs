/*
 * Replaces the stored records for one gstin, month and year with rows built from a JSON response
 * that carries a b2b array. The response is parsed, the user's data rights are fetched, and then a
 * delete and one insert per invoice item are queued in a list. The whole list is handed to SetData
 * in a single call at the end.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Dynamic;
using System.Web;

namespace SyreZa
{
    static partial class FWReportFunction 
    {
               
        /// <summary>
        /// strErrorInfo stays empty unless the rights lookup reports an error; an empty or
        /// item-less response is not reported as an error.
        /// </summary>
        private static void SaveInTaxProTable(APIExtendedData apiData, string response, string gstin, int month,int year, out string strErrorInfo)
        {
            strErrorInfo = "";
            dynamic dynamiResponse = LANRERIAConvert.JsonToDynamicObject(response);
            // If the response does not parse or has no b2b entries, nothing is queued or written,
            // so rows already stored for the period stay as they are.
            if(dynamiResponse!=null && dynamiResponse.b2b!=null && dynamiResponse.b2b.Count > 0)
            {
                var userDataRights = LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out strErrorInfo);
                // Returning here happens before SetData, so a failed rights lookup leaves the
                // stored data untouched.
                if (!string.IsNullOrEmpty(strErrorInfo))
                    return;
                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();
                // The delete, keyed by gstin, month and year, is the first list entry, so it comes
                // before every insert in the list.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Current, LANRERIASetQuerySubType.DeleteTaxproGSTR2A, new QueryParamML(ParamTypeML.String, gstin), new QueryParamML(ParamTypeML.Int, month), new QueryParamML(ParamTypeML.Int, year)));
                // Each b2b entry carries a supplier ctin and an inv array, and each invoice has an
                // itms array. For example, 2 suppliers with 3 invoices of 2 items each give 12
                // inserts, which makes 13 entries with the delete.
                foreach(var itter in dynamiResponse.b2b)
                {
                    foreach(var invs in itter.inv)
                    {
                        foreach(var itms in invs.itms)
                        {
                            // One row per item, so an invoice with three items is stored three
                            // times, repeating its value, number, date and checksum on each row.
                            // The branch comes from the user's rights, fetched once before the
                            // loop.
                            lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Current, LANRERIASetQuerySubType.InsertTaxpro_GSTR2A,
                                new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                                new QueryParamML(ParamTypeML.Guid, apiData.division_id),
                                new QueryParamML(ParamTypeML.Guid, userDataRights.DefaultBranchID),
                                new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(itter.ctin)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(itms.itm_det.csamt)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(itms.itm_det.samt)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(itms.itm_det.rt)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(itms.itm_det.txval)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(itms.itm_det.camt)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(itms.itm_det.iamt)),
                                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(invs.val)),
                                new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(invs.inv_typ)),
                                new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(invs.pos)),
                                new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(LANRERIAConvert.ToString(invs.idt))),
                                new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(invs.rchrg)),
                                new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(invs.inum)),
                                new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(invs.chksum)),
                                new QueryParamML(ParamTypeML.String, gstin),
                                new QueryParamML(ParamTypeML.Int, month),
                                new QueryParamML(ParamTypeML.Int,year)
                                ));
                        }
                    }
                }
                // None of the queued delete or insert entries run before this call.
                LANRERIAWebDataUtility.SetData(apiData, lstSetDataInfo);
            }
        }
    }
}
