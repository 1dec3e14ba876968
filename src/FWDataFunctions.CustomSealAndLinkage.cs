/*
 * Loads and saves custom seal vouchers, loads marine insurance vouchers, follows linkage chains,
 * deletes table rows in batches and builds opening journal vouchers from summed transaction
 * balances. The display methods run one query, copy the first row into an info object and then
 * call DisplayVoucherCommon. The save method validates, numbers and authorizes a voucher first. It
 * then collects its deletes and inserts as SetDataInfo entries and passes them to SaveVoucher in
 * one list. Linkage tracking recurses over child rows and fills a list the caller supplies, and
 * the balance routine only appends statements to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Data;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using SendGrid;
using SendGrid.Helpers.Mail;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        #region MarineInsurance
        /// <summary>
        /// Builds a marine insurance info object for one voucher ID, or returns null with
        /// strErrorInfo set. A query error, an empty result, a DisplayVoucherCommon error and any
        /// exception all end in null.
        /// </summary>
        internal static LANRERIAWebMarineInsuranceInfo Display_MarineInsurance(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, "Error");
            try
            {
                // A non-empty strErrorInfo here means the query itself failed, so the method
                // returns null without inspecting ds.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtMarineInsurance, apiData.db_name, new object[] { ID }, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // An empty or missing result is reported as "Data not Exist" so the caller can
                // tell it apart from a query failure.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAWebMarineInsuranceInfo info = new LANRERIAWebMarineInsuranceInfo();
                // Only the first row is read, so the query is expected to return the header once.
                DataRow dr = ds.Tables[0].Rows[0];
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Division.id = LANRERIAConvert.ToString(dr["DivisionID"]);
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dr["BranchID"]);
                // Voucher number parts are filled by VNo from the same row, not copied column by
                // column here.
                info.CommonInfo.VNo.Display(dr);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);

                info.Company.id = LANRERIAConvert.ToString(dr["VendorID"]);
                // The stored integer is cast straight to the enum, so a value with no matching
                // member still produces an enum value rather than an error.
                info.InsuranceType = (LANRERIAMarineInsuranceType)LANRERIAConvert.ToInt32(dr["InsuranceType"]);
                info.PolicyNo = LANRERIAConvert.ToString(dr["PolicyNo"]); 
                info.FromDate = LANRERIAConvert.ToDateTimeString(dr["FromDate"]); 
                info.ExpiryDate = LANRERIAConvert.ToDateTimeString(dr["ExpiryDate"]); 
                info.Amount = LANRERIAConvert.ToDouble(dr["Amount"]); 
                info.PremiumPaid = LANRERIAConvert.ToDouble(dr["PremiumPaid"]); 
                info.Conditions = LANRERIAConvert.ToString(dr["Conditions"]); 
                info.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);

                // This fills the shared voucher fields and the authorization state on CommonInfo.
                // Its error replaces the whole result with null.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion
        #region CustomSeal
        /// <summary>
        /// Saves a new or edited custom seal voucher. The steps run in this order: validation,
        /// voucher numbering, authorization setup, JSON snapshot, then one list of delete and
        /// insert statements for SaveVoucher. Any failing step returns its own result object, and
        /// an exception becomes an Exception result carrying its message.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CustomSeal(APIExtendedData apiData, LANRERIAWebCustomSealInfo info)
        {
            string strErrorInfo = "";
            // A null info is rejected before the try block, so it never reaches validation.
            if (info == null) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"); }
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, "Error");
            try
            {
                ret = LANRERIAWebDocumentValidation.ValidateCustomSeal(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.NONE) { return ret; }
                // SetVoucherNumber writes into info.CommonInfo.VNo. The prefix, number, suffix and
                // combined number saved below therefore come from this call.
                ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (ret.ReturnCode != LANRERIAServiceError.NONE) { return ret; }
                LANRERIAWebVoucherAuthorizationInfo auth = info.InputFor_VoucherAuthorizationInfo();
                // Errors from authorization setup arrive through strErrorInfo, not a return code,
                // so they are converted into an Exception result here.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, auth, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, strErrorInfo); }
                // The snapshot is taken after numbering and authorization so the stored JSON holds
                // the assigned number and status.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // When editing, the secondary rows are deleted first. Without this step, the
                // detail and seal-number rows inserted below would stack on top of the previous
                // save's rows.
                if (!info.CommonInfo.NewMode)
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.HSSqlML, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCustomSealSecondary, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));
                }

                // Enum values such as VType and the status fields are passed through GetHashCode,
                // which for an int-backed enum gives its numeric value.
                lstSetData.Add(new SetDataInfo(DatabaseType.HSSqlML, FCADBQueries.LANRERIASetQuerySubType.SaveEtCustomSeal,
                   new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                   new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                   new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                   new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                   new QueryParamML(ParamTypeML.NewModeMultiVariant, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                   new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                   new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                   new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate),
                   new QueryParamML(ParamTypeML.NewModeMultiVariant, info.CommonInfo.VType.GetHashCode()),
                   new QueryParamML(ParamTypeML.NewModeMultiVariant, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                   new QueryParamML(ParamTypeML.NewModeMultiVariant, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                   new QueryParamML(ParamTypeML.Guid, info.Party.id),
                   new QueryParamML(ParamTypeML.String, info.Color),
                   new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration)
                   ));
                // Each detail adds one detail row followed by one row per seal number in its
                // range.
                foreach (LANRERIAWebCustomSealDetail item in info.Detail)
                {                  
                    lstSetData.Add(new SetDataInfo(DatabaseType.HSSqlML, FCADBQueries.LANRERIASetQuerySubType.SaveEtCustomSealDetail,
                    new QueryParamML(ParamTypeML.Guid, item.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.NewModeMultiVariant, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, item.Prefix),
                    new QueryParamML(ParamTypeML.NewModeMultiVariant, item.NoOfSeal),
                    new QueryParamML(ParamTypeML.NewModeMultiVariant, item.FromNo),
                    new QueryParamML(ParamTypeML.NewModeMultiVariant, item.ToNo)
                    ));

                    // The range includes both ends. For example, Prefix "CS" with FromNo 5 and
                    // ToNo 7 gives three rows: "CS5", "CS6" and "CS7". If FromNo is greater than
                    // ToNo, no seal-number rows are added, and NoOfSeal is stored as given without
                    // being checked against the range.
                    for (int counter = item.FromNo; counter <= item.ToNo; counter++)
                    {
                        string seqCode = item.Prefix + counter;
                        // Each seal-number row gets a fresh Guid and is keyed to the voucher
                        // header ID, not to the detail ID.
                        lstSetData.Add(new SetDataInfo(DatabaseType.HSSqlML, FCADBQueries.LANRERIASetQuerySubType.SaveEtCustomSealNoDetail,
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.NewModeMultiVariant, seqCode)
                        ));
                    }
                }

                // All collected statements go to SaveVoucher in one call, so the header, details
                // and seal numbers are written together.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, auth, lstSetData, true));
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, ex.Message);
            }
        }
        /// <summary>
        /// Loads a custom seal voucher by ID, or returns null with strErrorInfo set, following the
        /// same error path as the marine insurance display.
        /// </summary>
        internal static LANRERIAWebCustomSealInfo Display_CustomSeal(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Exception, "Error");
            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtCustomSeal, apiData.db_name, new object[] { ID }, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAWebCustomSealInfo info = new LANRERIAWebCustomSealInfo();
                // Header fields are read from the first row only; the detail loop below reads
                // every row, so the query returns one row per detail with the header columns
                // repeated.
                DataRow dr = ds.Tables[0].Rows[0];
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Division.id = LANRERIAConvert.ToString(dr["DivisionID"]);
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dr["BranchID"]);
                info.CommonInfo.VNo.Display(dr);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.Party.id = LANRERIAConvert.ToString(dr["VendorID"]);
                info.Color = LANRERIAConvert.ToString(dr["Color"]);
                info.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);

                // Only the ranges are read back. The individual seal-number rows are not loaded,
                // because a save rebuilds them from FromNo and ToNo.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    LANRERIAWebCustomSealDetail detInfo = new LANRERIAWebCustomSealDetail();
                    detInfo.ID = LANRERIAConvert.ToString(row["DetailID"]);
                    detInfo.Prefix = LANRERIAConvert.ToString(row["DetPrefix"]);
                    detInfo.NoOfSeal = LANRERIAConvert.ToInt32(row["NoOfSeal"]);
                    detInfo.FromNo = LANRERIAConvert.ToInt32(row["FromNo"]);
                    detInfo.ToNo = LANRERIAConvert.ToInt32(row["ToNo"]);
                    info.Detail.Add(detInfo);
                }

                // A DisplayVoucherCommon error discards the loaded info and returns null.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion


        /// <summary>
        /// Walks the linkage tree depth-first below one detail ID and appends every descendant row
        /// to lstRow in visiting order. A query error or an empty result ends that branch silently.
        /// </summary>
        internal static void AddNextLinkageTracking(APIExtendedData apiData, List<DataRow> lstRow, string DetailID, string Level)
        {
            string strErrorInfo = string.Empty;
            // Single quotes in DetailID are doubled before being placed in the literal, and a null
            // ID becomes an empty string. Children are ordered by date, then combined voucher
            // number.
            DataSet dsNextLinkage = GetMiscData(@"Select L.DetailID, L.VoucherID, '' as VoucherName, L.VType, MstBranch.Name as BranchName, L.DocQty, LogEdit.CombinedVNo, LogEdit.VDate 
                                                                 From EtLinkage L
                                                                 LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = L.BranchID
                                                                 LEFT OUTER JOIN LogEdit ON (LogEdit.MasterVoucherID = L.VoucherID And LogEdit.Mode = 0)
                                                                 Where 1 = 1 
                                                                 And L.ParentItemID = '" + (DetailID ?? string.Empty).Replace("'", "''") + @"' 
                                                                 Order by VDate, CombinedVNo ", apiData.db_name, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsNextLinkage)) { return; }
            foreach (DataRow drLinkage in dsNextLinkage.Tables[0].Rows)
            {
                // VoucherName is the VType enum name resolved through the resource strings,
                // prefixed by Level. Level grows by three spaces per depth, so a grandchild's name
                // starts with six spaces.
                drLinkage["VoucherName"] = Level + LANRERIAResourceUtility.GetStringValue(((LANRERIAMenuMaster)LANRERIAConvert.ToInt32(drLinkage["VType"])).ToString());
                lstRow.Add(drLinkage);
                // The recursion happens right after each child is added, so descendants follow
                // their parent directly in lstRow.
                AddNextLinkageTracking(apiData, lstRow, LANRERIAConvert.ToString(drLinkage["DetailID"]), Level + "   ");
            }
        }

        /// <summary>
        /// Deletes the rows of tableName that match crit in batches of Iteration rows. crit is
        /// appended as raw SQL after the table name, so it must start with its own WHERE clause or
        /// be empty.
        /// </summary>
        internal static void QueryInPart(APIExtendedData apiData, string tableName, string crit, int Iteration)
        {
            string strErrorInfo = "";
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            // strErrorInfo is not checked; a failed count only stops the method through the
            // dataset check below.
            DataSet ds = GetMiscData(" Select Count(*) as TotalCount From " + tableName + crit, apiData.db_name, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) { return; }
            double TotalCount = LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["TotalCount"]);
            // When the count is no larger than one batch, the method returns without queuing any
            // delete.
            if (TotalCount <= Iteration) { return; }
            // One delete is queued for each step of Iteration, and the loop continues while the
            // remainder is zero or more. With 250 rows and Iteration 100, the remainders are 250,
            // 150 and 50, giving three deletes before -50 ends the loop. With exactly 200 rows,
            // the remainders 200, 100 and 0 give three deletes as well.
            while (TotalCount >= 0)
            {
                lstSetData.Add(new SetDataInfo(DatabaseType.HSSqlML, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery,
                   new QueryParamML(ParamTypeML.Query, @"Delete From " + tableName + @" Where ID IN (Select Top " + Iteration + @" ID From " + tableName + crit + @") ")
                ));
                TotalCount -= Iteration;
            }
            // Each delete is sent in its own SetData call, so every batch runs separately, and the
            // results of those calls are not checked.
            foreach (SetDataInfo item in lstSetData)
            {
                List<SetDataInfo> lst = new List<SetDataInfo>() { item };
                LANRERIAWebDataUtility.SetData(apiData, lst);
            }
        }

        /// <summary>
        /// Builds opening-style journal vouchers from transaction balances up to Upto. It creates
        /// one voucher per division and branch pair and appends its statements to lstSetData
        /// without running them. Any mode other than the exact string "Profit and Loss" takes the
        /// else branch.
        /// </summary>
        internal static void FetchProfitAndLoss_BalanceSheetData(APIExtendedData apiData, List<SetDataInfo> lstSetData, string mode, string DBName, string Upto)
        {
            string strErrorInfo = string.Empty;
            object[] QueryParametersObject = null;
            DateTime dUpto = LANRERIAConvert.ToDateTimeFromString(Upto);
            // Upto is reused to hold a SQL comparison fragment. The date is written as dd/MM/yyyy,
            // matching style 103 in CONVERT.
            Upto = " <= CONVERT(DateTime,'" + dUpto.ToString("dd/MM/yyyy") + "', 103) ";

            // Debits (DebitCredit 0) are added and credits subtracted, so a positive Amount is a
            // net debit. Both sums are rounded to two places.
            string Query = @" Select TM.DivisionID, TM.BranchID, TM.GLID, TM.SLID, TM.PartyID, TM.SubPartyID, '' as ChequeNo, Null as ClearingDate, TM.CurID, Null as ContraGLID, Null as ContraSLID, Null as ContraPartyID, Null as ContraSubPartyID, TM.EmpID, TM.GLAttribID1, TM.GLAttribID2, TM.GLAttribID3, TM.GLAttribID4, TM.GLAttribID5, TM.GLAttribID6, TM.GLAttribID7, TM.GLAttribID8, TM.GLAttribID9, TM.GLAttribID10, MstLedger.Nature, MstBranch.Code as BranchCode, 
                                   Round(Sum(Case When TM.DebitCredit = 0 then TM.Amount Else -TM.Amount End),2) as Amount, 
                                   Round(Sum(Case When TM.DebitCredit = 0 then TM.CurAmount Else -TM.CurAmount End),2) as CurAmount 
                                   From EtTransactionMaster TM
                                   LEFT OUTER JOIN MstLedger ON MstLedger.ID = TM.GLID
                                   LEFT OUTER JOIN MstLedgerGroup ON MstLedgerGroup.ID = MstLedger.GLGroupID " + Environment.NewLine + @" LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = TM.BranchID 
                                   Where TM.VDate " + Upto + " And ISNULL(TM.Exclude,0) = 0 ";

            int VType = 0;
            // The two modes pick complementary main group types, so each ledger group falls into
            // exactly one of them, and each mode sets its own VType.
            if (mode == "Profit and Loss")
            {
                VType = LANRERIAMenuMaster.ProfitAndLossJournalVoucher.GetHashCode();
                Query = Query + " And MstLedgerGroup.MainGroupType Not IN (1, 2) " + Environment.NewLine;
            }
            else
            {
                VType = LANRERIAMenuMaster.OpeningThroughSpliting.GetHashCode();
                Query = Query + " And MstLedgerGroup.MainGroupType IN (1, 2) " + Environment.NewLine;
            }

            // Rows whose rounded net Amount is zero are dropped by the HAVING clause, so every
            // detail written below has a non-zero amount.
            Query += @" Group By TM.DivisionID, TM.BranchID, TM.GLID, TM.SLID, TM.PartyID, TM.SubPartyID, TM.CurID, TM.EmpID, TM.GLAttribID1, TM.GLAttribID2, TM.GLAttribID3, TM.GLAttribID4, TM.GLAttribID5, TM.GLAttribID6, TM.GLAttribID7, TM.GLAttribID8, TM.GLAttribID9, TM.GLAttribID10, MstLedger.Nature, MstBranch.Code 
                               Having round(Sum(Case When TM.DebitCredit = 0 then TM.Amount Else -TM.Amount End),2) <> 0 ";

            // Query errors in strErrorInfo are not checked; only an invalid or empty dataset stops
            // the method.
            DataSet ds = GetMiscData(Query, DBName, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(ds)) { return; }
            // count is never reset, so line numbers continue across vouchers for different
            // branches instead of restarting at one.
            int count = 1;
            Guid PandLId = Guid.Empty;
            // Day, month and year are written without zero padding, so a single-digit day or month
            // stays one character. This text is used as the narration and inside the combined
            // voucher number.
            string narration = dUpto.Date.Day.ToString() + "-" + dUpto.Date.Month.ToString() + "-" + dUpto.Date.Year.ToString();
            Dictionary<string, double> tempDictionary = new Dictionary<string, double>();
            int Iteration = 1;
            StringBuilder InQuery = new StringBuilder();
            // A missing default PROFIT ledger throws. The exception is not caught here, so it
            // reaches the caller. The ledger supplies the contra account for every transaction
            // row.
            LANRERIALedger pGLDetail = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.PROFIT, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || pGLDetail == null)
            {
                throw new Exception(string.IsNullOrWhiteSpace(strErrorInfo) ? "Default PROFIT ledger not found" : strErrorInfo);
            }
            List<string> lstIteratedBranches = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The key joins the division and branch IDs. The dictionary only marks pairs
                // already handled, so the rows for each pair are processed once, starting from
                // that pair's first row.
                string DB = LANRERIAConvert.ToString(dr["DivisionID"]) + LANRERIAConvert.ToString(dr["BranchID"]);
                if (tempDictionary.ContainsKey(DB))
                    continue;
                tempDictionary.Add(DB, 0);

                // drFilter gathers every row of the current division and branch. These rows become
                // the detail lines of one voucher.
                DataRow[] drFilter = ds.Tables[0].Select(@"DivisionID = '" + dr["DivisionID"] + @"' And BranchID = '" + dr["BranchID"] + @"'");
                PandLId = Guid.NewGuid();
                // The prefix is the branch code plus "-OP". Every voucher uses number 1, and the
                // combined number is prefix/1/narration.
                string DocPrefix = LANRERIAConvert.ToString(dr["BranchCode"]) + "-OP";
                QueryParametersObject = new object[] {PandLId, dr["DivisionID"], dr["BranchID"], VType, DocPrefix, 1, narration, dUpto.Date, "Opening through Spliting", 0, (int)LANRERIADocumentStatus.Saved, (int)LANRERIAApprovalStatus.Approved, DocPrefix + "/" + 1 + "/" + narration, 0, string.Empty, 0, null, null, null, 0 };
                // Each generated statement passes through AddQuery with the shared InQuery buffer,
                // and Iteration is passed by reference.
                AddQuery(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucher, QueryParametersObject), InQuery, ref Iteration, lstSetData);

                double pAmt = 0;
                foreach (DataRow row in drFilter)
                {
                    Guid JVDetailID = Guid.NewGuid();

                    // The detail stores the absolute amount with a side flag: 0 when Amount is
                    // positive, otherwise 1. This matches the signs from the query. For example, a
                    // net -120.50 becomes amount 120.50 with flag 1.
                    QueryParametersObject = new object[] {JVDetailID, PandLId, count, row["GLID"], row["SLID"], row["PartyID"], row["SubPartyID"],
                                                         Math.Abs(LANRERIAConvert.ToDouble(row["Amount"])), LANRERIAConvert.ToDouble(row["Amount"]) > 0 ? 0 : 1,
                                                         row["ChequeNo"], string.Empty, string.Empty, "Opening through Spliting",
                                                         row["CurID"], 1, Math.Abs(LANRERIAConvert.ToDouble(row["CurAmount"])), 1,
                                                         (int)LANRERIADocumentStatus.Saved, row["BranchID"], row["DivisionID"], VType, LANRERIAConvert.DBMinimumDate, string.Empty, string.Empty,LANRERIAConvert.DBMinimumDate, string.Empty, string.Empty,LANRERIAConvert.DBMinimumDate,0,0};
                    AddQuery(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucherDetail, QueryParametersObject), InQuery, ref Iteration, lstSetData);
                    
                    // pAmt keeps the signed total of the branch's rows and becomes the voucher
                    // amount once all its details are queued.
                    pAmt += LANRERIAConvert.ToDouble(row["Amount"]);
                    QueryParametersObject = new object[] { JVDetailID, PandLId, row["EmpID"], row["GLAttribID1"], row["GLAttribID2"], row["GLAttribID3"], row["GLAttribID4"],
                                                        row["GLAttribID5"], row["GLAttribID6"], row["GLAttribID7"], row["GLAttribID8"], row["GLAttribID9"], row["GLAttribID10"],
                                                        VType, row["BranchID"], row["DivisionID"], null, null, null, null, 0, 0, 0,
                                                        null, null, null, string.Empty, LANRERIAConvert.DBMinimumDate, string.Empty, string.Empty, string.Empty, LANRERIAConvert.DBMinimumDate, string.Empty };
                    AddQuery(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveEtVoucherDetailExtin, QueryParametersObject), InQuery, ref Iteration, lstSetData);
                    
                    // The transaction row repeats the detail amount and side, and names the
                    // default PROFIT ledger and sub-ledger as its contra account.
                    QueryParametersObject = new object[] { Guid.NewGuid(), PandLId, JVDetailID, count, row["DivisionID"], row["BranchID"], VType, DocPrefix, 1, narration, dUpto.Date,
                                                            row["GLID"], row["SLID"], row["PartyID"], row["SubPartyID"], Math.Abs(LANRERIAConvert.ToDouble(row["Amount"])), LANRERIAConvert.ToDouble(row["Amount"]) > 0 ? 0 : 1,
                                                            row["ChequeNo"], null, string.Empty, string.Empty, "Opening through Spliting", row["CurID"], 1, Math.Abs(LANRERIAConvert.ToDouble(row["CurAmount"])), 1,
                                                            pGLDetail.Ledger.id, pGLDetail.Party_SubLedger.id, Guid.Empty, Guid.Empty, row["EmpID"], row["GLAttribID1"], row["GLAttribID2"], row["GLAttribID3"], row["GLAttribID4"],
                                                        row["GLAttribID5"], row["GLAttribID6"], row["GLAttribID7"], row["GLAttribID8"], row["GLAttribID9"], row["GLAttribID10"],
                                                        string.Empty, DocPrefix + "/" + 1 + "/" + narration, 0, string.Empty, null, null };
                    AddQuery(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster, QueryParametersObject), InQuery, ref Iteration, lstSetData);

                    count++;
                }
                // The voucher header is inserted before its details, and its amount is set
                // afterwards from the summed pAmt.
                QueryParametersObject = new object[2] { PandLId, pAmt };
                AddQuery(FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.UpdateEtJournalVoucherAmount, QueryParametersObject), InQuery, ref Iteration, lstSetData);
            }
            // Text left in InQuery after the loop is added as one final SaveMiscQuery, so the last
            // statements are not lost.
            if (InQuery.Length > 0)
            {
                lstSetData.Add(new SetDataInfo(DatabaseType.HSSqlML, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.Query, InQuery.ToString())));
            }
        }

    }
}
