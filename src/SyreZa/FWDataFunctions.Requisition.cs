/*
 * Saves a material requisition as one header row plus one row per item line. All rows are queued
 * into a single list and handed, with the authorisation input, to the common voucher save. Before
 * anything is queued, the info is cleaned, given an id if it is new, given a conversion rate of 1
 * if none was set, validated and numbered, in that order. For an edited requisition, a delete of
 * its stored lines is queued ahead of the header and line saves. The lines sent therefore replace
 * the old ones rather than being added alongside them.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Material requisition save: a header (EtRequisition) and item lines (EtRequisitionDetail), read back by
    /// FWDataService.Display_MaterialRequisition (DisplayEtRequisition) and approved line by line (UpdateRequisitionProcess).
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates, numbers and saves a material requisition in one batch with its authorisation rows. An edited
        /// requisition's lines are written anew. Amounts are stored in base currency (ConvRate).
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MaterialRequisition(APIExtendedData apiData, LANRERIAWebMaterialRequisitionInfo info)
        {
            // A null info is rejected before cleaning, because cleaning and every later step
            // dereference it.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // ret starts out as a generic Error, so any path that does not reach the save reports
            // a failing code.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstData = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                // Cleaning runs first, so its defaults are in place before the id check, the rate
                // check and validation read the info.
                info.SetDefaultValuesAndCleanData();
                // An id that converts to the empty Guid marks the requisition as new. Validation,
                // numbering and the choice of whether to delete existing lines all rely on this id
                // and on NewMode.
                if (LANRERIAConvert.ToGuid(info.CommonInfo.ID) == Guid.Empty)
                {
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.NewMode = true;
                }
                // A zero rate is replaced by 1 before validation and before each line's Rate and
                // Amount go through ToBaseCurrency. A zero therefore never reaches that
                // conversion.
                if (info.ConvRate == 0)
                {
                    info.ConvRate = 1;
                }
                // For this document, success from validation is ValidationPassed rather than OK.
                // Any other code is returned as it is, and nothing has been queued at that point.
                ret = LANRERIAWebDocumentValidation.ValidateMaterialRequisition(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.ValidationPassed)
                {
                    return ret;
                }

                // Besides the voucher fields, the division and the branch, the godown id and brand
                // id are also passed to numbering. SetVoucherNumber is handed info.CommonInfo.VNo,
                // and the header and line queries read it only after this call.
                LANRERIAInputFor_GetVoucherNumber numberInput = new LANRERIAInputFor_GetVoucherNumber();
                numberInput.VType = info.CommonInfo.VType;
                numberInput.VID = LANRERIAConvert.ToString(info.CommonInfo.ID);
                numberInput.VDate = LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate);
                numberInput.NewMode = info.CommonInfo.NewMode;
                numberInput.Prefix = info.CommonInfo.VNo.Prefix;
                numberInput.Num = info.CommonInfo.VNo.Num;
                numberInput.Suffix = info.CommonInfo.VNo.Suffix;
                numberInput.VoucherNumberAlphaNumeric = info.CommonInfo.VNo.DirectAlphaNumericNumber;
                numberInput.DivisonID = LANRERIAConvert.ToString(info.CommonInfo.Division.id);
                numberInput.BranchID = LANRERIAConvert.ToString(info.CommonInfo.Branch.id);
                numberInput.GodownID = LANRERIAConvert.ToString(info.Godown.id);
                numberInput.BrandID = LANRERIAConvert.ToString(info.Brand.id);
                ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, numberInput, info.CommonInfo.VNo);
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                {
                    return ret;
                }

                // The authorisation input and the DisplayJSON snapshot are taken after numbering,
                // so the snapshot holds VNo as it stands after SetVoucherNumber.
                LANRERIAWebVoucherAuthorizationInfo voucherAuth = info.InputFor_VoucherAuthorizationInfo();
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // vid is the single key shared by the line delete, the header row and every line
                // row.
                Guid vid = LANRERIAConvert.ToGuid(info.CommonInfo.ID);
                // Only an existing requisition gets the delete. It is placed ahead of the saves in
                // the list, so the old lines are cleared under vid before the current lines are
                // queued under the same vid.
                if (!info.CommonInfo.NewMode)
                {
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtRequisitionDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, vid)
                    }));
                }

                // The requisition is raised by the user unless another person is named.
                Guid requisitionBy = LANRERIAConvert.ToGuid(info.RequisitionBy.id);
                // The header parameters are positional and must match the query's order. The party
                // column takes Party.id when that is a valid Guid and falls back to
                // SuggestedVendor.id otherwise. ConvRate is stored on the header as it stands
                // after the zero-to-1 replacement.
                lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtReuisition, new QueryParamML[]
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
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Department.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(LANRERIAValidateData.IsValidGUID(info.Party.id) ? info.Party.id : info.SuggestedVendor.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.OnBranch.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Currency.id)),
                    new QueryParamML(ParamTypeML.Double, info.ConvRate),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Brand.id)),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.Godown.id)),
                    new QueryParamML(ParamTypeML.Guid, requisitionBy != Guid.Empty ? requisitionBy : LANRERIAConvert.ToGuid(apiData.user_id)),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VoucherStatusInfo.DocumentStatus)),
                    new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(info.CommonInfo.VoucherStatusInfo.ApprovalStatus))
                }));

                // iSNo numbers the lines from 0 in the order of info.Detail, so a requisition with
                // three lines stores them as 0, 1 and 2.
                int iSNo = 0;
                foreach (LANRERIAWebDocItemDetail row in info.Detail)
                {
                    // Each line is cleaned before any of its fields are read, in the same way as
                    // the header.
                    row.SetDefaultValuesAndCleanData();
                    // A line without a valid id gets a new Guid, which is also written back into
                    // row.ID. A line that already has an id keeps it when its row is deleted and
                    // written again.
                    Guid detailID = LANRERIAConvert.ToGuid(row.ID);
                    if (detailID == Guid.Empty)
                    {
                        detailID = Guid.NewGuid();
                        row.ID = detailID.ToString();
                    }
                    // custom carries the line's cost-sheet, process and linked-document values,
                    // all of which are written below as they were sent.
                    LANRERIAItemDetailCustomFields custom = row.ItemDetailCustomFields;
                    // A line without its own godown takes the header's.
                    Guid godownID = LANRERIAConvert.ToGuid(row.Godown.id);
                    // Each line repeats the header's branch, division and VType. Only Rate and
                    // Amount are converted with the header's ConvRate; quantities and cost-sheet
                    // figures are stored as sent. Every line is written with approval status New,
                    // whatever status it had before.
                    lstData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtRequisitionDetail, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, detailID),
                        new QueryParamML(ParamTypeML.Guid, vid),
                        new QueryParamML(ParamTypeML.Int, iSNo),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id)),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.Item.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.SubItem.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.DocUnit.id)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(row.UPC.id)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.StkQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.GPackQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.PackQty)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.Rate), info.ConvRate)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(LANRERIAConvert.ToDouble(row.Amount), info.ConvRate)),
                        new QueryParamML(ParamTypeML.Guid, godownID != Guid.Empty ? godownID : LANRERIAConvert.ToGuid(info.Godown.id)),
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToDouble(row.ForceCloseQty)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.POItemID)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.AgainstRMIssue)),
                        new QueryParamML(ParamTypeML.Int, LANRERIAConvert.ToInt32(row.RowStatus)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.GarBuyerOrderID)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.CostSheetCurrency.id)),
                        new QueryParamML(ParamTypeML.Double, custom.CostSheetConvRate),
                        new QueryParamML(ParamTypeML.Double, custom.CostSheetRate),
                        new QueryParamML(ParamTypeML.Double, custom.CostSheetCDPer),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.MainItemID)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.MainSubItemID)),
                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(custom.ProcessID)),
                        new QueryParamML(ParamTypeML.Double, custom.ProcessRate),
                        new QueryParamML(ParamTypeML.Double, custom.MainQty),
                        new QueryParamML(ParamTypeML.Int, LANRERIAApprovalStatus.New.GetHashCode())
                    }));
                    // The counter advances only after the line's save has been queued, which keeps
                    // line numbers contiguous.
                    iSNo++;
                }

                // Nothing has been written so far. SaveVoucher receives the optional delete, the
                // header and all lines together with the authorisation input.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuth, lstData);
            }
            catch (Exception x)
            {
                // Any exception becomes an Error result that carries only the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }
    }
}
