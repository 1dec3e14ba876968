using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Fixed identifiers: the API keys the program's own clients send in the "apikey" header, and the IDs of
    /// the rows every new database holds (db/ seeds them with these values), and of the fixed report kinds.
    /// </summary>
    public static partial class LANRERIAGuidConstants
    {
        public static readonly Guid InternalDesktopAPI_Key = new Guid("f06fb4e0-18dd-5973-9226-ae9b0910d04c");
        public static readonly Guid InternalWebAPI_Key = new Guid("a42a6a6b-5e9c-539f-a268-17822cac8034");
        public static readonly Guid InternalMobileAPI_Key = new Guid("6dbebcc9-e616-5914-9804-870156e41d6c");
        public static readonly Guid DefSuperAdminID = new Guid("019fef54-d018-588f-aab9-d639e818d2ba");
        public static readonly Guid DefSupportUserID = new Guid("bc3c9c15-eea4-57b1-907c-920aba7d5f05");
        public static readonly Guid DefUserGroupID = new Guid("fd06aa76-b3ad-51d3-81c3-2c70b06350fc");
        public static readonly Guid DefCombinedDivisionID = new Guid("03ed3190-92cd-534e-8fbd-3c8e31fa3c8c");
        public static readonly Guid DefAuthorizationGroupReprtingTo = new Guid("55addebc-f6c5-507c-8b17-b7e96278255d");
        public static readonly Guid DefAuthorizationGroupSalesmanReprtingTo = new Guid("3f62b203-5ba0-508c-9b83-fe5605a32e3a");
        public static readonly Guid DefAuthorizationGroupWorkorderManager = new Guid("0b1cb818-1523-5a74-8572-d103e22fe661");
        public static readonly Guid DefClosingStockTransactionMasterID = new Guid("4dd1b4d6-36db-5aa2-9668-00cb9f8110ad");
        public static readonly Guid DefJournalItem = new Guid("72efb791-bdb4-5922-a4f0-e4a433e50dd8");
        public static readonly Guid DefJournalItemGroup = new Guid("533a59ce-a0d5-5deb-b88a-f9cccfa76d47");
        public static readonly Guid DefMobPrdOperation_Assembling = new Guid("d751af11-7feb-5461-8840-0703fc98f8c3");
        public static readonly Guid DefMobPrdOperation_Packaging = new Guid("0b4aed2c-0291-515b-ad49-8d25949e31bd");
        public static readonly Guid DefMobPrdOperation_Testing = new Guid("2f8bd9d7-68a3-5883-bef6-cb9805e3e6d6");
        public static readonly Guid DefPOSSalePriceCategory = new Guid("7689ad9b-470c-5b12-99e5-c095bcd5f93a");
        public static readonly Guid DefPromotionItemID = new Guid("2a422dac-dd8f-5d12-839c-e29c1561b1a8");
        public static readonly Guid DefSalesOrderSampleTypeID = new Guid("5a1a04a4-46f2-5fe0-b469-c76f1dc7072d");
        public static readonly Guid DefTDSSection192BSalary = new Guid("4ab3ee98-5f79-5e64-b1c8-3e20525bced1");
        public static readonly Guid DefUnpaidLeaveID = new Guid("5b2dd671-b1b9-5811-bc60-28e7c46529ba");
        public static readonly Guid Masion_BigcemBrandID = new Guid("577f4a16-5b5f-5b06-8857-4737b9b86188");
        public static readonly Guid Masion_BigcemID = new Guid("b5cf8b45-c69b-5d17-9681-86b3fd0e0c4b");
        public static readonly Guid Masion_ConcreteBrandID = new Guid("6f8126e4-c1e0-5f7b-87b7-591731bfdaf4");
        public static readonly Guid Masion_ConcreteID = new Guid("0f9bd2de-4524-5d8b-8ee3-a119bed008c9");
        public static readonly Guid Masion_HBMBrandID = new Guid("ac2d39db-0c8a-5dc6-86a6-b0570834e2b7");
        public static readonly Guid Masion_HBMID = new Guid("7f5f35b8-29c7-50b3-9495-1320af17754e");
        public static readonly Guid RptDataAdvanceToVendorDetail = new Guid("f9da6535-66ce-5347-b1e1-f4e52fdc62b7");
        public static readonly Guid RptDataAdvanceToVendorSummary = new Guid("2b350686-1988-5777-b381-aeaca349e40b");
        public static readonly Guid RptDataCustomerAgeingAnalysis_CustomerAgeingFifoBasedDetail = new Guid("f0229b98-130d-534d-bf57-fdd6b8f109e6");
        public static readonly Guid RptDataCustomerAgeingAnalysis_VendorAgeingFifoBasedDetail = new Guid("0e657b21-9a3b-5938-a522-15d2fbe7cd1a");
        public static readonly Guid RptDataHaryanaVATReportsonPurchase_LP8_Return_DN_CN = new Guid("c8bba351-8967-5f09-a2ff-cb58899310ef");
        public static readonly Guid RptDataHaryanaVATReportsonSalesLS_10_Return_DN_CN = new Guid("4fa10dc3-bd40-595b-8af8-7b03b517fcb6");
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
    }
}
