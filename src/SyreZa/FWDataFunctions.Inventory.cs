/*
 * Each of the three public saves runs the same sequence on one info object: give a new document an
 * id, validate it, number it, capture the authorisation input and a JSON copy, then queue header
 * and line writes into one list that the stock and financial posting helpers extend before
 * SaveVoucher receives it. Any result other than OK returns early, so SaveVoucher is never reached
 * and the queued list is dropped. Challans and inter-branch issues share AddDeliveryRows, while
 * the material receipt/issue builds its own rows inline with a receipt-or-issue flag on each line.
 * CommonInfo is the shared state: its ID and NewMode, set first, steer numbering and whether old
 * lines are deleted.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Inventory document saves the import jobs call: delivery challans and inter-branch issues (EtDelivery with lines in
    /// EtDeliveryDetail, read back by Display_Challan through DisplayEtDelivery) and material receipts/issues
    /// (EtMaterialReceiptIssue, EtMaterialReceiptIssueDetail). Each save validates, numbers the document, writes its rows and its
    /// stock postings (EtStockTransFile, when the document type updates stock) and, where asked, its financial postings,
    /// all in one batch with the document's authorisation rows.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Saves a delivery challan with its stock postings and, with GetFinancePosting, its financial postings
        /// (the document setup may still say none).
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Challan(APIExtendedData apiData, LANRERIAWebChallanInfo info, bool GetFinancePosting = false)
        {
            // A null info returns InvalidInput at once, so none of the later steps run and nothing
            // is thrown.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            try
            {
                // This must come first because validation and numbering both read CommonInfo.ID
                // and NewMode, and this call sets them for a document that arrives without an id.
                NewDocumentID(info.CommonInfo);
                // Validation results are passed back unchanged, so the caller sees the validator's
                // own code and message.
                LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateChallan(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                // The header godown and brand go to the numbering setup along with division and
                // branch; a failure here returns before any row is queued.
                ret = NumberInventoryDocument(apiData, info.CommonInfo, info.Godown.id, info.Brand.id);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                // This is taken before the JSON copy and the rows are built, and it is handed
                // unchanged to SaveVoucher at the end.
                LANRERIAWebVoucherAuthorizationInfo voucherAuth = info.InputFor_VoucherAuthorizationInfo();
                // The info is serialized after numbering, so the copy holds CommonInfo.VNo as
                // numbering left it. It is also serialized before AddDeliveryRows generates line
                // ids, so lines that arrived without an id are still without one in this copy.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // The list starts empty, and every step below only appends to it; SaveVoucher
                // receives the whole list in the order it was built.
                List<SetDataInfo> lstData = new List<SetDataInfo>();
                // A challan has no target division, so string.Empty fills that slot; the challan's
                // own GSTType is passed through.
                AddDeliveryRows(info.CommonInfo, info.Party.id, info.SubParty.id, info.Godown.id, info.ToBranch.id, info.ToGodown.id, string.Empty, info.Brand.id,
                    info.Currency.id, info.ConvRate, info.PartyInfo.Salesman.id, info.PartyInfo.Agent.id, info.GSTType, info.BillingInfo, info.Detail, lstData);
                // Stock posting is queued after the document rows, so the posting rows follow the
                // header and lines in the batch.
                ret = LANRERIAWebStockPosting.SaveStockPosting_Challan(apiData, info, lstData);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                if (GetFinancePosting)
                {
                    ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_Challan(apiData, info, lstData);
                    // A document setup without financial postings is no failure.
                    if (ret.ReturnCode != LANRERIAServiceError.OK && ret.ReturnCode != LANRERIAServiceError.FinancialPostingForDocStopped)
                    {
                        return ret;
                    }
                }
                // This is reached only when every earlier step returned OK or an accepted
                // no-posting code.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuth, lstData);
            }
            catch (Exception x)
            {
                // Any exception from the steps above becomes an Error result carrying its message
                // instead of propagating. That includes a null nested object such as info.Godown
                // being dereferenced.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }

        /// <summary>
        /// Saves an inter-branch issue with its stock postings and, with GetFinancePosting, its financial postings
        /// (the document setup may still say none).
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_InterBranch(APIExtendedData apiData, LANRERIAWebInterBranchInfo info, bool GetFinancePosting = false)
        {
            // As in SaveUpdate_Challan, a null info returns InvalidInput before any step runs.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            try
            {
                // This sets the id and NewMode that validation, numbering and AddDeliveryRows rely
                // on.
                NewDocumentID(info.CommonInfo);
                LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateInterBranch(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                ret = NumberInventoryDocument(apiData, info.CommonInfo, info.Godown.id, info.Brand.id);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo voucherAuth = info.InputFor_VoucherAuthorizationInfo();
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                List<SetDataInfo> lstData = new List<SetDataInfo>();
                // Unlike the challan, the target division is passed and the GST type is fixed at
                // 0.
                AddDeliveryRows(info.CommonInfo, info.Party.id, info.SubParty.id, info.Godown.id, info.ToBranch.id, info.ToGodown.id, info.ToDivision.id, info.Brand.id,
                    info.Currency.id, info.ConvRate, info.PartyInfo.Salesman.id, info.PartyInfo.Agent.id, 0, info.BillingInfo, info.Detail, lstData);
                // Inter-branch stock postings come from their own helper but are appended to the
                // same list as the document rows.
                ret = LANRERIAWebStockPosting.SaveStockPosting_InterBranch(apiData, info, lstData);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                if (GetFinancePosting)
                {
                    ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_InterBranch(apiData, info, lstData);
                    // A document type or setup without financial postings is no failure.
                    if (ret.ReturnCode != LANRERIAServiceError.OK && ret.ReturnCode != LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE)
                    {
                        return ret;
                    }
                }
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuth, lstData);
            }
            catch (Exception x)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }

        /// <summary>
        /// Saves a material receipt or issue (each line says which) with its stock postings and, with
        /// GetFinancePosting, its financial postings (none for a document type not integrated with finance).
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MaterialReceiptIssue(APIExtendedData apiData, LANRERIAWebMaterialReceiptIssueInfo info, bool GetFinancePosting = false)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            try
            {
                // The material document goes through the same id, validation and numbering steps
                // as the delivery saves before building its own rows.
                NewDocumentID(info.CommonInfo);
                LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateMaterialReceiptIssue(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                ret = NumberInventoryDocument(apiData, info.CommonInfo, info.Godown.id, info.Brand.id);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                LANRERIAWebVoucherAuthorizationInfo voucherAuth = info.InputFor_VoucherAuthorizationInfo();
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // A zero rate is treated as 1, so the stored rate and the ToBaseCurrency calls
                // below get 1 instead of 0; any other value is used as given.
                double convRate = info.ConvRate == 0 ? 1 : info.ConvRate;
                // The document id as a Guid, reused for the delete, the header and every line's
                // parent key.
                Guid vid = LANRERIAConvert.ToGuid(info.CommonInfo.ID);
                List<SetDataInfo> lstData = new List<SetDataInfo>();
                // Only an existing document gets its old lines deleted. The delete is queued
                // before the new lines, so lines that keep their ids are written after the old
                // ones are removed.
                if (!info.CommonInfo.NewMode)
                {
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMaterialRecIssueDetail, new QueryParamML[] { new QueryParamML(ParamTypeML.Guid, vid) }));
                }
                // The header follows the delivery header's layout but adds employee, issue mode,
                // material type, returnable date, carton number and issue-to. It leaves out
                // salesman, agent, GST type and the billing totals.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtMaterialReceiptIssueHeader, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, vid),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id)),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.Num),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.ReferenceNo),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Party.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.SubParty.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Employee.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Godown.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.ToBranch.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.ToGodown.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Brand.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Currency.id)),
                    new QueryParamML(ParamTypeML.Double, convRate),
                    new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(info.IssueMode)),
                    new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(info.MaterialType)),
                    new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(info.ReturnableDate)),
                    new QueryParamML(ParamTypeML.String, info.CartonNo),
                    new QueryParamML(ParamTypeML.String, LANRERIAConvert.ToString(info.IssueToID)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VoucherStatusInfo.DocumentStatus)),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VoucherStatusInfo.ApprovalStatus))
                }));
                // Line numbers start at 0 and follow the order of info.Detail, so the first line
                // gets 0 and the second gets 1.
                int iSNo = 0;
                foreach (LANRERIAWebDocItemMaterialDetail row in info.Detail)
                {
                    // A line without an id gets a new one on the info object itself, so the
                    // posting helpers, which receive the same info, see the generated ids.
                    if (LANRERIAConvert.ToGuid(row.ID) == Guid.Empty)
                    {
                        row.ID = Guid.NewGuid().ToString();
                    }
                    // A line with an empty Godown.id is stored with the header's info.Godown.id;
                    // any other line keeps its own godown.
                    Guid godownID = LANRERIAConvert.ToGuid(row.Godown.id);
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtMaterialReceiptIssueLine, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.ID)),
                        new QueryParamML(ParamTypeML.Guid, vid),
                        new QueryParamML(ParamTypeML.Int, iSNo),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id)),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.Item.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.SubItem.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.DocUnit.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.UPC.id)),
                        new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(row.ReceiptIssue)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.DocQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.StkQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.GPackQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.PackQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.Rate), convRate)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.Amount), convRate)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.MRP)),
                        new QueryParamML(ParamTypeML.Guid, godownID != Guid.Empty ? godownID : LANRERIAConvert.ToGuid(info.Godown.id)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.GrossWt)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.TareWt)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.NetWt)),
                        new QueryParamML(ParamTypeML.String, row.Remark)
                    }));
                    iSNo++;
                }
                // Stock posting runs only after all lines are queued and their ids filled in.
                ret = LANRERIAWebStockPosting.SaveStockPosting_MaterialReceiptIssue(apiData, info, lstData);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }
                if (GetFinancePosting)
                {
                    ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_MaterialReceiptIssue(apiData, info, lstData);
                    // A document type not integrated with finance is no failure.
                    if (ret.ReturnCode != LANRERIAServiceError.OK && ret.ReturnCode != LANRERIAServiceError.FinancialAccountNotDefined)
                    {
                        return ret;
                    }
                }
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuth, lstData);
            }
            catch (Exception x)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }

        /// <summary>
        /// A document without an id is new and gets one.
        /// </summary>
        private static void NewDocumentID(LANRERIAWebTransactionCommonInfo CommonInfo)
        {
            // An id for which ToGuid gives Guid.Empty counts as missing; the new id is written
            // back into CommonInfo so every later step uses it.
            if (LANRERIAConvert.ToGuid(CommonInfo.ID) == Guid.Empty)
            {
                CommonInfo.ID = Guid.NewGuid().ToString();
                // NewMode is only ever set to true here and never cleared, so a document that
                // arrives with an id keeps whatever NewMode the caller sent.
                CommonInfo.NewMode = true;
            }
        }

        /// <summary>
        /// Gives the document its number (or checks the one it carries) from the numbering setup of its type.
        /// </summary>
        private static LANRERIAServiceRetObject NumberInventoryDocument(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, string GodownID, string BrandID)
        {
            // Copies the document's identity, date and current number parts into the numbering
            // input; CommonInfo.VNo itself is also passed to SetVoucherNumber.
            LANRERIAInputFor_GetVoucherNumber numberInput = new LANRERIAInputFor_GetVoucherNumber();
            numberInput.VType = CommonInfo.VType;
            numberInput.VID = LANRERIAConvert.ToString(CommonInfo.ID);
            numberInput.VDate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);
            // The numbering input carries NewMode, which is why NewDocumentID must run before this
            // method.
            numberInput.NewMode = CommonInfo.NewMode;
            numberInput.Prefix = CommonInfo.VNo.Prefix;
            numberInput.Num = CommonInfo.VNo.Num;
            numberInput.Suffix = CommonInfo.VNo.Suffix;
            numberInput.VoucherNumberAlphaNumeric = CommonInfo.VNo.DirectAlphaNumericNumber;
            numberInput.DivisonID = LANRERIAConvert.ToString(CommonInfo.Division.id);
            numberInput.BranchID = LANRERIAConvert.ToString(CommonInfo.Branch.id);
            // Godown and brand come from the caller rather than CommonInfo because they live on
            // each document type's own info.
            numberInput.GodownID = GodownID;
            numberInput.BrandID = BrandID;
            // The numbering result is returned as it is, and callers stop on anything but OK.
            return LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, numberInput, CommonInfo.VNo);
        }

        /// <summary>
        /// The header and item lines of a delivery (challan or inter-branch issue); an edited document's lines are
        /// written anew. Amounts go in base currency.
        /// </summary>
        private static void AddDeliveryRows(LANRERIAWebTransactionCommonInfo CommonInfo, string PartyID, string SubPartyID, string GodownID, string ToBranchID, string ToGodownID, string ToDivisionID, string BrandID,
            string CurrencyID, double ConvRate, string SalesmanID, string AgentID, int GSTType, LANRERIAWebBillingCharges BillingInfo, List<LANRERIAWebDocItemDetail> Detail, List<SetDataInfo> lstData)
        {
            // The same zero-rate rule as the material save applies: a ConvRate of 0 becomes 1 for
            // the stored rate and for every ToBaseCurrency call below.
            double convRate = ConvRate == 0 ? 1 : ConvRate;
            Guid vid = LANRERIAConvert.ToGuid(CommonInfo.ID);
            // As in the material save, an edited delivery's delete of its old lines is queued
            // ahead of the header and the new lines.
            if (!CommonInfo.NewMode)
            {
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtDeliveryDetail, new QueryParamML[] { new QueryParamML(ParamTypeML.Guid, vid) }));
            }
            // Sale value, taxable, tax, round-off and bill amount are each converted with
            // convRate, and the rate itself is stored in its own column.
            lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtDelivery, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Guid, vid),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(CommonInfo.Division.id)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(CommonInfo.Branch.id)),
                new QueryParamML(ParamTypeML.Int, CommonInfo.VType.GetHashCode()),
                new QueryParamML(ParamTypeML.String, CommonInfo.VNo.Prefix),
                new QueryParamML(ParamTypeML.Int, CommonInfo.VNo.Num),
                new QueryParamML(ParamTypeML.String, CommonInfo.VNo.Suffix),
                new QueryParamML(ParamTypeML.String, CommonInfo.VNo.CombineVoucherNumber),
                new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate)),
                new QueryParamML(ParamTypeML.String, CommonInfo.ReferenceNo),
                new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToDateTimeFromString(CommonInfo.ReferenceDate)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(PartyID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(SubPartyID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(GodownID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(ToBranchID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(ToGodownID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(ToDivisionID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(BrandID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(CurrencyID)),
                new QueryParamML(ParamTypeML.Double, convRate),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(SalesmanID)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(AgentID)),
                new QueryParamML(ParamTypeML.Int, GSTType),
                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(BillingInfo.SaleValue), convRate)),
                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(BillingInfo.Taxable), convRate)),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(BillingInfo.TaxCode.id)),
                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(BillingInfo.TaxAmount), convRate)),
                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(BillingInfo.RoundOffValue), convRate)),
                new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(BillingInfo.BillAmount), convRate)),
                new QueryParamML(ParamTypeML.String, CommonInfo.Narration),
                new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(CommonInfo.VoucherStatusInfo.DocumentStatus)),
                new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(CommonInfo.VoucherStatusInfo.ApprovalStatus))
            }));
            // Delivery lines are also numbered from 0 in the order of Detail.
            int iSNo = 0;
            foreach (LANRERIAWebDocItemDetail row in Detail)
            {
                // Missing line ids are generated on the row objects, so the caller's info and the
                // posting helpers that receive it see the same ids.
                if (LANRERIAConvert.ToGuid(row.ID) == Guid.Empty)
                {
                    row.ID = Guid.NewGuid().ToString();
                }
                // When the line has no godown, it falls back to the header godown passed in as
                // GodownID.
                Guid godownID = LANRERIAConvert.ToGuid(row.Godown.id);
                // Each line also carries its own tax code, plus taxable value and tax amount from
                // row.BillingInfo converted like the header totals, and its RowStatus.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtDeliveryDetails, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.ID)),
                    new QueryParamML(ParamTypeML.Guid, vid),
                    new QueryParamML(ParamTypeML.Int, iSNo),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(CommonInfo.Branch.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(CommonInfo.Division.id)),
                    new QueryParamML(ParamTypeML.Int, CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.Item.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.SubItem.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.DocUnit.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.UPC.id)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.DocQty)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.StkQty)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.GPackQty)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.PackQty)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.Rate), convRate)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.Amount), convRate)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.MRP)),
                    new QueryParamML(ParamTypeML.Guid, godownID != Guid.Empty ? godownID : LANRERIAConvert.ToGuid(GodownID)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.BillingInfo.TaxCode.id)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.BillingInfo.Taxable), convRate)),
                    new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.BillingInfo.TaxAmount), convRate)),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(row.RowStatus))
                }));
                iSNo++;
            }
        }
    }
}
