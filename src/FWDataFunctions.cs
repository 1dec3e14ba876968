/*
 * Turns one external delivery record into a sales delivery voucher ready to save, and stores a
 * batch of mobile GPS tracking points. GetLANRERIAChallanFromJK loads the company, document and
 * billing setups, then resolves the existing delivery, branch, order, item and tax code through
 * SQL lookups run by GetMiscData, and fills a voucher with a single detail line. Each failed
 * lookup leaves its reason in strErrorInfo and returns null. SaveUserTrackingDataList turns each
 * tracking entry into a parameterised save request and passes the whole list to SetData in one
 * call. SqlEscape prepares values that are spliced into query text.
 */
using DevExpress.PivotGrid.QueryMode;
using DevExpress.PivotGrid.QueryMode.Builder;
using LANRERIAIntUtility;
using LANRERIAIntUserControl;
using static SyreZa.FCADBQueries;
using SendGrid.Helpers.Mail;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.ServiceModel.Channels;
using System.Transactions;
using System.Xml.Schema;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil; null becomes an empty string, giving the literal ''.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? string.Empty : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns null with strErrorInfo set when any setup or lookup fails, so callers must check
		/// strErrorInfo and not only the result. If a delivery with the same reference number
		/// already exists, the voucher takes that ID and is not in new mode, so saving it edits
		/// that delivery.
		/// </summary>
		internal static LANRERIAWebChallanInfo GetLANRERIAChallanFromJK(APIExtendedData apiData, LANRERIASalesDispatchZennorex info, out string strErrorInfo)
		{
			FCANCompanyDivisionSetup dr_Setting = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
			// The three setups are loaded first because the billing calculations at the end need
			// dr_Setting, settingDoc and dic_BillingSetup.
			if(!string.IsNullOrWhiteSpace(strErrorInfo))
			{
				return null;
			}

			LANRERIAMenuMaster vtype = LANRERIAMenuMaster.EtSalesChallan;
			FCANDocumentSetupForUse settingDoc = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, vtype, out strErrorInfo);
			if (!string.IsNullOrWhiteSpace(strErrorInfo))
			{
				return null;
			}

			Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dic_BillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, vtype, out strErrorInfo);
			if (!string.IsNullOrWhiteSpace(strErrorInfo))
			{
				return null;
			}
			DataSet ds = null;
			LANRERIAWebChallanInfo webData = new LANRERIAWebChallanInfo();

			// This ID must be settled before the order and item queries, because both splice it in
			// to find or exclude this voucher's own rows.
			webData.CommonInfo.ID = Guid.NewGuid().ToString();
			webData.CommonInfo.NewMode = true;
			//-----------------

			ds = GetMiscData("Select ID from EtDelivery where VType = " + LANRERIAMenuMaster.EtSalesDelivery.GetHashCode() + " and RefDocNo = '" + SqlEscape(info.DeliveryNumber) + "' ", apiData.db_name, out strErrorInfo, true);
			// When one or more deliveries carry this reference number, the first returned row
			// supplies the ID.
			if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
			{
				webData.CommonInfo.ID = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["ID"]);
				webData.CommonInfo.NewMode = false;
			}

			//---------------------
			//EtDelivery
			webData.CommonInfo.VType = LANRERIAMenuMaster.EtSalesDelivery;

			//----------------
			//Branch
			ds = GetMiscData(
				@"Select Top 1 B.ID as BranchID 
					From MstBranchWarehouse B 
					LEFT OUTER JOIN MstBusinessPartner P ON P.ID = B.PartyID
					Where B.MasterType = " + LANRERIAMenuMaster.MstBranchWarehouse.GetHashCode() + @" 
					And P.MappingCode = '" + SqlEscape(info.VendorCode)  + "'", apiData.db_name, out strErrorInfo, true);
			// The branch is the first warehouse whose linked partner has the vendor's mapping
			// code; no match rejects the record.
			if (LANRERIAValidateData.IsNotValidDataSet(ds))
			{
				strErrorInfo = "Invalid Vendor Code";
				return null;
			}
			webData.CommonInfo.Branch.id = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["BranchID"]);
			//----------------
			//Division			
			webData.CommonInfo.Division.id = apiData.division_id;
			//----------------
			//Godown
			webData.Godown.id = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.EtSalesDelivery, out strErrorInfo).DefaultWarehouse1).ToString();
			//----------------

			//-----
			//Order Info
			ds = GetMiscData(@" Select O.ID as OrderID, O.VDate as OrderDate, O.CombinedVNo as OrderNo, O.PartyID, O.SubPartyID, O.BrandID, 
										Det.ID as DetailID, Det.DocQty as OrderQty, Det.Rate, 
										(Select Sum(DocQty) 
											From EtLinkage 
											Where OrderItemID = Det.ID 
											And VType = " + LANRERIAMenuMaster.EtSalesDelivery.GetHashCode() + @" 
											And ISNULL(CancelFlag, 0) = 0  
											And VoucherID <> '" + webData.CommonInfo.ID + @"') as ConsumedQty 
									From EtOrderFile O 
									LEFT OUTER JOIN EtOrderFileItems Det ON Det.OrderID = O.ID 
									Where O.VType = " + LANRERIAMenuMaster.EtOrderFile.GetHashCode() + @"  
									And O.RefDocNo = '" + SqlEscape(info.PONumber) + "'", apiData.db_name, out strErrorInfo, true);
			// The order query returns one row per order item, and ConsumedQty totals the quantity
			// of non-cancelled deliveries linked to that item, excluding this voucher, so
			// re-posting the same delivery does not count its own earlier quantity.
			if (LANRERIAValidateData.IsNotValidDataSet(ds))
			{
				strErrorInfo = "Invalid PONumber";
				return null;
			}

			// Only the first returned row is read, so the rate and linkage all come from that
			// order item line.
			DataRow rOrderInfo = ds.Tables[0].Rows[0];

			// DeliveryDate is read as day/month/year separated by '/': the first part is the day,
			// the second the month and the third the year; fewer than three parts throws
			// IndexOutOfRangeException.
			string[] dateArray = info.DeliveryDate.Split('/');
			DateTime date = new DateTime(LANRERIAConvert.ToInt32(dateArray[2]), LANRERIAConvert.ToInt32(dateArray[1]), LANRERIAConvert.ToInt32(dateArray[0]));

			webData.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(date);
			webData.CommonInfo.ReferenceNo = info.DeliveryNumber;
			webData.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(date);

            webData.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
            // Only the prefix is set here; the rest of the voucher number is left at the defaults
            // of LANRERIAWebVoucherNumberInfo.
            webData.CommonInfo.VNo.Prefix = "AMT";

			webData.Party.id = LANRERIAConvert.ToString(rOrderInfo["PartyID"]);
			webData.SubParty.id = LANRERIAConvert.ToString(rOrderInfo["SubPartyID"]);
			webData.Brand.id = LANRERIAConvert.ToString(rOrderInfo["BrandID"]);

			// Values are in the base currency, so the conversion rate is 1.
			webData.Currency.id = dr_Setting.General.BaseCurrencyID;
			webData.ConvRate = 1;

			webData.LogisticInfo.Vehicle = info.TruckNumber;
			webData.LogisticInfo.TransporterRecpNo = info.LRNumber;
			// UDF slots 2 to 11 carry the transporter, driver, shipment, ship-to, attribute and
			// status fields in that order.
			webData.DocumentUDF.SetUDF(2, info.TransporterCode);
			webData.DocumentUDF.SetUDF(3, info.TransporterName);
			webData.DocumentUDF.SetUDF(4, info.DriverNumber1);
			webData.DocumentUDF.SetUDF(5, info.DriverNumber2);
			webData.DocumentUDF.SetUDF(6, info.ShipmentNo);
			webData.DocumentUDF.SetUDF(7, info.ShiptoPartyCode);
			webData.DocumentUDF.SetUDF(8, info.Attribute1);
			webData.DocumentUDF.SetUDF(9, info.Attribute2);
			webData.DocumentUDF.SetUDF(10, info.Attribute3);
			webData.DocumentUDF.SetUDF(11, info.Status);

			// Status codes D, C, U and F set a matching narration; any other code leaves the
			// narration unset.
			if (info.Status == "D")
			{
				webData.CommonInfo.Narration = "Status Delete";
			}
			else if (info.Status == "C")
			{
				webData.CommonInfo.Narration = "Status Cancel";
			}
			else if (info.Status == "U")
			{
				webData.CommonInfo.Narration = "Status Update";
			}
			else if (info.Status == "F")
			{
				webData.CommonInfo.Narration = "Status Final";
			}
			//---------------

			//Detail
			LANRERIAWebDocItemDetail webDataDetail = new LANRERIAWebDocItemDetail();
			// A fresh detail ID is kept unless the existing delivery already has a line for the
			// same item.
			webDataDetail.ID = Guid.NewGuid().ToString();

			ds = GetMiscData(@"Select Top 1 I.ID, I.Name, I.SalesUnitID,
									(Select Top 1 ID From EtDeliveryDetail Where DeliveryID = '" + webData.CommonInfo.ID + @"' And ItemID = I.ID) as DetailID 
									From MstItem I  Where ISNULL(I.MappingCode, '') = '" + SqlEscape(info.MaterialCode) + "'", apiData.db_name, out strErrorInfo, true);
			// Because of ISNULL, a blank material code matches an item that has no mapping code;
			// the DetailID subquery finds that item's line in the delivery whose ID was settled
			// above.
			if (LANRERIAValidateData.IsNotValidDataSet(ds))
			{
				strErrorInfo = "Invalid Material Code";
				return null;
			}

			DataRow rItem = ds.Tables[0].Rows[0];
			// A Guid.Empty DetailID means this delivery has no line for the item yet.
			if (LANRERIAConvert.ToGuid(rItem["DetailID"]) != Guid.Empty)
			{
				webDataDetail.ID = LANRERIAConvert.ToString(rItem["DetailID"]);
			}

			webDataDetail.Item.id = LANRERIAConvert.ToString(rItem["ID"]);
			webDataDetail.PrintName = LANRERIAConvert.ToString(rItem["Name"]);

			//Doc Unit
			webDataDetail.DocUnit.id = LANRERIAConvert.ToString(rItem["SalesUnitID"]);

			//Item UI
			webDataDetail.ItemUIProperty.InventoryUnit.id = webDataDetail.DocUnit.id;

			// The rate comes from the order line, not from the item master.
			webDataDetail.Rate = LANRERIAConvert.ToDouble(rOrderInfo["Rate"]);

			// Document and stock quantity are equal because the inventory unit was set to the
			// sales unit.
			webDataDetail.DocQty = info.DeliveryQty;
			webDataDetail.StkQty = info.DeliveryQty;

			// For example 10 units at a rate of 25.5 give an amount of 255.
			webDataDetail.Amount = webDataDetail.DocQty * webDataDetail.Rate;

			// The tax code is resolved for the item, the party and the voucher date; this call
			// overwrites strErrorInfo.
			LANRERIAItemTaxcodeInfo itemTaxCodeInfo = LANRERIAWebGetItemInfo.GetItemTaxCodeInfo(apiData, LANRERIAConvert.ToGuid(webDataDetail.Item.id), LANRERIAConvert.ToGuid(webData.Party.id), LANRERIAConvert.ToDateTimeFromString(webData.CommonInfo.VDate), out strErrorInfo);
			if(itemTaxCodeInfo != null)
            {
				webDataDetail.BillingInfo.TaxCode.id = itemTaxCodeInfo.Taxcode.id;
				webDataDetail.BillingInfo.TaxRate = itemTaxCodeInfo.TaxRate;
			}

			// Without a valid tax code GUID the bill cannot be taxed, so the record is rejected.
			if(LANRERIAValidateData.IsValidGUID(webDataDetail.BillingInfo.TaxCode.id) == false)
            {
				strErrorInfo = "Unable to get Taxcode";
				return null;
			}

			//Linkage
			webDataDetail.LinkageInfo.VoucherID = LANRERIAConvert.ToString(rOrderInfo["OrderID"]);
			webDataDetail.LinkageInfo.VoucherNo = LANRERIAConvert.ToString(rOrderInfo["OrderNo"]);
			webDataDetail.LinkageInfo.DetailID = LANRERIAConvert.ToString(rOrderInfo["DetailID"]);
			webDataDetail.LinkageInfo.VoucherDate = LANRERIAConvert.ToDateTimeString(rOrderInfo["OrderDate"]);
			webDataDetail.LinkageInfo.ParentTotalQty = LANRERIAConvert.ToDouble(rOrderInfo["OrderQty"]);
			// Pending is the ordered minus the already delivered quantity, for example 100 − 60 =
			// 40.
			webDataDetail.LinkageInfo.ParentPendingQty = LANRERIAConvert.ToDouble(rOrderInfo["OrderQty"]) - LANRERIAConvert.ToDouble(rOrderInfo["ConsumedQty"]);

			// An order with nothing left to deliver is rejected.
			if (webDataDetail.LinkageInfo.ParentPendingQty <= 0)
			{
				strErrorInfo = "Order is not Pending";
				return null;
			}

			webDataDetail.MultiDetail = new List<LANRERIAWebDocMultiDetail>();

			// The taxable value must be computed before the detail's bill amount, which is derived
			// from it.
			webDataDetail.BillingInfo.CalculateTaxable(dic_BillingSetup, webData.CommonInfo.VType, InvoiceType.WithoutParkingInvoice,
					webData.ConvRate, webDataDetail.DocQty, webDataDetail.PackQty, webDataDetail.GPackQty, webDataDetail.Amount,
					webDataDetail.MRP, 0, settingDoc.PaymentTermsBasedPartialInvoicing, settingDoc.TaxCodeOverrideApplicable);

			webDataDetail.BillingInfo.CalculateBillAmount(dic_BillingSetup, webData.CommonInfo.VType, InvoiceType.WithoutParkingInvoice, LANRERIASalePurchaseType.TaxInvoice,
									0, dr_Setting.Taxation.PurchaseTaxCodeMappingBasedOn, webData.ConvRate, true, settingDoc.RoundOffOption,
									settingDoc.PaymentTermsBasedPartialInvoicing, LANRERIAConvert.ToDateTimeFromString(webData.CommonInfo.VDate), false);

			webData.Detail.Add(webDataDetail);

			// The header totals are summed from the single detail line before the header bill
			// amount is computed from them.
			webData.BillingInfo.SaleValue += webDataDetail.Amount;
			webData.BillingInfo.Taxable += webDataDetail.BillingInfo.Taxable;
			webData.BillingInfo.TaxAmount += webDataDetail.BillingInfo.TaxAmount;

			webData.BillingInfo.CalculateBillAmount(dic_BillingSetup, webData.CommonInfo.VType, InvoiceType.WithoutParkingInvoice, LANRERIASalePurchaseType.TaxInvoice,
									0, dr_Setting.Taxation.PurchaseTaxCodeMappingBasedOn, webData.ConvRate, true, settingDoc.RoundOffOption,
									settingDoc.PaymentTermsBasedPartialInvoicing, LANRERIAConvert.ToDateTimeFromString(webData.CommonInfo.VDate), true);

			return webData;
		}

		/// <summary>
		/// Rejects a null or empty list. Entries without a valid employee ID are skipped without
		/// any error. The remaining entries are gathered and saved together, so a query error or
		/// exception while building them returns before anything is saved.
		/// </summary>
		internal static LANRERIAServiceRetObject SaveUserTrackingDataList(List<LANRERIAWebMobileTrackingData> postTemplate)
		{
			// retObj is passed to GetExtendedData and returned as it stands when no API data comes
			// back.
			LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
			string strErrorInfo = string.Empty;
			if (postTemplate == null || postTemplate.Count <= 0)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorData, "InvalidInput: info"));
			}
			try
			{
				APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
				if (apiData == null)
				{
					return FWUtilityFunction.ReturnWithQuery(retObj);
				}

				List<SetDataInfo> lstSetData = new List<SetDataInfo>();

				foreach (LANRERIAWebMobileTrackingData item in postTemplate)
				{
					if (item.Emp == null || LANRERIAValidateData.IsValidGUID(item.Emp.id) == false)
					{
						continue;
					}

					// DeviceID, when present, is taken as milliseconds since the Unix epoch;
					// 86400000 gives one day past the epoch. A non-numeric value makes
					// Double.Parse throw, which is caught below and fails the whole batch.
					DateTime dt_VDate = LANRERIAConvert.DBMinimumDate;

					if (!string.IsNullOrWhiteSpace(item.DeviceID))
					{
						double milliseconds = Double.Parse(item.DeviceID);
						TimeSpan ts_TimeSpan = TimeSpan.FromMilliseconds(milliseconds);
						dt_VDate = new DateTime(1970, 1, 1) + ts_TimeSpan;
					}

					// The TimeStamp string is the fallback when DeviceID is blank.
					if (dt_VDate == LANRERIAConvert.DBMinimumDate)
					{
						dt_VDate = LANRERIAConvert.ToDateTimeFromString(item.TimeStamp);
					}

					// Looks up the employee's latest GPS point on the same calendar day; a query
					// error stops the batch.
					DataSet dr = GetMiscData("Select Top 1 Longitude, Latitude " +
							" From EtGPSData Where EmpID = '" + item.Emp.id + "' And Year(VDate) = " + dt_VDate.Year +
							" And Month(VDate) = " + dt_VDate.Month + " And Day(VDate) = " + dt_VDate.Day + " Order By UpdatedAt Desc",
							apiData.db_name, out strErrorInfo, true);
					if (!string.IsNullOrWhiteSpace(strErrorInfo))
					{
						return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));
					}

					// The distance is stored as 0.
					double dis_Inkm = 0;
					// A missing location is filled by reverse geocoding the coordinates; if the
					// lookup does not return OK, the location stays empty.
					if (string.IsNullOrWhiteSpace(item.Location))
					{
						retObj = LANRERIAGoogleIntegration.GetLocation(apiData, item.Longitude.ToString(), item.Latitude.ToString(), false);
						if (retObj.ReturnCode == LANRERIAServiceError.OK)
						{
							item.Location = retObj.JsonDataTable;
						}
					}

					// Parameter order must match the SaveMobileGPSData query. Each row gets a new
					// GUID, and the image is decoded from Base64, where invalid text throws
					// FormatException and ends in the catch below.
					lstSetData.Add(new SetDataInfo(DatabaseType.QueryMasterItem, LANRERIASetQuerySubType.SaveMobileGPSData,
					new QueryParamML[] {new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0), new QueryParamML(ParamTypeML.DateTime, dt_VDate, 0),
						new QueryParamML(ParamTypeML.String, item.DeviceID, 0),
						new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(item.Longitude), 0),
						new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(item.Latitude), 0),
						new QueryParamML(ParamTypeML.String, item.Location, 0),
						new QueryParamML(ParamTypeML.Guid, item.Party.id, 0),
						new QueryParamML(ParamTypeML.Guid, item.SubParty.id, 0),
						new QueryParamML(ParamTypeML.Guid, item.Project.id, 0),
						new QueryParamML(ParamTypeML.Guid, item.Site.id, 0),
						new QueryParamML(ParamTypeML.Guid, item.Emp.id, 0),
						new QueryParamML(ParamTypeML.String, item.Remark, 0),
						new QueryParamML(ParamTypeML.Double, dis_Inkm, 0),
						new QueryParamML(ParamTypeML.Blob, Convert.FromBase64String(LANRERIAConvert.ToString(item.ImageData)), 0)}));
				}
				// All collected rows are written in one SetData call.
				return LANRERIAWebDataUtility.SetData(apiData, lstSetData);
			}
			catch (Exception ex)
			{
				// The exception message is prefixed with the method name so the caller can tell
				// where it failed.
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: SaveUserTrackingDataList: " + ex.Message));
			}
		}
	}
}
