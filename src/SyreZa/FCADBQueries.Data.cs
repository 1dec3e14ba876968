/*
 * Fills two shared static collections with SQL Server statement templates keyed by sub-type enum
 * values. AddGetQueriesDataService puts the read templates into m_ListGetSubQuery, and
 * AddSetQueriesDataService puts the write templates into m_ListSetSubQuery. Each template is a
 * LANRERIAQuery built from text with numbered {n} slots that are filled by position, so a slot's
 * number and whether the text quotes it decide what the caller must pass. Both methods implement
 * static partial hooks of FCADBQueries, and a sub-type can only be found after its hook has run.
 * Many save templates delete a row by its ID before inserting it, so saving twice with the same ID
 * still leaves one row.
 */
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The data service's catalog queries (column names as its operations read them).
    /// </summary>
    public partial class FCADBQueries
    {
        /// <summary>
        /// Read templates. A slot written inside quotes ('{0}') takes a bare value such as an id or
        /// a dd/MM/yyyy date. An unquoted slot is spliced in as SQL, so a slot after "Where 1 = 1"
        /// or after a fixed test takes either empty text or a condition that begins with And. Some
        /// texts also hold values fixed when this method runs: menu-master enum values cast to int,
        /// and the company database name. Because that name is read once while the text is built, a
        /// later change in the configuration does not reach these templates.
        /// </summary>
        static partial void AddGetQueriesDataService()
        {
            // One column of a master row: {0} the master's table, {1} the column (both checked names), {2} the row.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMasterName, new LANRERIAQuery(" Select {1} From {0} Where ID = '{2}' "));
            // A party's and its sub-party's price and discount categories.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectBusinessPartnerProperty, new LANRERIAQuery(" Select P.PriceCategoryID, P.DiscountCategoryID, S.PriceCategoryID As SubPriceCategoryID, S.DiscountCategoryID As SubDiscountCategoryID "
                + " From MstBusinessPartner P Left Join MstBusinessPartnerSub S On S.ID = '{1}' And S.PartyID = P.ID Where P.ID = '{0}' "));
            // Company database: the division's locked accounting periods.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayLockPeriod, new LANRERIAQuery(" Select PeriodFrom, PeriodTo From CompLockPeriod Where DivisionID = '{0}' Order By PeriodFrom "));
            // Company database: the kinds of right (PermissionMaster.PermissionTypeID).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPermissionType, new LANRERIAQuery(" Select ID, Name From PermissionTypeMaster Order By ID "));
            // The document types that have journal vouchers, named by their menu object in the company database {0}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDocumentTypeInRevJournal, new LANRERIAQuery(" Select Distinct J.VType As ID, O.StringID As Name From EtJournalVoucher J Inner Join {0}..ObjectMaster O On O.ID = J.VType Order By Name "));
            // Item lines of work orders, with the site (third sub-detail attribute) each is for; {0} the order and site filter.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectWorkOrderItems, new LANRERIAQuery(" Select EtOrderFileItems.ID, EtOrderFileItems.OrderID, EtOrderFile.CombinedVNo As WorkOrderNo, EtOrderFileItems.ItemID, MstItem.Code As ItemCode, MstItem.Name As ItemName, "
                + " EtOrderFileItems.SubItemID, EtOrderFileItems.UnitID, EtOrderFileItems.DocQty, EtOrderFileItems.StockQty, EtOrderFileItems.Rate, EtDocumentDetailExtin.SubDetAttribID3 As SiteID "
                + " From EtOrderFileItems Inner Join EtOrderFile On EtOrderFile.ID = EtOrderFileItems.OrderID Left Join EtDocumentDetailExtin On EtDocumentDetailExtin.ID = EtOrderFileItems.ID "
                + " Left Join MstItem On MstItem.ID = EtOrderFileItems.ItemID Where 1 = 1 {0} Order By EtOrderFile.CombinedVNo, EtOrderFileItems.Sequence "));
            // Recurring journals due on a day ({0}) within their run, with the journal they repeat; {1} the branch and division filter.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectRecurringJournalForTheDay, new LANRERIAQuery(" Select EtRecurringJournal.ID, EtRecurringJournal.Name, EtRecurringJournal.JournalID, EtRecurringJournal.NextDate, J.CombinedVNo, J.Narration, J.Amount "
                + " From EtRecurringJournal Left Join EtJournalVoucher J On J.ID = EtRecurringJournal.JournalID "
                + " Where EtRecurringJournal.NextDate = '{0}' And '{0}' Between EtRecurringJournal.StartDate And EtRecurringJournal.EndDate {1} Order By EtRecurringJournal.Name "));
            // The ids mapped to a master under one mapping type.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMapCommon, new LANRERIAQuery(" Select ID2 From MapCommon Where ID1 = '{0}' And Type = {1} Order By Sequence "));
            // The production order generated from a document (linked to it as parent).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectProductionOrderInfo, new LANRERIAQuery(" Select Top 1 VoucherID As ID From EtLinkage Where ParentID = '{0}' And VType = {1} "));
            // Company database: the generic contacts; {0} is an extra condition.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectConEmailIDs, new LANRERIAQuery(" Select ID, Name, EmailID, MobileNo From ConEmailIDs Where 1 = 1 {0} Order By Name "));
            // Combo options: descriptions of one type, and the ways documents are sent.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMstMiscellaneous, new LANRERIAQuery(" Select ID, Description From MstMiscellaneous Where Type = {0} Order By Description "));
            // Has no slot. It lists the distinct DocumentThrough texts already entered on
            // documents, so the list grows only as documents use new values. The ISNULL test drops
            // null and blank entries alike.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDocumentThrough, new LANRERIAQuery(" Select Distinct DocumentThrough As Description From EtDocumentExtin Where ISNULL(DocumentThrough, '') <> '' Order By DocumentThrough "));

            // Company database: the active print formats of a document type ({1}) for the company ({0}) or for every
            // company, made for the company's business vertical ({2}) or for any.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetPrintFormatListForVtype, new LANRERIAQuery(" Select ID, ReportName As Name, FileName, IsDefault, DefNoOfCopies From RptDocReportMaster "
                + " Where (CompanyID Is Null Or CompanyID = '{0}') And ObjectID = {1} And (BusinessVertical = 0 Or BusinessVertical = {2}) And Inactive = 0 Order By IsDefault Desc, ReportName "));

            // The tenders a POS counter ({0}) of a store ({1}) takes, for a day ({2}, dd/MM/yyyy): the tender ledger's balance
            // in the store up to the day, what the cashier declared at the last day end before the day and at the last
            // shift handover up to it, the day's declared opening, its sales in the tender (taken less change given on the
            // counter's bills) and the tender handed over from the store that day.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectTenderOfCounter, new LANRERIAQuery(" Select CT.TenderID, T.Description As TenderName, T.Type, T.TypeName, "
                + " ISNULL((Select Sum(Case When TM.DebitCredit = 0 Then TM.Amount Else -TM.Amount End) From EtTransactionMaster TM Where TM.GLID = T.GLID And TM.BranchID = '{1}' And TM.VDate < DATEADD(day, 1, Convert(datetime, '{2}', 103))), 0) As GLBalance, "
                + " ISNULL((Select Top 1 D.Declared From POSEtCounterStartEndDetail D Inner Join POSEtCounterStartEnd H On H.ID = D.VID Where H.CounterID = CT.CounterID And D.TenderID = CT.TenderID And H.VType = " + (int)LANRERIAMenuMaster.POSDayEnd
                + " And H.VDate < Convert(datetime, '{2}', 103) Order By H.VDate Desc, H.Time Desc), 0) As PrevDayClosingDeclared, "
                + " ISNULL((Select Top 1 D.Declared From POSEtCounterStartEndDetail D Inner Join POSEtCounterStartEnd H On H.ID = D.VID Where H.CounterID = CT.CounterID And D.TenderID = CT.TenderID And H.VType = " + (int)LANRERIAMenuMaster.POSShiftHandover
                + " And H.VDate < DATEADD(day, 1, Convert(datetime, '{2}', 103)) Order By H.VDate Desc, H.Time Desc), 0) As PrevShiftHandOverDeclared, "
                + " ISNULL((Select Top 1 D.Declared From POSEtCounterStartEndDetail D Inner Join POSEtCounterStartEnd H On H.ID = D.VID Where H.CounterID = CT.CounterID And D.TenderID = CT.TenderID And H.VType = " + (int)LANRERIAMenuMaster.POSDayStart
                + " And H.VDate >= Convert(datetime, '{2}', 103) And H.VDate < DATEADD(day, 1, Convert(datetime, '{2}', 103)) Order By H.Time Desc), 0) As OpeningForDay, "
                + " ISNULL((Select Sum(ISNULL(BT.Taken, 0) - ISNULL(BT.Given, 0)) From EtBillFileTenderDetail BT Inner Join EtBillFile B On B.ID = BT.VID Where B.CounterID = CT.CounterID And BT.TenderID = CT.TenderID "
                + " And B.VDate >= Convert(datetime, '{2}', 103) And B.VDate < DATEADD(day, 1, Convert(datetime, '{2}', 103))), 0) As SalesForDay, "
                + " ISNULL((Select Sum(H.Handover) From POSEtTenderHandover H Where H.BranchID = '{1}' And H.TenderID = CT.TenderID And H.VDate >= Convert(datetime, '{2}', 103) And H.VDate < DATEADD(day, 1, Convert(datetime, '{2}', 103))), 0) As PaymentForDay "
                + " From MstCounterTender CT Inner Join POSMstTenderType T On T.ID = CT.TenderID Where CT.CounterID = '{0}' Order By CT.Seq "));

            // The marine insurance policies of a branch ({0}) that no export invoice other than the one being edited ({1}) has
            // taken up.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetPendingMarineInsuranceNo, new LANRERIAQuery(" Select M.ID, M.PolicyNo, M.CombinedVNo, M.VDate, M.FromDate, M.ExpiryDate, M.Amount From EtMarineInsurance M "
                + " Where M.BranchID = '{0}' And M.ID Not In (Select I.MarineInsuranceID From EtBillFile I Where I.MarineInsuranceID Is Not Null And I.ID <> '{1}') Order By M.VDate, M.PolicyNo "));

            // A received post-dated cheque.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtPDCCheque, new LANRERIAQuery(" Select ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, RefNo, RefDate, PartyID, ChequeNo, ChequeDate, Amount, Narration, Status, ApprovalStatus From EtPDCCheque Where ID = '{0}' "));
            // Company database: the users with a mobile app (a token), and whether each is tracked.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetUserListForTracking, new LANRERIAQuery(" Select ID, UserName, FullName, ISNULL(TrackingOn, 0) As TrackingOn From UserMaster Where ISNULL(MobileToken, '') <> '' Order By UserName "));
            // A party's received post-dated cheques.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetPendingPDC_ForOrder, new LANRERIAQuery(" Select ID, CombinedVNo, VDate, ChequeNo, ChequeDate, Amount From EtPDCCheque Where PartyID = '{0}' And ISNULL(Status, 0) = 0 Order By ChequeDate "));
            // Selection filters: the item groups, sub groups, items, parties and warehouses a list can be narrowed to; {0} is
            // the division/user restriction the operation adds.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectFilterItemGroupProperty, new LANRERIAQuery(" Select MstItemGroup.ID, MstItemGroup.Name, MstItemGroup.Code From MstItemGroup Where ISNULL(MstItemGroup.Inactive, 0) = 0 {0} Order By MstItemGroup.Name "));
            // Sub groups follow the same rule as groups: a null Inactive counts as active. GroupID
            // is returned with each row so that the list can be matched against a chosen group.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectFilterItemSubGroupProperty, new LANRERIAQuery(" Select MstItemSubGroup.ID, MstItemSubGroup.Name, MstItemSubGroup.Code, MstItemSubGroup.GroupID From MstItemSubGroup Where ISNULL(MstItemSubGroup.Inactive, 0) = 0 {0} Order By MstItemSubGroup.Name "));
            // Uses inner joins, so an active item whose sub group or group row is missing is left
            // out of the list. The {0} condition can test columns of MstItem, MstItemSubGroup or
            // MstItemGroup, because all three tables are in scope.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectFilterItemProperty, new LANRERIAQuery(" Select MstItem.ID, MstItem.Name, MstItem.SubGroupID, MstItemSubGroup.GroupID From MstItem INNER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID "
                + " INNER JOIN MstItemGroup ON MstItemGroup.ID = MstItemSubGroup.GroupID Where ISNULL(MstItem.Inactive, 0) = 0 {0} Order By MstItem.Name "));
            // Each party carries CategoryID and TerritoryID for narrowing. The active rule and the
            // {0} restriction slot work as in the item filters.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectFilterPartyProperty, new LANRERIAQuery(" Select MstBusinessPartner.ID, MstBusinessPartner.Name, MstBusinessPartner.CategoryID, MstBusinessPartner.TerritoryID From MstBusinessPartner Where ISNULL(MstBusinessPartner.Inactive, 0) = 0 {0} Order By MstBusinessPartner.Name "));
            // Unlike the other filters this has no slot. Every active branch/warehouse row is
            // returned whatever restriction the other lists get, ordered by Name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetWarehouseFilterProperty, new LANRERIAQuery(" Select ID, Name, Code, WarehouseType, RegionID From MstBranchWarehouse Where ISNULL(Inactive, 0) = 0 Order By Name "));
            // Stock of an item in a godown's racks and bins, and its unique serial numbers still in stock, up to a date
            // (the voucher being edited left out).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetPendingRackBinForIssue, new LANRERIAQuery(" Select S.RackID, S.BinID, Sum(Case When S.RITag = 0 Then S.StockQty Else -S.StockQty End) As PendingQty From EtStockTransFile S "
                + " Where S.GodownID = '{0}' And S.ItemID = '{1}' And ISNULL(S.SubItemID, '00000000-0000-0000-0000-000000000000') = '{2}' And S.VID <> '{3}' And S.VDate <= Convert(datetime, '{4}', 103) And (S.RackID Is Not Null Or S.BinID Is Not Null) "
                + " Group By S.RackID, S.BinID Having Sum(Case When S.RITag = 0 Then S.StockQty Else -S.StockQty End) > 0 "));
            // Counts each serial's movements as +1 when RITag is 0 and -1 otherwise, and keeps
            // only serials with a positive total. Example: a serial received twice and issued once
            // nets 1 and is listed; one received once and issued once nets 0 and is dropped.
            // Unlike the rack/bin query, {0} is the branch here and there is no sub item slot, so
            // the godown, item, voucher and date move to {1}, {2}, {3} and {4}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetPendingItemUniqueSerialNo, new LANRERIAQuery(" Select S.UniqueSerialNo From EtStockTransFile S Where S.BranchID = '{0}' And S.GodownID = '{1}' And S.ItemID = '{2}' And S.VID <> '{3}' And S.VDate <= Convert(datetime, '{4}', 103) "
                + " And ISNULL(S.UniqueSerialNo, '') <> '' Group By S.UniqueSerialNo Having Sum(Case When S.RITag = 0 Then 1 Else -1 End) > 0 Order By S.UniqueSerialNo "));
            // A sold gift voucher or prepaid card by its number and kind ({2}: the store/brand restriction), and whether a
            // sale other than the one being edited issued it (and it was redeemed).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectGiftVoucherDetail, new LANRERIAQuery(" Select C.Amount, ISNULL(POSEtGVPrepaidCardSNo.Balance, C.Amount) As Balance, C.ValidFrom, C.ValidUpto, C.VDate As CardSalesDate, "
                + " C.ValidFromDays, C.ValidUptoDays, C.ValidFromType, C.ValidUptoType From POSEtGVPrepaidCardSNo INNER JOIN POSEtGVPrepaidCard C ON C.ID = POSEtGVPrepaidCardSNo.VID "
                + " Where POSEtGVPrepaidCardSNo.SNO = '{0}' And POSEtGVPrepaidCardSNo.Type = {1} {2} "));
            // VID is converted to nvarchar(50) before the comparison, so {1} must be the text form
            // SQL Server gives a uniqueidentifier. ISNULL turns a null Redeemed into 0. Getting no
            // rows back means no sale other than {1} holds that number.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectIsValidGV, new LANRERIAQuery(" Select ISNULL(Redeemed, 0) As Redim From POSEtGVPrepaidCardSNo Where SNO = '{0}' And Convert(nvarchar(50), VID) <> '{1}' "));
            // Cartage rates: every printing press with the rate kept on it (MstCommon.Misc1, set by UpdatePressRate).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPrintingPressRateAllNew, new LANRERIAQuery(" Select ID, Name, ISNULL(Misc1, 0) As Rate From MstCommon Where MasterType IN ("
                + (int)LANRERIAMenuMaster.M_PrintingPressMaster + ", " + (int)LANRERIAMenuMaster.PrintingPressMaster + ") And ISNULL(Inactive, 0) = 0 Order By Name "));
            // Billing charge rates: the rate master with each branch/party it applies to, and each party's rates ({1}: an
            // extra condition).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstRate, new LANRERIAQuery(" Select R.ID, R.Name, R.Code, R.CodePrefix As Prefix, R.CodeNo As Num, R.MasterType, R.Inactive, R.BranchWise, R.PartyWise, R.CurrencyID, R.EffectiveFrom, R.ValidUpto, "
                + " M.BranchID, M.PartyID From MstRate R LEFT OUTER JOIN MstRateMapping M ON M.RateID = R.ID Where R.ID = '{0}' "));
            // Joins MstBusinessPartner twice, as P for the party and SP for the sub party. The
            // left joins keep detail rows whose party or sub party is null or missing, with null
            // names. {1} is spliced after the RateID test, so it is empty or starts with And.
            // Ordering by P.Name puts rows without a party first, because SQL Server sorts nulls
            // lowest in ascending order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstRateDetailParty, new LANRERIAQuery(" Select D.PartyID, P.Name As PartyName, P.Code As PartyCode, D.SubPartyID, SP.Name As SubPartyName, D.MiscRate, D.MarginalRate, "
                + " D.Misc1, D.Misc2, D.Misc3, D.Misc4, D.Misc5, D.Misc6, D.Misc7, D.Misc8, D.Misc9, D.Misc10, D.Disc1, D.Disc2, D.PromDisc1, D.PromDisc2, D.TCS "
                + " From MstRateDetail D LEFT OUTER JOIN MstBusinessPartner P ON P.ID = D.PartyID LEFT OUTER JOIN MstBusinessPartner SP ON SP.ID = D.SubPartyID Where D.RateID = '{0}' {1} Order By P.Name "));
            // Process rates of an operation from a date, party by party.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayProcessRateMasterNew, new LANRERIAQuery(" Select R.PartyID As ID, P.Name, R.Rate, R.ConsumableInclusive From MstProcessRate R LEFT OUTER JOIN MstBusinessPartner P ON P.ID = R.PartyID "
                + " Where R.EffectiveFrom = Convert(datetime, '{0}', 103) And R.OperationID = '{1}' Order By P.Name "));
            // Material requisition: the header repeated on each of its item lines.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtRequisition, new LANRERIAQuery(" Select R.ID, R.DivisionID, Div.Name As DivisionName, R.BranchID, Br.Name As BranchName, R.VType, R.Prefix, R.VNo As Num, R.Suffix, R.CombinedVNo As VNo, "
                + " R.VDate, R.RefDocNo, R.RefDate, R.DeptID, Dept.Name As DeptName, R.PartyID, P.Name As PartyName, R.ToBranchID, ToBr.Name As ToBranchName, "
                + " R.CurID, Cur.Name As CurName, R.ConvRate, R.BrandID, Brand.Name As BrandName, R.GodownID, R.UserID, Cast('' As nvarchar(200)) As UserName, R.Narration, R.Status, R.ApprovalStatus, "
                + " D.ID As DetailID, D.SNo, D.ItemID, I.Name As ItemName, D.SubItemID, SI.Name As SubItemName, D.UnitID, Un.Name As UnitName, D.UPCID, UPC.Name As UPCName, "
                + " D.StockQty, D.GPQty, D.PackQty, D.Rate, D.ItemValue, D.GodownID As DetGodownID, G.Name As DetGodownName, D.ForceCloseQty, D.POItemID, D.ParentReqDetID, D.RowStatus, "
                + " D.ProcessQty, D.ProcessDate, D.ProcessStatus, D.ProcessBy, D.ProcessRemark, D.GarBuyerOrderID, D.CS_CurrencyID, D.CS_ConvRate, D.CS_CurRate, D.CS_CDPer, D.GarMainItemID, D.GarMainSubItemID, D.GarProcessID, D.GarProcessRate, D.GarMainQty "
                + " From EtRequisition R INNER JOIN EtRequisitionDetail D ON D.VID = R.ID "
                + " LEFT OUTER JOIN MstDivision Div ON Div.ID = R.DivisionID LEFT OUTER JOIN MstBranchWarehouse Br ON Br.ID = R.BranchID LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = R.DeptID "
                + " LEFT OUTER JOIN MstBusinessPartner P ON P.ID = R.PartyID LEFT OUTER JOIN MstBranchWarehouse ToBr ON ToBr.ID = R.ToBranchID LEFT OUTER JOIN MstCurrency Cur ON Cur.ID = R.CurID "
                + " LEFT OUTER JOIN MstCommon Brand ON Brand.ID = R.BrandID LEFT OUTER JOIN MstItem I ON I.ID = D.ItemID LEFT OUTER JOIN MstItemSub SI ON SI.ID = D.SubItemID "
                + " LEFT OUTER JOIN MstItemUnit Un ON Un.ID = D.UnitID LEFT OUTER JOIN MstItemUPC UPC ON UPC.ID = D.UPCID LEFT OUTER JOIN MstBranchWarehouse G ON G.ID = D.GodownID Where R.ID = '{0}' Order By D.SNo "));
            // Journal voucher: the header repeated on each of its lines.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtJournalVoucher, new LANRERIAQuery(" Select JV.ID, JV.DivisionID, Div.Name As DivisionName, JV.BranchID, Br.Name As BranchName, "
                + " JV.Prefix, JV.VNo As Num, JV.Suffix, JV.CombinedVNo As VNo, JV.VDate, JV.RefDate, JV.ClassificationID, JV.Narration, JV.Amount, JV.Status, JV.ApprovalStatus, "
                + " Det.ID As DetailID, Det.SNo, Det.GLID, GL.Name As GLName, Det.SLID, SL.Name As SLName, Det.PartyID, P.Name As PartyName, "
                + " Det.SubPartyID, SP.Name As SubPartyName, Det.Amount As DetailAmount, Det.DebitCredit, Det.ChequeNo, Det.ReferalBank, Det.BankRefID, Det.Benificiery, "
                + " Det.Narration As DetailNarration, Det.CurrencyID, Det.ConvRate, Det.FCAmount, Det.BranchID As DetBranchID, Det.DivisionID As DetDivisionID, Det.ClearingDate, Det.AgainstOrderID "
                + " From EtJournalVoucher JV LEFT OUTER JOIN EtJournalVoucherDetail Det ON Det.VID = JV.ID "
                + " LEFT OUTER JOIN MstDivision Div ON Div.ID = JV.DivisionID LEFT OUTER JOIN MstBranchWarehouse Br ON Br.ID = JV.BranchID LEFT OUTER JOIN MstLedger GL ON GL.ID = Det.GLID "
                + " LEFT OUTER JOIN MstSubLedger SL ON SL.ID = Det.SLID LEFT OUTER JOIN MstBusinessPartner P ON P.ID = Det.PartyID LEFT OUTER JOIN MstBusinessPartner SP ON SP.ID = Det.SubPartyID "
                + " Where JV.ID = '{0}' Order By Det.SNo "));
            // Masters the data service's operations read (their saves are the masters part's).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstTargetTemplate, new LANRERIAQuery(" Select ID, Name, Level1, Level2, Periodicity, TargetBasedOn, TargetFor From MstTargetTemplate Where ID = '{0}' "));
            // The Or lets one text serve two uses. Passing the id constant that is written into
            // the text returns every budget template; any other id returns at most that one.
            // Either way the rows come back ordered by Name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBudgetTemplate, new LANRERIAQuery(" Select ID, Name, Inactive, MasterType, YAxisLevel1, YAxisLevel2, XAxis, BranchWise, DivisionWise, CarryOverBalance From MstBudgetTemplate Where ('{0}' = '00000000-0000-0000-0000-000000000000' Or ID = '{0}') Order By Name "));
            // P.* with a left join repeats the promotion's columns on each slab row. A promotion
            // with no slabs still returns one row, with null DetailID, UptoAmount and Incentive.
            // Slabs come back in ascending UptoAmount, and the P columns follow the table's own
            // definition.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstTradingPromotion, new LANRERIAQuery(" Select P.*, D.ID As DetailID, D.UptoAmount, D.Incentive From MstTradingPromotion P LEFT OUTER JOIN MstTradingPromotionDetail D ON D.PromotionID = P.ID Where P.ID = '{0}' Order By D.UptoAmount "));
            // Select * returns whatever columns MstCounter holds, in table order, for the one
            // counter whose ID is {0}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstCounter, new LANRERIAQuery(" Select * From MstCounter Where ID = '{0}' "));
            // Kitties of a branch valid on a date: amount, used by the postings on the kitty's ledger (other vouchers), balance.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPOSKitty, new LANRERIAQuery(" Select K.ID As KittyID, K.Name As KittyName, Cast(0 As float) As DiscountRate, KD.KittyAmount As DiscountValue, "
                + " ISNULL((Select Sum(Case When TM.DebitCredit = 0 Then TM.Amount Else -TM.Amount End) From EtTransactionMaster TM Where TM.GLID = K.PostingGLID And TM.BranchID = KD.BranchID And TM.VID <> '{1}' And TM.VDate >= K.FromDate And TM.VDate <= K.ToDate), 0) As Used, "
                + " KD.KittyAmount - ISNULL((Select Sum(Case When TM.DebitCredit = 0 Then TM.Amount Else -TM.Amount End) From EtTransactionMaster TM Where TM.GLID = K.PostingGLID And TM.BranchID = KD.BranchID And TM.VID <> '{1}' And TM.VDate >= K.FromDate And TM.VDate <= K.ToDate), 0) As Balance "
                + " From MstKitty K INNER JOIN MstKittyDetail KD ON KD.KittyID = K.ID "
                + " Where KD.BranchID = '{0}' And ISNULL(K.Inactive, 0) = 0 And K.FromDate <= Convert(datetime, '{2}', 103) And K.ToDate >= Convert(datetime, '{2}', 103) And ((K.ID = '{3}') Or ('{3}' = '00000000-0000-0000-0000-000000000000' And K.PromotedItemID = '{4}')) "));
            // The materials issued by the latest production that produced the item, with the quantity produced.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectProductionHistoryForItem, new LANRERIAQuery(" Select Iss.ItemID, Iss.SubItemID, Iss.UnitID, Sum(Iss.StockQty) As StockQty, "
                + " (Select Sum(F.StockQty) From EtStockTransFile F Where F.VID = Iss.VID And F.RITag = 0 And F.ItemID = '{0}') As FinQty "
                + " From EtStockTransFile Iss "
                + " Where Iss.RITag = 1 And Iss.VID = (Select Top 1 P.VID From EtStockTransFile P Where P.VType = {2} And P.RITag = 0 And P.ItemID = '{0}' And ISNULL(P.SubItemID, '00000000-0000-0000-0000-000000000000') = '{1}' Order By P.VDate Desc) "
                + " Group By Iss.VID, Iss.ItemID, Iss.SubItemID, Iss.UnitID "));
            // Matches VID rather than ID, so one voucher can return several TDS rows. Select *
            // ties the columns to the table's definition.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtTDSInformation, new LANRERIAQuery(" Select * From EtTDSInfo Where VID = '{0}' "));
            // Field-staff GPS points between two dates (the caller adds its own filter in {2}), with the name of the user
            // (UserMaster stands in the company database, named as the server configuration names it).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetUserTracking, new LANRERIAQuery(" Select t.EmpID As user_id, U.UserName As user_name, t.Location, t.UpdatedAt, t.Longitude, t.Latitude "
                + " From EtGPSData t Left Outer Join [" + LANRERIAWebServerConfiguration.GetCompanyDBName() + "]..UserMaster U On U.ID = t.EmpID Where t.VDate >= Convert(datetime, '{0}', 103) And t.VDate <= Convert(datetime, '{1}', 103) {2} Order By t.EmpID, t.UpdatedAt "));
            // Sales enquiry: the header repeated on each description line.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtEnquiryEntry, new LANRERIAQuery(" Select E.ID, E.DivisionID, E.BranchID, E.VType, E.Prefix, E.VNo As Num, E.Suffix, E.CombinedVNo As VNo, E.VDate, E.ProspectID, E.ProspectName, E.SourceOfLeadID, E.OwnerID, E.CityID, E.StateID, "
                + " E.Email, E.MobileNo, E.CurrencyID, E.ConvRate, E.ExpectedAmount As TotalExpectedAmount, E.Narration, E.Status, E.ApprovalStatus, D.ID As DetailID, D.SNo, D.Description, D.ExpectedQty, D.ExpectedAmount "
                + " From EtEnquiry E LEFT OUTER JOIN EtEnquiryDetail D ON D.VID = E.ID Where E.ID = '{0}' Order By D.SNo "));
            // Mobile attendance: the employee's punch of today, and the shift times of the employee's latest posting.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetAttendenceStatus, new LANRERIAQuery(" Select Top 1 ID, EmpID, InDateTime, OutDateTime, ShiftInDateTime, ShiftOutDateTime, InLongitude, InLatitude, InLocation, OutLongitude, OutLatitude, OutLocation "
                + " From EtMobileAttendance Where EmpID = '{0}' And InDateTime >= Convert(date, GETDATE()) Order By InDateTime Desc "));
            // Top 1 by EffectiveFrom descending picks the latest posting with no date limit, so a
            // posting dated after today wins. The inner join drops a posting whose shift row is
            // missing, and no row comes back then.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetEmpInfoForMarkAttendence, new LANRERIAQuery(" Select Top 1 S.SworkTime, S.EWorkTime From PayMstEmployeePosting P INNER JOIN PayMstShift S ON S.ID = P.ShiftID "
                + " Where P.EmpID = '{0}' Order By P.EffectiveFrom Desc "));
            // Marketplace payment: the header repeated on each order line.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtMarketPlacePayment, new LANRERIAQuery(" Select M.ID, M.DivisionID, M.BranchID, M.VType, M.Prefix, M.VNo As Num, M.Suffix, M.CombinedVNo As VNo, M.VDate, M.BankGLID, M.BankSLID, M.PartyID, M.SubPartyID, M.Amount, M.TotalBillAmount, "
                + " M.Narration, M.Status, M.ApprovalStatus, D.ID As DetailID, D.SNo, D.OrderNo, D.InvoiceNo, D.DetailDate, D.SettlementAmount, D.BillAmount, D.TotalCharges, D.SelfOfferValue, D.MPOfferValue, D.Remark "
                + " From EtMarketPlacePayment M LEFT OUTER JOIN EtMarketPlacePaymentDetail D ON D.VID = M.ID Where M.ID = '{0}' Order By D.SNo "));
            // Unique serial numbers: the item's code, group and sub-group, and the next number of the kind for the code.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectGetUniqueNumberByItemID, new LANRERIAQuery(" Select I.Code, SG.GroupID, I.SubGroupID, Cast(0 As int) As MultiDetLength, "
                + " ISNULL((Select Max(U.LastNo) From MstUniqueNo U Where U.Type = {0} And U.Code = I.Code), 0) + 1 As NewNo "
                + " From MstItem I LEFT OUTER JOIN MstItemSubGroup SG ON SG.ID = I.SubGroupID Where I.ID = '{1}' "));
            // The highest unit serial number given under a prefix.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMaxItemUniqueSerialNo, new LANRERIAQuery(" Select ISNULL(Max(SerialNo), 0) As MaxNo From MobPrdEtExecutionOrderSerialNoDetail Where Prefix = '{0}' "));
            // Rate masters kept by the masters part (MstCurrencyRate, MstDepreciationRate, MstCashDiscount), read back here.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstCurrencyRateMasterNew, new LANRERIAQuery(" Select C.ID, C.Name, ISNULL(R.Rate, 0) As Rate From MstCurrency C "
                + " LEFT OUTER JOIN MstCurrencyRate R ON (R.RateCurrencyID = C.ID And R.CurrencyID = '{0}' And R.EffectiveFrom = Convert(datetime, '{1}', 103)) "
                + " Where C.ID <> '{0}' Order By C.Name "));
            // EffectiveFrom must equal the dd/MM/yyyy date (style 103) exactly, so rates entered
            // for another date are not returned, and a stored value with a time part would not
            // match. The left join keeps rates whose ledger is gone; their null Name sorts first.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstDepreciationRateNew, new LANRERIAQuery(" Select D.GLID As ID, L.Name, D.IncTaxSLM_Rate, D.IncTaxWDM_Rate, D.ComActSLM_Rate, D.ComActWDM_Rate "
                + " From MstDepreciationRate D LEFT OUTER JOIN MstLedger L ON L.ID = D.GLID Where D.EffectiveFrom = Convert(datetime, '{0}', 103) Order By L.Name "));
            // Returns the cash discount slabs of one master, ordered by ascending UptoDays. Select
            // * means the columns follow the table.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstCashDiscount, new LANRERIAQuery(" Select * From MstCashDiscount Where MasterID = '{0}' Order By UptoDays "));
            // Masters of the export and tax screens kept by the masters part, read back here.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstNarration, new LANRERIAQuery(" Select MstNarration.ID, MstNarration.Name, MstNarration.Inactive From MstNarration Where MstNarration.MasterType = {0} {2} Order By MstNarration.Name "));
            // Returns one tariff by ID, with Name renamed to TariffName.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstTariff, new LANRERIAQuery(" Select ID, Name As TariffName, SubHeading, Description, Inactive From MstItemTariff Where ID = '{0}' "));
            // Has no ID slot: {0} carries the whole condition, starting with And, and empty text
            // returns every license. Status comes back as SaleStatus, and CodePrefix and CodeNo
            // come back as Prefix and Num.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstLicenseMaster, new LANRERIAQuery(" Select ID, Name, Code, CodePrefix As Prefix, CodeNo As Num, FLName, Inactive, LicDate, FileNo, Amount, PortNo, Status As SaleStatus From MstLicense Where 1 = 1 {0} "));
            // Several columns come back under the names the readers use (DutySavedValueINR,
            // DutySavedValueForeign, PortName, LicStatus, LicType, LicValidUpto). A reader must
            // use these aliases, not the table's column names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMst_EPGCLicenseMaster, new LANRERIAQuery(" Select ID, Name, Inactive, LicDate, AuthorisationNo, AuthorisationDate, DutySaveValueINR As DutySavedValueINR, DutySaveValueForeign As DutySavedValueForeign, "
                + " PortNo As PortName, Status As LicStatus, Type As LicType, ValidUptoDate As LicValidUpto, Remark From MstEPGCLicense Where ID = '{0}' "));
            // Uses the same aliases as the EPGC read, but returns FileNo and has no authorisation,
            // type, validity or remark columns.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMst_ROSCTLLicenseMaster, new LANRERIAQuery(" Select ID, Name, Inactive, LicDate, FileNo, DutySaveValueINR As DutySavedValueINR, DutySaveValueForeign As DutySavedValueForeign, "
                + " PortNo As PortName, Status As LicStatus From MstROSCTLLicense Where ID = '{0}' "));
            // Each name column is a blank nvarchar(200) cast into the result, not a lookup.
            // Anything that shows the CST, VAT, IBT or import/export names must fill them in
            // itself. Rows are sorted by item name and then SlabFrom, and the left join keeps
            // overrides whose item is missing.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstTaxCodeOverride, new LANRERIAQuery(" Select T.ID, T.ItemID, I.Name As ItemName, T.SlabFrom, T.SlabTo, T.CSTTaxCodeID, Cast('' As nvarchar(200)) As CSTName, T.VATTaxCodeID, Cast('' As nvarchar(200)) As VATName, "
                + " T.CSTWithFormTaxCodeID, Cast('' As nvarchar(200)) As CSTWithFormName, T.VATWithFormTaxCodeID, Cast('' As nvarchar(200)) As VATWithFormName, T.IBTLocalTaxCodeID, Cast('' As nvarchar(200)) As IBTLocalTaxCodeName, "
                + " T.IBTCentralTaxCodeID, Cast('' As nvarchar(200)) As IBTCentralTaxCodeName, T.ImportExportTaxCodeID, Cast('' As nvarchar(200)) As ImportExportTaxCodeName "
                + " From MstTaxCodeOverride T LEFT OUTER JOIN MstItem I ON I.ID = T.ItemID Where T.StateID = '{0}' And T.OverrideType = {1} Order By I.Name, T.SlabFrom "));
            // The masters of one kind kept in MstCommon (e.g. the function master), with their code parts.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstCommon, new LANRERIAQuery(" Select ID, Name, Code, FLName, Inactive, CodePrefix As Prefix, CodeNo, Code As CombineVoucherNumber, MasterType From MstCommon Where MasterType = {0} Order By Name "));
            // The branches of a state.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectBranchIDforState, new LANRERIAQuery(" Select ID, Code, Name From MstBranchWarehouse Where StateID = '{0}' Order By Name "));
        }

        /// <summary>
        /// Write templates. Most slots here are unquoted, so each value must arrive already written
        /// as a SQL literal: quoted text, a number or NULL. The exceptions are templates whose text
        /// quotes the slot, such as the rate mapping rows and the journal texts with N'...' and
        /// typed markers. Where a text holds two statements separated by ';', the delete comes
        /// first, so whatever runs that text runs both.
        /// </summary>
        static partial void AddSetQueriesDataService()
        {
            // Default print formats (ReportID) and report views (ViewID) per menu, user and division: the rows of one kind are replaced.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDefaultReportOverride, new LANRERIAQuery(" Delete From ConDefaultReportOverride Where ReportID Is Not Null "));
            // Clears every view override (rows with ViewID) for all menus, users and divisions at
            // once. The ReportID rows stay, because the two kinds share the table and differ only
            // in which column is filled.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConDefaultReportOverrideNew, new LANRERIAQuery(" Delete From ConDefaultReportOverride Where ViewID Is Not Null "));
            // Five unquoted slots: ID, ObjectID, UserID, DivisionID and ReportID. ViewID is not
            // written, so this row is removed by DeleteDefaultReportOverride and not by the view
            // delete.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConDefaultReportOverride, new LANRERIAQuery(" Insert Into ConDefaultReportOverride (ID, ObjectID, UserID, DivisionID, ReportID) Values ({0}, {1}, {2}, {3}, {4}) "));
            // The view counterpart: it writes ViewID instead of ReportID, so
            // DeleteConDefaultReportOverrideNew is the delete that matches it.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConDefaultReportOverrideNew, new LANRERIAQuery(" Insert Into ConDefaultReportOverride (ID, ObjectID, UserID, DivisionID, ViewID) Values ({0}, {1}, {2}, {3}, {4}) "));

            // Removes every locked period of the division. {0} is unquoted, so the id arrives as a
            // quoted literal. Deleting first and then inserting each period with
            // SaveCompanyLockPeriod replaces the list; inserting without the delete would add to
            // it.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCompLockPeriod, new LANRERIAQuery(" Delete From CompLockPeriod Where DivisionID = {0} "));
            // Writes one row per locked range, PeriodFrom to PeriodTo. DisplayLockPeriod reads
            // them back ordered by PeriodFrom, so the insert order does not matter.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCompanyLockPeriod, new LANRERIAQuery(" Insert Into CompLockPeriod (ID, DivisionID, PeriodFrom, PeriodTo) Values ({0}, {1}, {2}, {3}) "));

            // {0} is the document's table (written into the text), {1} the new status, {2} the document.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateDocumentStatus, new LANRERIAQuery(" Update {0} Set Status = {1} Where ID = {2} "));
            // Seven slots, {0} to {6}. ActionDate comes from {5}, while CreatedAt is taken from
            // the server clock by GETDATE().
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCancelRestoreRemark, new LANRERIAQuery(" Insert Into LogCancelRestore (ID, VID, VType, Status, Remark, ActionDate, UserID, CreatedAt) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, GETDATE()) "));
            // {0} is the table (written into the text), {1} the row status, {2} the row.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateGridRowStatus, new LANRERIAQuery(" Update {0} Set RowStatus = {1} Where ID = {2} "));

            // Deletes and then inserts by the same ID, so the same text serves a new contact and
            // an edited one. {0} appears in both statements and fills both from one value.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveOtherContacts, new LANRERIAQuery(" Delete From ConEmailIDs Where ID = {0}; Insert Into ConEmailIDs (ID, Name, EmailID, MobileNo) Values ({0}, {1}, {2}, {3}) "));
            // Removes one generic contact by ID, after which SelectConEmailIDs no longer lists it.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGenricContact, new LANRERIAQuery(" Delete From ConEmailIDs Where ID = {0} "));

            // Bank statement lines and their reconciliation with ledger lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteBankStatement, new LANRERIAQuery(" Delete From LogBankStatement Where DivisionID = {0} And BankID = {1} And TxnDate >= {2} And TxnDate <= {3} "));
            // Eleven slots, and rows are only added. Reloading a range without first running
            // DeleteBankStatement for the same division, bank and TxnDate range leaves the earlier
            // lines in place as well. That delete includes both bounds.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBankStatement, new LANRERIAQuery(" Insert Into LogBankStatement (ID, DivisionID, BankID, ValueDate, Amount, DebitCredit, ChequeNo, TxnDate, Remark, TransID, TxnType) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}) "));
            // Links ledger line {0} to statement line {1} and copies the statement's ValueDate
            // into ClearingDate through a subquery. If no statement row has ID {1}, ClearingDate
            // becomes null while BankStatementID is still set. The second statement then marks the
            // statement line Reconciled = 1.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBankReconciliationByStatement, new LANRERIAQuery(" Update EtTransactionMaster Set BankStatementID = {1}, ClearingDate = (Select ValueDate From LogBankStatement Where ID = {1}) Where ID = {0}; Update LogBankStatement Set Reconciled = 1 Where ID = {1} "));
            // Undoes the link from the statement side. Every ledger line pointing at statement {0}
            // is unlinked and has its ClearingDate cleared, even when several lines were linked to
            // it. The statement line returns to Reconciled = 0.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.ClearBankReconciliationByStatement, new LANRERIAQuery(" Update EtTransactionMaster Set BankStatementID = Null, ClearingDate = Null Where BankStatementID = {0}; Update LogBankStatement Set Reconciled = 0 Where ID = {0} "));

            // Item barcodes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstItemBarcode, new LANRERIAQuery(" Delete From MstItemBarcode Where ItemID = {0} "));
            // Writes one barcode with its Qty per row. DeleteMstItemBarcode clears all of an
            // item's barcodes, so saving the item's list is that delete followed by one insert per
            // barcode.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemBarcode, new LANRERIAQuery(" Insert Into MstItemBarcode (ID, ItemID, Barcode, Qty) Values ({0}, {1}, {2}, {3}) "));

            // POS tender handover of a branch for a day.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePOSPOSEtTenderHandover, new LANRERIAQuery(" Delete From POSEtTenderHandover Where BranchID = {0} And VDate = {1} "));
            // Twelve slots. Handover is the amount SelectTenderOfCounter sums as PaymentForDay for
            // the branch, tender and day. The rows saved here therefore change what that counter
            // query reports for the day.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSEtTenderHandover, new LANRERIAQuery(" Insert Into POSEtTenderHandover (ID, DivisionID, BranchID, VDate, VType, TenderID, PostingGLID, PostingSLID, Handover, BankID, Remark, VID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}) "));

            // Targets of a template; {1} is the period criterion (written into the text).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtTarget, new LANRERIAQuery(" Delete From EtTarget Where TemplateID = {0} And ({1}) "));
            // Fifteen slots in the order of the column list, where Level4ID comes last. So {8} is
            // Level8ID, {12} and {13} are Level9ID and Level10ID, and {14} is Level4ID.
            // DeleteEtTarget wraps its {1} criterion in parentheses, so a criterion using Or stays
            // bound to the template: TemplateID = x And (A Or B).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtTarget, new LANRERIAQuery(" Insert Into EtTarget (ID, TemplateID, Level1ID, Level2ID, Level3ID, Level5ID, Level6ID, Level7ID, Level8ID, FromDate, ToDate, Target, Level9ID, Level10ID, Level4ID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}) "));
            // Journal voucher header and lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtJournalVoucher, new LANRERIAQuery(" Delete From EtJournalVoucher Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}); Insert Into EtJournalVoucher (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, VDate, Narration, Amount, Status, ApprovalStatus, CombinedVNo, AutoEntry, ClassificationID, IsReversal, RefDate, ReversalDate, RecurringID, IsRecurring) "
                + " Values (LANRERIA_QUERY_FORMATUNIQUEID({0}), LANRERIA_QUERY_FORMATUNIQUEID({1}), LANRERIA_QUERY_FORMATUNIQUEID({2}), LANRERIA_QUERY_FORMATNUMBER({3}), N'{4}', LANRERIA_QUERY_FORMATNUMBER({5}), N'{6}', LANRERIA_QUERY_FORMATDATE({7}), N'{8}', LANRERIA_QUERY_FORMATNUMBER({9}), LANRERIA_QUERY_FORMATNUMBER({10}), LANRERIA_QUERY_FORMATNUMBER({11}), N'{12}', LANRERIA_QUERY_FORMATNUMBER({13}), LANRERIA_QUERY_FORMATUNIQUEID({14}), LANRERIA_QUERY_FORMATNUMBER({15}), LANRERIA_QUERY_FORMATDATE({16}), LANRERIA_QUERY_FORMATDATE({17}), LANRERIA_QUERY_FORMATUNIQUEID({18}), LANRERIA_QUERY_FORMATNUMBER({19})) "));
            // Thirty slots. Id, number and date slots are wrapped in the typed markers, while text
            // slots sit inside N'...' and take the bare text: slots 9 to 12, 22 and 26. In the
            // header text the quoted slots are 4, 6, 8 and 12 (Prefix, Suffix, Narration,
            // CombinedVNo). The delete by line ID lets a line saved again replace itself.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtJournalVoucherDetail, new LANRERIAQuery(" Delete From EtJournalVoucherDetail Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}); Insert Into EtJournalVoucherDetail (ID, VID, SNo, GLID, SLID, PartyID, SubPartyID, Amount, DebitCredit, ChequeNo, ReferalBank, Benificiery, Narration, CurrencyID, ConvRate, FCAmount, ConsolConvRate, IsReversal, BranchID, DivisionID, VType, ClearingDate, InstrumentType, AgainstOrderID, ChequeDate, BankRefID, Remark, DueDate, TDSAmount, TDSApplicable) "
                + " Values (LANRERIA_QUERY_FORMATUNIQUEID({0}), LANRERIA_QUERY_FORMATUNIQUEID({1}), LANRERIA_QUERY_FORMATNUMBER({2}), LANRERIA_QUERY_FORMATUNIQUEID({3}), LANRERIA_QUERY_FORMATUNIQUEID({4}), LANRERIA_QUERY_FORMATUNIQUEID({5}), LANRERIA_QUERY_FORMATUNIQUEID({6}), LANRERIA_QUERY_FORMATNUMBER({7}), LANRERIA_QUERY_FORMATNUMBER({8}), N'{9}', N'{10}', N'{11}', N'{12}', LANRERIA_QUERY_FORMATUNIQUEID({13}), LANRERIA_QUERY_FORMATNUMBER({14}), LANRERIA_QUERY_FORMATNUMBER({15}), LANRERIA_QUERY_FORMATNUMBER({16}), LANRERIA_QUERY_FORMATNUMBER({17}), LANRERIA_QUERY_FORMATUNIQUEID({18}), LANRERIA_QUERY_FORMATUNIQUEID({19}), LANRERIA_QUERY_FORMATNUMBER({20}), LANRERIA_QUERY_FORMATDATE({21}), N'{22}', LANRERIA_QUERY_FORMATUNIQUEID({23}), LANRERIA_QUERY_FORMATDATE({24}), LANRERIA_QUERY_FORMATUNIQUEID({25}), N'{26}', LANRERIA_QUERY_FORMATDATE({27}), LANRERIA_QUERY_FORMATNUMBER({28}), LANRERIA_QUERY_FORMATNUMBER({29})) "));
            // Removes all lines of voucher {0} by VID. Lines dropped during editing go away only
            // through this, since the line save deletes by the line's own ID. It has no typed
            // marker, so the id arrives as a quoted literal.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtJournalVoucherDetail, new LANRERIAQuery(" Delete From EtJournalVoucherDetail Where VID = {0} "));
            // Cash/bank voucher header and lines (PaymentStatus 0 until a reconciliation marks the line).
            // In the order of the first commit's caller (payroll payment process): 39 header values, 38 line values (the
            // journal-line order); the slots the tables hold no column for are passed and not written.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveETCashBankVoucher, new LANRERIAQuery(" Delete From EtCBVoucherMaster Where ID = {0}; Insert Into EtCBVoucherMaster (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, VDate, Narration, Amount, BankPosting, CBGLID, CBSLID, Status, ApprovalStatus, CombinedVNo, PaymentVoucherType, RefNo, RefDate, ChequePrintFormatID, OnBehalfOfBranchID, OnBehalfOfDivisionID, ClassificationID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {21}, {22}, {23}) "));
            // Writes 19 line slots: 0 to 9, then 12 to 15 (Narration, CurrencyID, ConvRate,
            // FCAmount), 19 (ClearingDate), 30 to 32 (BranchID, DivisionID, VType) and 36
            // (PaymentStatus). The header above writes slots 0 to 19 in column order, then 21, 22
            // and 23 for OnBehalfOfBranchID, OnBehalfOfDivisionID and ClassificationID. Both
            // delete by ID before inserting.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtCashBankVoucherDetails, new LANRERIAQuery(" Delete From EtCBVoucherDetail Where ID = {0}; Insert Into EtCBVoucherDetail (ID, VID, SNo, GLID, SLID, PartyID, SubPartyID, Amount, DebitCredit, ChequeNo, Narration, CurrencyID, ConvRate, FCAmount, ClearingDate, BranchID, DivisionID, VType, PaymentStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {12}, {13}, {14}, {15}, {19}, {30}, {31}, {32}, {36}) "));
            // Clears every line of the voucher by VID, whereas the line save deletes only one line
            // by its own ID. Running this before the lines are saved again drops lines removed in
            // editing.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtCashBankVoucherDetail, new LANRERIAQuery(" Delete From EtCBVoucherDetail Where VID = {0} "));
            // One GPS point of a field user (the photo, if any, as binary).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMobileGPSData, new LANRERIAQuery(" Insert Into EtGPSData (ID, VDate, DeviceID, Longitude, Latitude, Location, PartyID, SubPartyID, ProjectID, SiteID, EmpID, Remark, Distance, ImageData, UpdatedAt) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, BINARY_DATA_UPDATE_PARAMETERS0, GETDATE()) "));
            // Sales enquiry header and description lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtEnquiry, new LANRERIAQuery(" Delete From EtEnquiry Where ID = {0}; Insert Into EtEnquiry (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, ProspectID, ProspectName, SourceOfLeadID, OwnerID, CityID, StateID, Email, MobileNo, CurrencyID, ConvRate, ExpectedAmount, Narration, Status, ApprovalStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}) "));
            // Unlike the header, this has no delete by ID. Old description lines are removed only
            // by DeleteEtEnquiryEntryDetail, so without it they remain beside the new ones.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtEnquiryDetail, new LANRERIAQuery(" Insert Into EtEnquiryDetail (ID, VID, SNo, Description, ExpectedQty, ExpectedAmount) Values ({0}, {1}, {2}, {3}, {4}, {5}) "));
            // Deletes all description lines of enquiry {0} by VID. DisplayEtEnquiryEntry's left
            // join still returns the header alone afterwards, with null detail columns.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtEnquiryEntryDetail, new LANRERIAQuery(" Delete From EtEnquiryDetail Where VID = {0} "));
            // Mobile attendance punch in (with the shift's times) and punch out.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.MarkAttendenceInTime, new LANRERIAQuery(" Insert Into EtMobileAttendance (ID, EmpID, VDate, InDateTime, ShiftInDateTime, ShiftOutDateTime, InLongitude, InLatitude, InLocation) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}) "));
            // Fills the out columns of punch-in row {0}, the row GetAttendenceStatus finds as
            // today's latest InDateTime. If {0} matches no row, the update changes nothing and the
            // statement raises no error.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.MarkAttendenceOutTime, new LANRERIAQuery(" Update EtMobileAttendance Set OutDateTime = {1}, OutLongitude = {2}, OutLatitude = {3}, OutLocation = {4} Where ID = {0} "));
            // Marketplace payment header and order lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMarketPlacePayment, new LANRERIAQuery(" Delete From EtMarketPlacePayment Where ID = {0}; Insert Into EtMarketPlacePayment (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, BankGLID, BankSLID, PartyID, SubPartyID, Amount, TotalBillAmount, Narration, Status, ApprovalStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}) "));
            // Twenty-three slots, more than DisplayEtMarketPlacePayment reads back. The fee
            // columns from Reimbursement through TCS, and PaymentType and FAType, are written but
            // not in that read. There is no delete by ID; old lines go through
            // DeleteEtMarketPlacePaymentDetail.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMarketPlacePaymentDetail, new LANRERIAQuery(" Insert Into EtMarketPlacePaymentDetail (ID, VID, SNo, OrderNo, InvoiceNo, DetailDate, SettlementAmount, BillAmount, TotalCharges, SelfOfferValue, MPOfferValue, Reimbursement, FAFee, MarketingFee, CollectionFee, CourierFee, Commission, Misc, TDSReimbursement, TCS, Remark, PaymentType, FAType) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}) "));
            // Deletes all order lines of payment {0} by VID, ahead of the lines being written
            // anew.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtMarketPlacePaymentDetail, new LANRERIAQuery(" Delete From EtMarketPlacePaymentDetail Where VID = {0} "));
            // Material requisition header and item lines; an edited requisition's lines are written anew.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtReuisition, new LANRERIAQuery(" Delete From EtRequisition Where ID = {0}; Insert Into EtRequisition (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, RefDocNo, RefDate, DeptID, PartyID, ToBranchID, CurID, ConvRate, BrandID, GodownID, UserID, Narration, Status, ApprovalStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}) "));
            // Thirty-one slots. ProcessStatus ({30}) is set on insert, while ProcessQty,
            // ProcessDate, ProcessBy and ProcessRemark are written by UpdateRequisitionProcess.
            // Each line also stores BranchID, DivisionID and VType ({3} to {5}), which
            // DisplayEtRequisition takes from the header instead.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtRequisitionDetail, new LANRERIAQuery(" Insert Into EtRequisitionDetail (ID, VID, SNo, BranchID, DivisionID, VType, ItemID, SubItemID, UnitID, UPCID, StockQty, GPQty, PackQty, Rate, ItemValue, GodownID, ForceCloseQty, POItemID, ParentReqDetID, RowStatus, "
                + " GarBuyerOrderID, CS_CurrencyID, CS_ConvRate, CS_CurRate, CS_CDPer, GarMainItemID, GarMainSubItemID, GarProcessID, GarProcessRate, GarMainQty, ProcessStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}) "));
            // Deletes the requisition's item lines by VID so that they can be written anew.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtRequisitionDetail, new LANRERIAQuery(" Delete From EtRequisitionDetail Where VID = {0} "));
            // Same statement text as DeleteEtRequisitionDetail, kept under its own sub-type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtRequisitionSecondary, new LANRERIAQuery(" Delete From EtRequisitionDetail Where VID = {0} "));
            // Removes only the header row; lines with VID {0} go through the line deletes.
            // DisplayEtRequisition joins header and lines with an inner join, so it returns
            // nothing for a header that has no lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtRequisitionPrimary, new LANRERIAQuery(" Delete From EtRequisition Where ID = {0} "));
            // Post-dated cheques received.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtPDCCheque, new LANRERIAQuery(" Delete From EtPDCCheque Where ID = {0}; Insert Into EtPDCCheque (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, RefNo, RefDate, Narration, Status, ApprovalStatus, PartyID, ChequeNo, ChequeDate, Amount) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}) "));
            // Removes the cheque outright. GetPendingPDC_ForOrder lists only cheques at Status 0
            // (null counts as 0), so a status change also takes a cheque off that list.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtPDCCheque, new LANRERIAQuery(" Delete From EtPDCCheque Where ID = {0} "));
            // Deliveries (challans, inter-branch issues) and material receipts/issues: header and item lines; an edited
            // document's lines are written anew.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDelivery, new LANRERIAQuery(" Delete From EtDelivery Where ID = {0}; Insert Into EtDelivery (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, RefDocNo, RefDate, PartyID, SubPartyID, GodownID, ToBranchID, ToGodownID, ToDivisionID, BrandID, "
                + " CurID, LocalConvRate, SalesmanID, AgentID, GSTType, SalesValue, TaxableAmt, TaxID, TaxAmount, RoundOff, BillAmount, Narration, Status, ApprovalStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}) "));
            // Twenty-two slots. The link to the header is DeliveryID, not VID as in most line
            // tables, and DeleteEtDeliveryDetail removes lines by that same column.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDeliveryDetails, new LANRERIAQuery(" Insert Into EtDeliveryDetail (ID, DeliveryID, SNo, BranchID, DivisionID, VType, ItemID, SubItemID, UnitID, UPCID, DocQty, StockQty, GPQty, PackQty, Rate, ItemValue, MRP, GodownID, TaxID, TaxableAmt, TaxAmount, RowStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}) "));
            // Deletes all lines of delivery {0}, matched by DeliveryID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtDeliveryDetail, new LANRERIAQuery(" Delete From EtDeliveryDetail Where DeliveryID = {0} "));
            // Material receipt/issue (FWDataFunctions.Inventory.cs): its own header and lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMaterialReceiptIssueHeader, new LANRERIAQuery(" Delete From EtMaterialReceiptIssue Where ID = {0}; Insert Into EtMaterialReceiptIssue (ID, DivisionID, BranchID, VType, Prefix, VNo, Suffix, CombinedVNo, VDate, RefDocNo, RefDate, PartyID, SubPartyID, EmployeeID, GodownID, ToBranchID, ToGodownID, BrandID, "
                + " CurID, ConvRate, IssueMode, MaterialType, ReturnableDate, CartonNo, IssueToID, Narration, Status, ApprovalStatus) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}) "));
            // Twenty-three slots. ReceiptIssue ({10}) marks each line as a receipt or an issue.
            // GrossWt, TareWt and NetWt ({19} to {21}) are written as given; none is derived from
            // the others here.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMaterialReceiptIssueLine, new LANRERIAQuery(" Insert Into EtMaterialReceiptIssueDetail (ID, VID, SNo, BranchID, DivisionID, VType, ItemID, SubItemID, UnitID, UPCID, ReceiptIssue, DocQty, StockQty, GPQty, PackQty, Rate, ItemValue, MRP, GodownID, GrossWt, TareWt, NetWt, Remark) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}) "));
            // The stock adjustment's header and lines in the first commit's order (FWDataFunctions.6 SaveUpdate_MaterialAdjustment:
            // its slots 2 and 4 the 'to' branch and division, and its line's slot 18 no column).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMaterialRecIssue, new LANRERIAQuery(" Delete From EtMaterialReceiptIssue Where ID = {0}; Insert Into EtMaterialReceiptIssue (ID, BranchID, ToBranchID, DivisionID, ToDivisionID, GodownID, "
                + " Prefix, VNo, Suffix, VDate, RefDocNo, RefDate, PartyID, SubPartyID, VType, Amount, CurID, ConvRate, CurAmount, ConsolConvRate, Narration, Status, ApprovalStatus, CombinedVNo, BrandID, "
                + " ProductionType, ProductionNoID, GLID, SLID, InventoryGLID, InventorySLID, SContraLedgerCashGLID, SContraLedgerID, SContraCashGLID, SContraCashSLID, FreezeNetCost, Reason, NewRateType, "
                + " NewRateComponent, CostCategory, FreezeNetCostDate, CostSupplierID, CostBatchID, ProductionQty, CostBatchValue, SupervisorID, OperatorID, MachineID, ShiftID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, "
                + " {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}) "));
            // The column list starts ID, VID, DivisionID, BranchID, so {2} is the division and {3}
            // the branch, the reverse of the line template above. From {19} on, each slot fills
            // the column that follows GodownID: {19} is PostingGLID and {35} is ProcessID. No
            // StockQty is written.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMaterialRecIssueDetail, new LANRERIAQuery(" Insert Into EtMaterialReceiptIssueDetail (ID, VID, DivisionID, BranchID, SNo, ItemID, SubItemID, UnitID, UPCID, "
                + " DocQty, GPQty, PackQty, Rate, ItemValue, ReceiptIssue, RowStatus, VType, GodownID, PostingGLID, PostingSLID, InventoryGLID, InventorySLID, COGSGLID, COGSSLID, LinkGridItemID, "
                + " GrossWt, TareWt, NetWt, MRP, ProductDetailedID, FreezeCost, Reason, FreezeCostDate, DriverID, ProcessID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, "
                + " {30}, {31}, {32}, {33}, {34}, {35}) "));
            // Deletes the adjustment's lines by VID. The header template's text deletes only the
            // header row.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtMaterialRecIssueDetail, new LANRERIAQuery(" Delete From EtMaterialReceiptIssueDetail Where VID = {0} "));
            // Company database: a merge of two masters; a user's mobile token and whether the user's position is tracked.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveLogMerge, new LANRERIAQuery(" Insert Into LogMerge (ID, MasterType, OldID, OldName, NewID, NewName, MergedOn) Values ({0}, {1}, {2}, {3}, {4}, {5}, GETDATE()) "));
            // {1} is the token and {0} the user. GetUserListForTracking lists a user only while
            // the token is neither null nor blank, so writing NULL or blank text takes the user
            // off that list.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserMobileToken, new LANRERIAQuery(" Update UserMaster Set MobileToken = {1} Where ID = {0} "));
            // {1} is the new TrackingOn value for user {0}. GetUserListForTracking reads a null
            // TrackingOn as 0.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.StartStopUserTracking, new LANRERIAQuery(" Update UserMaster Set TrackingOn = {1} Where ID = {0} "));
            // Monthly depreciation rows written by a fixed-asset revaluation.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtAssetDepreciation, new LANRERIAQuery(" Insert Into EtAssetDepreciation (ID, AssetID, AssetNo, DepDate, DepAmount, EffectiveDate, VType, VID, JVID, Remark) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}) "));
            // Billing charge rates (FWSaveDisplayMasterFunction.SaveUpdate_BPBillingChargesMaster). The mapping rows are built
            // as text (GetQuery): a branch or party is an id or NULL.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstRate, new LANRERIAQuery(" Delete From MstRate Where ID = {0}; Insert Into MstRate (ID, Name, Code, MasterType, MasterTypeName, Inactive, PartyID, EffectiveFrom, ValidUpto, CalcOn, Rate, BranchWise, PartyWise, CurrencyID, CodePrefix, CodeNo, DivisionID, Remark) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}) "));
            // Unlike most write templates, this one quotes its slot, so the rate id is passed
            // bare.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstRateMapping, new LANRERIAQuery(" Delete From MstRateMapping Where RateID = '{0}' "));
            // NULLIF turns the text NULL in slot 2 or 3 into a SQL null; any other text is cast to
            // uniqueidentifier. Example: '{2}' = 'NULL' with a party id in '{3}' gives a
            // party-only mapping with BranchID null. {1} fills both RateID and MasterID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstRateMapping, new LANRERIAQuery(" Insert Into MstRateMapping (ID, RateID, BranchID, PartyID, MasterID) Values ('{0}', '{1}', CAST(NULLIF('{2}', 'NULL') AS uniqueidentifier), CAST(NULLIF('{3}', 'NULL') AS uniqueidentifier), '{1}') "));
            // {1} is spliced after the RateID test. Empty text clears all of the rate's details,
            // and a condition starting with And clears a subset, in the same way as the {1} filter
            // of DisplayMstRateDetailParty.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstRateDetail, new LANRERIAQuery(" Delete From MstRateDetail Where RateID = {0} {1} "));
            // No ID column: 32 slots from {0} to {31}, with {0} written twice, as RateID and as
            // the trailing MasterID. Misc1 to Misc10 take {9} to {18}, PromDisc3 takes {30} and
            // SubPartyID takes {31}.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstRateDetail, new LANRERIAQuery(" Insert Into MstRateDetail (RateID, RateOthers, ItemID, PartyID, SubItemID, UPCID, ItemGroupID, Rate, MRP, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10, "
                + " Disc1, Disc2, PromDisc1, PromDisc2, CurrencyID, MiscRate, MarginalRate, MinQty, MaxQty, FreeQty, TCS, PromDisc3, SubPartyID, MasterID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {0}) "));
            // Process rates (SaveUpdate_ProcessRateMaster): the operation's rates of a date are written anew.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteProcessRateMaster, new LANRERIAQuery(" Delete From MstProcessRate Where EffectiveFrom = {0} And OperationID = {1} "));
            // Thirteen slots. Of the rate columns, only Rate and ConsumableInclusive come back in
            // DisplayProcessRateMasterNew. That read finds rows by the same EffectiveFrom and
            // OperationID that DeleteProcessRateMaster deletes by.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveProcessRateMaster, new LANRERIAQuery(" Insert Into MstProcessRate (ID, RateType, EffectiveFrom, PartyID, ItemID, Rate, Rate2, Rate3, Rate4, Rate5, Rate6, ConsumableInclusive, OperationID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}) "));
            // Approval of a requisition line by the purchase administrator.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRequisitionProcess, new LANRERIAQuery(" Update EtRequisitionDetail Set ProcessQty = {1}, ProcessDate = {2}, ProcessStatus = {3}, ProcessBy = {4}, ProcessRemark = {5} Where ID = {0} "));
            // The last unique number given for a kind and code.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUniqueNo, new LANRERIAQuery(" Delete From MstUniqueNo Where Type = {0} And Code = {2}; Insert Into MstUniqueNo (Type, TypeName, Code, LastNo) Values ({0}, {1}, {2}, {3}) "));
            // The split year's opening journal: its total once its lines are queued (typed markers, as the lines' texts, since
            // the split builds these statements as text).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateEtJournalVoucherAmount, new LANRERIAQuery(" Update EtJournalVoucher Set Amount = LANRERIA_QUERY_FORMATNUMBER({1}) Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "));
        }
    }
}
