/*
 * Turns two enums, the master-list kinds and the menu screens, into one three-column DataTable and
 * returns it as JSON inside a success result. For each enum, a dictionary of fixed labels is
 * filled first. Enum.GetValues then walks every member, skips placeholders (and, for menus,
 * screens of one category), and adds a row whose Name comes from the dictionary or, failing that,
 * from the member name. Master-list rows are all written before any menu row, so every Type 1 row
 * precedes every Type 2 row. Nothing is kept between calls: the table and both dictionaries are
 * rebuilt each time the method runs.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Data;
using MySql.Data.MySqlClient;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Builds one flat table of every master-list kind and every menu screen for the
        /// configuration editor and returns it as JSON. Each row has ID (the enum's numeric value),
        /// Name (the label shown) and Type: 1 for a master-list kind, 2 for a menu screen. An ID is
        /// unique only within its Type, because both enums number their members on their own.
        /// </summary>
        public LANRERIAServiceRetObject GetMasterList_EditList()
        {
            // Starts as an error result. It is replaced by the ReturnOK call at the end, so any
            // exception thrown before then leaves the caller without a success result.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // The columns are added without a type, so DataTable makes them string columns. The ID
            // and Type numbers are stored as text, e.g. 2 becomes "2".
            DataTable dtData = new DataTable();
            // Both loops below read and write these columns by name through the row indexer.
            // Renaming a column here means changing every dr["..."] use in both loops, because the
            // DataRow indexer throws on a column name the table does not have.
            dtData.Columns.Add("ID");
            // Name holds either a dictionary label or a name built from the enum member. No
            // uniqueness rule is set on this column, so the same text may appear on several rows,
            // within one Type or across both.
            dtData.Columns.Add("Name");
            // Type tells the two enums apart: "1" for master-list rows and "2" for menu rows. The
            // table has no primary key, so the DataTable itself never rejects a repeated ID. Only
            // the ID and Type pair, read together, points at one enum member.
            dtData.Columns.Add("Type");

            // This one row variable is reused by both loops. Each loop creates a new row before
            // filling it, so no values carry over from one row to the next.
            DataRow dr = null;





            #region LANRERIAMasterListType


            // Gives an explicit display name for a master-list kind. Dictionary.Add throws if a
            // key is added twice, so each enum member may appear here only once. Members not
            // listed here get a name built from the enum name in the loop below.
            Dictionary<LANRERIAMasterListType, string> dictMasterListTypeRename = new Dictionary<LANRERIAMasterListType, string>();


            // The order of these Add calls has no effect on the output. Rows are emitted in the
            // order Enum.GetValues returns, and this dictionary is only consulted by key. Moving,
            // grouping or sorting the entries changes nothing the caller sees, as long as no key
            // is added twice.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BranchAll, "BranchAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WarehouseAll, "WarehouseAll");
            // Each label in this block is the member name with its "MLT_" prefix dropped.
            // MLT_DivisionAll, for example, produces a row with Name "DivisionAll", Type "1" and,
            // as ID, the text of that member's numeric value.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DivisionAll, "DivisionAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RegionAll, "RegionAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CityAll, "CityAll");
            // Every key here must name a member of LANRERIAMasterListType. If a member is removed
            // from the enum, its Add line stops compiling, so the dictionary cannot hold a key for
            // a member that no longer exists. Renaming a member with a refactoring tool updates
            // the key but leaves the quoted label unchanged.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_State, "State");

            // An entry only matters for a member that reaches the row-building code. The loop's
            // MLT_None check runs before the dictionary lookup, so a label keyed on a skipped
            // value would never be read.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Country, "Country");

            // "Currency" is also the label given to the M_Currency menu screen further down. The
            // output therefore holds two rows named Currency, one with Type "1" and one with Type
            // "2". Their IDs come from different enums and need not match.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Currency, "Currency");

            // The item kinds come in families whose names differ only in their middle part. Each
            // member has its own entry and produces its own row. The row's ID is the number the
            // enum gives that member, not its position in this list.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemBusiness, "ItemBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSubGroupBusiness, "ItemSubGroupBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemGroupBusiness, "ItemGroupBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemMainGroup, "ItemMainGroup");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemTariffHeading, "ItemTariffHeading");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemUPCAll, "ItemUPCAll");
            // An entry is optional for any enum member. Without one, the member still gets a Type
            // 1 row and only its Name comes from the fallback in the loop. An entry fixes the
            // label no matter how the member is spelled.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemUnits, "ItemUnits");


            // The attribute kinds each get a separate row. Leaving one of them out of the
            // dictionary changes only that member's Name, not whether it appears or which ID it
            // carries.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAttributeAll, "ItemAttributeAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSDAttributeAll, "ItemSDAttributeAll");

            // A label is plain text copied into the Name column as written. Nothing checks that it
            // matches the member name, so a typo in the quoted string shows up unchanged in the
            // output.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PriceCategory, "PriceCategory");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PartyCategory, "PartyCategory");


            // The lookup is keyed by enum value, not by member name. If two member names share one
            // numeric value, they are the same key. Only one of them can be added here, and an Add
            // with the other name throws as a duplicate key when the method runs.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemMultiDetailAttributeAll, "ItemMultiDetailAttributeAll");


            // Entries are kept in memory only for this call. Each request builds the dictionary
            // again, so a change to a label takes effect on the next call without any cache to
            // clear.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Territory, "Territory");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Vehicle, "Vehicle");


            // Each business-partner kind is its own enum member and gets its own row.
            // MLT_BusinessPartnerSales and MLT_BusinessPartnerPurchase give two Type 1 rows, named
            // BusinessPartnerSales and BusinessPartnerPurchase, with separate IDs.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerSales, "BusinessPartnerSales");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerPurchase, "BusinessPartnerPurchase");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerServiceInward, "BusinessPartnerServiceInward");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerAgent, "BusinessPartnerAgent");
            // Entries are grouped here only for reading. Blank lines and the positions of the Add
            // calls carry no meaning to the loop, which sees a flat key-to-label map.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerTransporter, "BusinessPartnerTransporter");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerFinance, "BusinessPartnerFinance");


            // The admin item trio, here made of item, subgroup and group, follows the same
            // Item/SubGroup/Group pattern used by the asset, service and business families below.
            // Each member of a trio is looked up on its own, so a missing entry affects only that
            // one row.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAdminAll, "ItemAdminAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSubGroupAdminAll, "ItemSubGroupAdminAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemGroupAdminAll, "ItemGroupAdminAll");



            // The asset families repeat the trio pattern twice: once with "Admin" and once with
            // "Business" at the end of the name. The label always keeps that ending, so, for
            // example, "ItemAssetAdmin" and "ItemAssetBusiness" stay distinct Names.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAssetAdmin, "ItemAssetAdmin");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSubGroupAssetAdmin, "ItemSubGroupAssetAdmin");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemGroupAssetAdmin, "ItemGroupAssetAdmin");
            
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAssetBusiness, "ItemAssetBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSubGroupAssetBusiness, "ItemSubGroupAssetBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemGroupAssetBusiness, "ItemGroupAssetBusiness");

            // Service items add a third trio. Like the others, these rows come out wherever their
            // numeric values place them, not next to their asset or admin counterparts unless the
            // enum numbers them that way.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemServiceBusiness, "ItemServiceBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSubGroupServiceBusiness, "ItemSubGroupServiceBusiness");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemGroupServiceBusiness, "ItemGroupServiceBusiness");


            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProjectGroup, "ProjectGroup");


            // The human-resources kinds start here. Their labels are single words, and each
            // produces one Type 1 row whose Name is that word.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Designation, "Designation");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Department, "Department");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Category, "Category");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Grade, "Grade");


            // ItemAll, ItemSubGroupAll and ItemGroupAll form another trio. The fact that the "All"
            // labels appear together here says nothing about their IDs, which come only from the
            // enum.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAll, "ItemAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemSubGroupAll, "ItemSubGroupAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemGroupAll, "ItemGroupAll");


            // The ledger kinds each get their own row. A caller that needs the ledger family must
            // pick the rows by ID and Type, because nothing in the table groups them.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerGroup, "LedgerGroup");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Ledger, "Ledger");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_AdminExpensesGL, "AdminExpensesGL");


            // SubLedger is one of the plain one-word labels. Its row reads Name "SubLedger", Type
            // "1", and ID the text of MLT_SubLedger's number.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SubLedger, "SubLedger");



            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_EmployeeAll, "EmployeeAll");


            // Labels never contain spaces in this dictionary, so Name values from this loop are
            // single tokens. That holds for the fallback too, which builds its text from an enum
            // member name.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SalesTeam, "SalesTeam");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TaxCode, "TaxCode");


            // A long member name is copied in full, with no length limit.
            // MLT_BusinessPartnerCRMCustomerPOS becomes the Name "BusinessPartnerCRMCustomerPOS",
            // and the string column accepts text of any length.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerCRMCustomerPOS, "BusinessPartnerCRMCustomerPOS");


            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TenderAll, "TenderAll");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CounterAll, "CounterAll");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SubParty, "SubParty");

            // Leave and the time rules that follow are separate members with separate entries.
            // Each can be relabelled on its own by changing only its quoted string.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Leave, "Leave");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LateInRules, "LateInRules");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_EarlyOutRules, "EarlyOutRules");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Shift, "Shift");


            // The quoted text is the only thing that decides the label for a listed member.
            // Changing "Object" here would change that row's Name but leave its ID and Type as
            // they are.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Object, "Object");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CardType, "CardType");

            // Labels are copied character for character. MLT_PrmotionItem yields the Name
            // "PrmotionItem" exactly as written in the string.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PrmotionItem, "PrmotionItem");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PrmotionMaster, "PrmotionMaster");


            // "SubItem" is also the label of the M_SubItem menu screen. The output has one row
            // with that Name for each Type.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SubItem, "SubItem");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Project, "Project");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CamPaign, "CamPaign");

            // The rate kinds give labels that reappear in the menu block: "RatePurchase",
            // "RateServiceOutward" and "RateClosing" are used by both enums. "RateSales" here sits
            // beside "RateSale" for the menu screen, and these are different strings.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RateSales, "RateSales");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RatePurchase, "RatePurchase");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RateServiceOutward, "RateServiceOutward");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RateClosing, "RateClosing");

            // "SlabDiscount" is also the label of M_SlabDiscount. The two rows share a Name and
            // differ by Type, and usually by ID.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SlabDiscount, "SlabDiscount");



            // Prefix and Suffix are two members and two rows. An entry pair like this is not
            // linked in any way: each Add stands alone.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Prefix, "Prefix");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Suffix, "Suffix");


            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TDSSection, "TDSSection");


            // Ledger attribute kinds keep the word "Ledger" in their label, because only the
            // "MLT_" part of the member name is left out.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerAttribute, "LedgerAttribute");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ReferalBank, "ReferalBank");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Narration, "Narration");

            // This member does not use the MLT_ prefix. The fallback in the loop trims a fixed
            // three characters, so an explicit name here keeps the label independent of the
            // member's spelling.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.LANRERIAMasterListType_GLMultiDetail, "GLMultiDetail");


            // "RateServiceInward" is shared with the menu screen M_RateServiceInward. Matching by
            // Name alone would join a Type 1 row to a Type 2 row, which the ID and Type pair keeps
            // apart.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RateServiceInward, "RateServiceInward");


            // The Type 1 label here is "BPBillingChrgesSales", while the menu screen
            // M_BPBillingChargesSales carries "BPBillingChargesSales". The two strings differ, so
            // code that pairs Type 1 and Type 2 rows by Name would not pair these.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BPBillingChrgesSales, "BPBillingChrgesSales");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BPBillingChrgesPurchase, "BPBillingChrgesPurchase");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_FinishItem, "FinishItem");

            // Each of these three entries is independent. FltUserMaster, BranchAndWarehouse and
            // MessageTemplate each give one Type 1 row with the quoted Name.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_FltUserMaster, "FltUserMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BranchAndWarehouse, "BranchAndWarehouse");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MessageTemplate, "MessageTemplate");

            //PR

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayQualificationMaster, "PayQualificationMaster");
            // The Pay-prefixed kinds keep "Pay" in their label, because only the "MLT_" part is
            // left out. MLT_PayLoanSchemes becomes "PayLoanSchemes", not "LoanSchemes".
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayCertificationMaster, "PayCertificationMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PaySkillSetMaster, "PaySkillSetMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayLoanSchemes, "PayLoanSchemes");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayRecruitmentEvaluationCriterion, "PayRecruitmentEvaluationCriterion");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayRecruitmentAction, "PayRecruitmentAction");
            // The label is whatever string is written here, including its spelling, so
            // "PayITDedution" is the exact Name sent in the JSON for this member.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayITDedution, "PayITDedution");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayEvaluationCriterionGroup, "PayEvaluationCriterionGroup");



            // Brand and BudgetTemplate are two more one-word labels. Each member listed here must
            // exist in the enum for the file to compile.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Brand, "Brand");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BudgetTemplate, "BudgetTemplate");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CustomerFeedbackIndicator, "CustomerFeedbackIndicator");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_FltAuthorizationGroup, "FltAuthorizationGroup");

            // The label here is "KpiConfiguration", while the menu screen M_KPIConfiguration is
            // labelled "KPIConfiguration". An ordinal string comparison treats these as different
            // Names because the letter case differs.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_KpiConfiguration, "KpiConfiguration");

            // "PrintingPressMaster" is also used for M_PrintingPressMaster, so the output has two
            // rows with this Name, one per Type.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PrintingPressMaster, "PrintingPressMaster");
            
            // "RatePOS" appears again for the menu screen M_RatePOS. As with the other shared
            // labels, only the Type column tells the two rows apart.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RatePOS, "RatePOS");



            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TenderType, "TenderType");

            // The lead kinds each give their own row. Leaving one out would not remove it from the
            // output, only change its Name to the generated form.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LeadStage, "LeadStage");


            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LeadCategory, "LeadCategory");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LeadSource, "LeadSource");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TaskCategory, "TaskCategory");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SalesTeamGroup, "SalesTeamGroup");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MeetingCategory, "MeetingCategory");


            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProjectSite, "ProjectSite");
            // "PickAndPack" and, two lines down, "WorkOrder" are also labels of menu screens. Each
            // of these Names shows up once under Type "1" and once under Type "2".
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PickAndPack, "PickAndPack");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProjectTeam, "ProjectTeam");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WorkOrder, "WorkOrder");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MobileDeviceData, "MobileDeviceData");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CompanyMaster, "CompanyMaster");

            // The label follows the member name even for a long compound.
            // MLT_ConvRateModifiedDates gives "ConvRateModifiedDates".
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ConvRateModifiedDates, "ConvRateModifiedDates");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Function, "Function");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DepartmentSection, "DepartmentSection");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Activity, "Activity");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TargetTemplate, "TargetTemplate");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TradingPromotion, "TradingPromotion");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_KittyMaster, "KittyMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Operation, "Operation");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProcessFlow, "ProcessFlow");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WarrantyType, "WarrantyType");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DocumentLocationType, "DocumentLocationType");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProjectSiteType, "ProjectSiteType");

            // The ledger variants extend the ledger family with separate members. Each gets its
            // own ID from the enum and its own row, whatever the ledger kinds above are numbered.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerSales, "LedgerSales");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerPurchase, "LedgerPurchase");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerServiceIn, "LedgerServiceIn");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerServiceOut, "LedgerServiceOut");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_LedgerAsset, "LedgerAsset");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerProspect, "BusinessPartnerProspect");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProductionFloor, "ProductionFloor");

            // The work-order and project-site attribute kinds are separate keys from
            // MLT_ItemAttributeAll above. Each produces a distinct row, so the output may list
            // several attribute entries side by side.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAttributeWorkOrder, "ItemAttributeWorkOrder");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAttributeProjectSite, "ItemAttributeProjectSite");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemPropertyCorrectionFactor, "ItemPropertyCorrectionFactor");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerContactPerson, "BusinessPartnerContactPerson");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemType, "ItemType");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ClassificationCode, "ClassificationCode");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Benificiery, "Benificiery");

            // MLT_ItemUniqueSerialNo and MLT_ItemUniqueSerialNo_WD further down are different
            // members. Their labels differ only by the "_WD" ending, which is kept as written.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemUniqueSerialNo, "ItemUniqueSerialNo");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ESIDispensaryMaster, "ESIDispensaryMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_AutoReplenishmentTemplate, "AutoReplenishmentTemplate");


            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PackingType, "PackingType");


            // The garment kinds start here. Each label keeps the "Gar" start of the member name,
            // so they can be told apart from similar non-garment labels.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ShapeMaster, "ShapeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarYarnCount, "GarYarnCount");

            // Underscores inside a member name are kept in its label.
            // MLT_GarYarn_FabricBlendMaster becomes "GarYarn_FabricBlendMaster", with the
            // underscore still in place.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarYarn_FabricBlendMaster, "GarYarn_FabricBlendMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarGarmentElement, "GarGarmentElement");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarElementPlacement, "GarElementPlacement");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarColorShadeMaster, "GarColorShadeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarGarmentSizeMaster, "GarGarmentSizeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarGSMMaster, "GarGSMMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarFabricWidthMaster, "GarFabricWidthMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarKnit_FabricTypeMaster, "GarKnit_FabricTypeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarStyleNo, "GarStyleNo");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarYarnTypeMaster, "GarYarnTypeMaster");

            // The "WD" kinds keep their "WD" start too. MLT_WDMetalTypeMaster is shown as
            // "WDMetalTypeMaster".
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDMetalTypeMaster, "WDMetalTypeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDDrawingTypeMaster, "WDDrawingTypeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDCoveringTypeMaster, "WDCoveringTypeMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDCoveringMaster, "WDCoveringMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_JewelryLotNoForReport, "JewelryLotNoForReport");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TNAActivityMaster, "TNAActivityMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RejectionReasonMaster, "RejectionReasonMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MachineMaster, "MachineMaster");
            // Rack and Bin are two separate one-word labels. Their rows sit wherever their enum
            // values place them, not necessarily next to each other.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Rack, "Rack");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Bin, "Bin");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ManpowerRequisitionLevel, "ManpowerRequisitionLevel");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ReverseServiceType, "ReverseServiceType");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_KeyRatioType, "KeyRatioType");
            // "KeyRatioMaster" is shared with the menu screen M_KeyRatioMaster. Two rows carry
            // this Name in the output.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_KeyRatioMaster, "KeyRatioMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDDieCategoryMaster, "WDDieCategoryMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MachineTypeMaster, "MachineTypeMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDChamberMaster, "WDChamberMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDWheelMaster, "WDWheelMaster");
            // "WDDieMaster" is also the label of M_WDDieMaster at the end of the menu dictionary.
            // "SpecificationMaster", on the next line, is shared with M_SpecificationMaster in the
            // same way.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WDDieMaster, "WDDieMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SpecificationMaster, "SpecificationMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CashDiscount, "CashDiscount");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SpecificationTypeMaster, "SpecificationTypeMaster");

            // A trailing "_WD" part is kept, as are underscores in other names. This label differs
            // from MLT_ItemUniqueSerialNo's label only by those three characters.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemUniqueSerialNo_WD, "ItemUniqueSerialNo_WD");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ExportLicenseMaster, "ExportLicenseMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SupportTeam, "SupportTeam");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SupportCompany, "SupportCompany");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_UserGroupMaster, "UserGroupMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Miscellaneous, "Miscellaneous");
            // Each entry from here on is a single, separate member, and none depends on another.
            // Removing one changes only that member's Name.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_StateISID, "StateISID");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TimeActionTemplate, "TimeActionTemplate");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarGarmentType, "GarGarmentType");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarMerchandiser, "GarMerchandiser");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_EmployeeVsUser, "EmployeeVsUser");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarColorFamily, "GarColorFamily");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SampleTypeMaster, "SampleTypeMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_WHGroup, "WHGroup");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_CustomerBrandMaster, "CustomerBrandMaster");
            // The label here is "BPBillingChrgesPOS", while the menu screen M_BPBillingChargesPOS
            // is labelled "BPBillingChargesPOS". The spelling of each label decides the Name, so
            // these two do not match as text.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BPBillingChrgesPOS, "BPBillingChrgesPOS");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SalesmanAgentCommissionTemplate, "SalesmanAgentCommissionTemplate");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProductionFloorMaster, "ProductionFloorMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProductionLineMaster, "ProductionLineMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarWovenConstructionMaster, "GarWovenConstructionMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarWovenTypeMaster, "GarWovenTypeMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BranchUDF, "BranchUDF");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BranchAllEntry, "BranchAllEntry");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MobPrdMobileTestingStages, "MobPrdMobileTestingStages");
            // MLT_ItemAll_ForGrid and MLT_ItemAll are distinct keys. The label keeps the
            // "_ForGrid" ending, so the two rows have different Names.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemAll_ForGrid, "ItemAll_ForGrid");
            
            
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarmentSizeSetMaster, "GarmentSizeSetMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PartySubLedger, "PartySubLedger");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ClassificationCodeAll, "ClassificationCodeAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DispatchRoute, "DispatchRoute");

            // A digit at the end of a member name stays in the label.
            // MLT_BusinessPartnerCRMCustomerPOS2 gives "BusinessPartnerCRMCustomerPOS2", which is
            // distinct from the label without the 2.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerCRMCustomerPOS2, "BusinessPartnerCRMCustomerPOS2");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BPBillingChargesServiceOut, "BPBillingChargesServiceOut");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RateSalesSizeWise, "RateSalesSizeWise");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PartyPriority, "PartyPriority");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PhoneProductType, "PhoneProductType");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DiscountStructureTemplate, "DiscountStructureTemplate");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DocumentCategory, "DocumentCategory");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ProcessFaultTypeMaster, "ProcessFaultTypeMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GarYarnShadeMaster, "GarYarnShadeMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MobIMEIBankType, "MobIMEIBankType");
            // "BillOfMaterial" is also the label of M_BillOfMaterial. "RetailerMaster", a few
            // lines down, is shared with M_RetailerMaster in the same way.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BillOfMaterial, "BillOfMaterial");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayAttendanceTerminal, "PayAttendanceTerminal");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayEmployeeJoiningChecklit, "PayEmployeeJoiningChecklit");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RetailerCategoryMaster, "RetailerCategoryMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_VehicleCategoryMaster, "VehicleCategoryMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_DeliveryPriorityTypeMaster, "DeliveryPriorityTypeMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_RetailerMaster, "RetailerMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PayHRIssueCategory, "PayHRIssueCategory");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ToWarehouseAll, "ToWarehouseAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_PostingType, "PostingType");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SubItemWithBalance, "SubItemWithBalance");
            // The tax-code kinds are separate members from MLT_TaxCode above, so each gets its own
            // row and its own ID.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GSTTaxCode, "GSTTaxCode");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_HSNCode, "HSNCode");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_GSTNo, "GSTNo");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_TelrerexItem, "TelrerexItem");
            
            // "ItemQualityParameter" and "ItemQualityParameterTemplate" are used as labels by both
            // enums. "MachineMaintenancePlan", a few lines down, is also shared with a menu
            // screen.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemQualityParameter, "ItemQualityParameter");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemQualityParameterTemplate, "ItemQualityParameterTemplate");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_BusinessPartnerSalesCustom, "BusinessPartnerSalesCustom");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_MachineMaintenancePlan, "MachineMaintenancePlan");
            // MLT_Test is listed like any other kind. It is not filtered out, so it gets a Type 1
            // row named "Test" unless its value equals MLT_None's.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_Test, "Test");
           
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_EPGCLicenseMaster, "EPGCLicenseMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ForwarderPurchaseContractMaster, "ForwarderPurchaseContractMaster");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_ItemWithCodeAll, "ItemWithCodeAll");
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_StorageTankMaster, "StorageTankMaster");

            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_EmailConfiguration, "EmailConfiguration");
            // This is the last entry, and the dictionary is complete after it. The loop below only
            // reads it, so a label takes effect only if it is added above this point.
            dictMasterListTypeRename.Add(LANRERIAMasterListType.MLT_SMSConfiguration, "SMSConfiguration");


            // Enum.GetValues returns the members sorted by numeric value, not in declaration
            // order, so rows come out in that order. If two member names share one value, that
            // value shows up once for each name and gives duplicate rows.
            Array arrayTypes = Enum.GetValues(typeof(LANRERIAMasterListType));
            // Each element of the returned Array is cast back to LANRERIAMasterListType. GetValues
            // returns only values of that enum, so the cast cannot fail. A member without a
            // dictionary entry still produces a row.
            foreach (LANRERIAMasterListType item in arrayTypes)
            {
                // MLT_None is the empty placeholder and is never offered as a list.
                if (item == LANRERIAMasterListType.MLT_None)
                {
                    // The skip happens before NewRow, so MLT_None leaves no detached row behind.
                    // The check compares values, so any other member name that shares MLT_None's
                    // number is skipped as well.
                    continue;
                }

                // NewRow returns a row shaped by the three columns but not yet in the table. Until
                // Rows.Add below, it can be filled or dropped without the table seeing it. All
                // three fields are set before it is added.
                dr = dtData.NewRow();

                // For an enum backed by int, GetHashCode returns the underlying numeric value, so
                // this is the same as casting to int. Renumbering an enum member therefore changes
                // the ID the editor stores.
                dr["ID"] = item.GetHashCode();
                // The Type marker is written as the int 1 and stored as the text "1" by the string
                // column. Every row from this loop carries it, which is what separates these rows
                // from menu rows with the same ID.
                dr["Type"] = (int)1;

                // A dictionary entry always wins over the generated name.
                if (dictMasterListTypeRename.ContainsKey(item))
                {
                    // The indexer is reached only after ContainsKey has succeeded, so it cannot
                    // throw KeyNotFoundException here. For MLT_LedgerGroup, for example, the row's
                    // Name becomes "LedgerGroup".
                    dr["Name"] = dictMasterListTypeRename[item];
                }
                else
                {
                    // The fallback label is the enum name with its length cut by three through
                    // RightString. This depends on every unlisted member having a prefix of that
                    // fixed width. A shorter name, or a different prefix, gives a clipped or
                    // untrimmed label.
                    dr["Name"] = LANRERIAConvert.RightString(item.ToString(), item.ToString().Length - 3);
                }


                // Rows.Add attaches the row and makes it the last row in the table. Rows are
                // appended in GetValues order, and this loop finishes before the menu loop starts,
                // so all Type 1 rows sit ahead of all Type 2 rows.
                dtData.Rows.Add(dr);

            }

            #endregion LANRERIAMasterListType



            #region LANRERIAMenuMaster


            // Gives explicit display names for menu screens. As with the master-list dictionary,
            // each key may be added only once, or Add throws. Different keys may share the same
            // label, so a Name can appear on more than one Type 2 row.
            Dictionary<LANRERIAMenuMaster, string> dictMenuMasterRename = new Dictionary<LANRERIAMenuMaster, string>();

            // Each label here is the member name without its "M_" prefix, so M_BankReceipt
            // produces a Type 2 row named "BankReceipt". As with master lists, the order of these
            // Add calls does not decide the order of the rows.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BankReceipt, "BankReceipt");

            // Having an entry does not make a row appear. The loop drops any screen whose main
            // menu type is AuthorizationMaster before it looks at this dictionary, so only screens
            // that pass that check use their label.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AuthorizationGroup, "AuthorizationGroup");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BranchMaster, "BranchMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ClosingFinancial, "ClosingFinancial");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CompanyCreation, "CompanyCreation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CurrencyConversionRate, "CurrencyConversionRate");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CVPermission, "CVPermission");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DashboardConfiguration, "DashboardConfiguration");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Division, "Division");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DOSReportDesigner, "DOSReportDesigner");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EmpPermission, "EmpPermission");
            // The label is the member name as written, with only the "M_" removed, so
            // M_LANRERIADevelopment is shown as "LANRERIADevelopment".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LANRERIADevelopment, "LANRERIADevelopment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ImageGallery, "ImageGallery");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_KPIConfiguration, "KPIConfiguration");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MailDistributionList, "MailDistributionList");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_NotificationConfiguration, "NotificationConfiguration");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OpeningFinancials, "OpeningFinancials");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OpeningStock, "OpeningStock");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReportScheduler, "ReportScheduler");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SMSScheduler, "SMSScheduler");
            // The letter case inside a member name is kept, so M_WareHouse gives "WareHouse" with
            // a capital H. Names are not normalized anywhere in this method.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WareHouse, "WareHouse");




            // The transaction screens start here. Underscores in member names stay in the labels,
            // so M_Activity_Task gives "Activity_Task".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Activity_Task, "Activity_Task");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdjustmentJournal, "AdjustmentJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminMaterialIssue, "AdminMaterialIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminMaterialIssueRequest, "AdminMaterialIssueRequest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminMaterialReceivedBack, "AdminMaterialReceivedBack");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminPur_ServiceOrder, "AdminPur_ServiceOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminPur_ServiceReceiptNote, "AdminPur_ServiceReceiptNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminPurchase_ServiceRequisition, "AdminPurchase_ServiceRequisition");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AnnualMaintenanceContractRenewal_Repair, "AnnualMaintenanceContractRenewal_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ApprovalReceivedBack, "ApprovalReceivedBack");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ApprovalReturnBack, "ApprovalReturnBack");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AssetIssueTransfer, "AssetIssueTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AssetScrapNote, "AssetScrapNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AssetWarrantyAMCRenewal, "AssetWarrantyAMCRenewal");


            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BankGuarantee, "BankGuarantee");
            // This key is a separate menu member but uses the same label as the entry above it, so
            // both rows show the same Name and differ only in ID.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BankGuaranteeIssued, "BankGuarantee");

            // Each Add must use a different key. A second Add for M_BankPayment would throw
            // ArgumentException while the method runs, and, with no catch here, the exception
            // leaves the method before any JSON is built.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BankPayment, "BankPayment");

            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BankTransfer, "BankTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BarCodePrinting, "BarCodePrinting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BillOfExchange, "BillOfExchange");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BOMBasedDisAssembling, "BOMBasedDisAssembling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BOMBasedProduction, "BOMBasedProduction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BranchIssueRequest, "BranchIssueRequest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CandidateEvaluation, "CandidateEvaluation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CartonRePacking, "CartonRePacking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CartonUnpacking, "CartonUnpacking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CashDiscountCreditNote, "CashDiscountCreditNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CashPayment, "CashPayment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CashReceipt, "CashReceipt");
            // An underscore in the middle of a name, as in M_Chemical_DyeIssue, is kept in the
            // label "Chemical_DyeIssue".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Chemical_DyeIssue, "Chemical_DyeIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChequeReturn, "ChequeReturn");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChequesReceipt, "ChequesReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChildPartCasting, "ChildPartCasting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChildPartMachining, "ChildPartMachining");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChildPartReceivedFromStore, "ChildPartReceivedFromStore");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChmExecutionOrder, "ChmExecutionOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChmFinishReceivedFromProductionFloor, "ChmFinishReceivedFromProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChmProductionOrder, "ChmProductionOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChmQualityChecking, "ChmQualityChecking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChmRMIssueToProductionFloor, "ChmRMIssueToProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChmRMReceivedFromProductionFloor, "ChmRMReceivedFromProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ClearingAndForwardingInvoice, "ClearingAndForwardingInvoice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ClientPO, "ClientPO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CommercialInvoice_Export, "CommercialInvoice_Export");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ConsignmentSalesConfirmation, "ConsignmentSalesConfirmation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CostSheet, "CostSheet");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRMCommunication, "CRMCommunication");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRMCustomerComplaint, "CRMCustomerComplaint");
            // The CRText screens keep their "CRText" start, with or without an underscore after
            // it, exactly as each member is spelled.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRText_ItemWiseFRI, "CRText_ItemWiseFRI");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRText_LabTest, "CRText_LabTest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRText_OrderWiseFRI, "CRText_OrderWiseFRI");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRTextComputerEmbroidry, "CRTextComputerEmbroidry");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRTextCutToPack, "CRTextCutToPack");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRTextLoomProduction, "CRTextLoomProduction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRTextPreSRN, "CRTextPreSRN");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CRTextWeavingPlan, "CRTextWeavingPlan");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CustomDutyRequest, "CustomDutyRequest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CustomerStockAdjustment, "CustomerStockAdjustment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CustomSeal, "CustomSeal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DailyJobCardPlanning, "DailyJobCardPlanning");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DailySalesReport, "DailySalesReport");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DayClose, "DayClose");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DayStart, "DayStart");
            // Members ending in "_Repair" keep that ending. M_DefectiveIssueToCentralWH_Repair
            // becomes "DefectiveIssueToCentralWH_Repair".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DefectiveIssueToCentralWH_Repair, "DefectiveIssueToCentralWH_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DefectiveReceivedInCentralWH_Repair, "DefectiveReceivedInCentralWH_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DOAInspectionCumDebitNote, "DOAInspectionCumDebitNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DOAIssueBackToCustomer, "DOAIssueBackToCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DOAIssueToPrincipal, "DOAIssueToPrincipal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DOAReceiptBackFromPrincipal, "DOAReceiptBackFromPrincipal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DOAReceiptFromCustomer, "DOAReceiptFromCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DocumentAttachment, "DocumentAttachment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DocumentGateEntry, "DocumentGateEntry");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DocumentGateEntryTransfer, "DocumentGateEntryTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_DocumentNotes, "DocumentNotes");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EmployeeEvaluation, "EmployeeEvaluation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EmployeeGatePass, "EmployeeGatePass");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EmployeePeriodicRemark, "EmployeePeriodicRemark");
            // Several underscores in one name are all kept. M_Enquiry_Lead_Opportunity gives
            // "Enquiry_Lead_Opportunity".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Enquiry_Lead_Opportunity, "Enquiry_Lead_Opportunity");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EPP_Assembling, "EPP_Assembling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EPP_Forming, "EPP_Forming");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EPP_Plating, "EPP_Plating");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ESIPayment, "ESIPayment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExciseAdjustment, "ExciseAdjustment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExpenseBudgetRequest, "ExpenseBudgetRequest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExpenseClaimForm, "ExpenseClaimForm");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExpenseRevenueBudgetAmendmend, "ExpenseRevenueBudgetAmendmend");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExportBillOfExchange, "ExportBillOfExchange");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExportBRC_Detail, "ExportBRC_Detail");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExportCoveringLetter, "ExportCoveringLetter");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExportIncentive, "ExportIncentive");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExportLogisticExpense, "ExportLogisticExpense");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_FinishReceivedFromProductionFloor, "FinishReceivedFromProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_FixDeposit, "FixDeposit");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_FixDepositEncashRenew, "FixDepositEncashRenew");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ForwarderPurchaseContract, "ForwarderPurchaseContract");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ForwarderPurchaseContractSurrender, "ForwarderPurchaseContractSurrender");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ForwardersCargoReceipt, "ForwardersCargoReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_FullAndFinal, "FullAndFinal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TelrerexGateEntry, "TelrerexGateEntry");
            // The Gar_QCReport screens keep both underscores in their labels, so a Name such as
            // "Gar_QCReport_Fabric" has the same form as its member name minus "M_".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_AQLPackingAudit, "Gar_QCReport_AQLPackingAudit");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_CuttingAudit, "Gar_QCReport_CuttingAudit");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_EndOfLineDHU_Percentage, "Gar_QCReport_EndOfLineDHU_Percentage");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_Fabric, "Gar_QCReport_Fabric");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_InProcessInspection, "Gar_QCReport_InProcessInspection");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_PreProductionMeeting, "Gar_QCReport_PreProductionMeeting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Gar_QCReport_SizeSetInspection, "Gar_QCReport_SizeSetInspection");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarAccessoriesInspectionPlan, "GarAccessoriesInspectionPlan");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarAccessoriesRequisition, "GarAccessoriesRequisition");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarCutting, "GarCutting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarCuttingPanel, "GarCuttingPanel");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarFabricInspectionPlan, "GarFabricInspectionPlan");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarFabricShrinkage, "GarFabricShrinkage");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarFinishing, "GarFinishing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarHalfStitching, "GarHalfStitching");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarInterFactoryIssue, "GarInterFactoryIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarInterFactoryReceipt, "GarInterFactoryReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarIssueForNextOperation, "GarIssueForNextOperation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarIssueForReprocess, "GarIssueForReprocess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarIssueForStitching, "GarIssueForStitching");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarIssueToCutter, "GarIssueToCutter");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarIssueToCutterWithLayerCard, "GarIssueToCutterWithLayerCard");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarIssueToQualityChecking, "GarIssueToQualityChecking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarJobShifting, "GarJobShifting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarKNP_Fabric_YarnRequisition, "GarKNP_Fabric_YarnRequisition");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarLayerCard, "GarLayerCard");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarPackaging, "GarPackaging");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarProductionInvoice, "GarProductionInvoice");
            // This member has no underscore between "Gar" and "QCReport", unlike its neighbours
            // above. Its label follows its own spelling, so a search for "Gar_QCReport" among
            // Names would not find it.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarQCReport_FinishingQualityAudit, "GarQCReport_FinishingQualityAudit");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarReceivedAfterReprocess, "GarReceivedAfterReprocess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarReceivedFromCutter, "GarReceivedFromCutter");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarReceivedFromOperation, "GarReceivedFromOperation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarReceivedFromQualityChecking, "GarReceivedFromQualityChecking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarReceivedFromStitching, "GarReceivedFromStitching");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarReceivedInFinishing, "GarReceivedInFinishing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSIssueFromSFG, "GarSIssueFromSFG");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSLinkingAndReversing, "GarSLinkingAndReversing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSneakerExecutionOrder, "GarSneakerExecutionOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSneakerRMIssue, "GarSneakerRMIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSPacking_FinishReceived, "GarSPacking_FinishReceived");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSpreadingCuttingQualityControl, "GarSpreadingCuttingQualityControl");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSPressingAndPairing, "GarSPressingAndPairing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSReceivedInSFG, "GarSReceivedInSFG");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSSneakerPackingMaterialRequirement, "GarSSneakerPackingMaterialRequirement");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSSneakerYarnMaterialRequirement, "GarSSneakerYarnMaterialRequirement");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarStitching, "GarStitching");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarStyleBuyerOrderTransfer, "GarStyleBuyerOrderTransfer");
            // The gate-entry screens give three related labels, inward, outward and the
            // GRN/dispatch screen. Each is a separate row with a separate ID.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GateEntryInward, "GateEntryInward");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GateEntryOutward, "GateEntryOutward");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GRNCumDispatch, "GRNCumDispatch");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GSTAdjustmentVoucher, "GSTAdjustmentVoucher");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_IndividualDispatchDetail, "IndividualDispatchDetail");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InterBranchIssue, "InterBranchIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InterBranchReceipt, "InterBranchReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InterBranchTransfer, "InterBranchTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InterDivisionIssue, "InterDivisionIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InterDivisionReceipt, "InterDivisionReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InterDivisionTransfer, "InterDivisionTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InternalQualityChecking, "InternalQualityChecking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InventoryRevaluation_FIFO, "InventoryRevaluation_FIFO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_InventoryToAsset, "InventoryToAsset");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_IssueAfterReprocess, "IssueAfterReprocess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_IssueForApproval, "IssueForApproval");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_IssueForReProcess, "IssueForReProcess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_IssueRequestFromProductionFloor, "IssueRequestFromProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_JobBooking_Repair, "JobBooking_Repair");
            // The LC screens form a long run of entries. Each Add is independent, and the number
            // of rows they produce depends only on how many of these members pass the loop's
            // filter.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCAcceptance_BillLodgement, "LCAcceptance_BillLodgement");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCDiscounting_Payment_Purchase, "LCDiscounting_Payment_Purchase");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCDiscounting_Payment_Sales, "LCDiscounting_Payment_Sales");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCLimitSanction, "LCLimitSanction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialIssueRequestByLCO, "LCOMaterialIssueRequestByLCO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialIssueRequestForCustomer, "LCOMaterialIssueRequestForCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialIssueToCustomer, "LCOMaterialIssueToCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialIssueToLCO, "LCOMaterialIssueToLCO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialIssueToVendor, "LCOMaterialIssueToVendor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialReceivedBackFromVendor, "LCOMaterialReceivedBackFromVendor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialReplacementRequestToVendor, "LCOMaterialReplacementRequestToVendor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialReturnBackFromLCO, "LCOMaterialReturnBackFromLCO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialReturnBackRequestToLCO, "LCOMaterialReturnBackRequestToLCO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOMaterialReturnFromCustomerToLCO, "LCOMaterialReturnFromCustomerToLCO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOpening_Customer, "LCOpening_Customer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOpening_CustomerAmendment, "LCOpening_CustomerAmendment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOpening_Vendor, "LCOpening_Vendor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOSecurityDepositeReceivedFromCustomer, "LCOSecurityDepositeReceivedFromCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOSecurityDepositeReceivedFromLCO, "LCOSecurityDepositeReceivedFromLCO");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCOSecurityDepositeReturnedBackToCustomer, "LCOSecurityDepositeReturnedBackToCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LCRequisition, "LCRequisition");
            // The leave screens are distinct from the MLT_Leave master-list kind. Their labels
            // begin with "Leave" but none of them equals the Type 1 label "Leave".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LeaveAdjustment, "LeaveAdjustment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LeaveApplication, "LeaveApplication");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LeaveEncashment, "LeaveEncashment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LoadForDrying, "LoadForDrying");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LoadingSlip, "LoadingSlip");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LoanApplication, "LoanApplication");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LogisticRequest, "LogisticRequest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MachineBreakdownLogBook, "MachineBreakdownLogBook");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MachineMaintenanceExpenseVoucher, "MachineMaintenanceExpenseVoucher");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ManPowerRequisition, "ManPowerRequisition");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MarineInsurance, "MarineInsurance");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MarketPlacePayment, "MarketPlacePayment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MarketPlaceReturnReversal, "MarketPlaceReturnReversal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MasterDispatchDetail, "MasterDispatchDetail");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialConsumption_Repair, "MaterialConsumption_Repair");
            // MaterialIssue and MaterialIssue_Repair are different members with different labels.
            // The "_Repair" ending is what separates their Names.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssue, "MaterialIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssue_Repair, "MaterialIssue_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssueAtStore, "MaterialIssueAtStore");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssueRequest, "MaterialIssueRequest");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssueRequest_Repair, "MaterialIssueRequest_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssueToProductionFloor, "MaterialIssueToProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialIssueToVendor, "MaterialIssueToVendor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialRecBackQCRejection_Repair, "MaterialRecBackQCRejection_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialReceipt, "MaterialReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialReceiptFromStore, "MaterialReceiptFromStore");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialReceivedBack_Repair, "MaterialReceivedBack_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialReceivedBackFromVendor, "MaterialReceivedBackFromVendor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MaterialReceivedFromProductionFloor, "MaterialReceivedFromProductionFloor");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Meeting_Appointment, "Meeting_Appointment");
            // The Mob screens keep their "Mob" start in the label, for example "MobPalletCreation"
            // for M_MobPalletCreation.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPalletCreation, "MobPalletCreation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdBinCreation, "MobPrdBinCreation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdChildPartTransferToTRC, "MobPrdChildPartTransferToTRC");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdChildPartTRCAction, "MobPrdChildPartTRCAction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdDailyProductionOrder_Assembly, "MobPrdDailyProductionOrder_Assembly");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdDailyProductionOrder_Packaging, "MobPrdDailyProductionOrder_Packaging");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdFinishReceived, "MobPrdFinishReceived");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdHandSetTRCAction, "MobPrdHandSetTRCAction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdIME_SerialBank, "MobPrdIME_SerialBank");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdIssueFromTRC, "MobPrdIssueFromTRC");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdIssueToKittingArea, "MobPrdIssueToKittingArea");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdIssueToWIP, "MobPrdIssueToWIP");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdMasterCartonCreation, "MobPrdMasterCartonCreation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdMasterCartonCreationWithTransfer, "MobPrdMasterCartonCreationWithTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdMaterialIssue, "MobPrdMaterialIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdMaterialReceipt, "MobPrdMaterialReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdProductionJobCard, "MobPrdProductionJobCard");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdReceivedInSFG, "MobPrdReceivedInSFG");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MobPrdTransferToFinish, "MobPrdTransferToFinish");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OpeningAsset, "OpeningAsset");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OpeningBankReconciliation, "OpeningBankReconciliation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OpeningDDBReceivable, "OpeningDDBReceivable");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OpeningUnPaidBills, "OpeningUnPaidBills");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_OperationSpecification, "OperationSpecification");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PackingAdvice, "PackingAdvice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PayAppointmentLetter, "PayAppointmentLetter");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PaymentAdvice, "PaymentAdvice");
            // The entries are not in strict alphabetical order: M_PDCIssued sits before
            // M_PayRecruitmentApplicant. Order has no effect on the output, so no sorting is
            // needed here.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PDCIssued, "PDCIssued");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PayRecruitmentApplicant, "PayRecruitmentApplicant");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PayTermination_Resign, "PayTermination_Resign");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PDCCheque, "PDCCheque");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PerquisiteClaim, "PerquisiteClaim");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PerquisiteProcess, "PerquisiteProcess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PFPayment, "PFPayment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PhysicalStockTaking, "PhysicalStockTaking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PMManpowerRequisitionAttendance, "PMManpowerRequisitionAttendance");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PMMaterialIssueAtSite, "PMMaterialIssueAtSite");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PMMaterialIssueRequestForSite, "PMMaterialIssueRequestForSite");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PMMaterialReceivedBackFromSite, "PMMaterialReceivedBackFromSite");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PMMaterialRequisitionForSite, "PMMaterialRequisitionForSite");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PMTimeSheet, "PMTimeSheet");
            // The POS screens give labels that start with "POS". These are Type 2 rows and are
            // distinct from any Type 1 POS kinds, even where the wording is alike.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSAlterationDelivery, "POSAlterationDelivery");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSAlterationOrder, "POSAlterationOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSCashExpenses, "POSCashExpenses");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSCashRefund, "POSCashRefund");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSCustomerFeedback, "POSCustomerFeedback");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSGiftVoucher, "POSGiftVoucher");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSIssueRequestFromStore, "POSIssueRequestFromStore");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSMaterialIssueFromStore, "POSMaterialIssueFromStore");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSMaterialReceiptAtStore, "POSMaterialReceiptAtStore");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSOrderBooking, "POSOrderBooking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSPrepaidCard, "POSPrepaidCard");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSTenderHandOver_Deposit, "POSTenderHandOver_Deposit");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PrePlannedPackingList, "PrePlannedPackingList");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProcessBaseDailyProduction, "ProcessBaseDailyProduction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProcessBaseDailyRejection, "ProcessBaseDailyRejection");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionAssembling, "ProductionAssembling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionOrder, "ProductionOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionOrderBOMForMRP, "ProductionOrderBOMForMRP");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionOrderPlanningBodycare, "ProductionOrderPlanningBodycare");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionPlating, "ProductionPlating");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionPolishing, "ProductionPolishing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProformaInvoice, "ProformaInvoice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProjectActivityWiseBudget, "ProjectActivityWiseBudget");
            // The purchase screens each get their own entry. A missing entry would show the full
            // member name, "M_" included, instead of these trimmed labels.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseCreditNote, "PurchaseCreditNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseCreditNoteCumGRN, "PurchaseCreditNoteCumGRN");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseCreditNoteJournal, "PurchaseCreditNoteJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseDebitNote, "PurchaseDebitNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseDebitNoteJournal, "PurchaseDebitNoteJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseEnquiry, "PurchaseEnquiry");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseGRN, "PurchaseGRN");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseGRNReturn, "PurchaseGRNReturn");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseInvoice, "PurchaseInvoice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseJournal, "PurchaseJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseOrder, "PurchaseOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseOrderScheduler, "PurchaseOrderScheduler");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseProformaInvoice, "PurchaseProformaInvoice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseProposal, "PurchaseProposal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseQCRejectionNote, "PurchaseQCRejectionNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseRejectionDispatch, "PurchaseRejectionDispatch");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseRequisition, "PurchaseRequisition");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseReturn, "PurchaseReturn");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PurchaseShippingAlert, "PurchaseShippingAlert");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_QCTestReport, "QCTestReport");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_QualityParameter_SalesReportToParty, "QualityParameter_SalesReportToParty");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RawMaterialReceivedFromCustomer, "RawMaterialReceivedFromCustomer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedAfterReprocess, "ReceivedAfterReprocess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedForReProcess, "ReceivedForReProcess");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedFromAssembling, "ReceivedFromAssembling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedFromCasting, "ReceivedFromCasting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedFromIQC, "ReceivedFromIQC");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedFromMachining, "ReceivedFromMachining");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedFromPlating, "ReceivedFromPlating");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedFromPolishing, "ReceivedFromPolishing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReceivedOnApproval, "ReceivedOnApproval");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RecruitmentAction, "RecruitmentAction");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RecurringJournal, "RecurringJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReversalJournal, "ReversalJournal");
            // The RMP production screens and their received-confirmation screens come in matching
            // pairs by name. Each member is still looked up and labelled on its own.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPPackaging, "RMPPackaging");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_ColorCoating, "RMPProduction_ColorCoating");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_Corrugation, "RMPProduction_Corrugation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_CRRewinding, "RMPProduction_CRRewinding");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_CRRolling, "RMPProduction_CRRolling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_CRSlitting, "RMPProduction_CRSlitting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_Galvanizing, "RMPProduction_Galvanizing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_GP_CC_CutToLength, "RMPProduction_GP_CC_CutToLength");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_HRCutToLength, "RMPProduction_HRCutToLength");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_HRPickling, "RMPProduction_HRPickling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_HRSlitting, "RMPProduction_HRSlitting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProduction_Profiling, "RMPProduction_Profiling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPProductionOrderCoilAllocation, "RMPProductionOrderCoilAllocation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_ColorCoating, "RMPReceivedConfirmation_ColorCoating");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_Corrugation, "RMPReceivedConfirmation_Corrugation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_CRRolling, "RMPReceivedConfirmation_CRRolling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_CRSlitting, "RMPReceivedConfirmation_CRSlitting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_Galvanizing, "RMPReceivedConfirmation_Galvanizing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_GP_CC_CutToLength, "RMPReceivedConfirmation_GP_CC_CutToLength");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_HRCutToLength, "RMPReceivedConfirmation_HRCutToLength");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_HRPickling, "RMPReceivedConfirmation_HRPickling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_HRSlitting, "RMPReceivedConfirmation_HRSlitting");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPReceivedConfirmation_Profiling, "RMPReceivedConfirmation_Profiling");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMPSalesOrderTransfer, "RMPSalesOrderTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RMReturnBackToCustomer, "RMReturnBackToCustomer");
            // The sales screens are labelled by dropping "M_". M_SalesInvoice, for example, gives
            // a Type 2 row with Name "SalesInvoice".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesAsset, "SalesAsset");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesBooking, "SalesBooking");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesCreditNote, "SalesCreditNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesCreditNoteJournal, "SalesCreditNoteJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesDebitNote, "SalesDebitNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesDebitNoteJournal, "SalesDebitNoteJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesDispatchPackingList, "SalesDispatchPackingList");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesDispatchPackingListCarton, "SalesDispatchPackingListCarton");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesInvoice, "SalesInvoice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesJournal, "SalesJournal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesOrder, "SalesOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesOrderScheduler, "SalesOrderScheduler");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesPOS_Billing, "SalesPOS_Billing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesProposal, "SalesProposal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesReturn, "SalesReturn");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesReturnReceiptNote, "SalesReturnReceiptNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SampleIssue, "SampleIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SampleOrder, "SampleOrder");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SampleReceipt, "SampleReceipt");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SecondarySalesUpload, "SecondarySalesUpload");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SelfSealContainer, "SelfSealContainer");
            // Each service screen keeps its full compound name in the label, such as
            // "ServiceCreditNoteCumSRN". Nothing shortens long labels.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceCreditNoteCumSRN, "ServiceCreditNoteCumSRN");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceCreditNoteServiceOut, "ServiceCreditNoteServiceOut");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceDebitNoteServiceIn, "ServiceDebitNoteServiceIn");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceInvoice_Repair, "ServiceInvoice_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceInvoiceServiceIn, "ServiceInvoiceServiceIn");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceInvoiceServiceOut, "ServiceInvoiceServiceOut");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceIssueNoteSIN, "ServiceIssueNoteSIN");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceMaterialOrder_Repair, "ServiceMaterialOrder_Repair");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOrderCumRMIssue, "ServiceOrderCumRMIssue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOrderIssued, "ServiceOrderIssued");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOrderIssuedScheduler, "ServiceOrderIssuedScheduler");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOrderReceived, "ServiceOrderReceived");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOrderReceivedScheduler, "ServiceOrderReceivedScheduler");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOutFinishReceived, "ServiceOutFinishReceived");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceOutJobCard, "ServiceOutJobCard");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceReceiptNoteSRN, "ServiceReceiptNoteSRN");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceReceiptRejectionDispatch, "ServiceReceiptRejectionDispatch");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceReceiptRejectionNote, "ServiceReceiptRejectionNote");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceRequisition, "ServiceRequisition");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceRequisitionFromSite, "ServiceRequisitionFromSite");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ShiftHandOver, "ShiftHandOver");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ShiftTakeOver, "ShiftTakeOver");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ShipmentInsurance, "ShipmentInsurance");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ShippingDetail, "ShippingDetail");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ShippingInvoice, "ShippingInvoice");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ShippingPackingList, "ShippingPackingList");
            // The label is the member name after "M_", so M_ObrelinCostSheet gives
            // "ObrelinCostSheet" exactly as spelled.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ObrelinCostSheet, "ObrelinCostSheet");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SneakerLooseTransferToFinish, "SneakerLooseTransferToFinish");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SneakerOrderTransfer, "SneakerOrderTransfer");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_StockAdjustment, "StockAdjustment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_StorageTankVoucher, "StorageTankVoucher");

            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TDSChallan, "TDSChallan");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TDSPayment, "TDSPayment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TenderRealization, "TenderRealization");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TertiarySalesRegistration, "TertiarySalesRegistration");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TicketGeneration, "TicketGeneration");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TimeAndActionActivityCreate, "TimeAndActionActivityCreate");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Tour_Deputation, "Tour_Deputation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TransporterBill, "TransporterBill");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_UnbilledRevenue, "UnbilledRevenue");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VacancyCreation, "VacancyCreation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VehicleDocumentRenewal, "VehicleDocumentRenewal");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VehicleExpenseVoucher, "VehicleExpenseVoucher");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VehicleGateInEntry, "VehicleGateInEntry");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VehicleGateOutEntry, "VehicleGateOutEntry");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VendorStockAdjustment, "VendorStockAdjustment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VisitorsGateEntry, "VisitorsGateEntry");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WayFormDestinationRecdFromParty, "WayFormDestinationRecdFromParty");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WayFormIssuetoParty, "WayFormIssuetoParty");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WayFormOriginRecdFromDept, "WayFormOriginRecdFromDept");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WayFormReceiptfromDepartment, "WayFormReceiptfromDepartment");
            // The WD screens keep underscores and the "WD" start, so M_WD_FMSDetail_Reel gives
            // "WD_FMSDetail_Reel".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WD_FMSDetail_Reel, "WD_FMSDetail_Reel");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDAnnealingSheet, "WDAnnealingSheet");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDFMS_ROD_Allocation, "WDFMS_ROD_Allocation");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDFMSDetail, "WDFMSDetail");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDFMSSheet, "WDFMSSheet");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDNCTreatment, "WDNCTreatment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDPC_1Test, "WDPC_1Test");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDPC_2Test, "WDPC_2Test");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDPC_End, "WDPC_End");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDPC_Start, "WDPC_Start");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDQCReport, "WDQCReport");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDRodSub_Division, "WDRodSub_Division");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDWDIMS, "WDWDIMS");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDWeighment_Gross, "WDWeighment_Gross");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDWeighment_Tare, "WDWeighment_Tare");
            // "WorkOrder" is also the label of MLT_WorkOrder, so this Name shows up under both
            // Types. This entry ends the transaction screens, and master screens follow.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WorkOrder, "WorkOrder");


            // The master screens start here, and the same "M_"-dropping rule applies.
            // M_AdminArticles gives "AdminArticles".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminArticles, "AdminArticles");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminArticlesGroups, "AdminArticlesGroups");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminArticlesSubGroups, "AdminArticlesSubGroups");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminAssetGroups, "AdminAssetGroups");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminAssets, "AdminAssets");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_AdminAssetSubGroups, "AdminAssetSubGroups");
            // "BillOfMaterial" matches the Type 1 label of MLT_BillOfMaterial, so both rows carry
            // this Name and only Type and ID tell them apart.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BillOfMaterial, "BillOfMaterial");
            // The billing-charge screens spell "Charges" in full, while some master-list labels
            // above use "Chrges". Each label is just the string written on its own line.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BPBillingChargesPOS, "BPBillingChargesPOS");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BPBillingChargesPurchase, "BPBillingChargesPurchase");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BPBillingChargesRateServiceOut, "BPBillingChargesRateServiceOut");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BPBillingChargesSales, "BPBillingChargesSales");

            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BranchPartyCategorySalesRate, "BranchPartyCategorySalesRate");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessAssetGroups, "BusinessAssetGroups");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessAssets, "BusinessAssets");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessAssetSubGroups, "BusinessAssetSubGroups");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartner_Prospect, "BusinessPartner_Prospect");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersAgent, "BusinessPartnersAgent");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersCRMCustomerPOS, "BusinessPartnersCRMCustomerPOS");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersFinance, "BusinessPartnersFinance");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersPurchase, "BusinessPartnersPurchase");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersSales, "BusinessPartnersSales");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersServiceJobwork, "BusinessPartnersServiceJobwork");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnersTransporter, "BusinessPartnersTransporter");
            // M_BusinessPartnerSub and the "BusinessPartners..." screens above differ in spelling
            // ("Partner" and "Partners"), and their labels follow that difference.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_BusinessPartnerSub, "BusinessPartnerSub");


            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CampaignMaster, "CampaignMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CashDiscountMaster, "CashDiscountMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ChartOfAccount, "ChartOfAccount");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ComponentLedgerMapping, "ComponentLedgerMapping");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Composite_FreewareAttachment, "Composite_FreewareAttachment");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_CounterMaster, "CounterMaster");
            // "Currency" repeats the Type 1 label of MLT_Currency. In the JSON, two rows read Name
            // "Currency", one with Type "1" and one with Type "2".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_Currency, "Currency");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EarlyOutRule, "EarlyOutRule");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_EmployeeMaster, "EmployeeMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ExciseRateMaster, "ExciseRateMaster");
            // "FinishItem" is also the label of MLT_FinishItem. The same applies to several master
            // screens below, such as "KeyRatioMaster", "RatePOS" and "SubItem".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_FinishItem, "FinishItem");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_FinishProductionProcessFlow, "FinishProductionProcessFlow");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarMeasurementSheet, "GarMeasurementSheet");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarSSneakerTechPack, "GarSSneakerTechPack");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarStyle_BOM, "GarStyle_BOM");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarStyleBOM_SizeWise, "GarStyleBOM_SizeWise");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GarStyleFabricElementAnalysis, "GarStyleFabricElementAnalysis");
            

            // The GST and HSN screens are labelled "GSTTaxMaster" and "HSNCodeMaster". These
            // differ from the master-list labels "GSTTaxCode" and "HSNCode", so the Names do not
            // collide.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_GSTTaxMaster, "GSTTaxMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_HSNCodeMaster, "HSNCodeMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemGroup, "ItemGroup");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemMaster, "ItemMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemPropertyCorrectionRateMaster, "ItemPropertyCorrectionRateMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemQualityParameter, "ItemQualityParameter");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemQualityParameterTemplate, "ItemQualityParameterTemplate");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemSetMaster, "ItemSetMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ItemSubgroup, "ItemSubgroup");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_KeyRatioMaster, "KeyRatioMaster");
            // The label here is the singular "LateInRule", while the master-list kind is labelled
            // "LateInRules". EarlyOutRule and EarlyOutRules above follow the same pattern.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LateInRule, "LateInRule");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LeaveMaster, "LeaveMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_LoyaltyCardMaster, "LoyaltyCardMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_MachineMaintenancePlan, "MachineMaintenancePlan");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PartyDailySalesLimit, "PartyDailySalesLimit");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PickAndPack, "PickAndPack");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSCampaignWizard, "POSCampaignWizard");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSKittyMaster, "POSKittyMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_POSMarkUpMarkDown, "POSMarkUpMarkDown");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PrintingPressMaster, "PrintingPressMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProcessRateMaster, "ProcessRateMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProductionLineMaster, "ProductionLineMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProjectBOQ, "ProjectBOQ");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ProjectMaster, "ProjectMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_PromotionMaster, "PromotionMaster");
            // The rate screens share labels with master-list kinds for RateClosing, RatePOS,
            // RatePurchase and the service rates. M_RateSale gives "RateSale", which is not the
            // same text as "RateSales".
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RateClosing, "RateClosing");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RatePOS, "RatePOS");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RatePurchase, "RatePurchase");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RateSale, "RateSale");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RateSaleSizeWise, "RateSaleSizeWise");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RateServiceInward, "RateServiceInward");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RateServiceOutward, "RateServiceOutward");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_RetailerMaster, "RetailerMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ReverseServiceTypeMaster, "ReverseServiceTypeMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SalesTeamMaster, "SalesTeamMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceActivity, "ServiceActivity");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceActivityGroup, "ServiceActivityGroup");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_ServiceActivitySubGroup, "ServiceActivitySubGroup");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SlabDiscount, "SlabDiscount");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SpecificationMaster, "SpecificationMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_SubItem, "SubItem");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TaxMaster, "TaxMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TenderTypeMaster, "TenderTypeMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TimeAndActionActivity, "TimeAndActionActivity");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TimeAndActionActivityTemplate, "TimeAndActionActivityTemplate");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TradingPromotionMaster, "TradingPromotionMaster");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_TransportationRatePartyItemWise, "TransportationRatePartyItemWise");
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_VehicleMaster, "VehicleMaster");
            // This is the last menu entry, and after it the dictionary is only read. Any new
            // screen label must be added above this line to be used.
            dictMenuMasterRename.Add(LANRERIAMenuMaster.M_WDDieMaster, "WDDieMaster");


            // Values come back in numeric order, and a value reached through two member names
            // yields two rows, just as in the master-list loop.
            Array arrayTypes2 = Enum.GetValues(typeof(LANRERIAMenuMaster));
            // Each element is cast to LANRERIAMenuMaster. A screen needs no dictionary entry to
            // get a row, only to get a label without its prefix.
            foreach (LANRERIAMenuMaster item in arrayTypes2)
            {

                // Skips the empty placeholder, and also every screen whose main menu category, as
                // returned by GetMainMenuType, is AuthorizationMaster. Those screens never reach
                // the editor even if they have a dictionary entry.
                if (item == LANRERIAMenuMaster.M_None || LANRERIAConvert.GetMainMenuType(item) == FCAUICategory.AuthorizationMaster)
                {
                    // Because || short-circuits, GetMainMenuType is never called for M_None. For
                    // every other member it is called once per member on each call of this method,
                    // before any row is created.
                    continue;
                }


                // This creates a fresh row again. The previous dr already belongs to the table,
                // and writing through it would change a row that has already been added.
                dr = dtData.NewRow();

                // Uses the numeric enum value as the ID, stored as text. It can equal a Type 1 ID,
                // so callers must match on ID and Type together.
                dr["ID"] = item.GetHashCode();
                // The value 2 is stored as the text "2". For example, an ID of "5" with Type "1"
                // and an ID of "5" with Type "2" name two unrelated members of two different
                // enums.
                dr["Type"] = (int)2;

                // The dictionary only supplies names. It never decides whether a row exists, which
                // is settled by the check above.
                if (dictMenuMasterRename.ContainsKey(item))
                {
                    // For M_SalesInvoice the row reads Name "SalesInvoice", Type "2", and as ID
                    // the text of that member's number.
                    dr["Name"] = dictMenuMasterRename[item];
                }
                else
                {
                    // Menu members without an entry keep their full enum name, prefix included,
                    // unlike master-list kinds, which are trimmed.
                    dr["Name"] = item.ToString();
                }


                // When this loop ends, the table holds every Type 1 row followed by every Type 2
                // row, and it is not changed again before it is serialized below.
                dtData.Rows.Add(dr);
            }

            #endregion LANRERIAMenuMaster



            // The whole table is serialized at once. An enum with no qualifying members adds no
            // rows, and the JSON still holds the three columns.
            ret.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtData);




            // Wraps the result that carries the JSON as a success reply.
            return LANRERIAWebGenericFunction.ReturnOK(ret);;
        }
    }
}
