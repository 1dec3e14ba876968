using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog entries of the order and invoice documents (SaveUpdate_Order, SaveUpdate_Invoice): the order header
    /// EtOrderFile and its lines EtOrderFileItems, the invoice header EtInvoice and its lines EtInvoiceDetail.
    /// </summary>
    public partial class FCADBQueries
    {
        static partial void AddGetQueriesDocuments()
        {
        }

        static partial void AddSetQueriesDocuments()
        {
            // An order saved again: {0} its ID, {1} its VType. The header and its lines are written again whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtOrderSecondary, new LANRERIAQuery(
                "Delete From EtOrderFileItems Where OrderID = {0} And VType = {1}; Delete From EtOrderFile Where ID = {0} And VType = {1}"));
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
        }
    }
}
