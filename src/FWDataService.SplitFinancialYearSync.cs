/*
 * Copies data from a named database into the current one for a financial-year split, through three
 * service methods that share one pattern. Each validates DbName (and Upto where taken), gets a
 * data context rd from APIExtendedData.GetExtendedData, builds SQL statements or save entries,
 * runs them against rd, and passes every return value through FWUtilityFunction.ReturnWithQuery.
 * The masters method copies rows missing by key from a fixed sequence of master tables, one
 * SetData call per table, and stops at the first result that is not OK. The balance-sheet and
 * profit-and-loss methods fill a list through FWDataFunctions.FetchProfitAndLoss_BalanceSheetData,
 * refuse an empty list, and report success only when FWDataFunctions.SaveList saves every entry.
 * The balance-sheet method also deletes opening entries dated on or before Upto before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using LANRERIAIntUtility;
using System.Transactions;
using System.Data.SqlTypes;
using System.Web.UI;
using System.ServiceModel.Channels;
using System.ServiceModel.Activation;
using Newtonsoft.Json.Linq;
using System.Runtime.Remoting.Lifetime;
using Newtonsoft.Json;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        #region SplitFinancialYear 

        /// <summary>
        /// This copies master records missing from the current database out of the database named
        /// by DbName. IDs are kept unchanged, so references between the copied masters still match.
        /// </summary>
        public LANRERIAServiceRetObject SplitFinancialYear_SyncBasicMastersToFetchFinancialsFromOtherDB(string DbName)
        {
            // The null test has to come before the pattern test, because Regex.IsMatch throws
            // ArgumentNullException for a null input. Here a null DbName gets the same
            // InvalidInput result as a malformed one. In .NET, \w also matches Unicode letters and
            // digits and the underscore, so a name such as CompanyA_01 passes, while Co.Db or
            // [CompanyA] fails.
            if (DbName == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DbName"));
            // DbName is spliced into the SQL as a database name, so it must be one or more word
            // characters, @, $ or #. Dots, brackets, spaces and quotes are refused, and so is an
            // empty string.
            if (!Regex.IsMatch(DbName, @"^[\w@$#]+$"))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DbName"));

            // This local is assigned once and is not read again in the method.
            String session = string.Empty;
            // ro starts as an Error result and is handed to GetExtendedData. Inside the loop it is
            // overwritten with each statement's wrapped result, so a failing step returns that
            // step's own result object.
            LANRERIAServiceRetObject ro = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // A null result ends the call and returns ro, which still carries the Error status
                // set just above.
                var rd = APIExtendedData.GetExtendedData(ro);

                // rd is the context that every later SetData call runs against. Without it no
                // statement is built or sent.
                if (rd == null) return FWUtilityFunction.ReturnWithQuery(ro);

                // The list order is the run order. MstLedger comes before MstSubLedger and
                // MstLedgerAttribute, both of which carry a GLID column. MstCity comes before
                // MstBusinessPartner, which carries CityID and DelCityID. In each statement the
                // name DbName..Table uses SQL Server's three-part naming with the schema left out,
                // so the default schema of the source database is read.
                List<SetDataInfo> q = new List<SetDataInfo>();
                // Only rows whose ID is not already present are copied. Existing rows are never
                // updated, and running this again adds nothing for IDs copied before.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstLedger(UpdatedAt, [ID],[Code],[Name],[IDName],[FLName],[GLGroupID],[Inactive],[Type],[TypeName],[LinkWithEmp],[SLApplicable],[Nature],[Attribute1],[Attribute2],[Attribute3],[Attribute4],[Attribute5],[Attribute6],[Attribute7],[Attribute8],[Attribute9],[Attribute10],[MasterType],[MDAttribute1],[MDAttribute2],[MDAttribute3],[MDAttribute4],[MDAttribute5],[CodePrefix],[CodeNo],[BranchName],[AccountNo],[Address1],[Address2],[Address3],[AccountType],[Limit],[ROI],[MainGroupType],[BudgetTemplateID],[DepreciationGL],[AccumulatedDepreciationGL],[IsLoan],[DepreciationSL],[AccumulatedDepreciationSL],[ApprovalStatus],[TDSApplicable],[ChequeFormatID]) " +
                " Select UpdatedAt, [ID],[Code],[Name],[IDName],[FLName],[GLGroupID],[Inactive],[Type],[TypeName],[LinkWithEmp],[SLApplicable],[Nature],[Attribute1],[Attribute2],[Attribute3],[Attribute4],[Attribute5],[Attribute6],[Attribute7],[Attribute8],[Attribute9],[Attribute10],[MasterType],[MDAttribute1],[MDAttribute2],[MDAttribute3],[MDAttribute4],[MDAttribute5],[CodePrefix],[CodeNo],[BranchName],[AccountNo],[Address1],[Address2],[Address3],[AccountType],[Limit],[ROI],[MainGroupType],[BudgetTemplateID],[DepreciationGL],[AccumulatedDepreciationGL],[IsLoan],[DepreciationSL],[AccumulatedDepreciationSL],[ApprovalStatus],[TDSApplicable],[ChequeFormatID] From " + DbName + @"..MstLedger L " +
                " where L.ID not in (Select ID from MStLedger)"));

                // Rows are matched on ID alone. If the source has IDs 1, 2 and 3 and the target
                // already has 1 and 3, only the row with ID 2 is inserted. The target's copies of
                // 1 and 3 keep their own column values even where the source rows differ.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstSubLedger(UpdatedAt, [ID],[Code],[Name],[FLName],[GLID],[Inactive],[MasterType],[CodePrefix],[CodeNo],[IDName],[AccountNo],[Address1],[Address2],[Address3]) " +
                " Select UpdatedAt, [ID],[Code],[Name],[FLName],[GLID],[Inactive],[MasterType],[CodePrefix],[CodeNo],[IDName],[AccountNo],[Address1],[Address2],[Address3] From " + DbName + @"..MstSubLedger SL " +
                " where SL.ID not in (Select ID from MStSubLedger) "));

                // This follows MstLedger in the list, so when this statement runs, a GLID value
                // carried here can already match a ledger row copied by the first statement.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstLedgerAttribute (UpdatedAt, [ID],[Name],[Sequence],[MasterType],[GLID],[Code],[FLName],[Inactive],[CodePrefix],[CodeNo],[DocumentType]) " +
                 " Select UpdatedAt, [ID],[Name],[Sequence],[MasterType],[GLID],[Code],[FLName],[Inactive],[CodePrefix],[CodeNo],[DocumentType] From " + DbName + @"..MstLedgerAttribute BP " +
                 " Where BP.ID not in (Select ID from MstLedgerAttribute) "));

                // UnderID is copied as it stands. A source row whose UnderID names another city is
                // inserted whether or not that city exists in the target at the time.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstCity(UpdatedAt, [ID],[Name],[Code],[FLName],[Inactive],[MasterType],[CodePrefix],[CodeNo],[UnderID]) " +
               " SELECT UpdatedAt, [ID],[Name],[Code],[FLName],[Inactive],[MasterType],[CodePrefix],[CodeNo],[UnderID] From " + DbName + @"..MstCity C " +
               " Where C.ID not in (Select ID from MstCity) "));

                // INSERT ... SELECT pairs columns by position, not by name. The two column lists
                // must therefore stay in the same order and have the same length. A column added
                // to only one list, or added at a different place, shifts every later value into
                // the wrong column or makes the statement fail. UpdatedAt is carried over from the
                // source, not set to the time of the copy.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstBusinessPartner(UpdatedAt, [ID],[Type],[TypeName],[Code],[Name],[IDName],[FLName],[Inactive],[Address1],[Address2],[Address3],[CityID],[StateID],[CountryID],[PIN],[CellNo],[PhoneNo],[FaxNo],[Email],[DelAddress1],[DelAddress2],[DelAddress3],[DelCityID],[DelStateID],[DelCountryID],[DelPIN],[DelCellNo],[DelPhoneNo],[DelFax],[DelEmail],[GLID],[CategoryID],[PriceCategoryID],[TerritoryID],[TransporterID],[STNo],[TINNo],[CSTNo],[PANNo],[ServiceTaxRegNo],[CERegNo],[CEECCNo],[CERange],[CEDivision],[CEJurisdiction],[CECommissionerate],[TDSApplicable],[TCSApplicable],[WCTApplicable],[MappingCode],[Extin1],[Extin2],[Extin3],[Extin4],[Extin5],[Extin6],[Extin7],[Extin8],[Extin9],[Extin10],[SubParty],[SalesmanID],[AgentID],[CreditLimit],[MaxCredit],[CreditDays],[GracePeriod],[Interest],[ValidUpto],[BankName],[Branch],[BankAcNo],[SwiftCode],[RTGSCode],[Remark],[MasterType],[TDSSectionID],[CodePrefix],[CodeNo],[CDOnPayment],[BPImage],[RebatForm],[FirmType],[JointHolder],[CustomerType],[Latitude],[Longitude],[CreditLimitBasedOn],[PartyType],[DailySalesLimit],[OLD_CODE],[ESI_PFApplicable],[JobberType],[DiscountCategoryID],[ApprovalStatus],[CashDiscountID],[PriceCategoryBasedOn],[DiscountCategoryBasedOn],[AllowSalesReturn],[PrimaryBranchID],[CommissionTemplateID],[CommissionRate],[CommissionType],[MultiCurrency]) " +
                  " Select UpdatedAt, [ID],[Type],[TypeName],[Code],[Name],[IDName],[FLName],[Inactive],[Address1],[Address2],[Address3],[CityID],[StateID],[CountryID],[PIN],[CellNo],[PhoneNo],[FaxNo],[Email],[DelAddress1],[DelAddress2],[DelAddress3],[DelCityID],[DelStateID],[DelCountryID],[DelPIN],[DelCellNo],[DelPhoneNo],[DelFax],[DelEmail],[GLID],[CategoryID],[PriceCategoryID],[TerritoryID],[TransporterID],[STNo],[TINNo],[CSTNo],[PANNo],[ServiceTaxRegNo],[CERegNo],[CEECCNo],[CERange],[CEDivision],[CEJurisdiction],[CECommissionerate],[TDSApplicable],[TCSApplicable],[WCTApplicable],[MappingCode],[Extin1],[Extin2],[Extin3],[Extin4],[Extin5],[Extin6],[Extin7],[Extin8],[Extin9],[Extin10],[SubParty],[SalesmanID],[AgentID],[CreditLimit],[MaxCredit],[CreditDays],[GracePeriod],[Interest],[ValidUpto],[BankName],[Branch],[BankAcNo],[SwiftCode],[RTGSCode],[Remark],[MasterType],[TDSSectionID],[CodePrefix],[CodeNo],[CDOnPayment],[BPImage],[RebatForm],[FirmType],[JointHolder],[CustomerType],[Latitude],[Longitude],[CreditLimitBasedOn],[PartyType],[DailySalesLimit],[OLD_CODE],[ESI_PFApplicable],[JobberType],[DiscountCategoryID],[ApprovalStatus],[CashDiscountID],[PriceCategoryBasedOn],[DiscountCategoryBasedOn],[AllowSalesReturn],[PrimaryBranchID],[CommissionTemplateID],[CommissionRate],[CommissionType],[MultiCurrency] From " + DbName + @"..MstBusinessPartner BP " +
                  " Where BP.ID not in (Select ID from MstBusinessPartner) "));

                // Runs after MstBusinessPartner and is filtered on its own ID column. An extension
                // row is skipped whenever its ID is already present, even if the partner row it
                // goes with was inserted just now.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstBusinessPartnerExtin (UpdatedAt, [ID],[FatherName],[MaritalStatus],[Gender],[DateOfBirth],[Anniversary],[PreferredAddress],[Occupation],[CompanyName],[Nationality],[CINNo],[ResidentStatus],[IDProof],[POSCurve],[POSCardType],[POSCardNo]) " +
                 " Select UpdatedAt, [ID],[FatherName],[MaritalStatus],[Gender],[DateOfBirth],[Anniversary],[PreferredAddress],[Occupation],[CompanyName],[Nationality],[CINNo],[ResidentStatus],[IDProof],[POSCurve],[POSCardType],[POSCardNo] From " + DbName + @"..MstBusinessPartnerExtin BP " +
                 " Where BP.ID not in (Select ID from MstBusinessPartnerExtin) "));

                // PartyID is taken from the source unchanged. Because MstBusinessPartner is copied
                // two statements earlier, partner rows copied in this run are already in place
                // when these sub rows arrive.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstBusinessPartnerSub (UpdatedAt, [ID],[PartyID],[Name],[Code],[IDName],[Inactive],[Address1],[Address2],[Address3],[CityID],[StateID],[CountryID],[PIN],[CellNo],[PhoneNo],[Fax],[Email],[DelAddress1],[DelAddress2],[DelAddress3],[DelCityID],[DelStateID],[DelCountryID],[DelPIN],[DelCellNo],[DelPhoneNo],[DelFax],[DelEmail],[STNo],[TINNo],[CSTNo],[PANNo],[ServiceTaxRegNo],[CERegNo],[CEECCNo],[CERange],[CEDivision],[CEJurisdiction],[CECommissionarate],[MasterType],[CodePrefix],[CodeNo],[TerritoryID],[SalesmanID],[Latitude],[Longitude],[GracePeriod],[CreditLimit],[MaxCredit],[CreditDays],[OLD_CODE],[MappingCode],[PriceCategoryID],[DiscountCategoryID],[MultiCurrency]) " +
                 " Select UpdatedAt, [ID],[PartyID],[Name],[Code],[IDName],[Inactive],[Address1],[Address2],[Address3],[CityID],[StateID],[CountryID],[PIN],[CellNo],[PhoneNo],[Fax],[Email],[DelAddress1],[DelAddress2],[DelAddress3],[DelCityID],[DelStateID],[DelCountryID],[DelPIN],[DelCellNo],[DelPhoneNo],[DelFax],[DelEmail],[STNo],[TINNo],[CSTNo],[PANNo],[ServiceTaxRegNo],[CERegNo],[CEECCNo],[CERange],[CEDivision],[CEJurisdiction],[CECommissionarate],[MasterType],[CodePrefix],[CodeNo],[TerritoryID],[SalesmanID],[Latitude],[Longitude],[GracePeriod],[CreditLimit],[MaxCredit],[CreditDays],[OLD_CODE],[MappingCode],[PriceCategoryID],[DiscountCategoryID],[MultiCurrency] From " + DbName + @"..MstBusinessPartnerSub BP " +
                 " Where BP.ID not in (Select ID from MstBusinessPartnerSub) "));


                // Units, groups, subgroups and items are copied in that order, each after the
                // masters its ID columns refer to.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemUnit(UpdatedAt, [ID],[Name],[Code],[FLName],[DecimalPoint],[Inactive],[MasterType],[CodePrefix],[CodeNo]) " +
                " SELECT UpdatedAt, [ID],[Name],[Code],[FLName],[DecimalPoint],[Inactive],[MasterType],[CodePrefix],[CodeNo] From " + DbName + @"..MstItemUnit A " +
                " Where A.ID not in (Select ID from MstItemUnit) "));

                // The group row carries several unit columns (GrandPackUnitID, PackUnitID,
                // SalesUnitID, PurchaseUnitID, InventoryUnitID, RateUnitID). That is why
                // MstItemUnit is copied just before it.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemGroup(UpdatedAt, [ID],[Name],[Code],[FLName],[MainGroupID],[Type],[TypeName],[Category],[CategoryName],[Exisable],[TarrifID],[GrandPackUnitID],[PackUnitID],[SalesUnitID],[PurchaseUnitID],[InventoryUnitID],[Inactive],[MasterType],[ValuationMethod],[ValuationMethodName],[Quantity],[DefaultLeadTime],[OrderMultiple],[RateFactor],[RateUnitID],[CodePrefix],[CodeNo],[BrandID],[JewelryType],[JewelryTypeName],[SubItemLevel],[GarmentItemType],[ItemDescAttributeBased],[SubItem],[FinishAttribInBOMMatrix],[BillOfMaterial]) " +
                   " SELECT UpdatedAt, [ID],[Name],[Code],[FLName],[MainGroupID],[Type],[TypeName],[Category],[CategoryName],[Exisable],[TarrifID],[GrandPackUnitID],[PackUnitID],[SalesUnitID],[PurchaseUnitID],[InventoryUnitID],[Inactive],[MasterType],[ValuationMethod],[ValuationMethodName],[Quantity],[DefaultLeadTime],[OrderMultiple],[RateFactor],[RateUnitID],[CodePrefix],[CodeNo],[BrandID],[JewelryType],[JewelryTypeName],[SubItemLevel],[GarmentItemType],[ItemDescAttributeBased],[SubItem],[FinishAttribInBOMMatrix],[BillOfMaterial] From " + DbName + @"..MstItemGroup A " +
                  " Where A.ID not in (Select ID from MstItemGroup) "));

                // GroupID links a subgroup to MstItemGroup, which has been copied by the statement
                // before this one.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemSubGroup(UpdatedAt, [ID],[Name],[Code],[FLName],[GroupID],[Type],[TypeName],[Category],[CategoryName],[Exisable],[TarrifID],[GrandPackUnitID],[PackUnitID],[SalesUnitID],[PurchaseUnitID],[InventoryUnitID],[Inactive],[MasterType],[ValuationMethod],[ValuationMethodName],[Quantity],[DefaultLeadTime],[OrderMultiple],[RateFactor],[RateUnitID],[CodePrefix],[CodeNo],[BrandID],[JewelryType],[JewelryTypeName],[GarmentItemType],[ItemDescAttributeBased],[SubItem],[SubItemBasedOn],[FinishAttribInBOMMatrix],[BillOfMaterial]) " +
                   " SELECT UpdatedAt, [ID],[Name],[Code],[FLName],[GroupID],[Type],[TypeName],[Category],[CategoryName],[Exisable],[TarrifID],[GrandPackUnitID],[PackUnitID],[SalesUnitID],[PurchaseUnitID],[InventoryUnitID],[Inactive],[MasterType],[ValuationMethod],[ValuationMethodName],[Quantity],[DefaultLeadTime],[OrderMultiple],[RateFactor],[RateUnitID],[CodePrefix],[CodeNo],[BrandID],[JewelryType],[JewelryTypeName],[GarmentItemType],[ItemDescAttributeBased],[SubItem],[SubItemBasedOn],[FinishAttribInBOMMatrix],[BillOfMaterial] From " + DbName + @"..MstItemSubGroup A " +
                  " Where A.ID not in (Select ID from MstItemSubGroup) "));

                // MstItem carries SubGroupID and the same unit columns as the group tables.
                // Placing it after the units, groups and subgroups lets those values find rows
                // copied earlier in this run. AlternateItemID can name another item, and that item
                // is inserted in this same statement.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItem(UpdatedAt, [ID],[Inactive],[Name],[Code],[FLName],[PrintName],[SubGroupID],[Type],[TypeName],[Category],[CategoryName],[Exisable],[TarrifID],[GrandPackUnitID],[PackUnitID],[SalesUnitID],[PurchaseUnitID],[InventoryUnitID],[RateFactor],[RateUnitID],[ProcurementType],[ProcurementTypeName],[ValuationMethod],[ValuationMethodName],[DefaultLeadTime],[OrderMultiple],[PhantomItem],[Length],[Height],[Width],[Volume],[Weight],[SalesReturnDays],[SubItem],[Quantity],[Remark],[MasterType],[CodePrefix],[CodeNo],[ItemImage],[BrandID],[MappingCode],[BaseQuantity],[OverHead],[CustomerSpecific],[VendorSpecific],[ProjectGroupID],[ProjectSpecific],[UPCApplicable],[DepreciationMonth],[AdditionalPerAllowed],[RateInclusiveOfTax],[AutoRequisitionOnLevel],[PackVsStock],[GPackVsPack],[MultiDetLength],[ItemTypeID],[JewelryType],[JewelryTypeName],[PurityID],[FinishAttributeInBOMMatrix],[ProcessID],[UniqueSerialNo],[ThumbnailImage],[ApprovalStatus],[AllowChangeInRate],[SkipStockChecking],[Stage],[GarmentItemType],[AlternateItemID],[AlternateQty],[AllowZeroRate],[MinRate],[MaxRate],[GarmentTypeID],[MarkupRatePer],[SKUDesignerID],[GrossTareApplicable],[CustomerBrandID],[NonInventory],[CompositeItem],[LotSize],[SampleSize]) " +
                  " SELECT UpdatedAt, [ID],[Inactive],[Name],[Code],[FLName],[PrintName],[SubGroupID],[Type],[TypeName],[Category],[CategoryName],[Exisable],[TarrifID],[GrandPackUnitID],[PackUnitID],[SalesUnitID],[PurchaseUnitID],[InventoryUnitID],[RateFactor],[RateUnitID],[ProcurementType],[ProcurementTypeName],[ValuationMethod],[ValuationMethodName],[DefaultLeadTime],[OrderMultiple],[PhantomItem],[Length],[Height],[Width],[Volume],[Weight],[SalesReturnDays],[SubItem],[Quantity],[Remark],[MasterType],[CodePrefix],[CodeNo],[ItemImage],[BrandID],[MappingCode],[BaseQuantity],[OverHead],[CustomerSpecific],[VendorSpecific],[ProjectGroupID],[ProjectSpecific],[UPCApplicable],[DepreciationMonth],[AdditionalPerAllowed],[RateInclusiveOfTax],[AutoRequisitionOnLevel],[PackVsStock],[GPackVsPack],[MultiDetLength],[ItemTypeID],[JewelryType],[JewelryTypeName],[PurityID],[FinishAttributeInBOMMatrix],[ProcessID],[UniqueSerialNo],[ThumbnailImage],[ApprovalStatus],[AllowChangeInRate],[SkipStockChecking],[Stage],[GarmentItemType],[AlternateItemID],[AlternateQty],[AllowZeroRate],[MinRate],[MaxRate],[GarmentTypeID],[MarkupRatePer],[SKUDesignerID],[GrossTareApplicable],[CustomerBrandID],[NonInventory],[CompositeItem],[LotSize],[SampleSize] From " + DbName + @"..MstItem A " +
                  " Where A.ID not in (Select ID from MstItem) "));

                // Unlike the other tables, this one is matched on ItemID, not ID. The filter
                // therefore allows one extension row per item: an item that already has a row here
                // gets nothing new from the source.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemExtin(UpdatedAt, [ItemID],[AttribID1],[AttribID2],[AttribID3],[AttribID4],[AttribID5],[AttribID6],[AttribID7],[AttribID8],[AttribID9],[AttribID10],[SDApplicable1],[SDApplicable2],[SDApplicable3],[SDApplicable4],[SDApplicable5],[SDApplicable6],[SDApplicable7],[SDApplicable8],[SDApplicable9],[SDApplicable10],[MDApplicable1],[MDApplicable2],[MDApplicable3],[MDApplicable4],[MDApplicable5],[Extin1],[Extin2],[Extin3],[Extin4],[Extin5],[Extin6],[Extin7],[Extin8],[Extin9],[Extin10],[WarrantyApplicable],[WarrantyPeriod],[WarrantyTypeID],[WarrantyTerms],[WarrantyServiceType],[Extin11],[Extin12],[Extin13],[Extin14],[Extin15],[Extin16],[Extin17],[Extin18],[Extin19],[Extin20]) " +
                " SELECT UpdatedAt, [ItemID],[AttribID1],[AttribID2],[AttribID3],[AttribID4],[AttribID5],[AttribID6],[AttribID7],[AttribID8],[AttribID9],[AttribID10],[SDApplicable1],[SDApplicable2],[SDApplicable3],[SDApplicable4],[SDApplicable5],[SDApplicable6],[SDApplicable7],[SDApplicable8],[SDApplicable9],[SDApplicable10],[MDApplicable1],[MDApplicable2],[MDApplicable3],[MDApplicable4],[MDApplicable5],[Extin1],[Extin2],[Extin3],[Extin4],[Extin5],[Extin6],[Extin7],[Extin8],[Extin9],[Extin10],[WarrantyApplicable],[WarrantyPeriod],[WarrantyTypeID],[WarrantyTerms],[WarrantyServiceType],[Extin11],[Extin12],[Extin13],[Extin14],[Extin15],[Extin16],[Extin17],[Extin18],[Extin19],[Extin20] From " + DbName + @"..MstItemExtin A " +
                " Where A.ItemID not in (Select ItemID from MstItemExtin) "));

                // The attribute row carries both GroupID and ItemID, so it comes after
                // MstItemGroup and MstItem. UnderParentID is copied unchanged within the same
                // table.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemAttribute(UpdatedAt, [ID],[Name],[Sequence],[MasterType],[GroupID],[ItemID],[Code],[FLName],[Inactive],[CodePrefix],[CodeNo],[DocumentType],[UnderParentID]) " +
                 " SELECT UpdatedAt, [ID],[Name],[Sequence],[MasterType],[GroupID],[ItemID],[Code],[FLName],[Inactive],[CodePrefix],[CodeNo],[DocumentType],[UnderParentID] From " + DbName + @"..MstItemAttribute A " +
                 " Where A.ID not in (Select ID from MstItemAttribute) "));

                // Sub items carry ItemID and unit columns, so they come after MstItem and
                // MstItemUnit in the list.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemSub(UpdatedAt, [ID],[ItemID],[Name],[Code],[FLName],[InActive],[MasterType],[PackUnitID],[GrandPackUnitID],[CodePrefix],[CodeNo],[MappingCode],[Length],[Height],[Width],[Volume],[CorrectionFactorID],[SubItemBasedOnID]) " +
                " SELECT UpdatedAt, [ID],[ItemID],[Name],[Code],[FLName],[InActive],[MasterType],[PackUnitID],[GrandPackUnitID],[CodePrefix],[CodeNo],[MappingCode],[Length],[Height],[Width],[Volume],[CorrectionFactorID],[SubItemBasedOnID] From " + DbName + @"..MstItemSub A " +
                " Where A.ID not in (Select ID from MstItemSub) "));

                // The last copy: UPC rows reference ItemID and up to ten AttribID columns, and the
                // item and attribute tables they can point to have already been filled by the
                // statements above.
                q.Add(new SetDataInfo(DatabaseType.Sql, @"INSERT INTO MstItemUPC(UpdatedAt, [ID],[Name],[Code],[ItemID],[AttribID1],[AttribID2],[AttribID3],[AttribID4],[AttribID5],[AttribID6],[AttribID7],[AttribID8],[AttribID9],[AttribID10],[Inactive],[CorrectionFactorID],[CodePrefix],[CodeNo],[MasterType]) " +
                " SELECT UpdatedAt, [ID],[Name],[Code],[ItemID],[AttribID1],[AttribID2],[AttribID3],[AttribID4],[AttribID5],[AttribID6],[AttribID7],[AttribID8],[AttribID9],[AttribID10],[Inactive],[CorrectionFactorID],[CodePrefix],[CodeNo],[MasterType] From " + DbName + @"..MstItemUPC A " +
                " Where A.ID not in (Select ID from MstItemUPC) "));

                // Each statement is sent in its own SetData call, so each master table is copied
                // as a separate step rather than as one batch; the first that fails ends the copy
                // with its error.
                foreach (var ft in q)
                {
                    // A fresh one-element list is built for each statement, because SetData takes
                    // a list. This is what keeps each table in its own call.
                    List<SetDataInfo> li = new List<SetDataInfo>();
                    // Adding only the current statement means a failure can be traced to one
                    // table.
                    li.Add(ft);

                    // The wrapped result replaces ro, so ro always holds the outcome of the most
                    // recent statement.
                    ro = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(rd, li));
                    // Only OK lets the loop continue. Statements that already ran before a failing
                    // one are not undone by this loop, so a later retry inserts only the IDs that
                    // are still missing.
                    if (ro.ReturnCode != LANRERIAServiceError.OK) { return ro; }
                }
                // Reached only after every statement in q returned OK. Success is reported as None
                // with an empty message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ""));
            }
            catch (Exception ex)
            {
                // Any exception becomes an Error result carrying its message, so the service
                // caller receives a return object rather than a fault.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));                
            }
        }

        /// <summary>
        /// This replaces the opening entries dated on or before Upto with balance-sheet closing
        /// figures taken from DbName. It returns InvalidInput for a null or malformed DbName and
        /// for a null Upto.
        /// </summary>
        public LANRERIAServiceRetObject SplitFinancialYear_UpdateBalanceSheet(string DbName, string Upto)
        {
            // As in the masters copy, null is tested before the pattern, since Regex.IsMatch
            // throws on a null input.
            if (DbName == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DbName"));
            // The same database-name rule applies as in the masters copy, since DbName is placed
            // into SQL text.
            if (!Regex.IsMatch(DbName, @"^[\w@$#]+$"))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DbName"));
            // Only null is refused here. The text of Upto is first parsed by
            // LANRERIAConvert.ToDateTime inside the try block, so any exception thrown by that
            // parse comes back through the catch as an Error carrying its message.
            if (Upto == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Upto"));

            // Assigned here and not read again in this method.
            String session = string.Empty;
            // This Error result is what the caller receives if GetExtendedData yields no context.
            LANRERIAServiceRetObject ro = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // rd is the context for the fetch, the deletes and the save that follow.
                var rd = APIExtendedData.GetExtendedData(ro);

                // A missing context returns before anything is fetched or deleted.
                if (rd == null) return FWUtilityFunction.ReturnWithQuery(ro);

                // list is filled by the fetch below and later passed unchanged to SaveList, so its
                // count is both the emptiness test and the success target.
                List<SetDataInfo> list = new List<SetDataInfo>();
                // Fills the list with save entries for the "Balance Sheet" figures of DbName up to
                // Upto. The method only works from what it adds to the list.
                FWDataFunctions.FetchProfitAndLoss_BalanceSheetData(rd, list, "Balance Sheet", DbName, Upto);

                // An empty fetch stops here, before any existing opening entries are deleted, so a
                // run with no closing figures leaves the books untouched.
                if (list.Count <= 0) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "No Data To Update"));

                // The deletes are kept in a list of their own, apart from the fetched entries, so
                // that all four go to SetData in a single call before SaveList runs.
                List<SetDataInfo> deletesList = new List<SetDataInfo>();

                // Upto is parsed and rewritten as day/month/year, and SQL Server style 103 reads
                // exactly that layout back. The date therefore reaches the server in a fixed
                // order, whatever the text format of Upto or the server's language settings.
                string DateFilter = " <= CONVERT(DateTime,'" + LANRERIAConvert.ToDateTime(Upto).ToString("dd/MM/yyyy") + "', 103) ";

                // These deletes clear earlier opening entries dated on or before Upto, so a second
                // run replaces them instead of adding a second set.
                deletesList.Add(new SetDataInfo(DatabaseType.Sql, "Delete From EtTransactionMaster Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VDate " + DateFilter));
                // Detail rows are found through their parent EtJournalVoucher rows, so these two
                // deletes must run before the voucher delete below. Once the headers are gone, the
                // subquery matches nothing and the details stay behind.
                deletesList.Add(new SetDataInfo(DatabaseType.Sql, "Delete From EtJournalVoucherDetail Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VID IN (Select ID From EtJournalVoucher Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VDate " + DateFilter + ")"));
                // This delete uses the same parent subquery as the one before it. It also has to
                // run while the EtJournalVoucher rows still exist, or it matches nothing.
                deletesList.Add(new SetDataInfo(DatabaseType.Sql, "Delete From EtVoucherDetailExtin Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VID IN (Select ID From EtJournalVoucher Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VDate " + DateFilter + ")"));
                // The header delete comes last of the four. CONVERT with a date-only string yields
                // midnight of the Upto day, so a VDate carrying a later time on that same day
                // compares greater and is left in place. Each VType test embeds the enum member as
                // its integer value through the (int) cast.
                deletesList.Add(new SetDataInfo(DatabaseType.Sql, "Delete From EtJournalVoucher Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VDate " + DateFilter));


                // Deletes go first so that the freshly fetched opening entries are not among the
                // rows removed by the date filter.
                FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(rd, deletesList));
                

                // SaveList returns a count that is compared with list.Count. Because an empty list
                // has already returned, the target is at least one.
                var Res = FWDataFunctions.SaveList(rd, list);

                // Success is reported only when the saved count equals the number of fetched
                // entries. A partial save returns the error message instead.
                if(Res == list.Count)
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ""));
                else
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "MsgBalanceSheetUpdateNotProper"));
            }
            catch (Exception ex)
            {
                // Any exception from the fetch, the date parse, the deletes or the save ends here
                // as an Error result carrying the exception's message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// This carries profit-and-loss closing figures from DbName into the current database, up
        /// to Upto. The inputs are checked the same way as for the balance sheet.
        /// </summary>
        public LANRERIAServiceRetObject SplitFinancialYear_UpdateProfitLoss(string DbName, string Upto)
        {
            // The null test again comes before the pattern test, because Regex.IsMatch throws on a
            // null input.
            if (DbName == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DbName"));
            // Same pattern as the other two methods: word characters, @, $ or #, at least one
            // character.
            if (!Regex.IsMatch(DbName, @"^[\w@$#]+$"))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: DbName"));
            // Upto is checked only for null. Its text is parsed later inside the try block.
            if (Upto == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Upto"));

            // Assigned here and not read again in this method.
            String session = string.Empty;
            // This Error result is returned unchanged if no data context is obtained.
            LANRERIAServiceRetObject ro = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // rd is the context used for the fetch and the save.
                var rd = APIExtendedData.GetExtendedData(ro);

                // Without a context the method returns before fetching.
                if (rd == null) return FWUtilityFunction.ReturnWithQuery(ro);

                // list receives the fetched entries and is the only input to SaveList below.
                List<SetDataInfo> list = new List<SetDataInfo>();
                // The "Profit and Loss" label selects which figures are fetched. Otherwise the
                // call matches the balance-sheet path.
                FWDataFunctions.FetchProfitAndLoss_BalanceSheetData(rd, list, "Profit and Loss", DbName, Upto);

                // An empty fetch returns an error, and nothing is written.
                if (list.Count <= 0) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "No Data To Update"));

                // Unlike the balance-sheet path, this list holds raw SQL strings rather than
                // SetDataInfo entries.
                List<string> deletesList = new List<string>();

                // This uses the same day/month/year form with style 103 as the balance-sheet
                // filter.
                string DateFilter = " <= CONVERT(DateTime,'" + LANRERIAConvert.ToDateTime(Upto).ToString("dd/MM/yyyy") + "', 103) ";

                // Each of these statements selects rows by the integer value of a
                // LANRERIAMenuMaster member and by the shared DateFilter text.
                deletesList.Add("Delete From EtTransactionMaster Where VType = " + (int)LANRERIAMenuMaster.Journal + " And VDate " + DateFilter);
                // The detail rows are located through a subquery on EtJournalVoucher, in the same
                // way as in the balance-sheet path.
                deletesList.Add("Delete From EtJournalVoucherDetail Where VType = " + (int)LANRERIAMenuMaster.Journal + " And VID IN (Select ID From EtJournalVoucher Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VDate " + DateFilter + ")");
                // This has the same shape as the detail delete above, applied to
                // EtVoucherDetailExtin.
                deletesList.Add("Delete From EtVoucherDetailExtin Where VType = " + (int)LANRERIAMenuMaster.Journal + " And VID IN (Select ID From EtJournalVoucher Where VType = " + (int)LANRERIAMenuMaster.OpeningSettings + " And VDate " + DateFilter + ")");
                // The header statement filters EtJournalVoucher on VType and DateFilter directly.
                deletesList.Add("Delete From EtJournalVoucher Where VType = " + (int)LANRERIAMenuMaster.Journal + " And VDate " + DateFilter);


                // The fetched entries are saved through SaveList, and the returned count is
                // compared with list.Count, which is at least one here.
                var Res = FWDataFunctions.SaveList(rd, list);

                // Success requires every fetched entry to be saved. A partial save returns the
                // same message key as the balance-sheet path.
                if (Res == list.Count)
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ""));
                else
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "MsgBalanceSheetUpdateNotProper"));
            }
            catch (Exception ex)
            {
                // Any exception from the fetch, the date parse or the save returns as an Error
                // result holding the exception's message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        #endregion
    }
}
