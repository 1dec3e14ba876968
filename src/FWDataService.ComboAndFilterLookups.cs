/*
 * Exposes lookup endpoints of the data service for combo options, filter property lists,
 * pending-document pickers and production serial numbers. Nearly every method runs the same
 * sequence: start from an error result, resolve the caller's extended data (database name,
 * company, division and user), run a named query from FCADBQueries with positional arguments, and
 * return early if the sql out-string is non-empty or the DataSet is invalid. Otherwise it
 * serializes the first table to JSON and passes the result through ReturnOK. The filter methods
 * first read company info so division mappings can narrow the rows. The serial method combines a
 * bill-of-material lookup with serial numbers it builds itself.
 */
using System;
using System.ServiceModel;
using System.Data;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        // GetMiscComboOption
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetMiscComboOption(LANRERIAIntUtility.LANRERIAMiscellaneousDescription DescriptionType)
        {
            // The result starts as a generic error so that every early return, including the one
            // after a failed extended-data lookup, already carries a failure state. Only ReturnOK
            // at the end switches it to success.
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            // Declared outside the try so the out-parameter exists before the first query call.
            // After each call it holds error text, not a query: any non-blank value is treated as
            // a failure.
            string sql = string.Empty;
            try
            {
                // Extended data supplies the per-caller database name used by both query branches
                // below. On null the method returns the prepared error object as is.
                APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
                if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

                System.Data.DataSet ds = null;
                // DocumentThrough has its own query that takes no arguments. Every other
                // description type is read from the shared miscellaneous master, filtered by the
                // enum's GetHashCode value.
                if (DescriptionType == LANRERIAIntUtility.LANRERIAMiscellaneousDescription.DocumentThrough)
                {
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDocumentThrough,
                            extData.db_name, new object[0], false, out sql);
                }
                else
                {
                    ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMstMiscellaneous,
                            extData.db_name, new object[] { DescriptionType.GetHashCode() }, false, out sql);
                }

                // GetData reports failure through the sql out-string rather than by throwing, so
                // that text becomes the message of the returned error.
                if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
                // Null or table-less results come back as DataSetNotDefined instead of an empty
                // JSON table. This keeps "no data" distinct from a query error for callers.
                if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
                // Only the first table is serialized. Any further tables the query returns are
                // ignored.
                ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception exc)
            {
                // Any exception in the lookup or the conversion is reported as an error whose
                // message starts with the endpoint name, followed by a newline and the exception
                // text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "API: GetMiscComboOption " + Environment.NewLine + exc.Message.ToString()));
            }
        }
        // GetMiscComboOption

        // GetPendingMarineInsuranceNo
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingMarineInsuranceNo(string BranchID, string VoucherID)
        {
            // Unlike GetMiscComboOption, this method and the ones after it have no try/catch. An
            // exception in the conversions or the query therefore propagates to the service
            // caller.
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty;
            // Both string IDs are converted with ToGuid before they reach the query. The array
            // order (branch, then voucher) must match the query's parameter positions.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPendingMarineInsuranceNo,
                    extData.db_name, new object[] { LANRERIAIntUtility.LANRERIAConvert.ToGuid(BranchID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(VoucherID) }, false, out sql);
            // The same two guards as in GetMiscComboOption: a non-blank sql string is an error
            // message, and an invalid DataSet yields DataSetNotDefined.
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }

            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetPendingMarineInsuranceNo

        // GetPendingRackBinForIssue
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingRackBinForIssue(string GodownID, string ItemID, string SubItemID, string VoucherID, string VoucherDate)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty, str = string.Empty;
            // Argument positions are godown, item, sub-item, voucher (all through ToGuid) and then
            // the voucher date parsed by ToDateTimeFromString. Reordering the array would bind
            // values to the wrong query parameters.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPendingRackBinForIssue,
                    extData.db_name, new object[] { LANRERIAIntUtility.LANRERIAConvert.ToGuid(GodownID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(ItemID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(SubItemID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(VoucherID), LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(VoucherDate) }, false, out sql); ;
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }

            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetPendingRackBinForIssue

        // GetPendingItemUniqueSerialNo
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingItemUniqueSerialNo(string BranchID, string GodownID, string ItemID, string VoucherID, string VoucherDate)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty, str = string.Empty;
            // This follows the same pattern as the rack/bin lookup, but branch comes first and
            // there is no sub-item. The date string is parsed here, so its format must be one
            // ToDateTimeFromString accepts.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPendingItemUniqueSerialNo,
                    extData.db_name, new object[] { LANRERIAIntUtility.LANRERIAConvert.ToGuid(BranchID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(GodownID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(ItemID), LANRERIAIntUtility.LANRERIAConvert.ToGuid(VoucherID), LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(VoucherDate) }, false, out sql); ;
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }

            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetPendingItemUniqueSerialNo

        // GetPendingPDC_ForOrder
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetPendingPDC_ForOrder(LANRERIAIntUtility.LANRERIAMenuMaster VType, string PartyID, string VoucherID)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty, str = string.Empty;
            // The array order is party, voucher type, voucher, which differs from the parameter
            // order of the method signature. VType is passed as its GetHashCode value.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPendingPDC_ForOrder,
                    extData.db_name, new object[] { LANRERIAIntUtility.LANRERIAConvert.ToGuid(PartyID), VType.GetHashCode(), LANRERIAIntUtility.LANRERIAConvert.ToGuid(VoucherID) }, false, out sql); ;
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }

            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetPendingPDC_ForOrder

        // GetPrintFormatListForVtype
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetPrintFormatListForVtype(LANRERIAIntUtility.LANRERIAMenuMaster VType)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty;

            // Company division setup must be read first, because its BusinessVertical becomes the
            // third query argument. A failure here stops the method before the print-format query
            // runs.
            LANRERIAIntUtility.FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(extData, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }

            // This query targets the company database from the server configuration, not the
            // caller's db_name. It is filtered by company ID, voucher type and business vertical.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPrintFormatListForVtype,
                    LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[]
                    {
                        extData.company_id,
                        VType.GetHashCode(),
                        setup.General.BusinessVertical.GetHashCode()
                    }, false, out sql); ;
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetPrintFormatListForVtype

        // ItemGroupPropertyToFilterGroupList
        public LANRERIAIntUtility.LANRERIAServiceRetObject ItemGroupPropertyToFilterGroupList()
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty;
            // Company info is needed only for its DivisionApplicable flag, which decides whether
            // the division restriction below is added.
            LANRERIAIntUtility.FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(extData, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }

            // FilterQuery is a raw SQL fragment passed as the single query argument. An empty
            // string leaves the base query unrestricted.
            string FilterQuery = "";
            if (info.DivisionApplicable)
            {
                // When divisions apply, only item groups mapped to the caller's division survive.
                // The fragment joins to the outer query's MstItemGroup through ID1 =
                // MstItemGroup.ID, so the base query must expose that table under that name.
                FilterQuery = FilterQuery + " And Exists (Select ID From MapCommon Where Type = " + LANRERIAIntUtility.LANRERIAMappingType.ItemGroupVsDivision.GetHashCode() + " And ID2 = '" + extData.division_id + "' and ID1 = MstItemGroup.ID)";
            }
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectFilterItemGroupProperty,
                    extData.db_name, new object[] { FilterQuery }, false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // ItemGroupPropertyToFilterGroupList

        // ItemSubGroupPropertyToFilterSubGroup
        public LANRERIAIntUtility.LANRERIAServiceRetObject ItemSubGroupPropertyToFilterSubGroup()
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty, FilterQuery = "";
            // Same pattern as the item-group list. The division flag decides whether sub-groups
            // are narrowed by the ItemSubGroupVsdivision mapping.
            LANRERIAIntUtility.FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(extData, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }

            if (info.DivisionApplicable)
            {
                // The correlated EXISTS refers to MstItemSubGroup.ID, so it only works inside a
                // query where that table is in scope.
                FilterQuery = FilterQuery + " And Exists (Select ID From MapCommon Where Type = " + LANRERIAIntUtility.LANRERIAMappingType.ItemSubGroupVsdivision.GetHashCode() + " And ID2 = '" + extData.division_id + "' and ID1 = MstItemSubGroup.ID)";
            }
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectFilterItemSubGroupProperty,
                    extData.db_name, new object[] { FilterQuery }, false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // ItemSubGroupPropertyToFilterSubGroup

        // ItemPropertyToFilterItems
        public LANRERIAIntUtility.LANRERIAServiceRetObject ItemPropertyToFilterItems()
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty, FilterQuery = "";
            // Item filtering can stack two restrictions: division mapping, when applicable, and
            // then an item-group permission check that is always added.
            LANRERIAIntUtility.FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(extData, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }

            if (info.DivisionApplicable)
            {
                // The division restriction for items correlates on MstItem.ID, so the base query
                // must expose MstItem.
                FilterQuery = FilterQuery + " And Exists (Select ID From MapCommon Where Type = " + LANRERIAIntUtility.LANRERIAMappingType.ItemVsDivision.GetHashCode() + " And ID2 = '" + extData.division_id + "' and ID1 = MstItem.ID)";
            }

            // The permission fragment always restricts items to allowed item groups. Only the ID
            // matched against MapUserData.UserID changes: the caller's own user ID for the User
            // type, and their user group ID for any other type.
            if (extData.user_type == LANRERIAIntUtility.LANRERIAServiceUserType.User)
            {
                FilterQuery = FilterQuery + " And Exists (Select ID From MapUserData Where UserID = '" + extData.user_id + "' And Type = " + LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup.GetHashCode() + " And MapMasterID = MstItemGroup.ID)";
            }
            else
            {
                // Non-User callers need an extra user-master lookup to find the group ID. If that
                // lookup fails, the method returns its error before any item query runs.
                LANRERIAIntUtility.FCANUserInfo userInfo = LANRERIAWebServiceStaticData.GetUserMasterInfo(extData, out sql);
                if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
                // This correlates on MstItemGroup.ID, so the item base query must join item
                // groups. Both fragments start with " And", so they can be appended in either
                // order.
                FilterQuery = FilterQuery + " And Exists (Select ID From MapUserData Where UserID = '" + userInfo.Basic.UserGroupID + "' And Type = " + LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup.GetHashCode() + " And MapMasterID = MstItemGroup.ID)";
            }
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectFilterItemProperty,
                    extData.db_name, new object[] { FilterQuery }, false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // ItemPropertyToFilterItems

        // PartyPropertyToFilterParty
        public LANRERIAIntUtility.LANRERIAServiceRetObject PartyPropertyToFilterParty()
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty, FilterQuery = "";
            // Company info is read only to test DivisionApplicable. Parties have no
            // user-permission filter, unlike items.
            LANRERIAIntUtility.FCANCompanyInfo info = LANRERIAWebServiceStaticData.GetCompanyInfo(extData, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }

            if (info.DivisionApplicable)
            {
                // Parties are narrowed to those mapped to the caller's division, correlated
                // through MstBusinessPartner.ID.
                FilterQuery = FilterQuery + " And Exists (Select ID From MapCommon Where Type = " + LANRERIAIntUtility.LANRERIAMappingType.PartyVsDivision.GetHashCode() + " And ID2 = '" + extData.division_id + "' and ID1 = MstBusinessPartner.ID)";
            }
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectFilterPartyProperty,
                    extData.db_name, new object[] { FilterQuery }, false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // PartyPropertyToFilterParty

        // GetWarehouseFilterProperty
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetWarehouseFilterProperty()
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = "";
            // The query takes no arguments, so every caller of the same database gets the same
            // warehouse property list.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetWarehouseFilterProperty,
                    extData.db_name, new object[0], false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }
            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetWarehouseFilterProperty

        // GetWorkOrderItemsForWorkorderAndSite
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetWorkOrderItemsForWorkorderAndSite(string WorkOrderIDs, string siteIDs)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            String sql = String.Empty;
            string filter = "";

            // Each AddFilter result is appended to one string, first for work-order IDs on
            // EtOrderFileItems.OrderID and then for site IDs on
            // EtDocumentDetailExtin.SubDetAttribID3. The combined text goes to the query as a
            // single argument.
            filter += LANRERIAWebGenericUtility.AddFilter("EtOrderFileItems.OrderID", WorkOrderIDs);
            filter += LANRERIAWebGenericUtility.AddFilter("EtDocumentDetailExtin.SubDetAttribID3", siteIDs);

            // The query needs both EtOrderFileItems and EtDocumentDetailExtin in scope, because
            // the filter fragments name those columns directly.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectWorkOrderItems, extData.db_name, new object[] { filter },
            false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.DataSetNotDefined)); }

            ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetWorkOrderItemsForWorkorderAndSite

        // ValidateItemDetailInput
        public LANRERIAIntUtility.LANRERIAServiceRetObject ValidateItemDetailInput(LANRERIAIntUtility.LANRERIAValidateItemDetailInput info)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }
            // Validation is delegated entirely to FWDataFunctions with the resolved extended data.
            // Its result is returned through ReturnWithQuery only, not ReturnOK, so the success or
            // error state is whatever the delegate set.
            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.ValidateItemDetailInput(extData, info));
        }
        // ValidateItemDetailInput

        // GetMaxItemUniqueSerialNo
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetMaxItemUniqueSerialNo(string prefix)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
            if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }

            string sql = string.Empty;
            // The prefix string is the only argument, so the maximum is looked up separately for
            // each prefix.
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMaxItemUniqueSerialNo,
                    extData.db_name, new object[] { prefix }, false, out sql);
            if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }
            // The next number defaults to 1 when the DataSet is invalid. Otherwise it is the
            // stored MaxNo plus one: a stored maximum of 41 gives "42" in IDValue, which is
            // returned as a string, not as a JSON table.
            int MaxNo = 1;
            if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { MaxNo = LANRERIAIntUtility.LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["MaxNo"]) + 1; }
            ret.IDValue = MaxNo.ToString();

            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        // GetMaxItemUniqueSerialNo

        // GetBOMSerialDetailOnMobPrdExecutionOrder
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetBOMSerialDetailOnMobPrdExecutionOrder(LANRERIAIntUtility.LANRERIAWebInputBOMSerialDetail_MobPrdExecutionOrder input)
        {
            LANRERIAIntUtility.LANRERIAServiceRetObject ret = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            string sql = string.Empty;
            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(ret);
                if (extData == null) { return FWUtilityFunction.ReturnWithQuery(ret); }
                // res collects two things: the BOM rows from GetBillofMaterial and the generated
                // serial list. Both are serialized together at the end.
                LANRERIAIntUtility.LANRERIAWebBOMSerialDetail_MobPrdExecutionOrder res = new LANRERIAIntUtility.LANRERIAWebBOMSerialDetail_MobPrdExecutionOrder();
                LANRERIAIntUtility.LANRERIAWebInputForBillOfMaterial BOMInfo = new LANRERIAIntUtility.LANRERIAWebInputForBillOfMaterial();
                // Only the voucher, branch, division, entry type, quantity, production-order
                // detail, item, date and warehouse come from the input. Every other key is set to
                // an empty string, and the BOM type is Child.
                BOMInfo.BOMID = "";
                BOMInfo.Type = LANRERIAIntUtility.BOMType.Child;
                BOMInfo.VoucherID = input.VoucherID;
                BOMInfo.BranchID = input.BranchID;
                BOMInfo.DivisionID = extData.division_id;
                BOMInfo.EntryType = input.VType;
                BOMInfo.FinishQty = input.Qty;
                BOMInfo.ProdOrderDetailID = input.PODetailID;
                BOMInfo.ItemID = input.ItemID;
                BOMInfo.SubItemID = "";
                BOMInfo.TaxCodeID = "";
                BOMInfo.UPCID = "";
                BOMInfo.VoucherDate = input.VDate;
                BOMInfo.WarehouseID = input.WarehouseID;
                BOMInfo.SubDet1ID = "";
                BOMInfo.SubDet2ID = "";
                BOMInfo.SubDet3ID = "";
                BOMInfo.SubDet4ID = "";
                BOMInfo.SubDet5ID = "";
                BOMInfo.SubDet6ID = "";
                BOMInfo.SubDet7ID = "";
                BOMInfo.SubDet8ID = "";
                BOMInfo.SubDet9ID = "";
                BOMInfo.SubDet10ID = "";
                // The BOM request is recursive, so GetBillofMaterial is asked to expand nested
                // components as well as direct children.
                BOMInfo.Recursive = true;
                // Only ProductionVoucherMobExecutionOrder requests the requirement issue mode.
                // Every other voucher type uses the issued-quantity mode.
                if (input.VType == LANRERIAIntUtility.LANRERIAMenuMaster.ProductionVoucherMobExecutionOrder)
                {
                    BOMInfo.IssueToWIPMode = LANRERIAIntUtility.LANRERIAMobileIssueMode.RequirementMode;
                }
                else
                {
                    BOMInfo.IssueToWIPMode = LANRERIAIntUtility.LANRERIAMobileIssueMode.IssuedQtyMode;
                }
                // A failed BOM lookup returns its error before any serial numbers are generated.
                res.lstBOM = FWDataFunctions.GetBillofMaterial(extData, BOMInfo, out sql);
                if (!string.IsNullOrWhiteSpace(sql)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, sql)); }

                // The target start date drives both prefixes. Prefix is year, month code and day,
                // while nPrefix drops the day, so the maximum lookup below covers all serials
                // sharing the same year and month code.
                DateTime Dt = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(input.TargetStartDate);
                string Prefix = Dt.ToString("yy") + FWDataFunctions.GetGDNMonthCode(Dt.ToString("MM")) + Dt.ToString("dd");

                double nNoOfUnit = input.Qty;

                // The label count adds a percentage of extra labels to the quantity. For example,
                // Qty 10 with ExtraLabelPer 20 gives 10 + 10 × 0.2 = 12 loops.
                double MaxNoOfLoops = nNoOfUnit + (nNoOfUnit * (input.ExtraLabelPer / 100));

                string nPrefix = Dt.ToString("yy") + FWDataFunctions.GetGDNMonthCode(Dt.ToString("MM"));

                // One query returns both the highest serial stored for the month prefix and the
                // code of the input line. The count therefore continues across days in that month,
                // regardless of line.
                System.Data.DataSet ds = FWDataFunctions.GetMiscData("" +
                    " Select Max(SerialNo) as MaxNo, (Select Code From MstCommon Where ID = '" + LANRERIAIntUtility.LANRERIAConvert.ToGuid(input.LineID) + "') as LineCode " +
                    " From MobPrdEtExecutionOrderSerialNoDetail " +
                    " Where Prefix = '" + nPrefix + "' ", extData.db_name, out sql);
                // Numbering starts at 1 when the DataSet is invalid. Otherwise it continues from
                // the stored maximum plus one, so a stored 41 makes the first new serial 42.
                int MaxNo = 1;
                if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(ds)) { MaxNo = LANRERIAIntUtility.LANRERIAConvert.ToInt32(ds.Tables[0].Rows[0]["MaxNo"]) + 1; }
                // The line code is reduced with LeftString and length 2 before it becomes the head
                // of each combined serial.
                string LineCode = LANRERIAIntUtility.LANRERIAConvert.LeftString(LANRERIAIntUtility.LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["LineCode"]), 2);

                // The loop counter is a double compared against MaxNoOfLoops. A fractional total
                // such as 10.5 therefore yields 10 serials, because j stops at 10.
                for (double j = 1; j <= MaxNoOfLoops; j++)
                {
                    LANRERIAIntUtility.LANRERIAWebSerialDetail_MobPrdExecutionOrder outSerialDetail = new LANRERIAIntUtility.LANRERIAWebSerialDetail_MobPrdExecutionOrder();
                    outSerialDetail.Prefix = nPrefix;
                    outSerialDetail.SerialNoDate = Prefix;
                    // The number is padded to seven digits and converted back, so SerialNo holds
                    // the plain integer: 42 formats as "0000042" and is stored as 42.
                    outSerialDetail.SerialNo = LANRERIAIntUtility.LANRERIAConvert.ToInt(string.Format("{0:D" + 7 + "}", MaxNo));
                    // The combined serial is line code, then the dated prefix, then the
                    // seven-digit number. The padded text is kept here, so its length stays fixed
                    // as long as the number fits in seven digits.
                    outSerialDetail.CombinedSerialNo = LineCode + Prefix + string.Format("{0:D" + 7 + "}", MaxNo);

                    res.lstSerialDetail.Add(outSerialDetail);

                    // Numbers are consecutive within one call and are only computed here, not
                    // written back. The next call starts again from whatever maximum the table
                    // holds.
                    MaxNo = MaxNo + 1;
                }

                // The whole result object, BOM rows plus serial list, is serialized as JSON into
                // JsonDataTable rather than converted from a DataTable.
                ret.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.ClassToJson(res);

                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            catch (Exception exc)
            {
                // Exceptions anywhere in the BOM lookup, date parsing, queries or serial building
                // come back as one error naming this endpoint.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "API: GetBOMSerialDetailOnMobPrdExecutionOrder: " + exc.Message));
            }
        }
        // GetBOMSerialDetailOnMobPrdExecutionOrder
    }
}
