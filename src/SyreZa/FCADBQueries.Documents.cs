/*
 * Registers the SQL text that writes order and invoice documents, each statement stored in
 * m_ListSetSubQuery under its LANRERIASetQuerySubType key with numbered placeholders that the
 * caller fills. Saving a document again runs its Secondary entry first, which removes the lines
 * before the header. It then runs one header insert and one insert per line. Lines dropped on the
 * screen go through the Detail entry, and a deleted document ends with its Primary entry. In the
 * order inserts, a date placeholder sent as empty text becomes NULL through NullIf before the Cast
 * to datetime, while the invoice inserts take every placeholder as given.
 */
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog entries of the order and invoice documents (SaveUpdate_Order, SaveUpdate_Invoice): the order header
    /// EtOrderFile and its lines EtOrderFileItems, the invoice header EtBillFile and its lines EtBillFileItems.
    /// </summary>
    public partial class FCADBQueries
    {
        /// <summary>
        /// Registers nothing, because both document types only write through this catalog, so every
        /// entry here is a set query.
        /// </summary>
        static partial void AddGetQueriesDocuments()
        {
        }

        /// <summary>
        /// Both Secondary deletes remove the lines before the header in one batch. Both Detail
        /// deletes compare the line ID, as nvarchar(50) text, with the rows GetRowsINList returns
        /// from {0}, so an ID missing from the list is left alone. The order Primary narrows by ID
        /// and VType, the invoice Primary by ID only. Placeholder numbers follow the column lists:
        /// in the order header {9} is VDate and {12} VType, in an order line {1} is OrderID and
        /// {38} VType, and an invoice line carries its header's ID in VID ({1}).
        /// </summary>
        static partial void AddSetQueriesDocuments()
        {
            // An order saved again: {0} its ID, {1} its VType. The header and its lines are written again whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtOrderSecondary, new LANRERIAQuery(
                "Delete From EtOrderFileItems Where OrderID = {0} And VType = {1}; Delete From EtOrderFile Where ID = {0} And VType = {1}"));
            // A deleted order's header (Delete_Document, after DeleteEtOrderSecondary): {0} its ID, {1} its VType.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtOrderPrimary, new LANRERIAQuery(
                "Delete From EtOrderFile Where ID = {0} And VType = {1}"));
            // The lines removed on the screen: {0} their IDs (comma-separated), {1} the VType.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtOrderDetail, new LANRERIAQuery(
                "Delete From EtOrderFileItems Where CONVERT(nvarchar(50), ID) IN (Select * From GetRowsINList({0})) And VType = {1}"));
            // The order header, in the order SaveUpdate_Order passes its 97 values.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtOrderFile, new LANRERIAQuery(
                "Insert Into EtOrderFile (ID, PartyID, SubPartyID, BranchID, DivisionID, Prefix, VNo, OrderVersion, Suffix, VDate, RefDocNo, RefDate, VType, " +
                "SalesmanID, AgentID, ItemValue, TaxableAmt, TaxID, TaxAmount, ChargeValue, Discount1, Discount2, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, " +
                "Misc7, Misc8, Misc9, Misc10, AssessibleValue, MSME1Value, MSME2Value, MSME3Value, MSME4Value, TCS, OrderAmount, CurID, LocalConvRate, " +
                "CurAmount, ConsolidatedConvRate, RoundOff, Narration, Status, ApprovalStatus, ApprovedBy, CombinedVNo, BrandID, ProjectID, OrderType, " +
                "StartDate, PhysicalStockOrder, AdvanceAmount, Description, PropertyMaintenanceID, AtTime, ToTime, Advance, RetentionPAC, RetentionFAC, " +
                "Progressive, PeriodFrom, PeriodTo, LeasedArea, PropertyTypeID, BlockTypeID, BlockNo, POType, DocReference, DueDate, ChargeValue2, " +
                "TolaretContactNo, ScheduleType, ServiceMaterial, ForBranchID, PDCID, TransporterAmount, TransporterAmount2, TransporterAmount3, " +
                "RetentionOther, FromGodownID, LeadTypeID, SampleTypeID, Billable, OperationByCC, GodownID, PDCChequeNo, FreightCharge, NonSchemeDisc, " +
                "BillWiseAdjustableBalance, SchemeAmount, HandlingCharge, TotalQty, PaymentDocID, ROForcedAmount) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, " +
                "{7}, {8}, Cast(NullIf({9}, '') As datetime), {10}, Cast(NullIf({11}, '') As datetime), {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, " +
                "{21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, " +
                "{44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, Cast(NullIf({52}, '') As datetime), {53}, {54}, {55}, {56}, Cast(NullIf({57}, " +
                "'') As datetime), Cast(NullIf({58}, '') As datetime), {59}, {60}, {61}, {62}, {63}, {64}, {65}, {66}, {67}, {68}, {69}, {70}, " +
                "Cast(NullIf({71}, '') As datetime), {72}, {73}, {74}, {75}, {76}, {77}, {78}, {79}, {80}, {81}, {82}, {83}, {84}, {85}, {86}, {87}, {88}, " +
                "{89}, {90}, {91}, {92}, {93}, {94}, {95}, {96})"));
            // One order line, in the order SaveUpdate_Order passes its 62 values.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtOrderFileDetail, new LANRERIAQuery(
                "Insert Into EtOrderFileItems (ID, OrderID, DivisionID, BranchID, Sequence, ItemID, SubItemID, UPCID, DocQty, StockQty, GPQty, PackQty, Rate, " +
                "ItemValue, TaxableAmt, TaxID, TaxAmount, ChargeValue, Discount1, Discount2, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, " +
                "Misc10, OtherValue, MSME1Value, MSME2Value, MSME3Value, MSME4Value, TCS, MRP, RowStatus, VType, UnitID, OverHeadValueDistributed, " +
                "AssessableAmount, ExpiryDate, MarketingDate, BatchID, BatchNo, SerialNo, CostSheetID, AssessableRate, AssessableAbatement, AbatementValue, " +
                "ExtraTolerencePer, ClientPO_WODetID, GarProcessLoss, NoOfCopies, ItemHSNSACCode, StartDate, GrossWt, TareWt, NetWt, RefItemID, " +
                "ForceCloseQty) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, " +
                "{21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, " +
                "Cast(NullIf({42}, '') As datetime), Cast(NullIf({43}, '') As datetime), {44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, {52}, {53}, {54}, " +
                "{55}, Cast(NullIf({56}, '') As datetime), {57}, {58}, {59}, {60}, {61})"));

            // An invoice saved again: {0} its ID, {1} its VType. The header (EtBillFile, as the first commit's SQL names the
            // invoice table) and its lines (EtBillFileItems) are written again whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtInvoiceSecondary, new LANRERIAQuery(
                "Delete From EtBillFileItems Where VID = {0} And VType = {1}; Delete From EtBillFile Where ID = {0} And VType = {1}"));
            // A deleted invoice's header (Delete_Document, after DeleteEtInvoiceSecondary): {0} its ID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtInvoicePrimary, new LANRERIAQuery(
                "Delete From EtBillFile Where ID = {0}"));
            // The lines removed on the screen: {0} their IDs (comma-separated), {1} the VType.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtInvoiceDetail, new LANRERIAQuery(
                "Delete From EtBillFileItems Where CONVERT(nvarchar(50), ID) IN (Select * From GetRowsINList({0})) And VType = {1}"));
            // The invoice header, in the order SaveUpdate_Invoice passes its 109 values.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtInvoice, new LANRERIAQuery(
                "Insert Into EtBillFile (ID, GLID, SLID, PartyID, SubPartyID, BranchID, ToBranchID, DivisionID, Prefix, VNo, Suffix, VDate, DueDate, " +
                "RefDocNo, RefDate, VType, DrCr, SalesmanID, AgentID, ItemValue, AmountClaimed, TaxableAmt, TaxID, TaxAmount, VATValue, Discount1, " +
                "Discount2, PromDiscount1, PromDiscount2, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10, AssessibleValue, " +
                "AccessFleet, FreeFleet, FCP, AIDC, TCS, BillAmount, CurID, LocalConvRate, CurAmount, ConsolidatedConvRate, RoundOff, Narration, " +
                "PostBankAccountCode, AdvanceAmount, Retention1, Retention2, CashVoucherType, CapitalVoucherCode, Term, TransportMode, FleetAllocated, " +
                "Extra62, Extra63, Extra64, Status, ApprovalStatus, CombinedVNo, CommissionAmount, SendOrSpendType, OtherDeductionsType, ToGodownID, " +
                "PayType, InvoiceType, PriceBasis, PriceExchangeRate, BrandID, SalesWindowMode, LogisticsRoundOff, InventoryGLID, InventorySLID, COSGLID, " +
                "COSSLID, PostingDivisionID, BillNetAmount, PressID, IsNewVoucher, ParentDocument, ApprovalExpiredStatus, VATReturnType, PriceCategoryID, " +
                "FY, PartyProcessStatus, RetentionOther, EmployeeID, LCID, LCDate, PartyStateID, DutyDrawBack, Extra99, Extra100, GSTType, RCMApplicable, " +
                "Distance, Reason, ExchangeDocID, MarineInsuranceID, ECommPartyGST, ECommSubPartyID, ECommPincode) Values ({0}, {1}, {2}, {3}, {4}, {5}, " +
                "{6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, " +
                "{29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, " +
                "{52}, {53}, {54}, {55}, {56}, {57}, {58}, {59}, {60}, {61}, {62}, {63}, {64}, {65}, {66}, {67}, {68}, {69}, {70}, {71}, {72}, {73}, {74}, " +
                "{75}, {76}, {77}, {78}, {79}, {80}, {81}, {82}, {83}, {84}, {85}, {86}, {87}, {88}, {89}, {90}, {91}, {92}, {93}, {94}, {95}, {96}, {97}, " +
                "{98}, {99}, {100}, {101}, {102}, {103}, {104}, {105}, {106}, {107}, {108})"));
            // One invoice line, in the order SaveUpdate_Invoice passes its 96 values.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtInvoiceDetail, new LANRERIAQuery(
                "Insert Into EtBillFileItems (ID, VID, DivisionID, BranchID, Sequence, ItemID, SubItemID, UPCID, DocQty, StockQty, GPQty, PackQty, Rate, " +
                "ItemValue, GodownID, TaxableAmt, TaxID, TaxAmount, VATValue, Discount1, Discount2, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, " +
                "Misc9, Misc10, Extra32, Extra33, Extra34, Extra35, Extra36, TCS, MRP, GrossWt, TareWt, NetWt, Grade, IndentedQty, WarrantyQty, " +
                "ConcessionQty, ReportedPerPackQty, Extra47, Extra48, Extra49, GLID, SLID, PromDiscount1, PromDiscount2, UnitID, RowStatus, VType, " +
                "ConsignmentRate, GodownCharges, Extra59, AmountClaimed, Advance, Retention1, Retention2, ExtraAddlPer, RoundOff, LotTransferDocID, " +
                "LinkageDocID, NumOfLots, JVProcessDoneID, InventoryGLID, InventorySLID, COSGLID, COSSLID, AssetID, AssetNo, PurchaseItemID, " +
                "GRNShortageItemID, ExcludeTDS, LPOTrimID, CostingCheck, GarGrossWeight, GarRateOnGross, RetentionOther, AdvancePercentage, MDS, " +
                "AdditionalMargin, EffectiveRate, Extra88, Extra89, Extra90, Extra91, Extra92, Extra93, Extra94, Extra95, QualityCategoryID) Values ({0}, " +
                "{1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, " +
                "{25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, " +
                "{48}, {49}, {50}, {51}, {52}, {53}, {54}, {55}, {56}, {57}, {58}, {59}, {60}, {61}, {62}, {63}, {64}, {65}, {66}, {67}, {68}, {69}, {70}, " +
                "{71}, {72}, {73}, {74}, {75}, {76}, {77}, {78}, {79}, {80}, {81}, {82}, {83}, {84}, {85}, {86}, {87}, {88}, {89}, {90}, {91}, {92}, {93}, " +
                "{94}, {95})"));
        }
    }
}
