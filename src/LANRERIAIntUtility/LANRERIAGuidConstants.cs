/*
 * Holds fixed values that code compares against or writes: GUIDs for client API keys, seeded rows
 * and report kinds, the default font, and two SQL fragments for employee queries. Guid cannot be
 * const, so each GUID is static readonly and is parsed once, when the class is first used.
 * strEmpColumn reads aliases that strEmpJoining defines, except Emp and Posting, which the query
 * must join first. The joins are all LEFT OUTER, so an employee with no department, branch or
 * reporting-to still appears with NULL names, and MstState is reached only through MstBranch.
 */
using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Fixed identifiers: the API keys the program's own clients send in the "apikey" header, and the IDs of
    /// the rows every new database holds (db/ seeds them with these values), and of the fixed report kinds.
    /// </summary>
    public static partial class LANRERIAGuidConstants
    {
        /// <summary>
        /// Each of the three keys is compared with the "apikey" header and names one kind of
        /// client: desktop, web or mobile. Changing a value here changes what that client must
        /// send.
        /// </summary>
        public static readonly Guid InternalDesktopAPI_Key = new Guid("f06fb4e0-18dd-5973-9226-ae9b0910d04c");
        public static readonly Guid InternalWebAPI_Key = new Guid("a42a6a6b-5e9c-539f-a268-17822cac8034");
        public static readonly Guid InternalMobileAPI_Key = new Guid("6dbebcc9-e616-5914-9804-870156e41d6c");
        /// <summary>
        /// DefSuperAdminID and DefSupportUserID name user rows that are seeded in every new
        /// database. A lookup by these IDs finds nothing if these values and the seed data drift
        /// apart.
        /// </summary>
        public static readonly Guid DefSuperAdminID = new Guid("019fef54-d018-588f-aab9-d639e818d2ba");
        public static readonly Guid DefSupportUserID = new Guid("bc3c9c15-eea4-57b1-907c-920aba7d5f05");
        /// <summary>
        /// Like the other Def* values, this is a row ID. It picks out the record and not its name,
        /// so renaming the row leaves lookups by ID working.
        /// </summary>
        public static readonly Guid DefUserGroupID = new Guid("fd06aa76-b3ad-51d3-81c3-2c70b06350fc");
        public static readonly Guid DefCombinedDivisionID = new Guid("03ed3190-92cd-534e-8fbd-3c8e31fa3c8c");
        /// <summary>
        /// Three seeded authorization groups, one for each reporting line. Each has its own value,
        /// so a check against one never matches the other two.
        /// </summary>
        public static readonly Guid DefAuthorizationGroupReprtingTo = new Guid("55addebc-f6c5-507c-8b17-b7e96278255d");
        public static readonly Guid DefAuthorizationGroupSalesmanReprtingTo = new Guid("3f62b203-5ba0-508c-9b83-fe5605a32e3a");
        public static readonly Guid DefAuthorizationGroupWorkorderManager = new Guid("0b1cb818-1523-5a74-8572-d103e22fe661");
        /// <summary>
        /// This is a fixed ID of a seeded transaction master row, not one generated at save time.
        /// </summary>
        public static readonly Guid DefClosingStockTransactionMasterID = new Guid("4dd1b4d6-36db-5aa2-9668-00cb9f8110ad");
        /// <summary>
        /// DefJournalItem and DefJournalItemGroup are two separate seeded rows with different
        /// values.
        /// </summary>
        public static readonly Guid DefJournalItem = new Guid("72efb791-bdb4-5922-a4f0-e4a433e50dd8");
        public static readonly Guid DefJournalItemGroup = new Guid("533a59ce-a0d5-5deb-b88a-f9cccfa76d47");
        /// <summary>
        /// The three mobile production operations are seeded rows with fixed IDs, so code can refer
        /// to them by ID and not by name.
        /// </summary>
        public static readonly Guid DefMobPrdOperation_Assembling = new Guid("d751af11-7feb-5461-8840-0703fc98f8c3");
        public static readonly Guid DefMobPrdOperation_Packaging = new Guid("0b4aed2c-0291-515b-ad49-8d25949e31bd");
        public static readonly Guid DefMobPrdOperation_Testing = new Guid("2f8bd9d7-68a3-5883-bef6-cb9805e3e6d6");
        /// <summary>
        /// Each of these Def* values is the one seeded row of its kind, and it must match the ID
        /// the database was seeded with.
        /// </summary>
        public static readonly Guid DefPOSSalePriceCategory = new Guid("7689ad9b-470c-5b12-99e5-c095bcd5f93a");
        public static readonly Guid DefPromotionItemID = new Guid("2a422dac-dd8f-5d12-839c-e29c1561b1a8");
        public static readonly Guid DefSalesOrderSampleTypeID = new Guid("5a1a04a4-46f2-5fe0-b469-c76f1dc7072d");
        public static readonly Guid DefTDSSection192BSalary = new Guid("4ab3ee98-5f79-5e64-b1c8-3e20525bced1");
        public static readonly Guid DefUnpaidLeaveID = new Guid("5b2dd671-b1b9-5811-bc60-28e7c46529ba");
        /// <summary>
        /// The Masion_* values come in pairs: a row ID and a brand ID for each of three names. The
        /// two values of a pair differ, so a brand ID cannot be used where the row ID is expected.
        /// </summary>
        public static readonly Guid Masion_BigcemBrandID = new Guid("577f4a16-5b5f-5b06-8857-4737b9b86188");
        public static readonly Guid Masion_BigcemID = new Guid("b5cf8b45-c69b-5d17-9681-86b3fd0e0c4b");
        public static readonly Guid Masion_ConcreteBrandID = new Guid("6f8126e4-c1e0-5f7b-87b7-591731bfdaf4");
        public static readonly Guid Masion_ConcreteID = new Guid("0f9bd2de-4524-5d8b-8ee3-a119bed008c9");
        public static readonly Guid Masion_HBMBrandID = new Guid("ac2d39db-0c8a-5dc6-86a6-b0570834e2b7");
        public static readonly Guid Masion_HBMID = new Guid("7f5f35b8-29c7-50b3-9495-1320af17754e");
        /// <summary>
        /// The Rpt* values identify fixed report kinds, not data rows.
        /// </summary>
        public static readonly Guid RptDataAdvanceToVendorDetail = new Guid("f9da6535-66ce-5347-b1e1-f4e52fdc62b7");
        public static readonly Guid RptDataAdvanceToVendorSummary = new Guid("2b350686-1988-5777-b381-aeaca349e40b");
        /// <summary>
        /// RptDataCustomerAgeingAnalysis_CustomerAgeingFifoBasedDetail and
        /// RptDataCustomerAgeingFifoBasedDetail hold different values, as do the two vendor FIFO
        /// detail keys. They name different report kinds, so one cannot stand in for the other.
        /// </summary>
        public static readonly Guid RptDataCustomerAgeingAnalysis_CustomerAgeingFifoBasedDetail = new Guid("f0229b98-130d-534d-bf57-fdd6b8f109e6");
        public static readonly Guid RptDataCustomerAgeingAnalysis_VendorAgeingFifoBasedDetail = new Guid("0e657b21-9a3b-5938-a522-15d2fbe7cd1a");
        /// <summary>
        /// Each VAT return part, with or without form, has its own key; no single value covers a
        /// group of them.
        /// </summary>
        public static readonly Guid RptDataHaryanaVATReportsonPurchase_LP8_Return_DN_CN = new Guid("c8bba351-8967-5f09-a2ff-cb58899310ef");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLS_10_Return_DN_CN = new Guid("4fa10dc3-bd40-595b-8af8-7b03b517fcb6");
        /// <summary>
        /// The RG1 and RG23APart1 report kinds each come at five levels: group, sub-group, item,
        /// sub-item and item-tariff. Every level has its own key.
        /// </summary>
        public static readonly Guid RptDataRG1GroupLevel = new Guid("41a530ef-613d-5bdc-947c-a77ad7fff294");
        public static readonly Guid RptDataRG1ItemLevel = new Guid("7df040fc-a42b-52ee-8f1c-463e4a9c6af7");
        public static readonly Guid RptDataRG1ItemTariffLevel = new Guid("9c4b2660-ed1a-5dec-bd00-cf9409dd08e8");
        public static readonly Guid RptDataRG1SubGroupLevel = new Guid("3e50f4b6-c8bd-5af9-beb6-de100e418e1a");
        public static readonly Guid RptDataRG1SubItemLevel = new Guid("2e17b6e9-2d5d-5a19-97af-1ea7ea200db6");
        public static readonly Guid RptDataRG23APart1GroupLevel = new Guid("ea3ded70-d1cb-52b9-b85c-b1fde6f8b6b5");
        public static readonly Guid RptDataRG23APart1ItemLevel = new Guid("a947a101-6c2d-5496-ab68-17b48ffbbd9b");
        public static readonly Guid RptDataRG23APart1ItemTariffLevel = new Guid("5925a714-e41d-51c8-a20f-b2346e90cc72");
        public static readonly Guid RptDataRG23APart1SubGroupLevel = new Guid("650de45c-c403-537a-81ec-cf2bdde3d52b");
        public static readonly Guid RptDataRG23APart1SubItemLevel = new Guid("2336e1b3-04d1-5962-8873-ae762de2cba7");
        public static readonly Guid RptDataVendorAgeingFifoBasedDetail = new Guid("5d71e132-20c2-543c-ae72-273932155d83");
        public static readonly Guid RptDataVendorAgeingFifoBasedSummary = new Guid("cc15b6aa-8f8c-58c0-8521-b5296e4900b0");
        /// <summary>
        /// DefGarColor_Assort is a seeded garment color row ID, even though it sits among the
        /// report keys.
        /// </summary>
        public static readonly Guid DefGarColor_Assort = new Guid("7896cd7f-7df5-59e3-a9e6-763fb5de22e8");
        /// <summary>
        /// Document_DefaultGLSetup is a fixed document ID, in the same way as the Def* row IDs.
        /// </summary>
        public static readonly Guid Document_DefaultGLSetup = new Guid("d5374792-827b-5a68-ac3d-38f0b5d8e5b8");
        public static readonly Guid RptDataAdvanceReceivedDetail = new Guid("b8475991-1d9b-5859-964d-55bf8052a3bf");
        public static readonly Guid RptDataBillsDueFromVendorDetail = new Guid("df5722bb-6519-55b4-a259-73684de3b18e");
        public static readonly Guid RptDataCustomerAgeingFifoBasedDetail = new Guid("0e9b21f0-7297-5718-a5c0-504f39028c34");
        public static readonly Guid RptDataCustomerAgeingFifoBasedSummary = new Guid("6ef48957-de41-5bf8-9fdc-e75902076844");
        public static readonly Guid RptDataCustomerAgeingInvoiceTypeWise = new Guid("1ab9aa57-e668-5ac9-b693-bde0dd6d256f");
        public static readonly Guid RptDataCustomerAgeingSummary = new Guid("48c1ad24-064a-56f7-8593-0f79ce2ffa13");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLP_7_PartA_WithoutForm = new Guid("6c245aa7-d352-5afb-b75d-b39639213900");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLP_7_PartB_WithForm = new Guid("9df917ba-a4ac-5204-83fe-ebcfa7ab6d40");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLP_7_PartD_WithoutTaz = new Guid("39d4a4ef-f8c2-54a0-b640-b5fe959b8ade");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLS_9A_WithoutForm = new Guid("18381200-da16-5390-99d9-daf4d51b3078");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLS_9B_WithForm = new Guid("84e91b6b-aae0-53d7-882a-7407ee9296da");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLS_9C_ToConsumer = new Guid("dce0b8ea-28ce-5989-b364-150955181987");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLS_9D_LocalSalesSummary = new Guid("a3af2bc7-5e80-532f-b846-bd941e273189");
        /// <summary>
        /// Purchase and sales each have separate keys for rate deviation and for discount
        /// deviation.
        /// </summary>
        public static readonly Guid RptDataPurchaseDiscountDeviation = new Guid("cfb3a7e4-9e16-538d-80fe-0b56e028c760");
        public static readonly Guid RptDataPurchaseRateDeviation = new Guid("f0d77428-d1fa-57b0-a9f7-d59d570581fa");
        public static readonly Guid RptDataRetentionPayableDetail = new Guid("c5e09735-2865-55ef-afd2-5870b3492eca");
        public static readonly Guid RptDataRetentionReceivableDetail = new Guid("0cccad0a-5e65-5547-b204-b244f29b9f7b");
        public static readonly Guid RptDataSalesDiscountDeviation = new Guid("21518738-6430-5a70-bd4e-d6fa6cc3b7e9");
        public static readonly Guid RptDataSalesRateDeviation = new Guid("a4fad5e5-c69a-5c1d-8329-4dc55d6615be");
        public static readonly Guid RptDataStockAgeingBasedOnSerialNo_Detail = new Guid("e3d825d8-6f48-5507-99a7-b77f4398046e");
        public static readonly Guid RptDataUnbilledReceivableDetail = new Guid("af765c1a-5d94-50ba-9d9c-e7260e30bc71");
        public static readonly Guid RptDataVendorAgeingInvoiceTypeWise = new Guid("cf1758a3-fea6-5bd3-a4d6-e29ba95da8c5");
        public static readonly Guid RptDataVendorAgeingSummary = new Guid("e2f240d7-d3be-5cae-8bf2-17cc762ba0f7");
        /// <summary>
        /// This key does not follow the RptData* naming pattern, but it is one of the fixed report
        /// keys like them.
        /// </summary>
        public static readonly Guid RptGPRatioAnalyses_DataStockValuationMethod = new Guid("859f85a4-1bc4-5aec-a4ac-18884dde352e");

        /// <summary>The font a new user's screens start with.</summary>
        public const string DefaultFontName = "Tahoma";
        /// <summary>
        /// DefaultFontSize is a string, not a number, so whoever applies it must parse it. "8.25"
        /// uses a dot, so a culture with a comma decimal separator does not read it as 8.25 unless
        /// it is parsed with the invariant culture.
        /// </summary>
        public const string DefaultFontSize = "8.25";

        /// <summary>
        /// The employee's common columns (read by FWPayrollFunction.DisplayForEmployeeColumn), for a query on
        /// PayMstEmployee Emp with its current PayMstEmployeePosting Posting and strEmpJoining; ends with ", ".
        /// </summary>
        public const string strEmpColumn = " Emp.ID as EmpID, Emp.Code as EmpCode, Emp.Title as EmpTitle, Emp.Name as EmpName, Emp.CardNo, Emp.MappingCode, Emp.ESINo, Emp.PFNo, "
            + " Emp.JoiningDate, Emp.ConfirmationDate, Posting.DeptID, Dept.Name as DeptName, Posting.DesigID, Desig.Name as DesigName, "
            + " Posting.CategoryID, Cat.Name as CategoryName, Posting.GradeID, Grade.Name as GradeName, Posting.BranchID, MstBranch.Name as BranchName, MstBranch.StateID, MstState.ISID as StateISID, "
            + " Posting.DivisionID, Division.Name as DivisionName, Posting.ParentID as ReportingToID, RepTo.Name as ReportingToName, ";

        /// <summary>The joins strEmpColumn reads from, after the join of the employee's current posting (Posting).</summary>
        public const string strEmpJoining = " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID "
            + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID "
            + " LEFT OUTER JOIN PayMstCommon Cat ON Cat.ID = Posting.CategoryID "
            + " LEFT OUTER JOIN PayMstCommon Grade ON Grade.ID = Posting.GradeID "
            + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID "
            + " LEFT OUTER JOIN MstState ON MstState.ID = MstBranch.StateID "
            + " LEFT OUTER JOIN MstDivision Division ON Division.ID = Posting.DivisionID "
            + " LEFT OUTER JOIN PayMstEmployee RepTo ON RepTo.ID = Posting.ParentID ";
    }
}
