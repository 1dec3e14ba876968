/*
 * Builds queued database writes for point-of-sale rate markup and provisional expense lines, and
 * reads tender and finance-document extension data back into web objects. The two save methods
 * write nothing directly: they append SetDataInfo entries to a list the caller owns, so the caller
 * decides when and whether those writes run. Every method reports failure through strErrorInfo,
 * and a non-blank value after a lookup makes the method return early. DisplayTenderDetail reads
 * one set of tender rows, collapses it to one entry per tender ID, and for three tender types
 * pulls extra child data. DisplayFinanceDocumentExtin fills ledger attributes on an object the
 * caller passes in.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Queues one rate-detail write per item, but only for the three POS sale menu types, only
        /// when stock is updated, and only when the division's markup mode is neither None nor
        /// Fixed; in every other case it returns with nothing queued and no error. MRP and sales
        /// rate are rounded to whole numbers away from zero, so 149.5 becomes 150 and 149.49
        /// becomes 149.
        /// </summary>
        internal static void SavePOSMarkupRate(APIExtendedData apiData, LANRERIAMenuMaster VType, string CurrencyID, bool IsStockUpdate, List<LANRERIAWebDocItemDetail> ItemDetail, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // The division setup supplies the markup mode; if it cannot be read, the method stops
            // before anything is queued.
            FCANCompanyDivisionSetup lanreriaCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            FCAPOSMarkup lanreriaPOSMarkup = lanreriaCompanyDivisionSetup.POS.POSMarkup;

            // POS Sale
            if ((VType == LANRERIAMenuMaster.POS_SaleNew || VType == LANRERIAMenuMaster.POS_SaleReturnNew || VType == LANRERIAMenuMaster.POS_Sale)
                && IsStockUpdate && (lanreriaPOSMarkup != FCAPOSMarkup.None && lanreriaPOSMarkup != FCAPOSMarkup.Fixed))
            {
                // PriceCategory(POS): Get last effective date data against 'Sale' price category.
                Guid id = LANRERIAGuidConstants.DefPOSSalePriceCategory;
                // Top 1 with EffectiveFrom descending picks the most recently effective rate
                // header for the default POS sale price category. The category Guid is written
                // straight into the query text.
                DataSet dsLastRateOthers = FWDataFunctions.GetMiscData($"Select Top 1 ID, RateOthers From MstRate Where PriceCatID = '{id}' Order By EffectiveFrom Desc", apiData.db_name, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return;
                }

                // When no rate header exists, the method returns with strErrorInfo still empty, so
                // the caller sees success while no rows were queued.
                if (LANRERIAValidateData.IsNotValidDataSet(dsLastRateOthers))
                {
                    return;
                }

                // Only the newest header row is used; its ID links every queued detail row to that
                // rate header.
                DataRow drLastRateOthers = dsLastRateOthers.Tables[0].Rows[0];
                foreach (LANRERIAWebDocItemDetail Item in ItemDetail)
                {
                    // Parameter order must match the SavePOSRateDetail_FromPurchase query: header
                    // ID, RateOthers.None as an int, item, sub-item and UPC IDs, the two rounded
                    // rates, then the currency. An empty ItemDetail list queues nothing.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Past, FCADBQueries.LANRERIASetQuerySubType.SavePOSRateDetail_FromPurchase,
                        new QueryParamML[] { new QueryParamML(ParamTypeML.ID, drLastRateOthers["ID"]), new QueryParamML(ParamTypeML.Int, (Int32)RateOthers.None), new QueryParamML(ParamTypeML.ID, Item.Item.id), new QueryParamML(ParamTypeML.ID, Item.SubItem.id), new QueryParamML(ParamTypeML.ID, Item.UPC.id),
                                        new QueryParamML(ParamTypeML.Double, Math.Round(Item.POSMarkup_MRP, 0, MidpointRounding.AwayFromZero)), new QueryParamML(ParamTypeML.Double, Math.Round(Item.POSMarkup_SalesRate, 0, MidpointRounding.AwayFromZero)), new QueryParamML(ParamTypeML.ID, CurrencyID) }));
                }
            }
        }

        /// <summary>
        /// Queues one provisional expense write per input line, numbered from 1 in list order and
        /// all tied to Info.VID. A null ProvisionalExpenseList returns at once with an empty error
        /// and nothing queued.
        /// </summary>
        internal static void SaveProvisionalExpenses(APIExtendedData apiData, LANRERIAInputFor_SaveInProvisionalExpense Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";
            if (Info.ProvisionalExpenseList == null)
            {
                return;
            }

            // The setup provides the base currency ID written on every row.
            FCANCompanyDivisionSetup lanreriaCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            int Serial = 1;
            // The conversion rate for the document date is read once and reused for all lines. Its
            // error text is not checked, and the ISParty calls in the loop assign strErrorInfo
            // again, so afterwards it holds the last ISParty result.
            double convRateDoc = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(Info.VDate), out strErrorInfo);

            foreach (LANRERIAWebProvisionalExpenseInfo TenderDet in Info.ProvisionalExpenseList)
            {
                // Each line gets a fresh row ID, so repeated calls never reuse an ID.
                Guid ID = Guid.NewGuid();
                // isParty chooses which account field is stored: a party ledger keeps the Party ID
                // and passes null for the sub-ledger, any other ledger keeps the sub-ledger ID and
                // passes null for the party.
                bool isParty = LANRERIAWebGenericUtility.ISParty(apiData, TenderDet.GL.id, out strErrorInfo);

                // The amount is DebitAmount plus CreditAmount, with the side carried separately by
                // DebitCredit; a debit of 500 and credit of 0 stores 500. The base currency is
                // paired with a rate of 1 and the same amount again, and the status is always
                // Provisional.
                lstSetData.Add(new SetDataInfo(DatabaseType.Past, FCADBQueries.LANRERIASetQuerySubType.SaveEtProvisionalExpense,
                    new QueryParamML[] { new QueryParamML(ParamTypeML.ID, ID), new QueryParamML(ParamTypeML.ID, Info.VID), new QueryParamML(ParamTypeML.Int, Serial), new QueryParamML(ParamTypeML.ID, TenderDet.GL.id), new QueryParamML(ParamTypeML.ID, !isParty ? TenderDet.SL.id : null), new QueryParamML(ParamTypeML.ID, isParty ? TenderDet.Party.id : null), new QueryParamML(ParamTypeML.ID, TenderDet.SubParty.id),
                    new QueryParamML(ParamTypeML.Double, TenderDet.DebitAmount + TenderDet.CreditAmount), new QueryParamML(ParamTypeML.Int, (int)TenderDet.DebitCredit), new QueryParamML(ParamTypeML.String, TenderDet.ChequeNo), new QueryParamML(ParamTypeML.String, TenderDet.BankReference), new QueryParamML(ParamTypeML.String, TenderDet.Benificiery), new QueryParamML(ParamTypeML.String, TenderDet.Narration),
                    new QueryParamML(ParamTypeML.ID, lanreriaCompanyDivisionSetup.General.BaseCurrencyID), new QueryParamML(ParamTypeML.Double, 1), new QueryParamML(ParamTypeML.Double, TenderDet.DebitAmount + TenderDet.CreditAmount), new QueryParamML(ParamTypeML.Double, convRateDoc), new QueryParamML(ParamTypeML.Int, (int)LANRERIADocumentStatus.Provisional),
                    new QueryParamML(ParamTypeML.ID, Info.BranchID), new QueryParamML(ParamTypeML.ID, Info.DivisionID), new QueryParamML(ParamTypeML.Int, Info.VType.GetHashCode()), new QueryParamML(ParamTypeML.DateTime, TenderDet.ChequeDate),
                    new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute1.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute2.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute3.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute4.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute5.id),
                    new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute6.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute7.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute8.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute9.id), new QueryParamML(ParamTypeML.ID, TenderDet.GLAttributes.Attribute10.id) }));

                // Serial follows list position, so the third line is stored with Serial 3.
                Serial += 1;
            }

        }


        /// <summary>
        /// Returns null when the query fails, an empty list when there are no rows, and otherwise
        /// one entry per distinct TenderID in the order rows first appear. Taken and Given are
        /// converted with dblCurConvRate and the row's currency, and NetAmount is Taken minus
        /// Given: 1000 taken and 200 given gives 800.
        /// </summary>
        internal static List<LANRERIAWebTenderDetail> DisplayTenderDetail(APIExtendedData apiData, string ID, double dblCurConvRate, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtTenderDetail, apiData.db_name, new object[] { ID }, false, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            //no recods
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return new List<LANRERIAWebTenderDetail>();
            }

            List<LANRERIAWebTenderDetail> lst = new List<LANRERIAWebTenderDetail>();
            // Tender IDs already turned into entries, so later rows with the same TenderID are
            // skipped.
            List<Guid> tenders = new List<Guid>();
            // The default barter-issue ledger is read once before the loop; only the advance
            // branch uses it.
            LANRERIALedger lanreriaLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.BarterIssue, out strErrorInfo);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                Guid id = LANRERIAConvert.ToGuid(dr["TenderID"]);
                // The first row for a tender supplies all its header fields; values in later rows
                // for the same tender are read only through the Select below.
                if (tenders.Contains(id))
                {
                    continue;
                }
                tenders.Add(id);

                LANRERIAWebTenderDetail objTenderDetail = new LANRERIAWebTenderDetail();
                objTenderDetail.TenderMasterID = id.ToString();
                objTenderDetail.Currency.SetValue(LANRERIAConvert.ToString(dr["CurrencyID"]), LANRERIAConvert.ToString(dr["CurrencyName"]));
                objTenderDetail.Bank.SetValue(LANRERIAConvert.ToString(dr["BankID"]), LANRERIAConvert.ToString(dr["BankName"]));
                objTenderDetail.Taken = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Taken"]), dblCurConvRate, LANRERIAConvert.ToGuid(dr["CurrencyID"]));
                objTenderDetail.Given = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Given"]), dblCurConvRate, LANRERIAConvert.ToGuid(dr["CurrencyID"]));
                objTenderDetail.NetAmount = objTenderDetail.Taken - objTenderDetail.Given;
                objTenderDetail.AmountFC = LANRERIAConvert.ToDouble(dr["AmountFC"]);
                objTenderDetail.ConvRate = LANRERIAConvert.ToDouble(dr["ConvRate"]);
                objTenderDetail.CrediNote.SetValue(LANRERIAConvert.ToString(dr["CrediNoteID"]), LANRERIAConvert.ToString(dr["CreditNote"]));
                objTenderDetail.TenderDate = LANRERIAConvert.ToDateTimeString(dr["TenderDate"]);
                objTenderDetail.CardType = (CardTypeEnum)LANRERIAConvert.ToInt32(dr["CardType"]);
                objTenderDetail.TenderType = (LANRERIATenderType)LANRERIAConvert.ToInt32(dr["TenderType"]);
                objTenderDetail.CardNo = LANRERIAConvert.ToString(dr["CardNo"]);
                objTenderDetail.ChequeNo = LANRERIAConvert.ToString(dr["ChequeNo"]);
                objTenderDetail.NameOnCard = LANRERIAConvert.ToString(dr["NameOnCard"]);
                objTenderDetail.ApprovalCode = LANRERIAConvert.ToString(dr["ApprovalCode"]);
                objTenderDetail.TransID = LANRERIAConvert.ToString(dr["TransID"]);
                // Collects every row for this tender, the first one included, by filtering the
                // already loaded table rather than querying again.
                DataRow[] drGivenTransections = ds.Tables[0].Select("TenderID = '" + id + "'");

                // When Type: Gift Voucher
                if (objTenderDetail.TenderType == LANRERIATenderType.GiftVoucher)
                {
                    // Each row becomes one voucher with its card number and the raw Taken value,
                    // which, unlike the entry's Taken, is not converted with dblCurConvRate.
                    foreach (DataRow row in drGivenTransections)
                    {
                        objTenderDetail.GiftVouchers.Add(new LANRERIAWebGiftVoucherDetail(LANRERIAConvert.ToString(row["CardNo"]), LANRERIAConvert.ToDouble(row["Taken"])));
                    }
                }

                // When Type: Advance
                else if (objTenderDetail.TenderType == LANRERIATenderType.Advance)
                {
                    int nAttributeIndex;
                    nAttributeIndex = FWDataFunctions.GetLedgerAttributeIndex(apiData, LANRERIADocumentBased.SAP_GL, LANRERIAConvert.ToGuid(lanreriaLedger.Ledger.id), out strErrorInfo);

                    string strGLAttribValues = " 0 ";
                    // Advance orders are fetched by document ID, not tender ID, with a fixed
                    // attribute value string as the second parameter.
                    DataSet dsAdvanceOrders = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtAdavceDetail, apiData.db_name, new object[] { ID, strGLAttribValues }, false, out strErrorInfo);
                    // A null dataset leaves AdvanceOrderDetail empty; a non-null one is assumed to
                    // hold at least one table.
                    if (dsAdvanceOrders != null)
                    {
                        foreach (DataRow row in dsAdvanceOrders.Tables[0].Rows)
                        {
                            objTenderDetail.AdvanceOrderDetail.Add(new LANRERIAWebAdvanceOrderDetail(new IDName(LANRERIAConvert.ToString(row["OrderID"]), LANRERIAConvert.ToString(row["OrderNo"])), LANRERIAConvert.ToDouble(row["AdvanceAmount"])));
                        }
                    }
                }

                // When Type: Bajaj Fin
                else if (objTenderDetail.TenderType == LANRERIATenderType.BajajFinServices)
                {
                    // The loan-detail rows are fetched by document ID, and each row becomes one
                    // detail object with its loan, EMI, card and subvention fields.
                    DataSet dsBajajFin = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtBajajFin, apiData.db_name, new object[] { ID }, false, out strErrorInfo);
                    foreach (DataRow row in dsBajajFin.Tables[0].Rows)
                    {
                        LANRERIAWebTenderBajajFinDetail obj = new LANRERIAWebTenderBajajFinDetail();
                        obj.DO_Number = LANRERIAConvert.ToString(row["DONo"]);
                        obj.OTP = LANRERIAConvert.ToString(row["OTP"]);
                        obj.DealID = LANRERIAConvert.ToString(row["DealID"]);
                        obj.CustomerName = LANRERIAConvert.ToString(row["CustomerName"]);
                        obj.Approved_Amount = LANRERIAConvert.ToDouble(row["ApprovedAmount"]);
                        obj.SchemeId = LANRERIAConvert.ToString(row["SchemeID"]);
                        obj.MAKE = LANRERIAConvert.ToString(row["Make"]);
                        obj.AssetModel = LANRERIAConvert.ToString(row["AssetModel"]);
                        obj.Tenure = LANRERIAConvert.ToString(row["Tenure"]);
                        obj.LoanAmount = LANRERIAConvert.ToDouble(row["LoanAmount"]);
                        obj.AdvanceEMI = LANRERIAConvert.ToDouble(row["AdvanceEMI"]);
                        obj.Preferred_Card_Acceptance = LANRERIAConvert.ToString(row["Preferred_Card_Acceptance"]);
                        obj.Preferred_Card_Limit = LANRERIAConvert.ToDouble(row["Preferred_Card_Limit"]);
                        obj.Preferred_Card_Charges = LANRERIAConvert.ToDouble(row["Preferred_Card_Charges"]);
                        obj.EMI_Card_Acceptance = LANRERIAConvert.ToString(row["EMI_Card_Acceptance"]);
                        obj.EMI_Card_Limit = LANRERIAConvert.ToDouble(row["EMI_Card_Limit"]);
                        obj.Invoice_Amount = LANRERIAConvert.ToDouble(row["Invoice_Amount"]);
                        obj.Email_Id = LANRERIAConvert.ToString(row["Email_Id"]);
                        obj.Customer_Phone_No = LANRERIAConvert.ToString(row["MobileNo"]);
                        obj.Customer_Down_Payment = LANRERIAConvert.ToDouble(row["Customer_Down_Payment"]);
                        obj.Subvention = LANRERIAConvert.ToDouble(row["Subvention"]);
                        obj.MFRSubvention = LANRERIAConvert.ToDouble(row["MFRSubvention"]);
                        obj.Margin_Money = LANRERIAConvert.ToDouble(row["Margin_Money"]);
                        obj.Gross_Loan_Amount = LANRERIAConvert.ToDouble(row["Gross_Loan_Amount"]);
                        obj.Net_Loan_Amount = LANRERIAConvert.ToDouble(row["Net_Loan_Amount"]);
                        obj.Processing_Fees = LANRERIAConvert.ToDouble(row["Processing_Fees"]);
                        obj.CoBrand_Card_Charges = LANRERIAConvert.ToDouble(row["CoBrand_Card_Charges"]);
                        obj.Price_Of_Product = LANRERIAConvert.ToDouble(row["Price_Of_Product"]);
                        obj.SerialNo = LANRERIAConvert.ToString(row["SerialNo"]);
                        obj.DO_Number = LANRERIAConvert.ToString(row["DONo"]);

                        objTenderDetail.BajajFinDetail.Add(obj);
                    }
                }

                // The entry is added only after its type-specific child lists are filled.
                lst.Add(objTenderDetail);
            }

            return lst;
        }

        /// <summary>
        /// Copies the ten posting-ledger attribute ID/name pairs and the employee from the first
        /// row found for CommonInfo.ID into CommonInfo.PostingGLLedgerAttributes. When the query
        /// fails, returns no rows, or the attributes object is null, CommonInfo is left unchanged.
        /// </summary>
        internal static void DisplayFinanceDocumentExtin(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtFinanceDocumentExtin, apiData.db_name, new object[] { CommonInfo.ID }, false, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }

            else if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                // Only the first row is read; any further rows for the same ID are ignored.
                DataRow dr = ds.Tables[0].Rows[0];
                // No attributes object is created here, so a caller that wants these values must
                // supply one beforehand.
                if (CommonInfo.PostingGLLedgerAttributes != null)
                {
                    CommonInfo.PostingGLLedgerAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dr["GLAttribID1"]), LANRERIAConvert.ToString(dr["GLAttribName1"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dr["GLAttribID2"]), LANRERIAConvert.ToString(dr["GLAttribName2"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dr["GLAttribID3"]), LANRERIAConvert.ToString(dr["GLAttribName3"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dr["GLAttribID4"]), LANRERIAConvert.ToString(dr["GLAttribName4"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(dr["GLAttribID5"]), LANRERIAConvert.ToString(dr["GLAttribName5"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(dr["GLAttribID6"]), LANRERIAConvert.ToString(dr["GLAttribName6"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(dr["GLAttribID7"]), LANRERIAConvert.ToString(dr["GLAttribName7"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(dr["GLAttribID8"]), LANRERIAConvert.ToString(dr["GLAttribName8"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(dr["GLAttribID9"]), LANRERIAConvert.ToString(dr["GLAttribName9"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(dr["GLAttribID10"]), LANRERIAConvert.ToString(dr["GLAttribName10"]));

                    // The employee pair comes from the same row, so it is set only alongside the
                    // ten attributes.
                    CommonInfo.PostingGLLedgerAttributes.Employee.SetValue(LANRERIAConvert.ToString(dr["EmpID"]), LANRERIAConvert.ToString(dr["EmpName"]));
                }
            }
        }
    }
}
