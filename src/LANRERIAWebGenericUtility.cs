/*
 * Shared helpers for the document web services. They decide per document type whether stock moves
 * and which tax mapping applies, split line tax into IGST or CGST and SGST, and spread bill-level
 * charges, posting ledgers, transportation and provisions over item lines. They also compute
 * effective rates and cost prices, convert currencies, check party credit limits and credit days,
 * and look up attribute setup. Nearly every method reads setup through
 * LANRERIAWebServiceStaticData or queries through LANRERIAWebDataUtility and FWDataFunctions, and
 * reports failure in an out strErrorInfo string rather than by throwing. Per-line charges,
 * transportation and provision amounts written by DistributeBillWiseComponent are read by
 * SetEffectiveRate_ItemCostPrice, so distribution must run first for them to count in the rate.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace SyreZa
{
    /// <summary>
    /// Holds no state of its own; every result comes from the arguments plus company, document,
    /// user and billing setup read on each call, so the same inputs can give different answers
    /// after setup changes.
    /// </summary>
    internal static class LANRERIAWebGenericUtility
    {
        #region Global Methods...

        /// <summary>
        /// Returns the caller's address as the WCF message layer reports it, taken from the remote
        /// endpoint property of the incoming message.
        /// </summary>
        internal static string GetIPAddress()
        {
            // OperationContext.Current is only set while a WCF operation is executing, so this
            // must be called on the service request thread and not from background work.
            OperationContext context = OperationContext.Current;
            System.ServiceModel.Channels.MessageProperties prop = context.IncomingMessageProperties;
            // The "as" cast yields null when the property is missing or of another type, and the
            // next line then dereferences it, so the binding must supply the remote endpoint
            // property.
            System.ServiceModel.Channels.RemoteEndpointMessageProperty endpoint = prop[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name] as System.ServiceModel.Channels.RemoteEndpointMessageProperty;
            string ip = endpoint.Address;
            return ip;
        }

        /// <summary>
        /// Builds an SQL fragment that limits FieldName to a comma-separated list of values, meant
        /// to be appended to an existing WHERE clause.
        /// </summary>
        internal static string AddFilter(string FieldName, string value)
        {
            // Blank or whitespace input gives an empty string, so callers can append the result
            // unconditionally without adding a filter.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }
            else
            {
                // Single quotes are removed before wrapping so each value stays inside its own
                // quoted literal; for example a'b becomes ab.
                value = value.Replace("'", "");
                // Each comma becomes a closing quote, comma and opening quote: "A,B" becomes
                // "'A','B'". Spaces are not trimmed, so "A, B" gives "'A',' B'".
                value = "'" + value.Replace(",", "','") + "'";
                // The leading " And " assumes a WHERE clause is already open, giving " And
                // FieldName In ('A','B')".
                return " And " + FieldName + " In (" + value + ")";
            }
        }

        /// <summary>
        /// Returns the distance in kilometres between two points given in degrees, using a
        /// haversine-style angle scaled by an earth radius that depends on lat1. Any failure or NaN
        /// result comes back as 0.
        /// </summary>
        internal static double GetDistanceBetweenPoints(double lat1, double long1, double lat2, double long2)
        {
            // Stays 0 if anything in the try block throws, so callers get 0 rather than an
            // exception.
            double distance = 0;

            try
            {
                // Latitude and longitude differences are turned from degrees to radians by
                // dividing by 180 and multiplying by pi; a 1 degree difference gives about
                // 0.01745.
                double dLat = (lat2 - lat1) / 180 * Math.PI;
                double dLong = (long2 - long1) / 180 * Math.PI;
                // Haversine term a, built from the squared sines of the half differences; it feeds
                // the central angle below.
                double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                            Math.Cos(lat2) *
                            Math.Sin(dLong / 2) * Math.Sin(dLong / 2);
                // c is the central angle in radians; Atan2 of sqrt(a) and sqrt(1-a) gives the same
                // value as 2*asin(sqrt(a)) while staying stable near a = 1.
                double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
                //Earth’s mean radius in meter
                double radius = 6378135;
                // Second radius of the ellipsoid, used with the first to derive the local radius
                // r1.
                double radiusPolar = 6356750;
                // Numerator and denominator of the geocentric radius at lat1, the equation of an
                // ellipse with semi-axes radius and radiusPolar.
                double numerator = Math.Pow(radius * radiusPolar * Math.Cos(lat1 / 180 * Math.PI), 2);
                double denominator = Math.Pow(radius * Math.Cos(lat1 / 180 * Math.PI), 2) + Math.Pow(radiusPolar * Math.Sin(lat1 / 180 * Math.PI), 2);
                // At lat1 = 0 the cosine is 1 and the sine 0, so r1 = sqrt((radius*radiusPolar)^2
                // / radius^2) = radiusPolar.
                double r1 = Math.Sqrt(numerator / denominator);
                // r1 is in metres and c in radians, so r1*c is an arc length in metres; dividing
                // by 1000 gives kilometres.
                distance = (r1 * c) / 1000; // convert to Kms
            }
            catch
            {

            }

            // A term a pushed slightly above 1 by rounding, or a NaN input, makes Sqrt(1 - a) NaN
            // and the whole chain NaN; the result is reset to 0 so callers never see NaN.
            if (double.IsNaN(distance))
            {
                distance = 0;
            }
            return distance;
        }

        /// <summary>
        /// Picks which company taxation setting decides how tax codes are mapped for a document
        /// type, grouping document types into sales, purchase, service in, service out and POS.
        /// </summary>
        internal static LANRERIATaxMappingBasedOn GetTaxCodeMapping(APIExtendedData apiData, LANRERIAMenuMaster entryType, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Company and division setup is read first; if that read reports an error, Default is
            // returned and strErrorInfo carries the message.
            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return LANRERIATaxMappingBasedOn.Default;

            // Several document types share one setting per group; a type not listed in any group
            // falls through to the sales setting after the switch.
            switch (entryType)
            {
                //For Sales
                case LANRERIAMenuMaster.SALESORDER:
                case LANRERIAMenuMaster.SALESDELIVERCHALLAN:
                case LANRERIAMenuMaster.PickList:
                case LANRERIAMenuMaster.RETAILSALESINVOICE:
                case LANRERIAMenuMaster.POSRETAILSALES:
                case LANRERIAMenuMaster.SALESRECEIPT:
                case LANRERIAMenuMaster.BAR_CODE_SALES:
                case LANRERIAMenuMaster.CREDITNOTE:
                case LANRERIAMenuMaster.ONLINESALES:
                case LANRERIAMenuMaster.ONLINESALESRETURN:
                case LANRERIAMenuMaster.POSRETURN:
                case LANRERIAMenuMaster.POS_SALE:
                case LANRERIAMenuMaster.SALESINVOICE:
                    return compSetup.Taxation.SalesTaxCodeMappingBasedOn;

                //For Purchase
                case LANRERIAMenuMaster.PURCHASEORDER:
                case LANRERIAMenuMaster.PURCHASEQUOTATION:
                case LANRERIAMenuMaster.PURCHASERECEIPT:
                case LANRERIAMenuMaster.PurchaseDelivery:
                case LANRERIAMenuMaster.PURCHASEINVOICE:
                case LANRERIAMenuMaster.PURCHASERETURN:
                case LANRERIAMenuMaster.DEBITNOTE:
                case LANRERIAMenuMaster.LOCALPURCHASEINVOICE:
                case LANRERIAMenuMaster.LOCALPURCHASERETURN:
                case LANRERIAMenuMaster.IMPORTER_ADVICE:
                    return compSetup.Taxation.PurchaseTaxCodeMappingBasedOn;

                //For RepairIN
                case LANRERIAMenuMaster.SERVICEINORDER:
                case LANRERIAMenuMaster.SERVICEINCANCELLATION:
                case LANRERIAMenuMaster.SERVICEIN:
                case LANRERIAMenuMaster.SERVICEINRETURNCANCELLATION:
                case LANRERIAMenuMaster.SERVICEINDCANN:
                case LANRERIAMenuMaster.SERVICEINESTIMATE:
                case LANRERIAMenuMaster.REPAIRINENTRY:
                case LANRERIAMenuMaster.REPAIRINDELIVERY:
                    return compSetup.Taxation.ServiceInTaxCodeMappingBasedOn;

                //For RepairOut
                case LANRERIAMenuMaster.SERVICEINVOICE:
                case LANRERIAMenuMaster.SERVICERECEIPT:
                case LANRERIAMenuMaster.JOBRECEIPT:
                case LANRERIAMenuMaster.SERVICEINVOICEDCANN:
                // BranchTransfer is grouped with the service out documents, so it follows
                // ServiceOutTaxCodeMappingBasedOn rather than the sales setting.
                case LANRERIAMenuMaster.BranchTransfer:
                    return compSetup.Taxation.ServiceOutTaxCodeMappingBasedOn;

                //For POS
                case LANRERIAMenuMaster.POSINVOICE:
                case LANRERIAMenuMaster.POSBOOKING:
                    return compSetup.Taxation.POSSalesTaxCodeMappingBasedOn;
            }

            // Fallback for every unlisted type, such as sales quotations or stock documents: they
            // use the sales mapping.
            return compSetup.Taxation.SalesTaxCodeMappingBasedOn;
        }

        internal static string GetAutoNarration(APIExtendedData apiData, LANRERIAMenuMaster VType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Loads an attachment row by ID, writes its bytes to a temporary file and returns the path
        /// written; an empty ID or missing row gives an empty string.
        /// </summary>
        internal static string SaveFileonDiskFromAttachmentID(APIExtendedData apiData, Guid AttachmentID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // Guid.Empty means no attachment, so nothing is queried and no error is set.
            if (AttachmentID == Guid.Empty) return string.Empty;

            // The false flag and the single attachment ID are passed straight to the
            // DisplayDocumentAttachment query; a query error is returned through strErrorInfo.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayDocumentAttachment, apiData.db_name, new object[] { AttachmentID }, false, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return "";
            // No table or no row means the attachment does not exist; the result is an empty path
            // with no error message.
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) return string.Empty;

            // Only the first row is read; the FileName column supplies the name used on disk.
            string fileName = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["FileName"]);
            // A blank stored name is replaced with a fixed name so SaveFile always receives a
            // usable file name.
            if (string.IsNullOrWhiteSpace(fileName)) fileName = "LANRERIATempAttachment";
            // The direct cast needs the Attachment column to hold a byte array; a DBNull value
            // would throw InvalidCastException here.
            byte[] content = (byte[])ds.Tables[0].Rows[0]["Attachment"];

            string strFilePath = string.Empty;
            // SaveFile chooses the final path under the temporary file location and reports it
            // through strFilePath; callers should check strErrorInfo before using the returned
            // path.
            LANRERIAResourceUtility.SaveFile(LANRERIAPath.TempFile, fileName, content, out strFilePath, out strErrorInfo);

            return strFilePath;
        }

        /// <summary>
        /// Parameter Setting to Call below function :
        /// POSOrderBookingType : for POS
        /// serviceInOutType : for RepairIn/RepairOut
        /// </summary>
        internal static bool IsStockUpdate(APIExtendedData apiData, LANRERIAMenuMaster EntryType, out string strErrorInfo, LANRERIAServiceInOutType serviceInOutType = LANRERIAServiceInOutType.IN, LANRERIAOrderStock POSOrderBookingType = LANRERIAOrderStock.No, FCAPOSAlterationType POSAlterationType = FCAPOSAlterationType.Default, int GSTType = 0, bool UpdateStockOnUI = false)
        {
            strErrorInfo = "";

            // Extended stock rule that uses caller-supplied context: service direction, POS order
            // stock flag, alteration type, GST type and a UI flag. Types not handled here go to
            // the three-argument overload; because C# prefers the candidate that needs no default
            // arguments, that call reaches the overload below and does not recurse here.
            switch (EntryType)
            {
                // A POS alteration moves stock only when it alters bills; every other alteration
                // type returns false.
                case LANRERIAMenuMaster.POSALTERATION:
                    if (POSAlterationType == FCAPOSAlterationType.BillsAlteration)
                    {
                        return true;
                    }

                    return false;
                // An outward service or job receipt never moves stock; inward ones follow the
                // UpdateStock flag in their own document setup.
                case LANRERIAMenuMaster.SERVICEIN:
                case LANRERIAMenuMaster.JOBRECEIPT:
                    if (serviceInOutType == LANRERIAServiceInOutType.OUT) return false;
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes;
                // A POS booking moves stock only when the caller says the order takes stock.
                case LANRERIAMenuMaster.POSBOOKING:
                    if (POSOrderBookingType == LANRERIAOrderStock.Yes) return true;
                    return false;
                // A sales order moves stock only if both the order-stock flag is Yes and its
                // document setup checks stock balance on order; either one alone returns false.
                case LANRERIAMenuMaster.SALESORDER:
                    if (POSOrderBookingType == LANRERIAOrderStock.Yes && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo).CheckStockBalanceOnOrder == LANRERIAYesNo.Yes) return true;
                    return false;
                // When the purchase GST type is the service-provider skip case, the delivery's own
                // branch-transfer flag decides instead of the receipt setting.
                case LANRERIAMenuMaster.PurchaseDelivery:
                    if (GSTType == LANRERIAConvert.ToInt32(PurchaseGSTType.ServiceProviderSkippingGRNPL))
                    {
                        return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo).UpdateStockOnBranchTransferSPSkippingGRNPackingList == LANRERIAYesNo.Yes;
                    }

                    // Otherwise the delivery moves stock only when the purchase receipt does not.
                    // If the receipt's UpdateStock is Yes this returns false, and if it is No this
                    // returns true, so stock moves in exactly one of the two documents.
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PURCHASERECEIPT, out strErrorInfo).UpdateStock != LANRERIAYesNo.Yes;
                // The sales GST type is compared here, in the same pattern as the purchase
                // delivery case above.
                case LANRERIAMenuMaster.PickList:
                    if (GSTType == LANRERIAConvert.ToInt32(SalesGSTType.ServiceProviderSkippingGRNPL))
                    {
                        return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo).UpdateStockOnBranchTransferSPSkippingGRNPackingList == LANRERIAYesNo.Yes;
                    }

                    // A pick list moves stock only when the sales delivery challan setup does not
                    // update stock.
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.SALESDELIVERCHALLAN, out strErrorInfo).UpdateStock != LANRERIAYesNo.Yes;
                // Branch transfer relies entirely on the flag passed from the UI.
                case LANRERIAMenuMaster.BranchTransfer:
                    return UpdateStockOnUI;
            }

            //default
            return IsStockUpdate(apiData, EntryType, out strErrorInfo);
        }

        /// <summary>
        /// Base stock rule keyed only by document type. Most types return a fixed answer; the rest
        /// read UpdateStock from their own setup or from a related document's setup. strErrorInfo
        /// carries any setup read error.
        /// </summary>
        internal static bool IsStockUpdate(APIExtendedData apiData, LANRERIAMenuMaster EntryType, out string strErrorInfo)
        {
            strErrorInfo = "";

            switch (EntryType)
            {
                // Without an alteration type to check, every POS alteration is treated as moving
                // stock, unlike the extended overload.
                case LANRERIAMenuMaster.POSALTERATION:
                    return true;
                case LANRERIAMenuMaster.SERVICEIN:
                case LANRERIAMenuMaster.JOBRECEIPT:
                    // Service in and job receipt follow their own UpdateStock flag, with no
                    // service direction check here.
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes;
                // POS bookings and sales orders never move stock without the extra flags the other
                // overload accepts.
                case LANRERIAMenuMaster.POSBOOKING:
                    return false;
                case LANRERIAMenuMaster.SALESORDER:
                    return false;
                // Same inverse rule as the extended overload: delivery moves stock only when the
                // purchase receipt does not.
                case LANRERIAMenuMaster.PurchaseDelivery:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PURCHASERECEIPT, out strErrorInfo).UpdateStock != LANRERIAYesNo.Yes;
                case LANRERIAMenuMaster.PickList:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.SALESDELIVERCHALLAN, out strErrorInfo).UpdateStock != LANRERIAYesNo.Yes;
                case LANRERIAMenuMaster.BranchTransfer:
                    return false;
                // A sales receipt normally moves stock, but not when its parent is POS_SALE and
                // POS_SALE already updates stock, which prevents issuing the same goods twice.
                case LANRERIAMenuMaster.SALESRECEIPT:
                    // The UI parent is passed as None, so a document set up with a dynamic parent
                    // gets None back and the receipt falls through to true.
                    if (GetParentDocument(apiData, EntryType, LANRERIAMenuMaster.None, out strErrorInfo) == LANRERIAMenuMaster.POS_SALE &&
                        LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.POS_SALE, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes)
                    {
                        return false;
                    }

                    return true;
                case LANRERIAMenuMaster.SALESINVOICE:
                    return false;
                // Challans, receipts, provision purchases and POS sales follow their own
                // UpdateStock setup flag.
                case LANRERIAMenuMaster.SALESDELIVERCHALLAN:
                case LANRERIAMenuMaster.PURCHASERECEIPT:
                case LANRERIAMenuMaster.ProvisionPurchase:
                case LANRERIAMenuMaster.POS_SALE:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes;
                // Purchase receipt returns, their cancellations and local purchase returns mirror
                // the purchase receipt setting, so a return moves stock only if the receipt did.
                case LANRERIAMenuMaster.PURCHASERECEIPTRETURN:
                case LANRERIAMenuMaster.PURCHASERECEIPTRETURNCANCELLATION:
                case LANRERIAMenuMaster.LOCALPURCHASERETURN:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PURCHASERECEIPT, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes;
                // Service in returns and their cancellations follow the service in setting in the
                // same way.
                case LANRERIAMenuMaster.SERVICEINRETURN:
                case LANRERIAMenuMaster.SERVICEINRETURNCANCELLATION:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.SERVICEIN, out strErrorInfo).UpdateStock == LANRERIAYesNo.Yes;
                // Repair in entry gives whatever this method returns for REPAIRJOBRECEIPT.
                case LANRERIAMenuMaster.REPAIRINENTRY:
                    return IsStockUpdate(apiData, LANRERIAMenuMaster.REPAIRJOBRECEIPT, out strErrorInfo);
                // The inverse rule again: this document moves stock only when service in does not.
                case LANRERIAMenuMaster.SERVICEINDCANN:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.SERVICEIN, out strErrorInfo).UpdateStock != LANRERIAYesNo.Yes;
                // Likewise inverse to the job receipt setting.
                case LANRERIAMenuMaster.SERVICEINVOICEDCANN:
                    return LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.JOBRECEIPT, out strErrorInfo).UpdateStock != LANRERIAYesNo.Yes;

                // Quotations, orders, invoices, indents, contracts, advices, issues to parties and
                // similar documents never move stock here.
                case LANRERIAMenuMaster.RETAILSALESINVOICE:
                case LANRERIAMenuMaster.POSRETAILSALES:
                case LANRERIAMenuMaster.SALESQUOTATION:
                case LANRERIAMenuMaster.SALESENQUIRY:
                case LANRERIAMenuMaster.SALESINDENT:
                case LANRERIAMenuMaster.BAR_CODE_SALES:
                case LANRERIAMenuMaster.PURCHASEORDER:
                case LANRERIAMenuMaster.PURCHASEQUOTATION:
                case LANRERIAMenuMaster.PURCHASEINDENT:
                case LANRERIAMenuMaster.PURCHASEINVOICE:
                case LANRERIAMenuMaster.PURCHASERETURN:
                case LANRERIAMenuMaster.PURCHASEENQUIRY:
                case LANRERIAMenuMaster.PURCHASECONTRACT:
                case LANRERIAMenuMaster.SALESCONTRACT:
                case LANRERIAMenuMaster.UnsoldStockOut:
                case LANRERIAMenuMaster.SERVICEINORDER:
                case LANRERIAMenuMaster.SERVICEINCANCELLATION:
                case LANRERIAMenuMaster.SERVICEINESTIMATE:
                case LANRERIAMenuMaster.STOCK_REQUISITION:
                case LANRERIAMenuMaster.STOCK_ADJUSTMENT_OUT:
                case LANRERIAMenuMaster.GoodReceiptRepairOut:
                case LANRERIAMenuMaster.GoodReceiptRepairOutCancellation:
                case LANRERIAMenuMaster.SERVICEINVOICE:
                case LANRERIAMenuMaster.SERVICERECEIPT:
                case LANRERIAMenuMaster.CREDITNOTE:
                case LANRERIAMenuMaster.ServiceOutChallan:
                case LANRERIAMenuMaster.SERVICEINVOICECANCELLATION:
                case LANRERIAMenuMaster.JewelleryLotGoodReceipt:
                case LANRERIAMenuMaster.BranchTransferReceipt:
                case LANRERIAMenuMaster.JewelleryLotGoodReceiptCancellation:
                case LANRERIAMenuMaster.ProvisionReversal:
                case LANRERIAMenuMaster.SingleLedger:
                case LANRERIAMenuMaster.PURCHASEADVICE:
                case LANRERIAMenuMaster.SALESADVICE:
                case LANRERIAMenuMaster.JOBINVOICE:
                case LANRERIAMenuMaster.JOBINVOICECANCELLATION:
                case LANRERIAMenuMaster.MATERIALISSUE:
                case LANRERIAMenuMaster.MATERIALRECEIPT:
                case LANRERIAMenuMaster.SAMPLEISSUE:
                case LANRERIAMenuMaster.CONSIGNMENTISSUE:
                case LANRERIAMenuMaster.APPROVALISSUE:
                case LANRERIAMenuMaster.APPROVALRETURN:
                case LANRERIAMenuMaster.POSRETURN:
                    return false;

                // Repair in delivery always moves stock.
                case LANRERIAMenuMaster.REPAIRINDELIVERY:
                    return true;

                // These stone, diamond, coupon, local purchase and issue challan types always move
                // stock; they return the same as the default below.
                case LANRERIAMenuMaster.PRAVOTA_ISSUE:
                case LANRERIAMenuMaster.LooseStonePartyIssue:
                case LANRERIAMenuMaster.LooseStonePartyGoodReceipt:
                case LANRERIAMenuMaster.PRAVOTA_ISSUE_CANCELLATION:
                case LANRERIAMenuMaster.LooseStonePartyIssueCancellation:
                case LANRERIAMenuMaster.LooseStonePartyGoodReceiptCancellation:
                case LANRERIAMenuMaster.LooseDiamondPartyIssue:
                case LANRERIAMenuMaster.LooseDiamondPartyIssueCancellation:
                case LANRERIAMenuMaster.LooseDiamondPartyGoodReceipt:
                case LANRERIAMenuMaster.LooseDiamondPartyGoodReceiptCancellation:
                case LANRERIAMenuMaster.POSCOUPONAPPROVAL:
                case LANRERIAMenuMaster.POSCOUPONAPPROVALCANCELLATION:
                case LANRERIAMenuMaster.LOCALPURCHASEINVOICE:
                case LANRERIAMenuMaster.KarigarIssueChallan:
                    return true;

                // Any document type not listed above is treated as moving stock.
                default:
                    return true;
            }
        }
        /// <summary>
        /// Resolves the parent document type: when the document setup allows a dynamic parent, the
        /// value chosen on the UI wins, otherwise the configured ParentDocument is used.
        /// </summary>
        internal static LANRERIAMenuMaster GetParentDocument(APIExtendedData apiData, LANRERIAMenuMaster EntryType, LANRERIAMenuMaster ParentDocumentOnUI, out string strErrorInfo)
        {
            strErrorInfo = "";

            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, EntryType, out strErrorInfo);

            // With DynamicParent set, callers that pass None, as the stock and cost routines do,
            // get None back.
            if (docSetup.DynamicParent == LANRERIAYesNo.Yes)
            {
                return ParentDocumentOnUI;
            }
            else
            {
                return docSetup.ParentDocument;
            }
        }
        /// <summary>
        /// Returns true as soon as any line's rate, rounded to two decimals, differs from the rate
        /// found in the rate master for its item, branch, party, currency and date. Setup or query
        /// errors return false with strErrorInfo set.
        /// </summary>
        internal static bool IsRateDeviation(APIExtendedData apiData, LANRERIAMenuMaster EntryType, DateTime VoucherDate, Guid DivisionID, Guid BranchID, Guid PartyID, Guid SubPartyID, Guid CurrencyID, List<LANRERIAWebDocItemDetail> ItemDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // Company setup supplies the base currency; an error here means no deviation is
            // reported.
            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return false;

            Guid BaseCurr = LANRERIAConvert.ToGuid(compSetup.General.BaseCurrencyID);
            foreach (LANRERIAWebDocItemDetail iDetail in ItemDetail)
            {
                // The price/discount category depends only on the party and sub-party, yet it is
                // fetched again for every line.
                Guid PriceDiscountCategoryID = FWDataFunctions.GetPriceDiscountCategoryID(apiData, PartyID, SubPartyID, true, out strErrorInfo);
                // GetRateType converts the document type into the rate category that the
                // SelectItemRate query filters on.
                LANRERIAMenuMaster RateType = LANRERIAConvert.GetRateType(EntryType);

                #region
                // The first parameter is an SQL fragment, not a value: it drops rate rows whose
                // MasterType equals the numeric value of ITEM_COST_PRICE. The enum GetHashCode
                // calls supply those numeric codes.
                object[] Params = new object[]
                {
                    " And MstRate.MasterType <> " + LANRERIAMenuMaster.ITEM_COST_PRICE.GetHashCode(),
                    VoucherDate,
                    iDetail.Item.id,
                    BranchID,
                    iDetail.SubItem.id,
                    iDetail.UPC.id,
                    PartyID,
                    PriceDiscountCategoryID,
                    CurrencyID,
                    BaseCurr,
                    DivisionID,
                    RateType.GetHashCode(),
                };

                // The true flag is passed with the parameter array; a non-empty strErrorInfo ends
                // the check with false.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectItemRate, apiData.db_name, Params, true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return false;
                // Stays 0 when no rate row exists, so any non-zero line rate then counts as a
                // deviation; for example a rate of 5 against no master rate returns true.
                double ItemRate = 0;
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    bool AnyCurrMatched = false;
                    // Takes the first row whose currency matches the document currency. If none
                    // matches, ItemRate is left holding the last row's rate.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ItemRate = LANRERIAConvert.ToDouble(dr["Rate"]);
                        if (CurrencyID == LANRERIAConvert.ToGuid(dr["CurrencyID"]))
                        {
                            AnyCurrMatched = true;
                            break;
                        }
                    }

                    // When no row matched, the last row's rate is converted: it is divided by the
                    // conversion rate from the document currency to the base currency.
                    if (!AnyCurrMatched)
                    {
                        //Convert Item Rate As per Currency Conversion
                        double currConvert = GetCurrencyConversionRate(apiData, CurrencyID, BaseCurr, VoucherDate, out strErrorInfo);
                        // For example a rate of 100 and a conversion rate of 80 give 1.25.
                        // GetCurrencyConversionRate returns 1 on missing data, so an unknown pair
                        // leaves the rate unchanged.
                        ItemRate = ItemRate / currConvert;
                    }
                }
                #endregion

                // Both sides are rounded to two places before comparing, so 10.004 and 10.001 both
                // become 10.00 and do not count as a deviation.
                if (System.Math.Round(iDetail.Rate, 2) != System.Math.Round(ItemRate, 2))
                {
                    return true;
                }
            }
            // Reached only when every line matched its master rate or the list was empty.
            return false;
        }
        /// <summary>
        /// Rebuilds each line's GST ledgers, rates and amounts from its tax code. It decides once
        /// for the whole document whether IGST applies, by comparing the branch's location with the
        /// party's, sub-party's, end user's or place of supply's. In the IGST case the whole tax
        /// goes to IGST; otherwise the tax is split between CGST and SGST in the ratio of their
        /// rates.
        /// </summary>
        internal static void UpdateTaxInfoAsPerGST(APIExtendedData apiData, LANRERIAInputFor_UpdateTaxInfoAsPerGST info, List<LANRERIAWebDocItemDetail> Detail, ref bool IGSTCase, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // IGSTCase starts true and stays true if the method returns early (no tax codes, query
            // error or no rows); it is only recomputed after the location data is loaded.
            IGSTCase = true;

            string strTaxIDS = string.Empty;
            // First pass: clears all IGST, CGST and SGST ledgers, rates and amounts on every line,
            // so a line without a tax code ends with zero GST, and collects the distinct tax code
            // IDs.
            foreach (var itemDetail in Detail)
            {
                Guid TaxCodeID = LANRERIAConvert.ToGuid(itemDetail.BillingInfo.TaxCode.id);

                itemDetail.ItemDetailProcess.IGSTGL.Clear();
                itemDetail.ItemDetailProcess.IGSTSL.Clear();

                itemDetail.BillingInfo.IGSTRate = 0;
                itemDetail.BillingInfo.IGSTAmount = 0;

                itemDetail.ItemDetailProcess.CGSTGL.Clear();
                itemDetail.ItemDetailProcess.CGSTSL.Clear();

                itemDetail.BillingInfo.CGSTRate = 0;
                itemDetail.BillingInfo.CGSTAmount = 0;

                itemDetail.ItemDetailProcess.SGSTGL.Clear();
                itemDetail.ItemDetailProcess.SGSTSL.Clear();

                itemDetail.BillingInfo.SGSTRate = 0;
                itemDetail.BillingInfo.SGSTAmount = 0;


                // Empty tax codes are skipped, and the substring check on the growing list keeps
                // each ID only once.
                if (TaxCodeID == Guid.Empty || strTaxIDS.Contains(TaxCodeID.ToString()))
                {

                }
                else
                {
                    // Each ID is wrapped in quotes with a trailing comma, for example 'id1','id2',
                    // to build the IN list below.
                    strTaxIDS += "'" + TaxCodeID + "',";
                }
            }

            // No line has a tax code, so there is nothing to look up; the lines stay cleared.
            if (string.IsNullOrWhiteSpace(strTaxIDS))
            {
                return;
            }

            // Drops the final comma so the IN list is valid SQL.
            strTaxIDS = strTaxIDS.Remove(strTaxIDS.Length - 1);
            // One row per tax code, carrying its Input, Output and RevCharge ledger names. Party,
            // sub-party and branch are joined on constant IDs, so every row repeats the same
            // location columns. OnlineCountryID is the UnderID of the end user's state.
            string strSQLCommand = "Select T.*, " +
                "InputCGSTLedger.Name as InputCGSTGLName, InputCGSTSubLedger.Name as InputCGSTSLName, " +
                "InputSGSTLedger.Name as InputSGSTGLName, InputSGSTSubLedger.Name as InputSGSTSLName, " +
                "InputIGSTLedger.Name as InputIGSTGLName, InputIGSTSubLedger.Name as InputIGSTSLName, " +
                " OutputCGSTLedger.Name as OutputCGSTGLName, OutputCGSTSubLedger.Name as OutputCGSTSLName, " +
                "OutputSGSTLedger.Name as OutputSGSTGLName, OutputSGSTSubLedger.Name as OutputSGSTSLName, " +
                "OutputIGSTLedger.Name as OutputIGSTGLName, OutputIGSTSubLedger.Name as OutputIGSTSLName, " +
                " RevChargeCGSTLedger.Name as RevChargeCGSTGLName, RevChargeCGSTSubLedger.Name as RevChargeCGSTSLName, " +
                "RevChargeSGSTLedger.Name as RevChargeSGSTGLName, RevChargeSGSTSubLedger.Name as RevChargeSGSTSLName, " +
                "RevChargeIGSTLedger.Name as RevChargeIGSTGLName, RevChargeIGSTSubLedger.Name as RevChargeIGSTSLName, " +
                " MstBusinessPartner.StateID as PartyStateID, MstBusinessPartner.CountryID as PartyCountryID, MstBusinessPartner.gst_category as PartyGSTCategory, " +
                " MstBusinessPartnerSub.StateID as SubPartyStateID, MstBusinessPartnerSub.CountryID as SubPartyCountryID, MstBusinessPartnerSub.Type as SubPartyType, " +
                " MstBranchWarehouse.StateID as BranchStateID, MstBranchWarehouse.CountryID as BranchCountryID, (Select UnderID From MstState where ID = '" + LANRERIAConvert.ToGuid(info.EndUserStateID) + "') as OnlineCountryID " +
                " From MstTaxCode T " +
                " LEFT OUTER JOIN MstLedger InputCGSTLedger ON InputCGSTLedger.ID = T.InputCGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger InputCGSTSubLedger ON InputCGSTSubLedger.ID = T.InputCGSTSLID " +
                " LEFT OUTER JOIN MstLedger InputSGSTLedger ON InputSGSTLedger.ID = T.InputSGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger InputSGSTSubLedger ON InputSGSTSubLedger.ID = T.InputSGSTSLID " +
                " LEFT OUTER JOIN MstLedger InputIGSTLedger ON InputIGSTLedger.ID = T.InputIGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger InputIGSTSubLedger ON InputIGSTSubLedger.ID = T.InputIGSTSLID " +
                " LEFT OUTER JOIN MstLedger OutputCGSTLedger ON OutputCGSTLedger.ID = T.OutputCGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger OutputCGSTSubLedger ON OutputCGSTSubLedger.ID = T.OutputCGSTSLID " +
                " LEFT OUTER JOIN MstLedger OutputSGSTLedger ON OutputSGSTLedger.ID = T.OutputSGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger OutputSGSTSubLedger ON OutputSGSTSubLedger.ID = T.OutputSGSTSLID " +
                " LEFT OUTER JOIN MstLedger OutputIGSTLedger ON OutputIGSTLedger.ID = T.OutputIGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger OutputIGSTSubLedger ON OutputIGSTSubLedger.ID = T.OutputIGSTSLID " +
                " LEFT OUTER JOIN MstLedger RevChargeCGSTLedger ON RevChargeCGSTLedger.ID = T.RevChargeCGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger RevChargeCGSTSubLedger ON RevChargeCGSTSubLedger.ID = T.RevChargeCGSTSLID " +
                " LEFT OUTER JOIN MstLedger RevChargeSGSTLedger ON RevChargeSGSTLedger.ID = T.RevChargeSGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger RevChargeSGSTSubLedger ON RevChargeSGSTSubLedger.ID = T.RevChargeSGSTSLID " +
                " LEFT OUTER JOIN MstLedger RevChargeIGSTLedger ON RevChargeIGSTLedger.ID = T.RevChargeIGSTGLID " +
                " LEFT OUTER JOIN MstSubLedger RevChargeIGSTSubLedger ON RevChargeIGSTSubLedger.ID = T.RevChargeIGSTSLID " +
                " LEFT OUTER JOIN MstBusinessPartner ON MstBusinessPartner.ID = '" + LANRERIAConvert.ToGuid(info.PartyID) + "' " +
                " LEFT OUTER JOIN MstBusinessPartnerSub ON MstBusinessPartnerSub.ID = '" + LANRERIAConvert.ToGuid(info.SubPartyID) + "' " +
                " LEFT OUTER JOIN MstBranchWarehouse ON MstBranchWarehouse.ID = '" + LANRERIAConvert.ToGuid(info.BranchID) + "' " +
                " Where T.ID IN (" + strTaxIDS + ") ";
            // A query error or empty result returns before IGSTCase is recomputed, leaving every
            // line's GST cleared.
            DataSet ds = FWDataFunctions.GetMiscData(strSQLCommand, apiData.db_name, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) return;


            // Any row serves for party and branch columns, since the constant joins make them
            // identical on every row; tax columns are read per line later.
            DataRow drData = ds.Tables[0].Rows[0];

            // The suffix selects the Input or Output ledger columns; document types not listed in
            // the switch below keep Input.
            string strAccountSuffix = "Input";

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, info.VType, out strErrorInfo);

            int roundOff = 2;
            if (dicSetup != null && dicSetup.ContainsKey(LANRERIAMiscCharges.TaxAmount))
            {
                roundOff = dicSetup[LANRERIAMiscCharges.TaxAmount].RoundOff.GetHashCode();
            }

            // Sales-side documents post to the Output GST ledgers and purchase-side ones to the
            // Input ledgers; the names built later are, for example, OutputCGSTGLID or
            // InputIGSTSLName.
            switch (info.VType)
            {
                case LANRERIAMenuMaster.SalesReturn:
                case LANRERIAMenuMaster.SALESDELIVERCHALLAN:
                case LANRERIAMenuMaster.PickList:
                case LANRERIAMenuMaster.RETAILSALESINVOICE:
                case LANRERIAMenuMaster.POSRETAILSALES:
                case LANRERIAMenuMaster.SALESRECEIPT:
                case LANRERIAMenuMaster.POSINVOICE:
                case LANRERIAMenuMaster.LooseStonePartyIssue:
                case LANRERIAMenuMaster.POSCOUPONAPPROVAL:
                case LANRERIAMenuMaster.SERVICEINVOICEDCANN:
                case LANRERIAMenuMaster.BranchTransfer:
                    strAccountSuffix = "Output";
                    break;

                case LANRERIAMenuMaster.OctroiPayment:
                case LANRERIAMenuMaster.PurchaseDelivery:
                case LANRERIAMenuMaster.PURCHASEINVOICE:
                case LANRERIAMenuMaster.PURCHASERETURN:
                case LANRERIAMenuMaster.DEBITNOTE:
                case LANRERIAMenuMaster.LooseStonePartyGoodReceipt:
                case LANRERIAMenuMaster.SERVICEINDCANN:
                case LANRERIAMenuMaster.POSCOUPONAPPROVALCANCELLATION:
                case LANRERIAMenuMaster.IMPORTPURCHASE:
                    strAccountSuffix = "Input";
                    break;
            }

            // The party's own country and state are the starting point for deciding whether supply
            // is within one state.
            Guid PartyCountryID = LANRERIAConvert.ToGuid(drData["PartyCountryID"]);
            Guid PartyStateID = LANRERIAConvert.ToGuid(drData["PartyStateID"]);

            // A sub-party overrides the party's location unless its type is ShipToAddress, in
            // which case the main party's location still applies.
            if (LANRERIAConvert.ToGuid(info.SubPartyID) != Guid.Empty)
            {
                var intSubPartyType = LANRERIAConvert.ToInt32(drData["SubPartyType"]);
                if (intSubPartyType != LANRERIASubPartyType.ShipToAddress.GetHashCode())
                {
                    PartyCountryID = LANRERIAConvert.ToGuid(drData["SubPartyCountryID"]);
                    PartyStateID = LANRERIAConvert.ToGuid(drData["SubPartyStateID"]);
                }
            }

            // For online sales to an end user, the end user's state and the country it sits under
            // replace the party location. Only when that does not apply does a place of supply
            // override it.
            if (strAccountSuffix == "Output" && LANRERIAConvert.ToGuid(info.EndUserStateID) != Guid.Empty && info.GSTType == LANRERIAConvert.ToInt32(SalesGSTType.Online))
            {
                PartyCountryID = LANRERIAConvert.ToGuid(drData["OnlineCountryID"]);
                PartyStateID = LANRERIAConvert.ToGuid(info.EndUserStateID);
            }
            else if (LANRERIAConvert.ToGuid(info.PlaceOfSupplyID) != Guid.Empty)
            {
                // The place of supply state's country is looked up from the state master; if none
                // is found, the previous country is kept but the state is still replaced.
                Guid CountryID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetStateMasterInfo(apiData, LANRERIAConvert.ToGuid(info.PlaceOfSupplyID).ToString(), out strErrorInfo).CountryID);
                if (CountryID != Guid.Empty)
                {
                    PartyCountryID = CountryID;
                }
                PartyStateID = LANRERIAConvert.ToGuid(info.PlaceOfSupplyID);
            }

            // From here IGSTCase is recomputed from scratch for the document.
            IGSTCase = false;
            //SEZ, Exports and Reverse Charge Checking
            if (info.VType == LANRERIAMenuMaster.POSINVOICE)
            {
                // POS invoices only compare states: with no valid party state the sale is treated
                // as local, and IGST applies only when both states are valid and differ.
                if (!LANRERIAValidateData.IsValidGUID(PartyStateID))
                {
                    IGSTCase = false;
                }
                else
                if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(drData["BranchStateID"])) && LANRERIAValidateData.IsValidGUID(PartyStateID) && LANRERIAConvert.ToGuid(drData["BranchStateID"]) != PartyStateID)
                {
                    IGSTCase = true;
                }
                else
                {
                    IGSTCase = false;
                }
            }
            else if ((LANRERIAConvert.ToGuid(drData["BranchCountryID"]) != PartyCountryID) || (LANRERIAConvert.ToGuid(drData["BranchStateID"]) != PartyStateID))
            {
                // For other documents a different country or state means IGST. An empty party
                // state against a set branch state also counts as different.
                IGSTCase = true;
            }
            else if (strAccountSuffix == "Output" && (info.GSTType == LANRERIAConvert.ToInt32(SalesGSTType.Export) || info.GSTType == LANRERIAConvert.ToInt32(SalesGSTType.SEZ)))
            {
                // Exports and SEZ sales are IGST even when branch and party are in the same state.
                IGSTCase = true;
            }
            else if (strAccountSuffix == "Input" && info.GSTType == LANRERIAConvert.ToInt32(PurchaseGSTType.ReverseCharge))
            {
                // Reverse charge purchases are treated as IGST in the same way.
                IGSTCase = true;
            }

            // Second pass: fills GST ledgers, rates and amounts for each line from its tax code
            // row, using the single IGSTCase decision.
            foreach (var itemDetail in Detail)
            {
                Guid TaxCodeID = LANRERIAConvert.ToGuid(itemDetail.BillingInfo.TaxCode.id);
                if (TaxCodeID == Guid.Empty) continue;

                // Finds this line's tax code row; lines whose code is missing from the result stay
                // cleared from the first pass.
                DataRow[] drs = ds.Tables[0].Select("id = '" + TaxCodeID + "'");
                if (drs == null || drs.Length == 0) continue;

                drData = drs[0];

                // The line's total tax amount is taken as already computed and is only split here,
                // never recalculated.
                double taxAmount = itemDetail.BillingInfo.TaxAmount;

                double dblCgstRatio = 0;
                // The CGST share is CGSTRate / (CGSTRate + SGSTRate); 9 and 9 give 0.5, and 6 and
                // 12 give 1/3. Both rates zero gives a share of 0.
                if (LANRERIAConvert.ToDouble(drData["CGSTRate"]) + LANRERIAConvert.ToDouble(drData["SGSTRate"]) != 0)
                {
                    dblCgstRatio = LANRERIAConvert.ToDouble(drData["CGSTRate"]) / (LANRERIAConvert.ToDouble(drData["CGSTRate"]) + LANRERIAConvert.ToDouble(drData["SGSTRate"]));
                }
                else
                {
                    dblCgstRatio = 0;
                }


                // IGST takes the full tax amount and the IGST ledgers matching the Input or Output
                // suffix.
                if (IGSTCase)
                {
                    itemDetail.ItemDetailProcess.IGSTGL.SetValue(LANRERIAConvert.ToString(drData[strAccountSuffix + "IGSTGLID"]), LANRERIAConvert.ToString(drData[strAccountSuffix + "IGSTGLName"]));
                    itemDetail.ItemDetailProcess.IGSTSL.SetValue(LANRERIAConvert.ToString(drData[strAccountSuffix + "IGSTSLID"]), LANRERIAConvert.ToString(drData[strAccountSuffix + "IGSTSLName"]));

                    // Parties in the Exports GST category get the bonded export house rate as the
                    // IGST rate; all others get the code's TaxRate.
                    if (LANRERIAConvert.ToInt32(drData["PartyGSTCategory"]) == LANRERIAPartyGSTCategory.Exports.GetHashCode())
                    {
                        itemDetail.BillingInfo.IGSTRate = LANRERIAConvert.ToDouble(drData["BondedExpHouseRate"]); //IGST Rate
                    }
                    else
                    {
                        itemDetail.BillingInfo.IGSTRate = LANRERIAConvert.ToDouble(drData["TaxRate"]); //IGST Rate
                    }
                    itemDetail.BillingInfo.IGSTAmount = taxAmount;
                }
                else
                {
                    // CGSTGL gets a new IDName object, while the other ledgers are filled in place
                    // through SetValue.
                    itemDetail.ItemDetailProcess.CGSTGL = new IDName(LANRERIAConvert.ToString(drData[strAccountSuffix + "CGSTGLID"]), LANRERIAConvert.ToString(drData[strAccountSuffix + "CGSTGLName"]));
                    itemDetail.ItemDetailProcess.CGSTSL.SetValue(LANRERIAConvert.ToString(drData[strAccountSuffix + "CGSTSLID"]), LANRERIAConvert.ToString(drData[strAccountSuffix + "CGSTSLName"]));
                    itemDetail.BillingInfo.CGSTRate = LANRERIAConvert.ToDouble(drData["CGSTRate"]); //CGST Rate
                    // CGST is rounded to two places. With a share of 1/3 and tax of 100, CGST is
                    // 33.33.
                    itemDetail.BillingInfo.CGSTAmount = Math.Round(taxAmount * dblCgstRatio, 2);

                    itemDetail.ItemDetailProcess.SGSTGL.SetValue(LANRERIAConvert.ToString(drData[strAccountSuffix + "SGSTGLID"]), LANRERIAConvert.ToString(drData[strAccountSuffix + "SGSTGLName"]));
                    itemDetail.ItemDetailProcess.SGSTSL.SetValue(LANRERIAConvert.ToString(drData[strAccountSuffix + "SGSTSLID"]), LANRERIAConvert.ToString(drData[strAccountSuffix + "SGSTSLName"]));
                    itemDetail.BillingInfo.SGSTRate = LANRERIAConvert.ToDouble(drData["SGSTRate"]); //SGST Rate
                    // SGST takes the remainder rather than its own rounded share, so CGST plus
                    // SGST always equals the line tax: 100 - 33.33 = 66.67.
                    itemDetail.BillingInfo.SGSTAmount = taxAmount - itemDetail.BillingInfo.CGSTAmount;
                }
                // The total TaxRate is stored on every line whether IGST or CGST/SGST applied.
                itemDetail.ItemDetailProcess.TaxRate = LANRERIAConvert.ToDouble(drData["TaxRate"]);

                // Reverse charge ledgers are set from the tax code for every line, regardless of
                // IGSTCase or GST type.
                itemDetail.ItemDetailProcess.RevChargeCGSTGL.SetValue(LANRERIAConvert.ToString(drData["RevChargeCGSTGLID"]), LANRERIAConvert.ToString(drData["RevChargeCGSTGLName"]));
                itemDetail.ItemDetailProcess.RevChargeCGSTSL.SetValue(LANRERIAConvert.ToString(drData["RevChargeCGSTSLID"]), LANRERIAConvert.ToString(drData["RevChargeCGSTSLName"]));

                itemDetail.ItemDetailProcess.RevChargeIGSTGL.SetValue(LANRERIAConvert.ToString(drData["RevChargeIGSTGLID"]), LANRERIAConvert.ToString(drData["RevChargeIGSTGLName"]));
                itemDetail.ItemDetailProcess.RevChargeIGSTSL.SetValue(LANRERIAConvert.ToString(drData["RevChargeIGSTSLID"]), LANRERIAConvert.ToString(drData["RevChargeIGSTSLName"]));

                itemDetail.ItemDetailProcess.RevChargeSGSTGL.SetValue(LANRERIAConvert.ToString(drData["RevChargeSGSTGLID"]), LANRERIAConvert.ToString(drData["RevChargeSGSTGLName"]));
                itemDetail.ItemDetailProcess.RevChargeSGSTSL.SetValue(LANRERIAConvert.ToString(drData["RevChargeSGSTSLID"]), LANRERIAConvert.ToString(drData["RevChargeSGSTSLName"]));
            }
        }
        /// <summary>
        /// Writes documentID into the item sub-detail attribute slot configured for this document
        /// type, for each line whose item's group or subgroup has such a setup. Does nothing when
        /// the company has no attribute level set or the inputs are empty.
        /// </summary>
        internal static void SetThisDocAsSDAttributeInDetail(APIExtendedData apiData, LANRERIAMenuMaster documentType, string documentID, List<LANRERIAWebDocItemDetail> ItemDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The company setting decides whether attribute setups hang off the item group or the
            // subgroup.
            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            LANRERIAItemPropertyAtLevel SDattributeLevel = compSetup.Inventory.SetItemSubDetailAttributeAtLevel;
            // A missing document type, an invalid ID, an empty list or attribute level None all
            // return without touching any line.
            if (documentType == LANRERIAMenuMaster.None || !LANRERIAValidateData.IsValidGUID(documentID) || ItemDetail == null || ItemDetail.Count <= 0 || SDattributeLevel == LANRERIAItemPropertyAtLevel.None) return;

            foreach (var iDetail in ItemDetail)
            {
                // Lines with no valid item, no item master or no category are skipped
                // individually, so other lines are still stamped.
                if (!LANRERIAValidateData.IsValidGUID(iDetail.Item.id)) continue;
                LANRERIAWebItemMasterInfo item = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, iDetail.Item.id, out strErrorInfo);
                if (item == null) continue;

                Guid CategoryID = (SDattributeLevel == LANRERIAItemPropertyAtLevel.Group) ? LANRERIAConvert.ToGuid(item.Group.id) : LANRERIAConvert.ToGuid(item.SubGroup.id);
                if (CategoryID == Guid.Empty) continue;

                // Setup is looked up by category and the numeric code of the document type; only
                // the first setup row's Sequence is used.
                List<LANRERIAWebItemSubDetailAttributeSetupInfo> sdAttributes = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(apiData, CategoryID.ToString(), documentType.GetHashCode().ToString(), 0, out strErrorInfo);
                if (sdAttributes == null || !(sdAttributes.Count > 0)) continue;

                // Sequence is zero-based, so 0 selects Attribute1 and 9 selects Attribute10; any
                // other value leaves the line unchanged.
                int Atrribute = sdAttributes[0].Sequence + 1;
                if (Atrribute == 1) iDetail.ItemSDAttributes.Attribute1.id = documentID;
                else if (Atrribute == 2) iDetail.ItemSDAttributes.Attribute2.id = documentID;
                else if (Atrribute == 3) iDetail.ItemSDAttributes.Attribute3.id = documentID;
                else if (Atrribute == 4) iDetail.ItemSDAttributes.Attribute4.id = documentID;
                else if (Atrribute == 5) iDetail.ItemSDAttributes.Attribute5.id = documentID;
                else if (Atrribute == 6) iDetail.ItemSDAttributes.Attribute6.id = documentID;
                else if (Atrribute == 7) iDetail.ItemSDAttributes.Attribute7.id = documentID;
                else if (Atrribute == 8) iDetail.ItemSDAttributes.Attribute8.id = documentID;
                else if (Atrribute == 9) iDetail.ItemSDAttributes.Attribute9.id = documentID;
                else if (Atrribute == 10) iDetail.ItemSDAttributes.Attribute10.id = documentID;
            }
        }
        /// <summary>
        /// Same stamping for material detail lines. The only difference is that the document-type
        /// filter passed to the setup lookup is documentType.ToString().
        /// </summary>
        internal static void SetThisDocAsSDAttributeInDetail(APIExtendedData apiData, LANRERIAMenuMaster documentType, string documentID, List<LANRERIAWebDocItemMaterialDetail> ItemDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            LANRERIAItemPropertyAtLevel SDattributeLevel = compSetup.Inventory.SetItemSubDetailAttributeAtLevel;
            if (documentType == LANRERIAMenuMaster.None || !LANRERIAValidateData.IsValidGUID(documentID) || ItemDetail == null || ItemDetail.Count <= 0 || SDattributeLevel == LANRERIAItemPropertyAtLevel.None) return;

            foreach (var iDetail in ItemDetail)
            {
                if (!LANRERIAValidateData.IsValidGUID(iDetail.Item.id)) continue;
                LANRERIAWebItemMasterInfo item = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, iDetail.Item.id, out strErrorInfo);
                if (item == null) continue;

                Guid CategoryID = (SDattributeLevel == LANRERIAItemPropertyAtLevel.Group) ? LANRERIAConvert.ToGuid(item.Group.id) : LANRERIAConvert.ToGuid(item.SubGroup.id);
                if (CategoryID == Guid.Empty) continue;

                List<LANRERIAWebItemSubDetailAttributeSetupInfo> sdAttributes = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(apiData, CategoryID.ToString(), documentType.ToString(), 0, out strErrorInfo);
                if (sdAttributes == null || !(sdAttributes.Count > 0)) continue;

                int Atrribute = sdAttributes[0].Sequence + 1;
                if (Atrribute == 1) iDetail.ItemSDAttributes.Attribute1.id = documentID;
                else if (Atrribute == 2) iDetail.ItemSDAttributes.Attribute2.id = documentID;
                else if (Atrribute == 3) iDetail.ItemSDAttributes.Attribute3.id = documentID;
                else if (Atrribute == 4) iDetail.ItemSDAttributes.Attribute4.id = documentID;
                else if (Atrribute == 5) iDetail.ItemSDAttributes.Attribute5.id = documentID;
                else if (Atrribute == 6) iDetail.ItemSDAttributes.Attribute6.id = documentID;
                else if (Atrribute == 7) iDetail.ItemSDAttributes.Attribute7.id = documentID;
                else if (Atrribute == 8) iDetail.ItemSDAttributes.Attribute8.id = documentID;
                else if (Atrribute == 9) iDetail.ItemSDAttributes.Attribute9.id = documentID;
                else if (Atrribute == 10) iDetail.ItemSDAttributes.Attribute10.id = documentID;
            }
        }
        /// <summary>
        /// Returns the rate from the company base currency to the consolidation currency on the
        /// given date, finding the consolidation currency row by its ISID.
        /// </summary>
        internal static double GetCurrencyConversionRate(APIExtendedData apiData, DateTime ConversionDate, out string strErrorInfo)
        {
            strErrorInfo = "";

            // A company setup error returns 0 here, while the missing-currency cases return 1.
            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return 0;

            // Top 1 guards against several currency rows sharing the same ISID.
            var ds = FWDataFunctions.GetMiscData("Select Top 1 ID From MstCurrency Where ISID = '" + compSetup.General.ConsolidationCurrency + "'", apiData.db_name, out strErrorInfo);
            // With no matching consolidation currency the rate is 1, which leaves amounts
            // unchanged.
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) return 1;

            return GetCurrencyConversionRate(apiData, LANRERIAConvert.ToGuid(compSetup.General.BaseCurrencyID), LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["ID"]), ConversionDate, out strErrorInfo);
        }
        /// <summary>
        /// Returns the conversion rate between two currencies on a date: the stored rate if the
        /// first row matches the asked direction, its reciprocal if it matches the reverse, and 1
        /// in every other case, including invalid IDs, equal currencies, errors, missing rows and
        /// zero rates.
        /// </summary>
        internal static double GetCurrencyConversionRate(APIExtendedData apiData, Guid FirstCurrencyID, Guid SecondCurrencyID, DateTime ConversionDate, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            if (!LANRERIAValidateData.IsValidGUID(FirstCurrencyID) || !LANRERIAValidateData.IsValidGUID(SecondCurrencyID))
            {
                return 1;
            }

            // The same currency on both sides needs no lookup and converts at 1.
            if (FirstCurrencyID.ToString() == SecondCurrencyID.ToString())
            {
                return 1;
            }

            // The query receives both IDs and the date; the row it returns may be stored in either
            // direction, which the checks below handle.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCurrencyConversion, apiData.db_name,
                new object[] { FirstCurrencyID, SecondCurrencyID, ConversionDate }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return 1;
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) return 1;

            // Only the first returned row is considered.
            DataRow drData = ds.Tables[0].Rows[0];
            // Stored in the asked direction, the rate is used as is; a stored zero falls back to 1
            // so callers never divide by zero.
            if (LANRERIAConvert.ToGuid(drData["FirstCurrency"]) == FirstCurrencyID && LANRERIAConvert.ToGuid(drData["SecondCurrency"]) == SecondCurrencyID)
            {
                if (LANRERIAConvert.ToDouble(drData["Rate"]) != 0)
                {
                    return LANRERIAConvert.ToDouble(drData["Rate"]);
                }
                return 1;
            }
            else if (LANRERIAConvert.ToGuid(drData["FirstCurrency"]) == SecondCurrencyID && LANRERIAConvert.ToGuid(drData["SecondCurrency"]) == FirstCurrencyID)
            {
                if (LANRERIAConvert.ToDouble(drData["Rate"]) != 0)
                {
                    // Stored the other way round, the reciprocal is returned: a stored rate of 80
                    // for B to A gives 1/80 = 0.0125 for A to B.
                    return 1 / LANRERIAConvert.ToDouble(drData["Rate"]);
                }
                return 1;
            }

            // A row for an unrelated pair is ignored and the rate is 1.
            return 1;
        }
        #endregion

        #region Credit Limit Checking
        /// <summary>
        /// Decides whether a voucher would push a party or sub-party beyond its credit limit,
        /// maximum limit or credit days. It combines the ledger balance, this voucher and pending
        /// orders, picks limits from brand, party or sub-party setup, then runs the private checks
        /// in the mode set on the document. The returned object always carries the limit details as
        /// JSON.
        /// </summary>
        internal static LANRERIAServiceRetObject IsPartyCreditLimitExceed(APIExtendedData apiData, double voucherAmount, int PartyDebitCredit, LANRERIAMenuMaster VType, string VID, string PartyID, string SubPartyID, string BrandID, DateTime VDate, string strBalance)
        {
            // strMessage collects a readable trail of the figures used, and it is appended to
            // failure messages.
            string strMessage = string.Empty;

            strMessage += "Voucher Amount = " + voucherAmount + "; ";

            Guid Brand = Guid.Empty;
            double Balance = 0;
            string strErrorInfo = string.Empty;
            LANRERIAGetPartyCreditLimit glPartyInfo = new LANRERIAGetPartyCreditLimit();
            // -1 marks the exceed percentage as not computed; it is replaced only when the balance
            // is over a non-zero maximum limit.
            glPartyInfo.creditLimitExceedPercentage = -1;

            // A company setup error returns NOT_OK with that message.
            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);

            // Brand-wise limits apply only when both the company and this document type are set up
            // as brand-wise.
            if (compSetup.Inventory.BrandWiseDocument == LANRERIAYesNo.Yes && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).BrandWiseDocument == LANRERIAYesNo.Yes)
            {
                Brand = LANRERIAConvert.ToGuid(BrandID);
            }

            LANRERIAWebBusinessPartnerMasterInfo party = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, PartyID, out strErrorInfo);
            if (party == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Invalid Party ID");

            // The brand is cleared unless the party's limit basis is PartyWise or Both.
            if (!(party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.PartyWise ||
                party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.Both))
            {
                Brand = Guid.Empty;
            }


            // True means the check runs at sub-party level: the party's basis is SubPartyWise or
            // Both and the party has sub-parties.
            bool PartyCheckForCreditLimit = ((party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.SubPartyWise ||
                party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.Both))
                && party.SubPartyApplicable;

            // A sub-party level check cannot run without a sub-party, so that case is rejected.
            if (PartyCheckForCreditLimit == true && LANRERIAConvert.ToGuid(SubPartyID) == Guid.Empty)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Invalid Sub Party ID");
            }

            // The document's restriction setting decides below which checks run, or none.
            LANRERIACreditLimitApply partyConsumptionNo = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).CreditLimitBasedRestriction;
            strMessage += "Party Activity Restrict On = " + partyConsumptionNo.ToString() + "; ";

            // A caller-supplied balance skips the ledger lookup entirely.
            if (!string.IsNullOrWhiteSpace(strBalance))
            {
                Balance = LANRERIAConvert.ToDouble(strBalance);
            }
            else
            {
                // Otherwise the sub-ledger or ledger balance is read for the voucher date, passing
                // the voucher ID as well; a lookup error returns NOT_OK.
                Balance = (PartyCheckForCreditLimit) ? FWDataFunctions.GetLedgerBalance(apiData,
                    GetBalanceType.SubLedger, LANRERIAConvert.ToGuid(SubPartyID), "", "", VDate, LANRERIAConvert.ToGuid(VID), out strErrorInfo) :
                    FWDataFunctions.GetLedgerBalance(apiData, GetBalanceType.Ledger, LANRERIAConvert.ToGuid(PartyID), "", "", VDate, LANRERIAConvert.ToGuid(VID), out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);
                }
            }
            glPartyInfo.Balance = Balance;
            GLNatureType partyNature = party.LedgerNature;
            strMessage += "Party Consumption = " + Balance + "; ";

            // The balance before this voucher is kept as the outstanding figure shown in messages.
            double actconsumption = Balance;
            // A PartyDebitCredit of 0 adds the voucher amount and any other value subtracts it;
            // for example a balance of 50000 plus 20000 gives 70000.
            if (PartyDebitCredit == 0)
            {
                Balance += voucherAmount;
            }
            else
            {
                Balance -= voucherAmount;
            }

            // For LiabilitiesLtoR parties the sign is flipped, so the same
            // larger-means-more-consumed comparisons apply for both natures.
            if (partyNature == GLNatureType.LiabilitiesLtoR)
            {
                Balance = -Balance;
            }

            // Open order value is added on top of the balance, so orders not yet invoiced also
            // count against the limit.
            double PendingOrdAmt = 0;
            string strPartyOrSubPartyFilterForPendingOrderCreditLimit = "";
            // At sub-party level the pending order query is narrowed by this SQL fragment;
            // otherwise it covers the whole party.
            if (party.SubPartyApplicable == true && LANRERIAConvert.ToGuid(SubPartyID) != Guid.Empty &&
                   (party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.SubPartyWise ||
                   party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.Both))
            {
                strPartyOrSubPartyFilterForPendingOrderCreditLimit = " And EtOrderFile.SubPartyID = '" + LANRERIAConvert.ToGuid(SubPartyID) + "'";
            }
            DataSet dsPendingOrder = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPendingOrderAmountForCreditLimit, apiData.db_name,
                new object[] { PartyID, VDate, strPartyOrSubPartyFilterForPendingOrderCreditLimit }, true, out strErrorInfo);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsPendingOrder))
            {
                PendingOrdAmt = LANRERIAConvert.ToDouble(dsPendingOrder.Tables[0].Rows[0]["PendingOrderAmount"]);
                Balance += PendingOrdAmt;
                strMessage += " Pending Order Amount: " + PendingOrdAmt + "; ";
            }

            // Grace days and the maximum limit stay 0 unless a limit source below sets them.
            int Grace = 0;
            // The user's allowance of extra days past credit and grace; the next lookup supplies
            // the user's allowed percentage over the limit.
            int Exceed = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Authorization.AllowCreditDaysExceed;
            double MaxLimit = 0;
            double Limit = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo).Authorization.AllowCreditLimitsExceed;
            DataRow dr_DayLimit = null;
            bool blnApply = false;

            // Party level: the dated limit row, which can be brand-specific, is tried first.
            if (PartyCheckForCreditLimit == false)
            {
                //If Party
                dsPendingOrder = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPartyCreditLimit, apiData.db_name,
                    new object[] { LANRERIAConvert.ToGuid(PartyID), VDate, Brand }, true, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);

                // With no dated row, the party master values are used when there is no brand or no
                // limit basis; otherwise the brand-wise table is tried first.
                if (LANRERIAValidateData.IsNotValidDataSet(dsPendingOrder))
                {
                    if (Brand == Guid.Empty || party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.None)
                    {
                        blnApply = true;
                        glPartyInfo.creditDays = party.Commercial.CreditDays;
                        Grace = party.Commercial.GracePeriod;
                        glPartyInfo.creditLimit = party.Commercial.CreditLimit;
                        MaxLimit = party.Commercial.MaxCredit;
                    }
                    else
                    {
                        // Brand-wise limit for the party with no sub-party; a lookup error returns
                        // NOT_OK.
                        dr_DayLimit = GetPartyCreditLimitBrandWise(apiData, LANRERIAConvert.ToGuid(PartyID), Guid.Empty, Brand, out strErrorInfo);

                        if (!string.IsNullOrWhiteSpace(strErrorInfo)) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);
                        //No PArty Credit Info
                        if (dr_DayLimit == null)
                        {
                            blnApply = true;
                            glPartyInfo.creditDays = party.Commercial.CreditDays;
                            Grace = party.Commercial.GracePeriod;
                            glPartyInfo.creditLimit = party.Commercial.CreditLimit;
                            MaxLimit = party.Commercial.MaxCredit;
                        }
                    }

                }
                else
                {
                    // A dated limit row was found; its values are applied in the common block
                    // below.
                    dr_DayLimit = dsPendingOrder.Tables[0].Rows[0];
                }
            }
            else
            {
                //If Sub Party
                dsPendingOrder = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectSubPartyCreditLimit, apiData.db_name,
                    new object[] { LANRERIAConvert.ToGuid(SubPartyID), VDate, Brand }, true, out strErrorInfo);
                // Sub-party level follows the same pattern, using the sub-party limit query.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);
                if (LANRERIAValidateData.IsNotValidDataSet(dsPendingOrder))
                {
                    // When the sub-party master cannot be loaded, no limit source is set and
                    // limits stay 0.
                    LANRERIAWebBusinessPartnerSubMasterInfo subt = LANRERIAWebServiceStaticData.GetSubPartyMasterInfo(apiData, SubPartyID, out strErrorInfo);
                    if (subt != null)
                    {
                        // The first detail entry of the sub-party master supplies the values when
                        // there is no brand or the basis is purely SubPartyWise.
                        if (Brand == Guid.Empty || party.Commercial.CreditLimitBasedOn == LANRERIACreditLimitBasedOn.SubPartyWise)
                        {
                            blnApply = true;
                            glPartyInfo.creditDays = subt.lstDetail[0].Commercial.CreditDays;
                            Grace = subt.lstDetail[0].Commercial.GracePeriod;
                            glPartyInfo.creditLimit = subt.lstDetail[0].Commercial.CreditLimit;
                            MaxLimit = subt.lstDetail[0].Commercial.MaxCredit;
                        }
                        else
                        {
                            // Brand-wise limit for this party and sub-party pair, falling back to
                            // the sub-party master when no row exists.
                            dr_DayLimit = GetPartyCreditLimitBrandWise(apiData, LANRERIAConvert.ToGuid(PartyID), LANRERIAConvert.ToGuid(SubPartyID), Brand, out strErrorInfo);
                            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);
                            if (dr_DayLimit == null)
                            {
                                blnApply = true;
                                glPartyInfo.creditDays = subt.lstDetail[0].Commercial.CreditDays;
                                Grace = subt.lstDetail[0].Commercial.GracePeriod;
                                glPartyInfo.creditLimit = subt.lstDetail[0].Commercial.CreditLimit;
                                MaxLimit = subt.lstDetail[0].Commercial.MaxCredit;
                            }
                        }

                    }
                }
                else
                {
                    dr_DayLimit = dsPendingOrder.Tables[0].Rows[0];
                }
            }

            // Reached when limits came from a table row or a master; a row's values override
            // anything set above, then the figures are added to the message.
            if (dr_DayLimit != null || blnApply == true)
            {
                if (dr_DayLimit != null)
                {
                    glPartyInfo.creditDays = LANRERIAConvert.ToInt32(dr_DayLimit["CreditDays"]);
                    Grace = LANRERIAConvert.ToInt32(dr_DayLimit["GracePeriod"]);
                    glPartyInfo.creditLimit = LANRERIAConvert.ToDouble(dr_DayLimit["CreditLimit"]);
                    MaxLimit = LANRERIAConvert.ToDouble(dr_DayLimit["MaxCredit"]);
                }

                strMessage += "Credit Days = " + glPartyInfo.creditDays + "; ";
                strMessage += "Grace Days = " + Grace + "; ";
                strMessage += "Credit Limit = " + glPartyInfo.creditLimit + "; ";
                strMessage += "Max Limit = " + MaxLimit + "; ";
            }

            // Records how far the projected balance is over the maximum limit: a balance of 120000
            // against 100000 gives 20 percent. A zero maximum leaves the value at -1.
            if (Balance > MaxLimit)
            {
                if (MaxLimit != 0)
                {
                    glPartyInfo.creditLimitExceedPercentage = ((Balance - MaxLimit) / MaxLimit) * 100;
                }
            }

            // LEVEL_OPPORTUNITY with an empty message is this code's passing result; the JSON lets
            // the caller show the limits either way.
            LANRERIAServiceRetObject Retval = new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
            Retval.JsonDataTable = LANRERIAConvert.ClassToJson(glPartyInfo);

            // No restriction on the document, or a projected balance below zero, passes without
            // running any check.
            if (partyConsumptionNo == LANRERIACreditLimitApply.No || Balance < 0)
            {
                return LANRERIAWebGenericFunction.ReturnOK(Retval);
            }

            LANRERIAServiceRetObject arReturn = new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
            switch (partyConsumptionNo)
            {
                // Each single mode runs one check of the same name: Both checks days, CreditLimit
                // checks the credit limit, CreditDays checks the maximum limit.
                case LANRERIACreditLimitApply.Both:
                case LANRERIACreditLimitApply.CreditLimit:
                case LANRERIACreditLimitApply.CreditDays:
                    arReturn = IsPartyCreditLimitExceed(apiData, LANRERIAConvert.ToGuid(VID), VDate, LANRERIAConvert.ToGuid(PartyID), LANRERIAConvert.ToGuid(SubPartyID), partyConsumptionNo,
                        glPartyInfo.creditDays, Grace, Exceed, Balance, glPartyInfo.creditLimit, Limit, MaxLimit, !PartyCheckForCreditLimit, actconsumption, strMessage);
                    break;
                // DaysOrLimit runs the days check, then the credit limit, then the maximum limit,
                // and returns the first result that is not a pass.
                case LANRERIACreditLimitApply.DaysOrLimit: //--Both ; Limit then Days
                    arReturn = IsPartyCreditLimitExceed(apiData, LANRERIAConvert.ToGuid(VID), VDate, LANRERIAConvert.ToGuid(PartyID), LANRERIAConvert.ToGuid(SubPartyID), LANRERIACreditLimitApply.Both,
                        glPartyInfo.creditDays, Grace, Exceed, Balance, glPartyInfo.creditLimit, Limit, MaxLimit, !PartyCheckForCreditLimit, actconsumption, strMessage);
                    if (arReturn.ReturnCode != LANRERIAServiceError.LEVEL_OPPORTUNITY) return arReturn;
                    arReturn = IsPartyCreditLimitExceed(apiData, LANRERIAConvert.ToGuid(VID), VDate, LANRERIAConvert.ToGuid(PartyID), LANRERIAConvert.ToGuid(SubPartyID), LANRERIACreditLimitApply.CreditLimit,
                        glPartyInfo.creditDays, Grace, Exceed, Balance, glPartyInfo.creditLimit, Limit, MaxLimit, !PartyCheckForCreditLimit, actconsumption, strMessage);
                    if (arReturn.ReturnCode != LANRERIAServiceError.LEVEL_OPPORTUNITY) return arReturn;
                    arReturn = IsPartyCreditLimitExceed(apiData, LANRERIAConvert.ToGuid(VID), VDate, LANRERIAConvert.ToGuid(PartyID), LANRERIAConvert.ToGuid(SubPartyID), LANRERIACreditLimitApply.CreditDays,
                        glPartyInfo.creditDays, Grace, Exceed, Balance, glPartyInfo.creditLimit, Limit, MaxLimit, !PartyCheckForCreditLimit, actconsumption, strMessage);
                    if (arReturn.ReturnCode != LANRERIAServiceError.LEVEL_OPPORTUNITY) return arReturn;
                    break;
            }

            // Only the code and message are copied, so the JSON set earlier survives in the
            // result.
            Retval.ReturnCode = arReturn.ReturnCode;
            Retval.Message = arReturn.Message;
            return Retval;
        }

        /// <summary>
        /// Returns the first brand-wise credit limit row for the party, sub-party and brand, or
        /// null on an error or when none exists.
        /// </summary>
        private static DataRow GetPartyCreditLimitBrandWise(APIExtendedData apiData, Guid partyID, Guid subPartyID, Guid brandID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectBPCreditLimitBrandWise, apiData.db_name,
                new object[] { partyID, subPartyID, brandID }, true, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) return null;

            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Runs one limit rule. Both compares outstanding days with credit, grace and user-allowed
        /// days; CreditLimit compares consumption with the credit limit plus the user's percentage;
        /// CreditDays compares it with the maximum limit. A pass is LEVEL_OPPORTUNITY with an empty
        /// message.
        /// </summary>
        private static LANRERIAServiceRetObject IsPartyCreditLimitExceed(APIExtendedData apiData, Guid VID, DateTime VDate, Guid PartyID, Guid SubPartyID, LANRERIACreditLimitApply partyLimit, int creditDays, int graceDays, int exceedDays, double partyConsumption, double creditLimit, double exceedPercent, double maxLimit, bool CalledFromParty, double outStanding, string message)
        {
            string strErrorInfo = "";

            switch (partyLimit)
            {
                case LANRERIACreditLimitApply.Both: //Consumption
                    double OSAmountForDays = 0;
                    // Both party and sub-party IDs are passed; CalledFromParty decides which one
                    // the outstanding query uses.
                    int Days = GetOutStandingDays(apiData, VID, VDate, PartyID, SubPartyID, CalledFromParty, out OSAmountForDays, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo)) return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, strErrorInfo);

                    message += " [ Amount : " + System.Math.Round(OSAmountForDays, 2) + " Outstanding since : " + Days + " Total OS : " + System.Math.Round(outStanding, 2) + " credit Days : " + creditDays + " Grace Days : " + graceDays + " User Allowed ExceedDays : " + exceedDays + " ]";

                    // With credit 30, grace 10 and 5 exceed days: 25 days passes, 35 is NOT_OK in
                    // grace, 42 passes with a proceed message, and 46 is NOT_OK as fully expired.
                    if (Days < creditDays)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
                    }
                    else if (Days > creditDays + graceDays + exceedDays)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Party Credit Days And Grace Period Both Expired " + message);
                    }
                    else if (Days > creditDays + graceDays)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "Party Credit Days And Grace Period Both Expired But You Have Option To Proceed " + message);
                    }
                    else if (Days > creditDays)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Party Credit Days Expired In Grace Period " + message);
                    }
                    else
                    {
                        // Reached only when Days equals creditDays; that case passes through the
                        // final return.
                        break;
                    }
                // A credit limit of 0 or less means no limit is set, so the check passes.
                case LANRERIACreditLimitApply.CreditLimit:
                    if (creditLimit > 0)
                    {
                        message += " [ OutStanding : " + System.Math.Round(outStanding, 2) + " creditLimit : " + System.Math.Round(creditLimit, 2) + " Max Limit : " + System.Math.Round(maxLimit) + " ] ";

                        if (partyConsumption < creditLimit)
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
                        }
                        else if (partyConsumption > (creditLimit + ((creditLimit * exceedPercent) / 100)))
                        {
                            // With a limit of 100000 and 10 percent allowed, above 110000 fails;
                            // between 100000 and 110000 also fails with the same message, and
                            // exactly 100000 passes.
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Party Credit Limit Exceeds " + message);
                        }
                        else if (partyConsumption > creditLimit)
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Party Credit Limit Exceeds " + message);
                        }
                    }
                    break;
                // Despite its name, this mode checks the maximum limit, with the same
                // exceed-percentage tiers as the credit limit check.
                case LANRERIACreditLimitApply.CreditDays:
                    message += " [ OutStanding : " + System.Math.Round(outStanding, 2) + " creditLimit : " + System.Math.Round(creditLimit, 2) + " Max Limit : " + System.Math.Round(maxLimit) + " ] ";

                    // A maximum limit of 0 means none is set, so the check passes.
                    if (maxLimit == 0)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
                    }
                    else if (partyConsumption < maxLimit)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
                    }
                    else if (partyConsumption > (maxLimit + ((maxLimit * exceedPercent) / 100)))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Party Maximum Limit Exceeds " + message);
                    }
                    else if (partyConsumption > maxLimit)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.NOT_OK, "Party Maximum Limit Exceeds " + message);
                    }

                    break;
            }

            // Equal values and modes with nothing to check end here as a pass.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.LEVEL_OPPORTUNITY, "");
        }

        /// <summary>
        /// Returns how many days before VDate the oldest unsettled amount dates from, and that
        /// amount through OSAmount. It uses FIFO matching or bill-to-bill rows depending on company
        /// setup; errors or no open amount give 0.
        /// </summary>
        private static int GetOutStandingDays(APIExtendedData apiData, Guid VID, DateTime VDate, Guid PartyID, Guid SubPartyID, bool CalledFromParty, out double OSAmount, out string strErrorInfo)
        {
            OSAmount = 0;

            strErrorInfo = string.Empty;
            LANRERIAWebBusinessPartnerMasterInfo ledger = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, PartyID.ToString(), out strErrorInfo);
            // The party's ledger nature decides which DebitCredit value or sign counts as an
            // amount owed.
            GLNatureType nType = ledger.LedgerNature;

            string strVIDCheck = string.Empty;
            // A fragment excluding the current voucher is built when it has an ID, so a voucher
            // being edited is not counted against itself.
            if (LANRERIAValidateData.IsValidGUID(VID))
            {
                strVIDCheck = " And VID <> '" + VID + "'";
            }

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // A company setup error returns 0 days, which passes the days check.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return 0;

            DataSet ds = null;
            // FIFO: payments on the other side are pooled and applied to entries oldest first, in
            // the order the query returns them.
            if (compSetup.Finance.PartyCreditDaysCheckingBasedOn == LANRERIAPartyCreditDaysCheckingBasedOn.FIFO)
            {
                if (CalledFromParty == true)
                {
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPartyCreditsByDateFIFO, apiData.db_name,
                        new object[] { PartyID, strVIDCheck }, true, out strErrorInfo);
                }
                else
                {
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectSubPartyCreditsByDateFIFO, apiData.db_name,
                        new object[] { SubPartyID, strVIDCheck }, true, out strErrorInfo);
                }
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return 0;
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) return 0;

                //Party Old Entries Amount
                double balanceAmount = 0;
                // DCFirst is the DebitCredit value of the entries that build up the balance: 0 for
                // AssetsLtoR ledgers, 1 otherwise.
                int DCFirst = nType == GLNatureType.AssetsLtoR ? 0 : 1;

                // Math.Abs(DCFirst - 1) swaps 0 and 1, so this selects entries of the other side
                // and sums them as the settling pool.
                DataRow[] drsDCFirst = ds.Tables[0].Select("DebitCredit = " + Math.Abs(DCFirst - 1));
                if (drsDCFirst != null && drsDCFirst.Length > 0)
                {
                    foreach (DataRow drBill in drsDCFirst)
                    {
                        balanceAmount += LANRERIAConvert.ToDouble(drBill["Amount"]);
                    }
                }

                // Each entry is taken from the pool until it runs out: a pool of 500 against
                // entries of 300 and 400 leaves 200, then -200, so 200 is outstanding from the
                // second entry.
                DataRow[] drs = ds.Tables[0].Select("DebitCredit = " + DCFirst);
                foreach (DataRow drBill in drs)
                {
                    balanceAmount -= LANRERIAConvert.ToDouble(drBill["Amount"]);
                    if (balanceAmount < 0)
                    {
                        OSAmount = System.Math.Abs(balanceAmount);
                        // Days are whole days from the unsettled entry's date to VDate.
                        return (VDate.Subtract(LANRERIAConvert.ToDateTime(drBill["VDate"]))).Days;
                    }
                }
            }
            else
            {
                if (CalledFromParty == true)
                {
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectPartyCreditsByDateBillToBill, apiData.db_name,
                        new object[] { PartyID, VDate, strVIDCheck }, true, out strErrorInfo);
                }
                else
                {
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectSubPartyCreditsByDateBillToBill, apiData.db_name,
                        new object[] { SubPartyID, VDate, strVIDCheck }, true, out strErrorInfo);
                }
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return 0;
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) return 0;

                // Bill-to-bill: for non-AssetsLtoR ledgers amounts are negated, so a positive
                // signed amount always means an open bill.
                int DC = 1;
                if (nType != GLNatureType.AssetsLtoR)
                {
                    DC = -1;
                }

                foreach (DataRow drBill in ds.Tables[0].Rows)
                {
                    // The first open bill in query order gives the amount and the days since its
                    // BillDate.
                    if (LANRERIAConvert.ToDouble(drBill["Amount"]) * DC > 0)
                    {
                        OSAmount = System.Math.Abs(LANRERIAConvert.ToDouble(drBill["Amount"]) * DC);
                        return (VDate.Subtract(LANRERIAConvert.ToDateTime(drBill["BillDate"]))).Days;
                    }
                }
            }

            // Nothing outstanding: 0 days and 0 amount.
            return 0;
        }
        /// <summary>
        /// Returns the transportation rate for a branch and transporter effective on a date, or 0
        /// when inputs are missing, the query fails or no rate exists.
        /// </summary>
        internal static double GetTransporterRate(APIExtendedData apiData, Guid BranchId, Guid TransporterID, Guid PartyID, Guid SubPartyID, DateTime effectiveFrom, out string strErrorInfo)
        {
            strErrorInfo = "";

            // Branch, transporter and party must be set and the date must not be the database
            // minimum date; otherwise 0 is returned without a query.
            if (BranchId == Guid.Empty ||
                TransporterID == Guid.Empty ||
                PartyID == Guid.Empty ||
                effectiveFrom == LANRERIAConvert.DBMinimumDate)
            {
                return 0;
            }

            DataSet ds = null;


            // Only the branch, transporter and date go to the query; the first row's Rate is
            // returned.
            ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectTransportationRate, apiData.db_name,
                new object[] { BranchId, TransporterID, effectiveFrom }, true, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return 0;
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) return 0;

            return LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["Rate"]);
        }
        #endregion

        /// <summary>
        /// Returns true when the ledger is one of the listed default tax, TCS, TDS and payment
        /// ledgers, or when its group nature is AssetsLtoR or LiabilitiesLtoR.
        /// </summary>
        internal static bool ISParty(APIExtendedData apiData, string LedgerID, out string strErrorInfo)
        {
            strErrorInfo = "";

            // An invalid ledger ID returns false before any setup is read.
            if (!LANRERIAValidateData.IsValidGUID(LedgerID)) return false;

            // The dictionary indexer below throws KeyNotFoundException if any listed default
            // ledger key is missing, so the default account setup must define all of them.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dicDefaultLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strErrorInfo);

            // Matching any of these default ledgers returns true at once, without reading the
            // ledger master.
            if (LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.CGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.SGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.IGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.CESS_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.UTGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.INPUT_CGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.INPUT_SGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.INPUT_CESS_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.INPUT_IGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.REVERSE_CHARGE_CGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.REVERSE_CHARGE_SGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.REVERSE_CHARGE_IGST_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.TCS_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.TDS_ACCOUNT].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.RazorPayLedger].Ledger.id) ||
                LANRERIAConvert.ToGuid(LedgerID) == LANRERIAConvert.ToGuid(dicDefaultLedger[LANRERIADefaultLedger.TCSAccountBankOD].Ledger.id))
            {
                return true;
            }

            // A ledger master error returns false.
            GLNatureType ledgerLDG = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, LedgerID.ToString(), out strErrorInfo).LedgerGroupNature;
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return false;

            // Only these two natures count; every other group nature returns false.
            switch (ledgerLDG)
            {
                case GLNatureType.AssetsLtoR:
                case GLNatureType.LiabilitiesLtoR:
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the tax amount is included in the line rate for this document type. It
        /// returns false when the company reduces rate by tax for the matching side, or when
        /// billing setup has no TaxAmount row.
        /// </summary>
        internal static bool IsTaxInclusive(APIExtendedData apiData, LANRERIAMenuMaster VType, out string strErrorInfo)
        {
            strErrorInfo = "";

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return false;

            // GetRateType maps the document to a rate category; only the two sales POS categories
            // and the purchase cost-price category have a reduce-rate setting.
            LANRERIAMenuMaster CategoryType = LANRERIAConvert.GetRateType(VType);
            bool ReduceRateByTaxRate = false;
            switch (CategoryType)
            {
                case LANRERIAMenuMaster.SF_POSINVOICE:
                case LANRERIAMenuMaster.SF_POSRETURN:
                    ReduceRateByTaxRate = (compSetup.Finance.ReduceRateByTaxRateInSales == LANRERIAReduceRate.Yes);
                    break;
                case LANRERIAMenuMaster.PF_ITEM_COST_PRICE:
                    ReduceRateByTaxRate = (compSetup.Finance.ReduceRateByTaxRateInPurchase == LANRERIAReduceRate.Yes);
                    break;
            }

            // When rates are already reduced by tax, the rate is treated as exclusive whatever the
            // billing setup says.
            if (ReduceRateByTaxRate) return false;

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, VType, out strErrorInfo);

            // A missing billing setup or TaxAmount row means exclusive.
            if (dicSetup == null || dicSetup.Count <= 0 || !dicSetup.ContainsKey(LANRERIAMiscCharges.TaxAmount)) return false;

            return dicSetup[LANRERIAMiscCharges.TaxAmount].InclusiveInRate;
        }

        /// <summary>
        /// Copies the document-level posting, inventory and COGS ledgers to item lines and spreads
        /// bill-level charges onto the lines. It also spreads claims, advances, retentions,
        /// transportation and provisional expenses in proportion to line amounts. Lines are updated
        /// in place.
        /// </summary>
        internal static void DistributeBillWiseComponent(APIExtendedData apiData, LANRERIAMenuMaster VType, List<LANRERIAWebDocItemDetail> Detail, LANRERIAInventoryDocPostingGL DocumentPostingGL, LANRERIAWebBillingCharges BillingInfo, List<LANRERIAWebProvisionalExpenseInfo> ProvisionalExpenseList, Guid curID, Double LocalConvRate, double TransportationAmount, out string strErrorInfo)
        {
            // A zero conversion rate is treated as 1 so currency conversion below never uses 0.
            if (LocalConvRate == 0)
            {
                LocalConvRate = 1;
            }

            // Posting GL setup decides per ledger kind whether lines keep their own ledgers.
            LANRERIAPostingGLSetup postGLsetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, VType, out strErrorInfo);
            if (DocumentPostingGL != null)
            {
                //PostingGL
                if (DocumentPostingGL.PostingGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.PostingGL.id))
                {
                    // With the BillWise option only lines without a valid ledger receive the
                    // document ledger; lines that already have one keep it.
                    if (postGLsetup.PostingGLOption == LANRERIAPostingGLOption.BillWise)
                    {
                        foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
                        {
                            if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.PostingGL.id))
                            {
                                itemDetail.LineLevelPostingGL.PostingGL.SetValue(DocumentPostingGL.PostingGL);
                                itemDetail.LineLevelPostingGL.PostingSL.SetValue(DocumentPostingGL.PostingSL);
                            }

                        }
                    }
                    else
                    {
                        // With any other option every line is overwritten with the document ledger
                        // and sub-ledger.
                        foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
                        {
                            itemDetail.LineLevelPostingGL.PostingGL.SetValue(DocumentPostingGL.PostingGL);
                            itemDetail.LineLevelPostingGL.PostingSL.SetValue(DocumentPostingGL.PostingSL);
                        }
                    }
                }

                //InventoryGL
                if (DocumentPostingGL.InventoryGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.InventoryGL.id))
                {
                    // Inventory ledger follows the same keep-or-overwrite rule, using the
                    // InventoryGLOption.
                    if (postGLsetup.InventoryGLOption == LANRERIAPostingGLOption.BillWise)
                    {
                        foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
                        {
                            if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.InventoryGL.id))
                            {
                                itemDetail.LineLevelPostingGL.InventoryGL.SetValue(DocumentPostingGL.InventoryGL);
                                itemDetail.LineLevelPostingGL.InventorySL.SetValue(DocumentPostingGL.InventorySL);
                            }
                        }
                    }
                    else
                    {
                        foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
                        {
                            itemDetail.LineLevelPostingGL.InventoryGL.SetValue(DocumentPostingGL.InventoryGL);
                            itemDetail.LineLevelPostingGL.InventorySL.SetValue(DocumentPostingGL.InventorySL);
                        }
                    }
                }

                //COGS
                if (DocumentPostingGL.COGSGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.COGSGL.id))
                {
                    // COGS ledger follows the same rule, using the COGSGLOption.
                    if (postGLsetup.COGSGLOption == LANRERIAPostingGLOption.BillWise)
                    {
                        foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
                        {
                            if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.COGSGL.id))
                            {
                                itemDetail.LineLevelPostingGL.COGSGL.SetValue(DocumentPostingGL.COGSGL);
                                itemDetail.LineLevelPostingGL.COGSSL.SetValue(DocumentPostingGL.COGSSL);
                            }
                        }
                    }
                    else
                    {
                        foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
                        {
                            itemDetail.LineLevelPostingGL.COGSGL.SetValue(DocumentPostingGL.COGSGL);
                            itemDetail.LineLevelPostingGL.COGSSL.SetValue(DocumentPostingGL.COGSSL);
                        }
                    }
                }
            }

            if (BillingInfo != null)
            {
                Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, VType, out strErrorInfo);
                // The billing setup dictionary is iterated without a null check, so billing setup
                // must exist whenever BillingInfo is passed.
                foreach (LANRERIAMiscCharges Key in dicBillingSetup.Keys)
                {
                    // Item-wise charges are already entered per line; only bill-level charges are
                    // distributed.
                    if (dicBillingSetup[Key].ItemWise) continue;

                    DistributeBillwiseAmount(Key, Detail, dicBillingSetup, BillingInfo);
                }

                // Sale value 0 would make every share undefined, so this proportional block is
                // skipped.
                if (BillingInfo.SaleValue != 0)
                {
                    foreach (var itemDetail in Detail)
                    {
                        double detailAmount = itemDetail.Amount;
                        if (detailAmount == 0) continue;
                        // Each line's share is its amount over the sale value: a 250 line on a
                        // 1000 bill takes 0.25, so a claim of 40 gives 10, or 4 percent of the
                        // line.
                        double dividebyvalue = detailAmount / BillingInfo.SaleValue;
                        itemDetail.BillingInfo.ClaimedAmount = BillingInfo.ClaimedAmount * dividebyvalue;
                        itemDetail.BillingInfo.ClaimedPercentage = itemDetail.BillingInfo.ClaimedAmount / detailAmount * 100;
                        itemDetail.BillingInfo.AdvanceAmount = BillingInfo.AdvanceAmount * dividebyvalue;
                        itemDetail.BillingInfo.AdvancePercentage = itemDetail.BillingInfo.AdvanceAmount / detailAmount * 100;

                        itemDetail.BillingInfo.Retention1Amount = BillingInfo.Retention1Amount * dividebyvalue;
                        itemDetail.BillingInfo.Retention1Per = itemDetail.BillingInfo.Retention1Amount / detailAmount * 100;
                        itemDetail.BillingInfo.Retention2Amount = BillingInfo.Retention2Amount * dividebyvalue;
                        itemDetail.BillingInfo.Retention2Per = itemDetail.BillingInfo.Retention2Amount / detailAmount * 100;
                        itemDetail.BillingInfo.RetentionOther = BillingInfo.RetentionOther * dividebyvalue;
                        itemDetail.BillingInfo.RetentionOtherPer = itemDetail.BillingInfo.RetentionOther / detailAmount * 100;
                    }
                }
            }

            // Transportation is spread in the same proportion; this reads BillingInfo.SaleValue,
            // so BillingInfo must be present whenever a transportation amount is passed.
            if (TransportationAmount != 0)
            {
                foreach (var itemDetail in Detail)
                {
                    var dividebyvalue = itemDetail.Amount / BillingInfo.SaleValue;
                    itemDetail.ItemDetailProcess.TransportationToBePaid = TransportationAmount * dividebyvalue;
                }
            }

            // Provisional expenses are netted to one amount according to the document's load
            // setting, then shared across lines by amount.
            if (ProvisionalExpenseList != null)
            {
                double ProvisionAmount = 0;
                // DAG is the default when the document setup has no value.
                LANRERIALoadProvisionalExpenses Tow = LANRERIALoadProvisionalExpenses.DAG;
                if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).LoadPurchaseProvisionalExpensesOnDelivery != LANRERIALoadProvisionalExpenses.NoValue)
                {
                    Tow = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).LoadPurchaseProvisionalExpensesOnDelivery;
                }

                // With setting D the total stays 0, so every line's provision amount becomes 0.
                if (Tow != LANRERIALoadProvisionalExpenses.D)
                {
                    foreach (LANRERIAWebProvisionalExpenseInfo itemDetail in ProvisionalExpenseList)
                    {
                        if (Tow == LANRERIALoadProvisionalExpenses.DAG)
                        {
                            // DAG nets credits minus debits: credits of 500 and debits of 100 give
                            // 400.
                            ProvisionAmount += (itemDetail.CreditAmount - itemDetail.DebitAmount);
                        }
                        else if (Tow == LANRERIALoadProvisionalExpenses.G)
                        {
                            // G counts only the credit amounts.
                            ProvisionAmount += (itemDetail.CreditAmount);
                        }
                        else if (Tow == LANRERIALoadProvisionalExpenses.G)
                        {
                            ProvisionAmount += (-itemDetail.DebitAmount);
                        }

                    }
                }

                foreach (var itemDetail in Detail)
                {
                    double detailAmount = itemDetail.Amount;
                    // A zero-amount line ends the whole loop, so lines after it keep their earlier
                    // ProvisionAmount.
                    if (detailAmount == 0) return;
                    // The line's share of the provision is converted with LocalConvRate into the
                    // transaction currency.
                    itemDetail.ItemDetailProcess.ProvisionAmount = LANRERIAConvert.ToTransCurrency((ProvisionAmount * (detailAmount / BillingInfo.SaleValue)), LocalConvRate, curID);
                }
            }
        }

        /// <summary>
        /// Ledger distribution for material lines, without billing charges. DocumentPostingGL is
        /// dereferenced without a null check here, unlike the item-detail overload, so callers must
        /// pass it.
        /// </summary>
        internal static void DistributeBillWiseComponent(APIExtendedData apiData, LANRERIAMenuMaster VType, List<LANRERIAWebDocItemMaterialDetail> Detail, LANRERIAInventoryDocPostingGL DocumentPostingGL, Guid curID, Double LocalConvRate, out string strErrorInfo)
        {
            if (LocalConvRate == 0)
            {
                LocalConvRate = 1;
            }

            LANRERIAPostingGLSetup postGLsetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, VType, out strErrorInfo);
            if (DocumentPostingGL.PostingGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.PostingGL.id))
            {
                if (postGLsetup.PostingGLOption == LANRERIAPostingGLOption.BillWise)
                {
                    foreach (var itemDetail in Detail)
                    {
                        if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.PostingGL.id))
                        {
                            itemDetail.LineLevelPostingGL.PostingGL.SetValue(DocumentPostingGL.PostingGL);
                            itemDetail.LineLevelPostingGL.PostingSL.SetValue(DocumentPostingGL.PostingSL);
                        }

                    }
                }
                else
                {
                    foreach (var itemDetail in Detail)
                    {
                        itemDetail.LineLevelPostingGL.PostingGL.SetValue(DocumentPostingGL.PostingGL);
                        itemDetail.LineLevelPostingGL.PostingSL.SetValue(DocumentPostingGL.PostingSL);
                    }
                }
            }

            //InventoryGL
            if (DocumentPostingGL.InventoryGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.InventoryGL.id))
            {
                if (postGLsetup.InventoryGLOption == LANRERIAPostingGLOption.BillWise)
                {
                    foreach (var itemDetail in Detail)
                    {
                        if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.InventoryGL.id))
                        {
                            itemDetail.LineLevelPostingGL.InventoryGL.SetValue(DocumentPostingGL.InventoryGL);
                            itemDetail.LineLevelPostingGL.InventorySL.SetValue(DocumentPostingGL.InventorySL);
                        }
                    }
                }
                else
                {
                    foreach (var itemDetail in Detail)
                    {
                        itemDetail.LineLevelPostingGL.InventoryGL.SetValue(DocumentPostingGL.InventoryGL);
                        itemDetail.LineLevelPostingGL.InventorySL.SetValue(DocumentPostingGL.InventorySL);
                    }
                }
            }

            //COGS
            if (DocumentPostingGL.COGSGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.COGSGL.id))
            {
                if (postGLsetup.COGSGLOption == LANRERIAPostingGLOption.BillWise)
                {
                    foreach (var itemDetail in Detail)
                    {
                        if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.COGSGL.id))
                        {
                            itemDetail.LineLevelPostingGL.COGSGL.SetValue(DocumentPostingGL.COGSGL);
                            itemDetail.LineLevelPostingGL.COGSSL.SetValue(DocumentPostingGL.COGSSL);
                        }
                    }
                }
                else
                {
                    foreach (var itemDetail in Detail)
                    {
                        itemDetail.LineLevelPostingGL.COGSGL.SetValue(DocumentPostingGL.COGSGL);
                        itemDetail.LineLevelPostingGL.COGSSL.SetValue(DocumentPostingGL.COGSSL);
                    }
                }
            }

            //FourthGL
            if (DocumentPostingGL.FourthGL != null && LANRERIAValidateData.IsValidGUID(DocumentPostingGL.FourthGL.id))
            {
                // FourthGL is governed by the COGS option, since the setup has no separate option
                // for it.
                if (postGLsetup.COGSGLOption == LANRERIAPostingGLOption.BillWise)
                {
                    foreach (var itemDetail in Detail)
                    {
                        if (!LANRERIAValidateData.IsValidGUID(itemDetail.LineLevelPostingGL.FourthGL.id))
                        {
                            itemDetail.LineLevelPostingGL.FourthGL.SetValue(DocumentPostingGL.FourthGL);
                            itemDetail.LineLevelPostingGL.FourthSL.SetValue(DocumentPostingGL.FourthSL);
                        }
                    }
                }
                else
                {
                    foreach (var itemDetail in Detail)
                    {
                        itemDetail.LineLevelPostingGL.FourthGL.SetValue(DocumentPostingGL.FourthGL);
                        itemDetail.LineLevelPostingGL.FourthSL.SetValue(DocumentPostingGL.FourthSL);
                    }
                }
            }

        }


        /// <summary>
        /// Sums one quantity or amount column over all lines; a column not listed in the switch
        /// adds nothing and returns 0.
        /// </summary>
        internal static double GetItemDetailTotal(List<LANRERIAWebDocItemDetail> Detail, ItemEnumGrid column)
        {
            double result = 0;

            foreach (LANRERIAWebDocItemDetail iDetail in Detail)
            {
                switch (column)
                {
                    case ItemEnumGrid.BagQty: result += iDetail.GPackQty; break; //"BagQty"
                    case ItemEnumGrid.BoxQty: result += iDetail.PackQty; break; //"BoxQty" 
                    case ItemEnumGrid.TotalGrossWt: result += iDetail.GrossWt; break; //"TotalGrossWt" 
                    case ItemEnumGrid.DocQty: result += iDetail.DocQty; break; //"DocQty" 
                    case ItemEnumGrid.ClaimedAmount: result += iDetail.BillingInfo.ClaimedAmount; break;
                }
            }

            return result;
        }

        /// <summary>
        /// Spreads one bill-level charge over the lines by amount, bag, box, gross weight or
        /// quantity, as its setup row says. Any positive shortfall is added to the last line so the
        /// lines add up to at least the header amount.
        /// </summary>
        private static void DistributeBillwiseAmount(LANRERIAMiscCharges key, List<LANRERIAWebDocItemDetail> Detail, Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillingSetup, LANRERIAWebBillingCharges BillingInfo)
        {
            double activeAmount = BillingInfo.GetAmount(key);
            double percentage = BillingInfo.GetPercentage(key);
            FCANBillingSetupRow drSetup = new FCANBillingSetupRow();

            // Octroi uses the tax amount's setup row and RetentionOther uses the claimed amount's
            // row; the dictionary indexer needs those keys, or the charge's own key, to be
            // present.
            if (key == LANRERIAMiscCharges.OctroiAmount)
            {
                drSetup = dicBillingSetup[LANRERIAMiscCharges.TaxAmount];
            }
            else if (key == LANRERIAMiscCharges.RetentionOther)
            {
                drSetup = dicBillingSetup[LANRERIAMiscCharges.ClaimedAmount];
            }
            else
            {
                drSetup = dicBillingSetup[key];
            }

            double runningAmount = 0;
            LANRERIAWebDocItemDetail lastDetail = null;

            // Column totals are computed once, before the loop, and serve as divisors for the
            // quantity-based methods.
            double SumOfBagQty = GetItemDetailTotal(Detail, ItemEnumGrid.BagQty);
            double SumOfBoxQty = GetItemDetailTotal(Detail, ItemEnumGrid.BoxQty);
            double SumOfGrossWt = GetItemDetailTotal(Detail, ItemEnumGrid.TotalGrossWt);
            double SumOfDocQty = GetItemDetailTotal(Detail, ItemEnumGrid.DocQty);




            foreach (LANRERIAWebDocItemDetail itemDetail in Detail)
            {
                lastDetail = itemDetail;
                // Every line gets the header percentage unchanged; only the amount is divided.
                itemDetail.BillingInfo.SetPercentage(key, percentage);
                // When the chosen basis has a zero total, no branch matches and the line keeps
                // whatever amount it already had.
                if (drSetup.QtyAmount == LANRERIAQuantityAmount.ByAmount && BillingInfo.SaleValue != 0)
                {
                    itemDetail.BillingInfo.SetAmount(key, activeAmount * itemDetail.Amount / BillingInfo.SaleValue);
                }
                else if (drSetup.QtyAmount == LANRERIAQuantityAmount.ByBagQty && SumOfBagQty != 0)
                {
                    itemDetail.BillingInfo.SetAmount(key, activeAmount * itemDetail.GPackQty / SumOfBagQty);
                }
                else if (drSetup.QtyAmount == LANRERIAQuantityAmount.ByGrossWt && SumOfGrossWt != 0)
                {
                    itemDetail.BillingInfo.SetAmount(key, activeAmount * itemDetail.GrossWt / SumOfGrossWt);
                }
                else if (drSetup.QtyAmount == LANRERIAQuantityAmount.ByBoxQty && SumOfBoxQty != 0)
                {
                    itemDetail.BillingInfo.SetAmount(key, activeAmount * itemDetail.PackQty / SumOfBoxQty);
                }
                else if (drSetup.QtyAmount == LANRERIAQuantityAmount.ByDocQty && SumOfDocQty != 0)
                {
                    // The DocQty basis divides by the DocQty total but weights each line by its
                    // StkQty.
                    itemDetail.BillingInfo.SetAmount(key, activeAmount * itemDetail.StkQty / SumOfDocQty);
                }
                // The running total includes amounts left unchanged, so the remainder check below
                // sees what the lines really hold.
                runningAmount += itemDetail.BillingInfo.GetAmount(key);
            }

            if (lastDetail != null)
            {
                if (activeAmount - runningAmount > 0)
                {
                    lastDetail.BillingInfo.SetAmount(key, lastDetail.BillingInfo.GetAmount(key) + (activeAmount - runningAmount));
                }
            }
        }

        /// <summary>
        /// Computes each line's effective unit rate from its amount and cost-relevant charges. It
        /// then sets the cost price: from that rate for inward documents, from stock valuation for
        /// outward ones, and for documents linked to a stock-moving parent it copies the parent
        /// row's cost and rate.
        /// </summary>
        internal static void SetEffectiveRate_ItemCostPrice(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid DivisionID, Guid BranchID, Guid WarehouseID, Guid PartyID, DateTime VoucherDate, Guid VoucherID,
            List<LANRERIAWebDocItemDetail> Detail, Double LocalConversionRate, Guid CurID, int GSTType, LANRERIAMenuMaster parentDoc, out string strErrorInfo)
        {
            strErrorInfo = "";
            // Billing setup is iterated in the loop below without a null check, so it must exist
            // for this document type unless the type is KarigarIssueChallan.
            var dicBillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, VType, out strErrorInfo);

            if (LocalConversionRate == 0)
            {
                LocalConversionRate = 1;
            }

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            FCANCompanyDivisionSetup.TaxationInfo taxation = compSetup.Taxation;
            LANRERIASalePurchaseType SalePurchase = LANRERIAConvert.SaleOrPurchase(VType);

            foreach (var itemDetail in Detail)
            {
                // The line amount is the starting cost before charges are added or removed.
                double IC = itemDetail.Amount;

                // Issue challans of this type use the plain line amount with no charges,
                // transportation or provision.
                if (VType != LANRERIAMenuMaster.KarigarIssueChallan)
                {
                    foreach (LANRERIAMiscCharges key in dicBillingSetup.Keys)
                    {
                        if (key == LANRERIAMiscCharges.TaxAmount)
                        {
                            // An inclusive tax amount is removed from the cost; a tax not
                            // inclusive was never in the amount and is left out.
                            if (IsTaxInclusive(apiData, VType, out strErrorInfo))
                            {
                                IC -= itemDetail.BillingInfo.GetAmount(key);
                                continue;
                            }
                        }
                        else if (dicBillingSetup[key].SeperateLedger != LANRERIAYesNo.Yes)
                        {
                            // Other charges are added unless they post to a separate ledger: with
                            // amount 1000, inclusive tax 100 and freight 50, the cost is 950.
                            IC += itemDetail.BillingInfo.GetAmount(key);
                            continue;
                        }
                    }

                    // Only purchase receipts and deliveries add the transportation share that
                    // DistributeBillWiseComponent wrote.
                    if (VType == LANRERIAMenuMaster.PURCHASERECEIPT || VType == LANRERIAMenuMaster.PurchaseDelivery)
                    {
                        IC += itemDetail.ItemDetailProcess.TransportationToBePaid;
                    }

                    // The provision share written by DistributeBillWiseComponent is added for
                    // every document type except issue challans.
                    IC += itemDetail.ItemDetailProcess.ProvisionAmount;
                }

                // The total becomes a per-unit rate: 950 over 10 stock units gives 95. A zero
                // quantity leaves the total as the rate.
                if (itemDetail.StkQty != 0)
                {
                    IC = IC / itemDetail.StkQty;
                }
                // EffectiveRate stays in the transaction currency; ItemCostPrice below is in base
                // currency.
                itemDetail.EffectiveRate = IC;

                // Inward stock, receipt lines of goods receipt notes, service in receipts and POS
                // invoices, issue cancellations and branch transfers take their cost price from
                // this rate, converted to base currency.
                if ((LANRERIAConvert.StockInOrOut(VType) == LANRERIADocMovement.Inward && VType != LANRERIAMenuMaster.LooseDiamondPartyIssueCancellation) ||
                    ((VType == LANRERIAMenuMaster.GOODRECEIPTNOTE || VType == LANRERIAMenuMaster.SERVICEINRECEIPT) && itemDetail.ReceiptIssue == LANRERIAReceiptIssue.Receipt) ||
                    (VType == LANRERIAMenuMaster.POSINVOICE && itemDetail.ReceiptIssue == LANRERIAReceiptIssue.Receipt) ||
                    VType == LANRERIAMenuMaster.PRAVOTA_ISSUE_CANCELLATION || VType == LANRERIAMenuMaster.BranchTransfer)
                {
                    itemDetail.ItemCostPrice = LANRERIAConvert.ToBaseCurrency(IC, LocalConversionRate);
                    continue;
                }

                // Outward movements take cost from stock valuation for the item, sub-item, UPC,
                // lot, branch, godown and quantity, always in base currency.
                LANRERIAItemRateValuationInput input = new LANRERIAItemRateValuationInput();
                input.ItemID = LANRERIAConvert.ToGuid(itemDetail.Item.id);
                input.SubItemID = LANRERIAConvert.ToGuid(itemDetail.SubItem.id);
                input.UPCID = LANRERIAConvert.ToGuid(itemDetail.UPC.id);
                input.JwlLotCode = itemDetail.UniqueSerialNo;
                input.BranchID = BranchID;
                input.VoucherID = VoucherID;
                input.DivisionID = DivisionID;
                // The document warehouse wins; the line's own godown is used only when no
                // warehouse is given.
                input.GodownID = (WarehouseID != Guid.Empty) ? WarehouseID : LANRERIAConvert.ToGuid(itemDetail.Godown.id);

                input.EffectiveFrom = VoucherDate;
                input.PartyID = PartyID;
                input.quantityToIssue = itemDetail.StkQty;
                input.CurrencyID = LANRERIAConvert.ToGuid(compSetup.General.BaseCurrencyID);

                itemDetail.ItemCostPrice = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(apiData, input, out strErrorInfo);
            }

            // For lines with a composite parent, non-inventory lines in the same composite group
            // are folded into the rate so the stocked item carries their cost.
            foreach (var itemDetail in Detail)
            {
                if (!LANRERIAValidateData.IsValidGUID(itemDetail.ItemDetailCustomFields.CompositeParent.id) || itemDetail.DocQty == 0) continue;

                // The total starts from this line's own value, rate times document quantity.
                double totalCPParent = itemDetail.EffectiveRate * itemDetail.DocQty;
                foreach (var element in Detail)
                {
                    if (LANRERIAConvert.ToGuid(itemDetail.ItemDetailCustomFields.CompositeParent.id) != LANRERIAConvert.ToGuid(element.ItemDetailCustomFields.CompositeParent.id)) continue;

                    var itemInfo = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, element.Item.id, out strErrorInfo);
                    // Only non-inventory lines are added; stocked lines sharing the parent are
                    // skipped.
                    if (!itemInfo.Properties.IsNonInventory) continue;

                    totalCPParent += element.EffectiveRate * element.DocQty;
                }

                // Back to a per-unit rate: 200 of own value plus 60 of non-inventory value over 2
                // units gives 130.
                totalCPParent = totalCPParent / itemDetail.DocQty;

                itemDetail.EffectiveRate = totalCPParent;
                // The rolled-up rate becomes the cost price only for inward-style documents;
                // outward lines keep their valuation cost.
                if ((LANRERIAConvert.StockInOrOut(VType) == LANRERIADocMovement.Inward && VType != LANRERIAMenuMaster.LooseDiamondPartyIssueCancellation) ||
                    ((VType == LANRERIAMenuMaster.GOODRECEIPTNOTE || VType == LANRERIAMenuMaster.SERVICEINRECEIPT) && itemDetail.ReceiptIssue == LANRERIAReceiptIssue.Receipt) ||
                    VType == LANRERIAMenuMaster.PRAVOTA_ISSUE_CANCELLATION)
                {
                    itemDetail.ItemCostPrice = LANRERIAConvert.ToBaseCurrency(totalCPParent, LocalConversionRate);
                }
            }

            // Documents whose parent moved stock copy cost from the parent row instead of
            // revaluing. The first group requires the parent to move stock, and a delivery against
            // a purchase receipt also needs the receipt to move stock and to take billing charges.
            bool loadFromParent = false;
            if ((VType == LANRERIAMenuMaster.PickList && parentDoc == LANRERIAMenuMaster.SALESINVOICE) ||
                (VType == LANRERIAMenuMaster.PickList && parentDoc == LANRERIAMenuMaster.SALESDELIVERCHALLAN) ||
                (VType == LANRERIAMenuMaster.PurchaseDelivery && parentDoc == LANRERIAMenuMaster.PURCHASERECEIPT && LANRERIAWebGenericUtility.IsStockUpdate(apiData, LANRERIAMenuMaster.PURCHASERECEIPT, out strErrorInfo, LANRERIAServiceInOutType.IN, LANRERIAOrderStock.No, FCAPOSAlterationType.Default, GSTType, false) && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PURCHASERECEIPT, out strErrorInfo).InputBillingCharges == LANRERIAYesNo.Yes) ||
                (VType == LANRERIAMenuMaster.SERVICEINDCANN && parentDoc == LANRERIAMenuMaster.SERVICEIN) ||
                (VType == LANRERIAMenuMaster.SERVICEINVOICEDCANN && parentDoc == LANRERIAMenuMaster.JOBRECEIPT))
            {
                loadFromParent = LANRERIAWebGenericUtility.IsStockUpdate(apiData, parentDoc, out strErrorInfo, LANRERIAServiceInOutType.IN, LANRERIAOrderStock.No, FCAPOSAlterationType.Default, GSTType, false);
            }

            // Returns and return cancellations against these parents always copy from the parent,
            // whether or not it moved stock.
            if (!loadFromParent)
            {
                loadFromParent = (VType == LANRERIAMenuMaster.PURCHASERECEIPTRETURN && parentDoc == LANRERIAMenuMaster.PURCHASERECEIPT) ||
                                 (VType == LANRERIAMenuMaster.PURCHASERECEIPTRETURNCANCELLATION && parentDoc == LANRERIAMenuMaster.PURCHASERECEIPTRETURN) ||
                                 (VType == LANRERIAMenuMaster.SERVICEINRETURN && parentDoc == LANRERIAMenuMaster.SERVICEIN) ||
                                 (VType == LANRERIAMenuMaster.SERVICEINRETURNCANCELLATION && parentDoc == LANRERIAMenuMaster.SERVICEINRETURN);
            }

            if (loadFromParent)
            {
                string strCommand = string.Empty;

                // Builds a quoted, comma-separated list of the parent detail row IDs the lines
                // link to; lines without a link are left out.
                foreach (var itemDetail in Detail)
                {
                    Guid parentRowDocID = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                    if (parentRowDocID == Guid.Empty) continue;

                    strCommand += "'" + parentRowDocID + "',";
                }

                // Trailing comma removed; an empty list skips the query.
                if (!string.IsNullOrWhiteSpace(strCommand)) strCommand = strCommand.Remove(strCommand.Length - 1);
                if (!string.IsNullOrWhiteSpace(strCommand))
                {
                    // A query error returns at once, leaving the cost prices computed above.
                    DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCostPriceAndEffectiveRate, apiData.db_name, new object[] { strCommand }, true, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (var itemDetail in Detail)
                        {
                            Guid parentRowDocID = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                            if (parentRowDocID == Guid.Empty) continue;

                            // Lines whose parent row is not found keep their computed values.
                            DataRow[] drs = ds.Tables[0].Select("ID = '" + parentRowDocID + "'");
                            if (drs == null || drs.Length == 0) continue;

                            itemDetail.ItemCostPrice = LANRERIAConvert.ToDouble(drs[0]["ItemCostPrice"]);
                            // Pick lists, service invoice cancellations and bar code sales copy
                            // only the cost price and keep their own effective rate.
                            if (VType != LANRERIAMenuMaster.PickList && VType != LANRERIAMenuMaster.SERVICEINVOICEDCANN && VType != LANRERIAMenuMaster.BAR_CODE_SALES)
                            {
                                itemDetail.EffectiveRate = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drs[0]["EffectiveRate"]), LocalConversionRate, CurID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Material-line version: the rate is the plain amount per stock unit without billing
        /// charges. The parent is resolved internally, and only return and return-cancellation
        /// pairs copy from the parent.
        /// </summary>
        internal static void SetEffectiveRate_ItemCostPrice(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid DivisionID, Guid BranchID, Guid WarehouseID, Guid PartyID, DateTime VoucherDate, Guid VoucherID,
            List<LANRERIAWebDocItemMaterialDetail> Detail, Double LocalConversionRate, Guid CurID, out string strErrorInfo)
        {
            strErrorInfo = "";
            var dicBillingSetup = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, VType, out strErrorInfo);

            if (LocalConversionRate == 0)
            {
                LocalConversionRate = 1;
            }

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            FCANCompanyDivisionSetup.TaxationInfo taxation = compSetup.Taxation;
            LANRERIASalePurchaseType SalePurchase = LANRERIAConvert.SaleOrPurchase(VType);

            foreach (var itemDetail in Detail)
            {
                // Material lines have no billing charges, so the amount alone sets the rate.
                double IC = itemDetail.Amount;

                if (itemDetail.StkQty != 0)
                {
                    IC = IC / itemDetail.StkQty;
                }
                itemDetail.EffectiveRate = IC;

                if ((LANRERIAConvert.StockInOrOut(VType) == LANRERIADocMovement.Inward && VType != LANRERIAMenuMaster.LooseDiamondPartyIssueCancellation) ||
                    ((VType == LANRERIAMenuMaster.GOODRECEIPTNOTE || VType == LANRERIAMenuMaster.SERVICEINRECEIPT) && itemDetail.ReceiptIssue == LANRERIAReceiptIssue.Receipt) ||
                    (VType == LANRERIAMenuMaster.POSINVOICE && itemDetail.ReceiptIssue == LANRERIAReceiptIssue.Receipt) ||
                    VType == LANRERIAMenuMaster.PRAVOTA_ISSUE_CANCELLATION || VType == LANRERIAMenuMaster.BranchTransfer)
                {
                    itemDetail.ItemCostPrice = LANRERIAConvert.ToBaseCurrency(IC, LocalConversionRate);
                    continue;
                }

                LANRERIAItemRateValuationInput input = new LANRERIAItemRateValuationInput();
                input.ItemID = LANRERIAConvert.ToGuid(itemDetail.Item.id);
                input.SubItemID = LANRERIAConvert.ToGuid(itemDetail.SubItem.id);
                input.UPCID = LANRERIAConvert.ToGuid(itemDetail.UPC.id);
                input.JwlLotCode = itemDetail.UniqueSerialNo;
                input.BranchID = BranchID;
                input.VoucherID = VoucherID;
                input.DivisionID = DivisionID;
                // The document warehouse is always used here, with no fallback to a line godown.
                input.GodownID = WarehouseID;

                input.EffectiveFrom = VoucherDate;
                input.PartyID = PartyID;
                input.quantityToIssue = itemDetail.StkQty;
                input.CurrencyID = LANRERIAConvert.ToGuid(compSetup.General.BaseCurrencyID);

                itemDetail.ItemCostPrice = LANRERIAWebGetItemInfo.GetItemRateAsPerValuation(apiData, input, out strErrorInfo);
            }

            // None is passed as the UI parent, so a document with a dynamic parent gets None and
            // never copies from a parent.
            LANRERIAMenuMaster parentDoc = GetParentDocument(apiData, VType, LANRERIAMenuMaster.None, out strErrorInfo);
            if ((VType == LANRERIAMenuMaster.PURCHASERECEIPTRETURN && parentDoc == LANRERIAMenuMaster.PURCHASERECEIPT) ||
                (VType == LANRERIAMenuMaster.PURCHASERECEIPTRETURNCANCELLATION && parentDoc == LANRERIAMenuMaster.PURCHASERECEIPTRETURN) ||
                (VType == LANRERIAMenuMaster.SERVICEINRETURN && parentDoc == LANRERIAMenuMaster.SERVICEIN) ||
                (VType == LANRERIAMenuMaster.SERVICEINRETURNCANCELLATION && parentDoc == LANRERIAMenuMaster.SERVICEINRETURN))
            {
                string strCommand = string.Empty;

                foreach (var itemDetail in Detail)
                {
                    Guid parentRowDocID = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                    if (parentRowDocID == Guid.Empty) continue;

                    strCommand += "'" + parentRowDocID + "',";
                }

                if (!string.IsNullOrWhiteSpace(strCommand)) strCommand = strCommand.Remove(strCommand.Length - 1);
                if (!string.IsNullOrWhiteSpace(strCommand))
                {
                    DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCostPriceAndEffectiveRate, apiData.db_name, new object[] { strCommand }, true, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
                    if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        foreach (var itemDetail in Detail)
                        {
                            Guid parentRowDocID = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                            if (parentRowDocID == Guid.Empty) continue;

                            DataRow[] drs = ds.Tables[0].Select("ID = '" + parentRowDocID + "'");
                            if (drs == null || drs.Length == 0) continue;

                            itemDetail.ItemCostPrice = LANRERIAConvert.ToDouble(drs[0]["ItemCostPrice"]);
                            if (VType != LANRERIAMenuMaster.PickList && VType != LANRERIAMenuMaster.SERVICEINVOICEDCANN && VType != LANRERIAMenuMaster.BAR_CODE_SALES)
                            {
                                itemDetail.EffectiveRate = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drs[0]["EffectiveRate"]), LocalConversionRate, CurID);

                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Opening stock lines take amount over quantity as their rate and cost price, converted at
        /// a rate of 1 since opening stock carries no separate currency rate here.
        /// </summary>
        internal static void SetEffectiveRate_ItemCostPrice(List<LANRERIAOpeningStockDetail> Detail)
        {
            foreach (var iDetail in Detail)
            {
                double IC = iDetail.Amount;

                if (iDetail.Qty!=0)
                {
                    IC = IC / iDetail.Qty;
                }

                iDetail.EffectiveRate = IC;
                iDetail.ItemCostPrice = LANRERIAConvert.ToBaseCurrency(IC, 1);
            }
        }

        /// <summary>
        /// Returns whether an inventory document of this type posts to finance. Finance entry
        /// documents never do, POS invoices and returns need their own document flag, and others
        /// post if either the company or the document flag is Yes.
        /// </summary>
        internal static bool IsIntegratedWithFinance(APIExtendedData apiData, LANRERIAMenuMaster VType, out string strErrorInfo)
        {
            strErrorInfo = "";

            FCANCompanyDivisionSetup compSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return false;

            FCAUISubCategory MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(VType).UISubCategory;

            LANRERIAYesNo docSetupYN = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo).PostFinancialsForInventory;

            // Finance entry documents return false even when the company posts inventory
            // financials.
            if (MenuItemProperty == FCAUISubCategory.Finance_Entry_Document)
            {
                return false;
            }

            // For POS invoices and returns the document flag must be Yes; a company-wide Yes alone
            // is not enough.
            if (MenuItemProperty == FCAUISubCategory.POSInvoice || MenuItemProperty == FCAUISubCategory.POSReturn)
            {
                if (docSetupYN != LANRERIAYesNo.Yes)
                {
                    return false;
                }
            }

            if (compSetup.Finance.PostFinancialsForInventory == LANRERIAYesNo.Yes)
            {
                return true;
            }

            // The NoValue test is redundant with the Yes test; only an explicit Yes on the
            // document returns true.
            if (docSetupYN != LANRERIAYesNo.NoValue && docSetupYN == LANRERIAYesNo.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first document type whose configured parent is entryType, or None when there
        /// is none.
        /// </summary>
        internal static LANRERIAMenuMaster GetProcessedDocument(APIExtendedData apiData, LANRERIAMenuMaster entryType, out string strErrorInfo)
        {
            List<LANRERIAMenuMaster> lstDocs = GetProcessedDocuments(apiData, entryType, out strErrorInfo);
            if (!(lstDocs.Count > 0))
            {
                return LANRERIAMenuMaster.None;
            }

            return lstDocs[0];
        }
        /// <summary>
        /// Lists every transaction document type whose setup names entryType as its parent, in the
        /// order Enum.GetValues returns, which is ascending numeric value.
        /// </summary>
        internal static List<LANRERIAMenuMaster> GetProcessedDocuments(APIExtendedData apiData, LANRERIAMenuMaster entryType, out string strErrorInfo)
        {
            strErrorInfo = "";
            List<LANRERIAMenuMaster> lstDocuments = new List<LANRERIAMenuMaster>();

            // Stock adjustment out is looked up under UnsoldStockOut, so documents set up against
            // that type are found for either.
            if (entryType == LANRERIAMenuMaster.STOCK_ADJUSTMENT_OUT)
            {
                entryType = LANRERIAMenuMaster.UnsoldStockOut;
            }

            // The foreach converts each enum value to int, then reads document setup for every
            // transaction type, one setup read per value.
            foreach (int j in Enum.GetValues(typeof(LANRERIAMenuMaster)))
            {
                LANRERIAMenuMaster iLANRERIAMenuMaster = (LANRERIAMenuMaster)j;
                if (LANRERIAConvert.GetMainMenuType(iLANRERIAMenuMaster) != FCAUICategory.Transaction) continue;
                if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, iLANRERIAMenuMaster, out strErrorInfo).ParentDocument != entryType) continue;

                lstDocuments.Add(iLANRERIAMenuMaster);
            }

            return lstDocuments;
        }
        #region Apply Attributes

        /// <summary>
        /// Finds which attribute setups apply to a document type and returns at most one GL entry
        /// and one item entry. GL attributes win over GL multi-detail ones; item sub-detail wins
        /// over item multi-detail, which wins over plain item attributes.
        /// </summary>
        internal static Dictionary<LANRERIAMenuMaster, ApplicableAttribute> GetAttributeTypes(APIExtendedData apiData, LANRERIAMenuMaster entryType, out string strErrorInfo)
        {
            // strDocType is the numeric document code as text; for some types it becomes a
            // comma-separated list of codes.
            string strDocType = entryType.GetHashCode().ToString();

            // Service in orders, repair in entries and branch transfer receipts share the purchase
            // order's attribute setup; POS returns and bookings share the sales order's.
            if (entryType == LANRERIAMenuMaster.SERVICEINORDER || entryType == LANRERIAMenuMaster.REPAIRINENTRY
                || entryType == LANRERIAMenuMaster.BranchTransferReceipt)
            {
                strDocType = LANRERIAMenuMaster.PURCHASEORDER.GetHashCode().ToString();
            }
            else if (entryType == LANRERIAMenuMaster.POSRETURN || entryType == LANRERIAMenuMaster.POSBOOKING)
            {
                strDocType = LANRERIAMenuMaster.SALESORDER.GetHashCode().ToString();
            }
            else if (entryType == LANRERIAMenuMaster.PRAVOTA_IN_CANCELLATION)
            {
                // The document's own code and a document-based code are joined with ", " so the
                // lookup matches either.
                strDocType = entryType.GetHashCode() + ", " + LANRERIADocumentBased.PravotaInCancellationAgainstIssue.GetHashCode();
            }

            // This is a separate if, so it is checked after the chain above and would override it
            // for these three types.
            if (entryType == LANRERIAMenuMaster.SERVICEINDCANN || entryType == LANRERIAMenuMaster.OctroiPayment || entryType == LANRERIAMenuMaster.EXPENSEINVOICE)
            {
                strDocType = entryType.GetHashCode() + ", " + LANRERIADocumentBased.SalesOctroiCancellationAgainstInvoice.GetHashCode();
            }

            else if (entryType == LANRERIAMenuMaster.PickList)
            {
                strDocType = entryType.GetHashCode() + ", " + LANRERIADocumentBased.SalesOctroiAgainstDocuments.GetHashCode();
            }

            Dictionary<LANRERIAMenuMaster, ApplicableAttribute> dicAttribType = new Dictionary<LANRERIAMenuMaster, ApplicableAttribute>();

            List<LANRERIAWebGLAttributeSetupInfo> glAttribute = FWConfigurationFunction.GetGLAttributeInfo(apiData, 0, strDocType, out strErrorInfo);

            // When the GL attribute lookup returns null, the multi-detail GL setup is tried
            // instead.
            if (glAttribute != null)
            {
                dicAttribType.Add(LANRERIAMenuMaster.COMMON_GLAttribute, new ApplicableAttribute(LANRERIAMenuMaster.COMMON_GLAttribute, glAttribute));
            }
            else
            {
                List<LANRERIAWebGLAttributeSetupInfo> glMultiDetailAttribute = FWConfigurationFunction.GetGLMultiDetailAttributeInfo(apiData, 0, strDocType, out strErrorInfo);
                if (glMultiDetailAttribute != null)
                {
                    dicAttribType.Add(LANRERIAMenuMaster.COMMON_GLMultiDetailAttribute, new ApplicableAttribute(LANRERIAMenuMaster.COMMON_GLMultiDetailAttribute, glMultiDetailAttribute));
                }
            }

            // An empty category string asks for item sub-detail attributes without narrowing them
            // to a group.
            List<LANRERIAWebItemSubDetailAttributeSetupInfo> lstItemSubDetailAttribute = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(apiData, "", strDocType, 0, out strErrorInfo);

            if (lstItemSubDetailAttribute != null)
            {
                dicAttribType.Add(LANRERIAMenuMaster.COMMON_ITEMSUBDETAILATTRIBUTE, new ApplicableAttribute(LANRERIAMenuMaster.COMMON_ITEMSUBDETAILATTRIBUTE, lstItemSubDetailAttribute));
            }
            else
            {
                LANRERIAWebItemMultiDetailAttributeSetupInfo lstItemMultiDetailAttribute = FWConfigurationFunction.GetItemMultiDetailAttributeInfo(apiData, "", strDocType, out strErrorInfo);

                if (lstItemMultiDetailAttribute != null)
                {
                    dicAttribType.Add(LANRERIAMenuMaster.COMMON_ITEMMULTIDETAILATTRIBUTE, new ApplicableAttribute(LANRERIAMenuMaster.COMMON_ITEMMULTIDETAILATTRIBUTE, lstItemMultiDetailAttribute));
                }
                else
                {
                    List<LANRERIAWebItemAttributeSetupInfo> itemAttrib = FWConfigurationFunction.GetItemAttributeInfo(apiData, "", strDocType, out strErrorInfo);

                    if (itemAttrib != null)
                    {
                        dicAttribType.Add(LANRERIAMenuMaster.COMMON_ItemAttribute, new ApplicableAttribute(LANRERIAMenuMaster.COMMON_ItemAttribute, itemAttrib));
                    }
                }
            }

            return dicAttribType;
        }

        /// <summary>
        /// Wraps one attribute setup list and remembers which kind it is, so the accessors can read
        /// the document type, sequence and group from its first entry without the caller knowing
        /// the list type.
        /// </summary>
        internal class ApplicableAttribute
        {
            private LANRERIAMenuMaster AttributeSetupType;
            internal List<LANRERIAWebItemSubDetailAttributeSetupInfo> ItemSubDetailAttributes;
            internal LANRERIAWebItemMultiDetailAttributeSetupInfo ItemMultiDetailAttribute;
            internal List<LANRERIAWebItemAttributeSetupInfo> ItemAttributes;
            internal List<LANRERIAWebGLAttributeSetupInfo> GLAttributes;
            internal List<LANRERIAWebGLAttributeSetupInfo> GLMultiDetailAttributes;

            /// <summary>
            /// The "as" casts leave the field null if obj is not the type expected for the given
            /// kind; the accessors then return their defaults.
            /// </summary>
            public ApplicableAttribute(LANRERIAMenuMaster _AttributeSetupType, object obj)
            {
                AttributeSetupType = _AttributeSetupType;

                switch (_AttributeSetupType)
                {
                    case LANRERIAMenuMaster.COMMON_ITEMSUBDETAILATTRIBUTE: ItemSubDetailAttributes = obj as List<LANRERIAWebItemSubDetailAttributeSetupInfo>; break;
                    case LANRERIAMenuMaster.COMMON_ITEMMULTIDETAILATTRIBUTE: ItemMultiDetailAttribute = obj as LANRERIAWebItemMultiDetailAttributeSetupInfo; break;
                    case LANRERIAMenuMaster.COMMON_ItemAttribute: ItemAttributes = obj as List<LANRERIAWebItemAttributeSetupInfo>; break;
                    case LANRERIAMenuMaster.COMMON_GLAttribute: GLAttributes = obj as List<LANRERIAWebGLAttributeSetupInfo>; break;
                    case LANRERIAMenuMaster.COMMON_GLMultiDetailAttribute: GLMultiDetailAttributes = obj as List<LANRERIAWebGLAttributeSetupInfo>; break;
                }
            }

            /// <summary>
            /// Numeric document type of the first setup entry, or 0 when the list is missing or
            /// empty.
            /// </summary>
            internal int GetDocumentType()
            {
                switch (AttributeSetupType)
                {
                    case LANRERIAMenuMaster.COMMON_ITEMSUBDETAILATTRIBUTE: if (ItemSubDetailAttributes != null && ItemSubDetailAttributes.Count > 0) { return ItemSubDetailAttributes[0].DocumentType.GetHashCode(); } break;
                    case LANRERIAMenuMaster.COMMON_ITEMMULTIDETAILATTRIBUTE: if (ItemMultiDetailAttribute != null && ItemMultiDetailAttribute.Detail != null && ItemMultiDetailAttribute.Detail.Count > 0) { return ItemMultiDetailAttribute.Detail[0].DocumentType.GetHashCode(); } break;
                    case LANRERIAMenuMaster.COMMON_ItemAttribute: if (ItemAttributes != null && ItemAttributes.Count > 0) { return ItemAttributes[0].DocumentType.GetHashCode(); } break;
                    case LANRERIAMenuMaster.COMMON_GLAttribute: if (GLAttributes != null && GLAttributes.Count > 0) { return GLAttributes[0].DocumentType.GetHashCode(); } break;
                    case LANRERIAMenuMaster.COMMON_GLMultiDetailAttribute: if (GLMultiDetailAttributes != null && GLMultiDetailAttributes.Count > 0) { return GLMultiDetailAttributes[0].DocumentType.GetHashCode(); } break;
                }

                return 0;
            }

            /// <summary>
            /// Sequence of the first setup entry, or 0 when there is none, which cannot be told
            /// apart from a real zero sequence.
            /// </summary>
            internal int GetSequence()
            {
                switch (AttributeSetupType)
                {
                    case LANRERIAMenuMaster.COMMON_ITEMSUBDETAILATTRIBUTE: if (ItemSubDetailAttributes != null && ItemSubDetailAttributes.Count > 0) { return ItemSubDetailAttributes[0].Sequence; } break;
                    case LANRERIAMenuMaster.COMMON_ITEMMULTIDETAILATTRIBUTE: if (ItemMultiDetailAttribute != null && ItemMultiDetailAttribute.Detail != null && ItemMultiDetailAttribute.Detail.Count > 0) { return ItemMultiDetailAttribute.Detail[0].Sequence; } break;
                    case LANRERIAMenuMaster.COMMON_ItemAttribute: if (ItemAttributes != null && ItemAttributes.Count > 0) { return ItemAttributes[0].Sequence; } break;
                    case LANRERIAMenuMaster.COMMON_GLAttribute: if (GLAttributes != null && GLAttributes.Count > 0) { return GLAttributes[0].Sequence; } break;
                    case LANRERIAMenuMaster.COMMON_GLMultiDetailAttribute: if (GLMultiDetailAttributes != null && GLMultiDetailAttributes.Count > 0) { return GLMultiDetailAttributes[0].Sequence; } break;
                }

                return 0;
            }

            /// <summary>
            /// Parent group ID of the first item setup entry; GL setups have no group and always
            /// give Guid.Empty.
            /// </summary>
            internal Guid GetGroupID()
            {
                switch (AttributeSetupType)
                {
                    case LANRERIAMenuMaster.COMMON_ITEMSUBDETAILATTRIBUTE: if (ItemSubDetailAttributes != null && ItemSubDetailAttributes.Count > 0) { return LANRERIAConvert.ToGuid(ItemSubDetailAttributes[0].ParentID); } break;
                    case LANRERIAMenuMaster.COMMON_ITEMMULTIDETAILATTRIBUTE: if (ItemMultiDetailAttribute != null && ItemMultiDetailAttribute.Detail != null && ItemMultiDetailAttribute.Detail.Count > 0) { return LANRERIAConvert.ToGuid(ItemMultiDetailAttribute.Detail[0].ParentID); } break;
                    case LANRERIAMenuMaster.COMMON_ItemAttribute: if (ItemAttributes != null && ItemAttributes.Count > 0) { return LANRERIAConvert.ToGuid(ItemAttributes[0].ParentID); } break;
                    case LANRERIAMenuMaster.COMMON_GLAttribute: return Guid.Empty;
                    case LANRERIAMenuMaster.COMMON_GLMultiDetailAttribute: return Guid.Empty;
                }

                return Guid.Empty;
            }

        }
        #endregion

        /// <summary>
        /// Checks the edit right matching the menu category: Editing for masters, Alter for
        /// transactions. Types in any other category return true.
        /// </summary>
        internal static bool RightToEdit(APIExtendedData apiData, LANRERIAMenuMaster VType)
        {

            if (LANRERIAConvert.GetMainMenuType(VType) == FCAUICategory.Master)
            {if (CheckPermission(apiData, VType, LANRERIARightTypeMaster.Editing))
                return true;
            
            else
              return false;
            }
           else if (LANRERIAConvert.GetMainMenuType(VType) == FCAUICategory.Transaction) {
            if (CheckPermission(apiData, VType, LANRERIARightTypeMaster.Alter))
                return true;

            else
              return false;
            }
            // Menu types that are neither masters nor transactions skip the permission check.
            return true;
        }

        /// <summary>
        /// The listed menu types return true before any right is considered; the EMIPayment adding
        /// case also returns true.
        /// </summary>
        internal static bool CheckPermission(APIExtendedData apiData, LANRERIAMenuMaster VType, LANRERIARightTypeMaster Right)
        {

            switch(VType)
            {
                case LANRERIAMenuMaster.JewelleryLotEntry :
                case LANRERIAMenuMaster.STONE_MASTER :
                case LANRERIAMenuMaster.JewelleryLotIssue :
                case LANRERIAMenuMaster.LooseGemOrderSO :
                case LANRERIAMenuMaster.JewelleryLotIssueCancellation :
                case LANRERIAMenuMaster.JewelleryJobMake :
                    
                    return true;
            }

            switch (VType)
            {
                case LANRERIAMenuMaster.LooseGemOrderSO:
                case LANRERIAMenuMaster.CertificateMaster:
                case LANRERIAMenuMaster.JewelleryAlterationEntryNew:
                case LANRERIAMenuMaster.JewelleryMultipleBooking:
                case LANRERIAMenuMaster.JewelleryRepairEntry:
                case LANRERIAMenuMaster.JewelleryStockTransfer:


                    return true;
            }

            if (VType == LANRERIAMenuMaster.EMIPayment && Right == LANRERIARightTypeMaster.Adding)
            {
                return true;
            }

            return true;
        }
    }
}
