/*
 * Builds the spreadsheet column mappings for the billing charges that the setup lookup returns for
 * the given data and menu type. Each charge gets a Doc_ or Line_ column named by its rate-mapping
 * mode. Some charges first get extra tax columns, and each rate column is followed by a matching
 * value column. Every added column takes the next value of ColNo.
 */
using LANRERIAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;

namespace SyreZa
{
	internal static partial class FWImportFunction
	{
		/// <summary>
		/// ColNo is shared with the caller, which continues numbering after the last column added
		/// here; strErrorInfo comes only from the setup lookup.
		/// </summary>
		private static void AddBillingColumns(APIExtendedData apiData, LANRERIAMenuMaster VType, List<LANRERIAWebExcelColumnMapping> lstExcelColumnMapping, ref int ColNo, out string strErrorInfo)
		{
			Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> applicableBillingSetupAsperMode = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, VType, out strErrorInfo);
			// A null or empty setup adds no columns at all, not even the closing discount column.
			if (applicableBillingSetupAsperMode != null && applicableBillingSetupAsperMode.Count > 0)
			{
				foreach (LANRERIAMiscCharges keyValue in applicableBillingSetupAsperMode.Keys)
				{
					string colname = string.Empty;
					// Value modes end the name in _Value, while plain and rate modes end it in
					// _Rate.
					switch (applicableBillingSetupAsperMode[keyValue].RateMappingOn)
					{
						case LANRERIABillSetupRateMapping.DocumentWithValue:
							colname = colname + "Doc_" + keyValue.ToString() + "_Value";
							break;
						case LANRERIABillSetupRateMapping.Document:
						case LANRERIABillSetupRateMapping.DocumentWithRate:
							colname = colname + "Doc_" + keyValue.ToString() + "_Rate";
							break;
						case LANRERIABillSetupRateMapping.LineWithValue:
							colname = colname + "Line_" + keyValue.ToString() + "_Value";
							break;
						case LANRERIABillSetupRateMapping.Line:
						case LANRERIABillSetupRateMapping.LineWithRate:
							colname = colname + "Line_" + keyValue.ToString() + "_Rate";
							break;
					}
					bool flag;
					int vType = (int)VType;
					switch (vType)
					{
						case 8:
						case 9:
						case 10:
						case 11:
						case 61:
						case 62:
						case 63:
						case 138:
						case 139:
							flag = true;
							break;
						default:
							flag = false;
							break;
					}
					// For the listed menu types every charge is mapped at document level.
					if (flag)
					{
						colname = colname.Replace("Line_", "Doc_");
					}
					// Tax columns come before the charge column and copy its prefix.
					if (keyValue == LANRERIAMiscCharges.ThirdPartyUpcharge)
					{
						lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping((colname.StartsWith("Doc_") ? "Doc_" : "Line_") + LANRERIAMiscCharges.ThirdPartyUpchargeTax.ToString(), ColNo++));
					}
					else if (keyValue == LANRERIAMiscCharges.Freight)
					{
						lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping((colname.StartsWith("Doc_") ? "Doc_" : "Line_") + "TaxCode", ColNo++));
						lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping((colname.StartsWith("Doc_") ? "Doc_" : "Line_") + LANRERIAMiscCharges.FreightTaxCode.ToString(), ColNo++));
					}
					lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping(colname, ColNo++));
					// Example: Freight in Line mode for menu value 8 adds Doc_TaxCode,
					// Doc_FreightTaxCode, Doc_Freight_Rate and Doc_Freight_Value, so ColNo
					// advances by four.
					if (colname.EndsWith("_Rate"))
					{
						lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping(colname.Replace("_Rate", "_Value"), ColNo++));
					}
				}
				// A single document-level discount column always comes last, after every charge.
				lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping("Doc_" + LANRERIAMiscCharges.Discount.ToString(), ColNo++));
            }
		}
    }
}
