using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// FWDataFunctions' lookups that the other parts' files call: ledger balances and attribute slots, salesman and
    /// user-group scopes, POS counters, order adjustments, ledger/item line checks, integration results.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        #region Ledger balance

        /// <summary>
        /// The balance (debit minus credit, base currency) of the postings (EtTransactionMaster) of one ledger, sub
        /// ledger, party or sub party up to a date (BeforeDate: before it), leaving out the voucher being edited.
        /// Branches and divisions are comma-separated ids (quoted or not); empty means all. ExtraCriteria is an
        /// extra condition on the postings ("And EmpID = '...'").
        /// </summary>
        internal static double GetLedgerBalance(APIExtendedData apiData, GetBalanceType BalanceType, Guid ID, string Branches, string Divisions, DateTime UptoDate, Guid ExcludeVoucherID, out string strErrorInfo, string AccountCode = "", BalanceDisplayMode DisplayMode = BalanceDisplayMode.DEFAULT, string ExtraCriteria = "", bool ForCurrency = false)
        {
            strErrorInfo = string.Empty;
            string column;
            switch (BalanceType)
            {
                case GetBalanceType.Party:
                case GetBalanceType.PartyWise:
                case GetBalanceType.ALL_PARTY_VOUCHER:
                    column = "(PartyID = '" + ID + "')";
                    break;
                case GetBalanceType.SubLedger:
                case GetBalanceType.VOUCHER_BALANCE_PARTY:
                    column = "(SLID = '" + ID + "' Or SubPartyID = '" + ID + "')";
                    break;
                case GetBalanceType.VOUCHER_BALANCE_LEDGER:
                    column = "(SLID = '" + ID + "' Or GLID = '" + ID + "')";
                    break;
                case GetBalanceType.Ledger:
                    column = "(GLID = '" + ID + "' Or PartyID = '" + ID + "')";
                    break;
                default:
                    column = "(GLID = '" + ID + "')";
                    break;
            }
            string sql = " Select ISNULL(Sum(Case When DebitCredit = 0 Then " + (ForCurrency ? "CurAmount" : "Amount") + " Else -" + (ForCurrency ? "CurAmount" : "Amount") + " End), 0) As Balance "
                + " From EtTransactionMaster Where " + column;
            if (UptoDate != LANRERIAConvert.DBMinimumDate && UptoDate != DateTime.MinValue)
            {
                sql += BalanceType == GetBalanceType.BeforeDate
                    ? " And VDate < " + FWUtilityFunction.GetDate(UptoDate.Date)
                    : " And VDate <= " + FWUtilityFunction.GetDate(UptoDate.Date.AddDays(1).AddSeconds(-1));
            }
            if (ExcludeVoucherID != Guid.Empty)
            {
                sql += " And VID <> '" + ExcludeVoucherID + "'";
            }
            sql += IDListCriteria("BranchID", Branches) + IDListCriteria("DivisionID", Divisions);
            if (!string.IsNullOrWhiteSpace(ExtraCriteria))
            {
                sql += " " + ExtraCriteria;
            }
            DataSet ds = GetMiscData(sql, apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return 0;
            }
            return Math.Round(LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["Balance"]), 2);
        }

        /// <summary>
        /// " And Column IN ('id', ...)" for the valid ids of a comma-separated list (quoted or not); empty when none.
        /// </summary>
        private static string IDListCriteria(string Column, string IDs)
        {
            if (string.IsNullOrWhiteSpace(IDs))
            {
                return string.Empty;
            }
            List<string> lst = new List<string>();
            foreach (string part in IDs.Split(','))
            {
                Guid g;
                if (Guid.TryParse(part.Trim().Trim('\''), out g) && g != Guid.Empty)
                {
                    lst.Add("'" + g + "'");
                }
            }
            return lst.Count == 0 ? string.Empty : " And " + Column + " IN (" + string.Join(",", lst) + ")";
        }

        /// <summary>
        /// Which of the ten ledger attribute slots (1 to 10) carries the document of the given kind for the ledger:
        /// the first setup row of that document type (its ApplicableFor is a LANRERIAApplicableForGL kind, which
        /// names no ledgers); 0 when none is set up.
        /// </summary>
        internal static int GetLedgerAttributeIndex(APIExtendedData apiData, LANRERIADocumentBased DocumentType, Guid LedgerID, out string strErrorInfo)
        {
            List<LANRERIAWebGLAttributeSetupInfo> lstSetup = LANRERIAWebServiceStaticData.GetLedgerAttributeSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || lstSetup == null)
            {
                return 0;
            }
            foreach (LANRERIAWebGLAttributeSetupInfo setup in lstSetup.OrderBy(s => s.Sequence))
            {
                if (setup.DocumentType != DocumentType || setup.Sequence < 1 || setup.Sequence > 10)
                {
                    continue;
                }
                return setup.Sequence;
            }
            return 0;
        }

        /// <summary>
        /// Which of the ten item attribute slots (1 to 10, MstItemExtin's attribute columns) carries the document of the
        /// given kind for items of the sub group: the item attribute setup row of that group and document type; 0 when none.
        /// </summary>
        internal static int GetItemAttributeIndex(APIExtendedData apiData, LANRERIADocumentBased DocumentType, Guid SubGroupID, out string strErrorInfo)
        {
            List<LANRERIAWebItemAttributeSetupInfo> lstSetup = FWConfigurationFunction.GetItemAttributeInfo(apiData, SubGroupID.ToString(), ((int)DocumentType).ToString(), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || lstSetup == null)
            {
                return 0;
            }
            LANRERIAWebItemAttributeSetupInfo setup = lstSetup.Where(s => s.DocumentType == DocumentType && s.Sequence >= 1 && s.Sequence <= 10).OrderBy(s => s.Sequence).FirstOrDefault();
            return setup == null ? 0 : setup.Sequence;
        }

        /// <summary>
        /// Which of the ten sub-detail attribute slots (1 to 10) carries the document of the given kind for the item:
        /// the sub-detail attribute setup row of the item's sub group (MstItem.SubGroupID) and that document type; 0
        /// when the item or such a row is not there.
        /// </summary>
        internal static int GetItemSubDetailAttributeIndex(APIExtendedData apiData, LANRERIADocumentBased DocumentType, Guid ItemID, out string strErrorInfo)
        {
            DataSet ds = GetMiscData("Select SubGroupID From MstItem Where ID = '" + ItemID + "'", apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return 0;
            }
            Guid subGroupID = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["SubGroupID"]);
            if (subGroupID == Guid.Empty)
            {
                return 0;
            }
            List<LANRERIAWebItemSubDetailAttributeSetupInfo> lstSetup = LANRERIAWebServiceStaticData.GetSubDetailAttributeSetup(apiData, subGroupID.ToString(), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || lstSetup == null)
            {
                return 0;
            }
            LANRERIAWebItemSubDetailAttributeSetupInfo setup = lstSetup.Where(s => s.DocumentType == DocumentType && s.Sequence >= 1 && s.Sequence <= 10).OrderBy(s => s.Sequence).FirstOrDefault();
            return setup == null ? 0 : setup.Sequence;
        }

        #endregion

        #region Salesman and user group scope

        /// <summary>
        /// The salesman and every salesman under them in the sales team (MstSalesTeam.ParentID), quoted and comma
        /// separated for an IN list.
        /// </summary>
        internal static string GetChildSalesmanIDForSalesman(APIExtendedData apiData, Guid SalesmanID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            List<Guid> found = new List<Guid>() { SalesmanID };
            List<Guid> level = new List<Guid>() { SalesmanID };
            while (level.Count > 0 && found.Count < 10000)
            {
                DataSet ds = GetMiscData("Select ID From MstSalesTeam Where ParentID IN (" + string.Join(",", level.Select(g => "'" + g + "'")) + ")", apiData.db_name, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    break;
                }
                level = ds.Tables[0].Rows.Cast<DataRow>().Select(dr => LANRERIAConvert.ToGuid(dr["ID"])).Where(g => g != Guid.Empty && !found.Contains(g)).ToList();
                found.AddRange(level);
            }
            return string.Join(",", found.Select(g => "'" + g + "'"));
        }

        /// <summary>
        /// The user groups the current user may see in lists: their own group, quoted for an IN list; empty (no limit)
        /// for an administrator or a user without a group.
        /// </summary>
        internal static string GetUserGroupIDForCurrentUserGroup(APIExtendedData apiData, out string strErrorInfo)
        {
            FCANUserInfo user = LANRERIAWebServiceStaticData.GetUserMasterInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || user == null)
            {
                return string.Empty;
            }
            if (LANRERIAConvert.ToGuid(user.Basic.ID) == LANRERIAGuidConstants.DefSuperAdminID || !LANRERIAValidateData.IsValidGUID(user.Basic.UserGroupID))
            {
                return string.Empty;
            }
            return "'" + LANRERIAConvert.ToGuid(user.Basic.UserGroupID) + "'";
        }

        #endregion

        #region POS counter, order adjustment, customization

        /// <summary>
        /// A POS counter as saved in the counter master (MstCounter) with its warehouses; an empty counter (with empty
        /// ids) when it does not exist.
        /// </summary>
        internal static LANRERIAWebCounterMasterInfo Display_CounterMaster(APIExtendedData apiData, string CounterID, out string strErrorInfo)
        {
            LANRERIAWebCounterMasterInfo info = new LANRERIAWebCounterMasterInfo();
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstCounter, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(CounterID).ToString() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return info;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
            info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
            info.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
            info.Store.SetValue(LANRERIAConvert.ToString(dr["StoreID"]));
            info.MachineNo = LANRERIAConvert.ToString(dr["MachineNo"]);
            info.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
            info.DefaultCustomer.SetValue(LANRERIAConvert.ToString(dr["DefaultCustomerID"]));
            info.DefaultBrand.SetValue(LANRERIAConvert.ToString(dr["DefaultBrandID"]));
            info.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]));
            info.LookupLength = LANRERIAConvert.ToInt32(dr["LookupLength"]);
            info.MaxDiscount = LANRERIAConvert.ToString(dr["MaxDiscount"]);
            info.PrintCopies = LANRERIAConvert.ToString(dr["PrintCopies"]);
            info.WarehouseIDs = GetCommonMappingString(apiData, info.CommonInfo.ID, LANRERIAMappingType.Store_Counter_Warehouse, out strErrorInfo);
            return info;
        }

        /// <summary>
        /// How much of an order has already been adjusted by other vouchers: the postings against the order on the
        /// given side (0 debit, 1 credit), leaving out the voucher being saved.
        /// </summary>
        internal static double GetAmountAdjusted(APIExtendedData apiData, Guid OrderID, Guid VoucherID, int DebitCredit)
        {
            string strErrorInfo;
            DataSet ds = GetMiscData("Select ISNULL(Sum(Amount), 0) As Adjusted From EtTransactionMaster Where OrderID = '" + OrderID + "' And VID <> '" + VoucherID + "' And DebitCredit = " + DebitCredit,
                apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return 0;
            }
            return LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["Adjusted"]);
        }

        /// <summary>
        /// Whether the company runs the body-care customization, whose documents carry carton/panel multi-detail.
        /// </summary>
        internal static bool IsBodyCareCartonPanelApplicable(APIExtendedData apiData, LANRERIAMenuMaster VType, out string strErrorInfo)
        {
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || setup == null || setup.General == null)
            {
                return false;
            }
            return string.Compare(LANRERIAConvert.ToString(setup.General.CustomizationFor), "BodyCare", StringComparison.OrdinalIgnoreCase) == 0;
        }

        #endregion

        #region Line checks

        /// <summary>
        /// Checks a ledger line of a voucher against what the line itself cannot tell: a ledger is named, the amount is
        /// on one side only and not zero, a sub party only where the party has them, and the ledger's attributes that
        /// may not be blank are filled.
        /// </summary>
        internal static LANRERIAServiceRetObject LedgerDetailInputIsValid(APIExtendedData apiData, LANRERIAInputFor_LedgerDetailValidation input, LANRERIAWebDocLedgerDetail detail)
        {
            if (input == null || detail == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + (input == null ? "input" : "detail"));
            }
            string row = "Row " + input.ClickedRowSequence + ": ";
            if (!LANRERIAValidateData.IsValidGUID(detail.Ledger.id) && !LANRERIAValidateData.IsValidGUID(detail.Party.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Ledger is required");
            }
            if (detail.DebitAmount < 0 || detail.CreditAmount < 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Amount cannot be negative");
            }
            if (detail.DebitAmount != 0 && detail.CreditAmount != 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Amount can be either debit or credit");
            }
            if (detail.DebitAmount == 0 && detail.CreditAmount == 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Amount is required");
            }
            if (!input.IsSubPartyApplicable && LANRERIAValidateData.IsValidGUID(detail.SubParty.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Sub party is not applicable for the party");
            }
            if (input.GLAttributeSetup != null && detail.Attribute != null)
            {
                foreach (LANRERIAWebGLAttributeSetupInfo setup in input.GLAttributeSetup)
                {
                    if (setup.AllowBlank || setup.Sequence < 1 || setup.Sequence > 10)
                    {
                        continue;
                    }
                    if (!LANRERIAValidateData.IsValidGUID(AttributeID(detail.Attribute, setup.Sequence)))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + setup.Description + " is required");
                    }
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Checks an item line of a document: an item is named, its quantity is not zero, its rate not negative, it is
        /// not repeated where the document does not allow it, and its multi-detail fits the setup.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemDetailInput(APIExtendedData apiData, LANRERIAValidateItemDetailInput input)
        {
            if (input == null || input.Detail == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            string strErrorInfo = string.Empty;
            dynamic Detail = input.Detail;
            LANRERIAMenuMaster VType = input.CommonInfo.VType;
            string row = "Row " + input.ClickedRowSequence + ": ";
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToString(Detail.Item.id)))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Item is required");
            }
            if (LANRERIAConvert.ToDouble(Detail.DocQty) == 0 && input.MakeTo != LANRERIAMakeTo.Cancellation)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Quantity is required");
            }
            if (LANRERIAConvert.ToDouble(Detail.Rate) < 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Rate cannot be negative");
            }
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
            }
            if (input.ListDetail != null && docSetup != null && IsDuplicateItemExist(Detail, input.ListDetail, input.ClickedRowSequence, docSetup))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, row + "Item is repeated");
            }
            LANRERIAServiceRetObject ret = ValidateMultiDetail(apiData, Detail, VType, input.CommonInfo.Branch.id, input.GodownID);
            if (ret.ReturnCode != LANRERIAServiceError.OK && ret.ReturnCode != LANRERIAServiceError.NothingToReturn)
            {
                return ret;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// The id held in attribute slot n (1 to 10) of an attribute set (its fields Attribute1 .. Attribute10).
        /// </summary>
        private static string AttributeID(object Attributes, int n)
        {
            if (Attributes == null) return string.Empty;
            System.Reflection.FieldInfo field = Attributes.GetType().GetField("Attribute" + n);
            object value = field != null ? field.GetValue(Attributes) : Attributes.GetType().GetProperty("Attribute" + n)?.GetValue(Attributes);
            IDName idName = value as IDName;
            return idName == null ? string.Empty : idName.id;
        }

        #endregion

        #region Integration

        /// <summary>
        /// The program's answer for an outside system's result: its code 0 is OK with its data, anything else an error
        /// with its message; no result at all is an error.
        /// </summary>
        internal static LANRERIAServiceRetObject ReturnFromIntegration(Integration.IntegrationRetObject ret)
        {
            if (ret == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "No response from integration");
            }
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(ret.ReturnCode == 0 ? LANRERIAServiceError.OK : LANRERIAServiceError.Error, ret.Message);
            result.JsonDataTable = ret.JsonDataTable;
            return FWUtilityFunction.ReturnWithQuery(result);
        }

        #endregion
    }
}
