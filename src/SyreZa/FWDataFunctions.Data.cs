using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The data service's functions that its operations call and the first commit lacks: lock periods, common
    /// mappings, document status changes (cancel, force close, restore), generic contacts and small lookups.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        #region Lock Period

        /// <summary>
        /// Replaces the division's locked periods with the given list (an empty list unlocks every period). A period
        /// whose dates cannot be read, or whose end is before its start, rejects the whole list.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LockPeriod(APIExtendedData apiData, List<LANRERIAWebLockPeriodInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }
            try
            {
                List<SetDataInfo> lstSetData = new List<SetDataInfo>();
                lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteCompLockPeriod, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, apiData.division_id)
                }));
                foreach (LANRERIAWebLockPeriodInfo info in info_list)
                {
                    DateTime dtFrom = LANRERIAConvert.ToDateTimeFromString(info.PeriodFrom);
                    DateTime dtTo = LANRERIAConvert.ToDateTimeFromString(info.PeriodTo);
                    if (dtFrom == LANRERIAConvert.DBMinimumDate || dtTo == LANRERIAConvert.DBMinimumDate)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Period: " + info.PeriodFrom + " - " + info.PeriodTo);
                    }
                    if (dtTo < dtFrom)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Period To cannot be before Period From: " + info.PeriodFrom + " - " + info.PeriodTo);
                    }
                    lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveCompanyLockPeriod, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, apiData.division_id),
                        new QueryParamML(ParamTypeML.Date, dtFrom.Date),
                        new QueryParamML(ParamTypeML.Date, dtTo.Date)
                    }));
                }
                LANRERIAServiceRetObject ret = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                // The division setup caches the locked periods that the voucher checks read.
                if (ret.ReturnCode == LANRERIAServiceError.OK)
                {
                    LANRERIAWebServiceStaticData.ClearCompanyDivisionSetup(apiData);
                }
                return ret;
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: SaveUpdate_LockPeriod: " + ex.Message);
            }
        }

        #endregion

        #region Common Mapping

        /// <summary>
        /// The ids mapped to a master under one mapping type (MapCommon rows with ID1 = the master), comma separated in
        /// the order they were saved; empty when none.
        /// </summary>
        internal static string GetCommonMappingString(APIExtendedData apiData, string ID, LANRERIAMappingType MappingType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMapCommon, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID).ToString(), MappingType.GetHashCode() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return string.Empty;
            }
            return string.Join(",", ds.Tables[0].Rows.Cast<DataRow>().Select(dr => LANRERIAConvert.ToString(dr["ID2"])));
        }

        #endregion

        #region Serial numbers

        /// <summary>
        /// One character for a month ("01" to "12") in serial-number prefixes: 1 to 9 for January to September, then
        /// A, B and C for October to December; empty for anything else.
        /// </summary>
        internal static string GetGDNMonthCode(string Month)
        {
            int iMonth = LANRERIAConvert.ToInt32(Month);
            if (iMonth < 1 || iMonth > 12)
            {
                return string.Empty;
            }
            return "123456789ABC".Substring(iMonth - 1, 1);
        }

        #endregion

        #region Document status

        /// <summary>
        /// The production order generated from a BOM, routing, die or mould: the production order linked to it
        /// (EtLinkage with the document as parent), or empty.
        /// </summary>
        internal static string GetProductionOrderID(APIExtendedData apiData, string VID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectProductionOrderInfo, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(VID).ToString(), LANRERIAMenuMaster.PRODUCTION_ORDER.GetHashCode() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return string.Empty;
            }
            return LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["ID"]);
        }

        /// <summary>
        /// Queues the cancellation of a document: only a document in Normal status can be cancelled.
        /// </summary>
        internal static LANRERIAServiceRetObject CancelDocument(APIExtendedData apiData, LANRERIAInputForUpdateDocumentStatus info, List<SetDataInfo> lstSetData)
        {
            return ChangeDocumentStatus(apiData, info, lstSetData, new[] { LANRERIADocumentStatus.Normal }, LANRERIADocumentStatus.Cancel, "Cancel");
        }

        /// <summary>
        /// Queues the force close (short close) of a document still in Normal status.
        /// </summary>
        internal static LANRERIAServiceRetObject ForceCloseDocument(APIExtendedData apiData, LANRERIAInputForUpdateDocumentStatus info, List<SetDataInfo> lstSetData)
        {
            return ChangeDocumentStatus(apiData, info, lstSetData, new[] { LANRERIADocumentStatus.Normal }, LANRERIADocumentStatus.Short_Close, "ForceClose");
        }

        /// <summary>
        /// Queues the restore of a cancelled or force-closed document to Normal status.
        /// </summary>
        internal static LANRERIAServiceRetObject RestoreDocument(APIExtendedData apiData, LANRERIAInputForUpdateDocumentStatus info, List<SetDataInfo> lstSetData)
        {
            return ChangeDocumentStatus(apiData, info, lstSetData, new[] { LANRERIADocumentStatus.Cancel, LANRERIADocumentStatus.Short_Close }, LANRERIADocumentStatus.Normal, "Restore");
        }

        /// <summary>
        /// Checks that the document exists in the table of its VType and that its status allows the action, then
        /// queues the new status and a row in the cancel/restore log (action, remark, date, user).
        /// </summary>
        private static LANRERIAServiceRetObject ChangeDocumentStatus(APIExtendedData apiData, LANRERIAInputForUpdateDocumentStatus info, List<SetDataInfo> lstSetData, LANRERIADocumentStatus[] AllowedFrom, LANRERIADocumentStatus NewStatus, string Action)
        {
            string strErrorInfo = string.Empty;
            string sTable = LANRERIAQueryUtility.GetTableName(info.VType, LANRERIARetrievalInfoType.Table);
            if (string.IsNullOrWhiteSpace(sTable))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Table Name not define for VType");
            }
            Guid gVID = LANRERIAConvert.ToGuid(info.VID);
            DataSet ds = GetMiscData("Select Status From " + sTable + " Where ID = '" + gVID + "'", apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
            }
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Document does not exist");
            }
            LANRERIADocumentStatus current = (LANRERIADocumentStatus)LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["Status"]);
            if (current == LANRERIADocumentStatus.NA)
            {
                current = LANRERIADocumentStatus.Normal;
            }
            if (!AllowedFrom.Contains(current))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, Action + " not allowed: document is " + current);
            }
            DateTime dtAction = LANRERIAConvert.ToDateTimeFromString(info.ActionDate);
            if (dtAction == LANRERIAConvert.DBMinimumDate)
            {
                dtAction = DateTime.Now;
            }
            lstSetData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateDocumentStatus, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.FormatSPString, sTable),
                new QueryParamML(ParamTypeML.Integer, NewStatus.GetHashCode()),
                new QueryParamML(ParamTypeML.Guid, gVID)
            }));
            lstSetData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveCancelRestoreRemark, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                new QueryParamML(ParamTypeML.Guid, gVID),
                new QueryParamML(ParamTypeML.Integer, info.VType.GetHashCode()),
                new QueryParamML(ParamTypeML.Integer, NewStatus.GetHashCode()),
                new QueryParamML(ParamTypeML.String, info.Remark ?? string.Empty),
                new QueryParamML(ParamTypeML.DateTime, dtAction),
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(apiData.user_id))
            }));
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Successful, "");
        }

        #endregion

        #region Generic Contacts

        /// <summary>
        /// Saves a contact (name, e-mail, mobile) of the company's address book; a contact without a valid ID is new.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GenericContacts(APIExtendedData apiData, LANRERIAWebGenericContactsInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            if (string.IsNullOrWhiteSpace(info.Name))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Name is required");
            }
            if (string.IsNullOrWhiteSpace(info.EmailID) && string.IsNullOrWhiteSpace(info.MobileNo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "EmailID or MobileNo is required");
            }
            try
            {
                if (!LANRERIAValidateData.IsValidGUID(info.ID))
                {
                    info.ID = Guid.NewGuid().ToString();
                }
                List<SetDataInfo> lstSetData = new List<SetDataInfo>();
                lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveOtherContacts, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, info.ID),
                    new QueryParamML(ParamTypeML.String, info.Name.Trim()),
                    new QueryParamML(ParamTypeML.String, info.EmailID ?? string.Empty),
                    new QueryParamML(ParamTypeML.String, info.MobileNo ?? string.Empty)
                }));
                LANRERIAServiceRetObject ret = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                if (ret.ReturnCode == LANRERIAServiceError.OK)
                {
                    ret.JsonDataTable = info.ID;
                }
                return ret;
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: SaveUpdate_GenericContacts: " + ex.Message);
            }
        }

        #endregion
    

        /// <summary>
        /// Whether a record is in use and so may not be deleted: another document took it up (EtLinkage), or postings
        /// (EtTransactionMaster) or stock rows (EtStockTransFile) of another document name it (a ledger, party, branch,
        /// division, employee, item, unit or godown). A document's own postings do not count. An id that is no Guid is
        /// used nowhere.
        /// </summary>
        internal static bool IsTransactionExist(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            Guid id;
            if (!Guid.TryParse(LANRERIAConvert.ToString(ID).Trim(), out id) || id == Guid.Empty)
            {
                return false;
            }
            string v = "'" + id + "'";
            string sql = " Select (Case When Exists (Select ID From EtLinkage Where VoucherID <> " + v + " And (ParentID = " + v + " Or ReqID = " + v + " Or OrderID = " + v + " Or DeliveryID = " + v + " Or MRIID = " + v + " Or BillID = " + v + " Or IndentID = " + v + ")) "
                + " Or Exists (Select ID From EtTransactionMaster Where VID <> " + v + " And (GLID = " + v + " Or SLID = " + v + " Or PartyID = " + v + " Or SubPartyID = " + v + " Or EmpID = " + v + " Or BranchID = " + v + " Or DivisionID = " + v + ")) "
                + " Or Exists (Select ID From EtStockTransFile Where VID <> " + v + " And (ItemID = " + v + " Or SubItemID = " + v + " Or UPCID = " + v + " Or UnitID = " + v + " Or GodownID = " + v + " Or PartyID = " + v + ")) "
                + " Then 1 Else 0 End) As Used ";
            DataSet ds = GetMiscData(sql, apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return false;
            }
            return LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["Used"]) > 0;
        }
    }
}
