/*
 * Turns voucher input into queued database writes and reads stored voucher detail back into web
 * objects. The two save methods do not write anything themselves: they build typed parameter
 * arrays and append one SetDataInfo per record to the caller's lstSetData, choosing a query
 * subtype for each. The fetch methods run a query, then either copy matching rows onto ledger
 * lines the caller already holds or build a new list of bill adjustment objects. Each method
 * reports failure through strErrorInfo rather than by throwing, and returns early when that text
 * is set.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        #region SAVE 
        /// <summary>
        /// Appends one insert request per multi-detail row of every item in Info.lstDetail, so a
        /// voucher with two items carrying three and two rows adds five entries to lstSetData. The
        /// Info objects are changed in place where a quantity is defaulted.
        /// </summary>
        internal static void SaveMultiDetail(APIExtendedData apiData, LANRERIAInputFor_SaveInMultiDetail Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            #region Initialization........................................................ 
            strErrorInfo = "";
            StringBuilder sbErr = new StringBuilder();

            // The company division setup is needed only for the serial-number flag. If its lookup
            // reports an error the method returns before queuing anything, passing that error text
            // back to the caller.
            FCANCompanyDivisionSetup objCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;
            LANRERIAYesNo pUseMultiDetailAsSerialNumber = objCompanyDivisionSetup.Inventory.UseMultiDetailAsSerialNumber;
            #endregion

            #region Multidetail

            foreach (LANRERIAInputFor_SaveInMultiDetail_ItemInfo objItem in Info.lstDetail)
            {
                // Items with a null or empty multi-detail list contribute no rows and are skipped
                // without error.
                if (objItem.lstMultiDetail == null || objItem.lstMultiDetail.Count <= 0)
                    continue;

                foreach (LANRERIAWebDocMultiDetail objMulti in objItem.lstMultiDetail)
                {
                    // When multi-detail rows serve as serial numbers, each row stands for one
                    // unit, so a zero document quantity is raised to 1. The change is written back
                    // into the caller's object. Rows with a nonzero quantity, or any row when the
                    // flag is not Yes, keep their value.
                    if (objMulti.DocQty == 0 && pUseMultiDetailAsSerialNumber == LANRERIAYesNo.Yes)
                    {
                        objMulti.DocQty = 1;
                    }

                    // A fresh GUID for every row means each queued entry inserts a new record
                    // rather than updating one.
                    Guid guiTmpId = Guid.NewGuid();
                    // Entries carry only a type and a value, so their sequence is what must line
                    // up with the query for the chosen subtype. Moving, adding or removing an
                    // entry shifts every value after it. Voucher-level fields from Info are
                    // repeated on every row.
                    QueryParamML[] paramList = new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, guiTmpId),
                        new QueryParamML(ParamTypeML.Guid, Info.VID),
                        new QueryParamML(ParamTypeML.Guid, objItem.ID),
                        new QueryParamML(ParamTypeML.Text, objMulti.Attibute1.name),
                        new QueryParamML(ParamTypeML.Text, objMulti.Attibute2.name),
                        new QueryParamML(ParamTypeML.Text, objMulti.Attibute3.name),
                        new QueryParamML(ParamTypeML.Text, objMulti.Attibute4.name),
                        new QueryParamML(ParamTypeML.Text, objMulti.Attibute5.name),
                        new QueryParamML(ParamTypeML.Guid, objMulti.Attibute1.id),
                        new QueryParamML(ParamTypeML.Guid, objMulti.Attibute2.id),
                        new QueryParamML(ParamTypeML.Guid, objMulti.Attibute3.id),
                        new QueryParamML(ParamTypeML.Guid, objMulti.Attibute4.id),
                        new QueryParamML(ParamTypeML.Guid, objMulti.Attibute5.id),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.DocQty),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.StkQty),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.GPackQty),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.PackQty),
                        new QueryParamML(ParamTypeML.Int, Info.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, Info.BranchID),
                        new QueryParamML(ParamTypeML.Guid, Info.DivisionID),
                        new QueryParamML(ParamTypeML.Text, Info.VNo.Prefix),
                        new QueryParamML(ParamTypeML.Int, Info.VNo.Num),
                        new QueryParamML(ParamTypeML.Guid, objItem.ItemID),
                        new QueryParamML(ParamTypeML.Guid, objItem.SubItemID),
                        new QueryParamML(ParamTypeML.Guid, objItem.UPCID),
                        new QueryParamML(ParamTypeML.Text, Info.VNo.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.DateTime, Info.VDate),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.GrossWt),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.TareWt),
                        new QueryParamML(ParamTypeML.Decimal, objMulti.NetWt),
                        new QueryParamML(ParamTypeML.Guid, ""),
                        new QueryParamML(ParamTypeML.Guid, objItem.parentDetailID),
                    };

                    // Salary vouchers store their rows through the SaveSecondaryMultiDetail
                    // subtype. Every other voucher type uses SaveEtMultiDetail with the same
                    // parameter list.
                    if (Info.VType == LANRERIAVoucherType.SalaryVoucher)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.MySQLDataBase, LANRERIASetQuerySubType.SaveSecondaryMultiDetail, paramList));
                    }
                    else
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.MySQLDataBase, LANRERIASetQuerySubType.SaveEtMultiDetail, paramList));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Queues at most one TDS record for a voucher line, built from the per-line deduction
        /// figures in TDSInfo and the voucher context in TDSCommonInfo.
        /// </summary>
        internal static void SaveEtTDSDetail(APIExtendedData apiData, LANRERIAWebTDSInfo TDSInfo, LANRERIAInputFor_SaveInTDSDetail TDSCommonInfo, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            #region Initialization........................................................ 
            strErrorInfo = "";

            // Nothing is queued, and strErrorInfo stays empty, when TDSInfo is null, its section
            // id is not a valid GUID, or its total TDS is zero.
            if (TDSInfo == null || !LANRERIAValidateData.IsValidGUID(TDSInfo.Section.id) || TDSInfo.TotalTDS == 0) return;

            Guid guiTmpId = System.Guid.Empty;
            // An ID already present on TDSInfo is reused as the record key. When it converts to an
            // empty GUID, a new key is generated instead.
            if (LANRERIAConvert.ToGuid(TDSInfo.ID) == Guid.Empty)
            {
                guiTmpId = Guid.NewGuid();
            }
            else
            {
                guiTmpId = LANRERIAConvert.ToGuid(TDSInfo.ID);
            }

            // A missing GL is filled from the party master, but only when a valid party is given.
            // The result is written back onto TDSCommonInfo. Any error text from that lookup is
            // returned through strErrorInfo, and the method still queues the record.
            if (!LANRERIAValidateData.IsValidGUID(TDSCommonInfo.GLID) && LANRERIAValidateData.IsValidGUID(TDSCommonInfo.PartyID))
            {
                TDSCommonInfo.GLID = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, TDSCommonInfo.PartyID, out strErrorInfo).GL.id;
            }
            #endregion

            #region Save TDS Details
            // Every monetary field passes through ToBaseCurrency with the voucher's ConvRate,
            // while percentage rates such as TDSRate, EDURate and the WCT, ESI and PF rates are
            // stored as given. The WCT, ESI, PF, cash discount and currency fluctuation blocks are
            // read through their sub-objects on TDSInfo, so those objects are dereferenced
            // whenever the guard above passes.
            lstSetData.Add(new SetDataInfo(DatabaseType.MySQLDataBase, LANRERIASetQuerySubType.SaveEtTDSInfo,
            new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Guid, guiTmpId),
                new QueryParamML(ParamTypeML.Guid, TDSCommonInfo.VID),
                new QueryParamML(ParamTypeML.Guid, TDSCommonInfo.DetailID),
                new QueryParamML(ParamTypeML.Text,TDSCommonInfo.CombineVoucherNumber),
                new QueryParamML(ParamTypeML.DateTime,TDSCommonInfo.VDate),
                new QueryParamML(ParamTypeML.Int,TDSCommonInfo.VType.GetHashCode()),
                new QueryParamML(ParamTypeML.Guid,TDSCommonInfo.GLID),
                new QueryParamML(ParamTypeML.Guid,TDSCommonInfo.SLID),
                new QueryParamML(ParamTypeML.Guid,TDSCommonInfo.PartyID),
                new QueryParamML(ParamTypeML.Guid,TDSCommonInfo.SubPartyID),
                new QueryParamML(ParamTypeML.Guid,null),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.Section.id),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.GrossAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.TDSRate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.TDSAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.EDURate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.EDUAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.CessRate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.CessAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.SurchargeRate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.SurchargeAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.TDSLedger.id),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.TDSSubLedger.id),

                new QueryParamML(ParamTypeML.Guid,TDSCommonInfo.BranchID),
                new QueryParamML(ParamTypeML.Guid,TDSCommonInfo.DivisionID),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.Advance,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.NetAmount,TDSCommonInfo.ConvRate)),
                // Saving WCT Detail--------------------------------------------
                new QueryParamML(ParamTypeML.Guid,TDSInfo.WCT.PostingGL.id),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.WCT.PostingSL.id),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.WCT.GrossAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.WCT.Rate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.WCT.Ded_Amount,TDSCommonInfo.ConvRate)),
                // Saving ESI Detail--------------------------------------------
                new QueryParamML(ParamTypeML.Guid,TDSInfo.ESI.PostingGL.id),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.ESI.PostingSL.id),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.ESI.GrossAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.ESI.Rate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.ESI.Ded_Amount,TDSCommonInfo.ConvRate)),
                // Saving PF Detail----------------------------------------------
                new QueryParamML(ParamTypeML.Guid,TDSInfo.PF.PostingGL.id),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.PF.PostingSL.id),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.PF.GrossAmount,TDSCommonInfo.ConvRate)),
                new QueryParamML(ParamTypeML.Decimal,TDSInfo.PF.Rate),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.PF.Ded_Amount,TDSCommonInfo.ConvRate)),

                // Saving CashDiscount Detail------------------------------------
                new QueryParamML(ParamTypeML.Guid,TDSInfo.CashDiscount.PostingGL.id),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.CashDiscount.PostingSL.id),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.CashDiscount.Ded_Amount,TDSCommonInfo.ConvRate)),
                // Saving Currency Fluctuation-----------------------------------
                new QueryParamML(ParamTypeML.Guid,TDSInfo.CurrencyFluctuation.PostingGL.id),
                new QueryParamML(ParamTypeML.Guid,TDSInfo.CurrencyFluctuation.PostingSL.id),
                new QueryParamML(ParamTypeML.Decimal,LANRERIAConvert.ToBaseCurrency(TDSInfo.CurrencyFluctuation.Ded_Amount,TDSCommonInfo.ConvRate))
            }
            ));
            #endregion
        }
        #endregion

        #region Fetch 
        /// <summary>
        /// Fills extra line data (employee, against-order, GL attributes, WCT, cash discount, fluctuation) into
        /// the given ledger lines from one query for the whole voucher.
        /// </summary>
        internal static void DisplayFinanceVoucherDetailExtin(APIExtendedData apiData, string VID, List<LANRERIAWebDocLedgerDetail> lstDetail, out string strErrorInfo)
        {
            // A single query returns the extra fields for every line of voucher VID at once. On a
            // query error the method returns with the lines unchanged and the error text set.
            DataSet ldstmp = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEtVoucherDetailExtin, apiData.db_name, new object[] { VID }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return;

            // An empty or invalid result leaves every line as it was and reports no error.
            if (LANRERIAValidateData.IsNotValidDataSet(ldstmp)) return;
            foreach (LANRERIAWebDocLedgerDetail dr in lstDetail)
            {
                // Rows are matched to a line by the line's ID through a DataTable filter. A line
                // with no matching row keeps all of its current values.
                DataRow[] ldrfilter = ldstmp.Tables[0].Select("ID = '" + dr.ID + "'");
                if (ldrfilter == null || ldrfilter.Length == 0) continue;
                // If several rows share an ID, only the first returned row is applied.
                DataRow ldrdata = ldrfilter[0];

                // Employee gets both id and name, whereas the against-order and attribute fields
                // below receive only an id.
                dr.Attribute.Employee.SetValue(LANRERIAConvert.ToString(ldrdata["EmpID"]), LANRERIAConvert.ToString(ldrdata["EmpName"]));
                dr.AgainstOrder.SetValue(LANRERIAConvert.ToString(ldrdata["AgainstOrderID"]));

                dr.Attribute.Attribute1.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID1"]));
                dr.Attribute.Attribute2.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID2"]));
                dr.Attribute.Attribute3.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID3"]));
                dr.Attribute.Attribute4.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID4"]));
                dr.Attribute.Attribute5.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID5"]));
                dr.Attribute.Attribute6.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID6"]));
                dr.Attribute.Attribute7.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID7"]));
                dr.Attribute.Attribute8.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID8"]));
                dr.Attribute.Attribute9.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID9"]));
                dr.Attribute.Attribute10.SetValue(LANRERIAConvert.ToString(ldrdata["GLAttribID10"]));

                dr.TDSInfo.WCT.PostingGL.SetValue(LANRERIAConvert.ToString(ldrdata["WCTGLID"]));
                dr.TDSInfo.WCT.PostingSL.SetValue(LANRERIAConvert.ToString(ldrdata["WCTSLID"]));
                dr.TDSInfo.WCT.Ded_Amount = LANRERIAConvert.ToDouble(ldrdata["WCTAmount"]);
                dr.TDSInfo.CashDiscount.PostingGL.SetValue(LANRERIAConvert.ToString(ldrdata["CDGLID"]));
                dr.TDSInfo.CashDiscount.PostingSL.SetValue(LANRERIAConvert.ToString(ldrdata["CDSLID"]));
                dr.TDSInfo.CashDiscount.Ded_Amount = LANRERIAConvert.ToDouble(ldrdata["CashDiscount"]);
                dr.TDSInfo.CurrencyFluctuation.PostingGL.SetValue(LANRERIAConvert.ToString(ldrdata["FluctuationGLID"]));
                dr.TDSInfo.CurrencyFluctuation.PostingSL.SetValue(LANRERIAConvert.ToString(ldrdata["FluctuationSLID"]));
                dr.TDSInfo.CurrencyFluctuation.Ded_Amount = LANRERIAConvert.ToDouble(ldrdata["Fluctuation"]);
            }
        }

        /// <summary>
        /// Returns the outstanding-bill adjustments stored for one voucher detail, or for a whole
        /// voucher when no valid detail id is given. It returns null when the query reports an
        /// error, and an empty list when the query finds nothing.
        /// </summary>
        internal static List<LANRERIAWebBillAdjustmentDetail> DisplayBillOutstandingDetail(APIExtendedData apiData, string DetailID, string VID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            string StrWhere = "";
            // A valid DetailID takes precedence, and VID is then ignored. Only one of the two
            // conditions is ever appended to the filter.
            if (LANRERIAValidateData.IsValidGUID(DetailID))
            {
                StrWhere += " And OS.VDetailID = '" + DetailID + "'";
            }
            else
            {
                // An invalid VID is replaced by Guid.Empty, so only well-formed GUID text is
                // placed into the query string.
                string safeVID = LANRERIAValidateData.IsValidGUID(VID) ? VID : Guid.Empty.ToString();
                StrWhere += " And OS.VID = '" + safeVID + "'";
            }
            // Rows whose BillID equals their own VID are left out. So are rows whose BillID equals
            // their VDetailID, with nulls on either side replaced by the same fallback before the
            // two are compared.
            DataSet ldstmp = FWDataFunctions.GetMiscData("Select OS.BillID, OS.BillNo, OS.BillDate, OS.DebitCredit, OS.Amount, OS.CurID, MstCurrency.Name as CurName, " +
                " OS.Fluctuation, OS.Remark, OS.CDPer,  OS.CDAmount, OS.WCTPer, OS.WCTAmount, OS.TDSPer, OS.TDSAmount, OS.LocalConvRate " +
                " From EtBillOutstanding OS " +
                " LEFT OUTER JOIN MstCurrency ON MstCurrency.ID = OS.CurID " +
                " Where 1=1 " + StrWhere + " And BillID <> VID " +
                "And ISNULL(BillID,'00000000-0000-0000-0000-000000000000') <> ISNULL(VDetailID,'00000000-0000-0000-0000-000000000000') ", apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

            if (LANRERIAValidateData.IsNotValidDataSet(ldstmp))
                return new List<LANRERIAWebBillAdjustmentDetail>();

            List<LANRERIAWebBillAdjustmentDetail> listBillOutstanding = new List<LANRERIAWebBillAdjustmentDetail>();
            foreach (System.Data.DataRow drBill in ldstmp.Tables[0].Rows)
            {
                LANRERIAWebBillAdjustmentDetail objBillOutstanding = new LANRERIAWebBillAdjustmentDetail();
                // LocalConvRate is the divisor for AdjustNow. A missing or zero rate becomes 1.00
                // so the division below cannot be by zero.
                objBillOutstanding.BillConversionRate = LANRERIAConvert.ToDouble(drBill["LocalConvRate"]);
                if (objBillOutstanding.BillConversionRate == 0)
                    objBillOutstanding.BillConversionRate = 1.00;
                // AdjustNow is the stored amount divided by the bill's rate. For example, Amount
                // 150 with rate 1.5 gives 100, and Amount 150 with rate 0 gives 150 after the
                // fallback. Fluctuation and the discount, WCT and TDS amounts are copied as
                // stored, without this division.
                objBillOutstanding.AdjustNow = LANRERIAConvert.ToDouble(drBill["Amount"]) / objBillOutstanding.BillConversionRate;
                // The bill date is converted to a DateTime and then back to display text through
                // LANRERIAConvert.
                objBillOutstanding.BillDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(drBill["BillDate"]));
                objBillOutstanding.BillID = LANRERIAConvert.ToString(drBill["BillID"]);
                objBillOutstanding.BillNo = LANRERIAConvert.ToString(drBill["BillNo"]);
                objBillOutstanding.Currency.SetValue(LANRERIAConvert.ToString(drBill["CurID"]), LANRERIAConvert.ToString(drBill["CurName"]));
                objBillOutstanding.FluctuationAmount = LANRERIAConvert.ToDouble(drBill["Fluctuation"]);
                objBillOutstanding.Remark = LANRERIAConvert.ToString(drBill["Remark"]);

                objBillOutstanding.TDSInfo.DiscountRate = LANRERIAConvert.ToDouble(drBill["CDPer"]);
                objBillOutstanding.TDSInfo.DiscountAmount = LANRERIAConvert.ToDouble(drBill["CDAmount"]);
                objBillOutstanding.TDSInfo.TDSRate = LANRERIAConvert.ToDouble(drBill["TDSPer"]);
                objBillOutstanding.TDSInfo.TDSAmount = LANRERIAConvert.ToDouble(drBill["TDSAmount"]);
                objBillOutstanding.TDSInfo.WCTRate = LANRERIAConvert.ToDouble(drBill["WCTPer"]);
                objBillOutstanding.TDSInfo.WCTAmount = LANRERIAConvert.ToDouble(drBill["WCTAmount"]);
                // A stored DebitCredit of 0 maps to Credit, and every other integer, for example
                // 1, maps to Debit.
                objBillOutstanding.BillDebitCredit = LANRERIAConvert.ToInt32(drBill["DebitCredit"]) == 0 ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit;
                listBillOutstanding.Add(objBillOutstanding);
            }
            // Rows are added in the order the query returned them. No sorting or grouping is
            // applied here.
            return listBillOutstanding;
        }
        #endregion
    }
}
