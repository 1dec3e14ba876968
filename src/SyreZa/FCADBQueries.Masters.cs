using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog entries of the common save/display functions (mappings, attachments, edit and delete history,
    /// voucher dates, currency display). Set queries: {n} is the n-th QueryParamML of the SetDataInfo (binary
    /// parameters are BINARY_DATA_UPDATE_PARAMETERSn); get queries: {n} is the n-th value, written in quotes.
    /// </summary>
    public partial class FCADBQueries
    {
        static partial void AddGetQueriesMasters()
        {
            // GetDocumentAttachment: the attachments of one document, without the file bytes.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayAttachmentByDocIDWithoutAttachment, new LANRERIAQuery(
                "Select ID, ObjectID, DocumentID, Description, FileName, DocNo, DocDate, UserID, DocumentDetailID, DocumentCategoryID " +
                "From EtDocumentAttachment Where DocumentID = '{0}' Order By RowVersion"));

            // Display_Currency: {0} the currency, {1} the company database (not needed: the currency master is in
            // the data database, where the other queries join it).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstCurrency, new LANRERIAQuery(
                "Select MstCurrency.ID, MstCurrency.Name, MstCurrency.Code, MstCurrency.Prefix, MstCurrency.VNo, MstCurrency.Suffix, " +
                "MstCurrency.FLName, MstCurrency.ISID As Currency, MstCurrency.HunderedName, MstCurrency.DecimalPoint, MstCurrency.DecimalSymbol, " +
                "MstCurrency.DigitGroupingSymbol, MstCurrency.DigitGrouping, MstCurrency.CurrencySymbol, MstCurrency.CurrencyWordFormat, " +
                "MstCurrency.ShowSymbolInAllCurrency, MstCurrency.Inactive " +
                "From MstCurrency Where MstCurrency.ID = '{0}'"));

            // DisplayVoucherCommon / DisplayMasterCommon: {0} the document's (master's) table, {1} its ID.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDocumentStatus, new LANRERIAQuery(
                "Select Status, ApprovalStatus From {0} Where ID = '{1}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDocumentStatusMaster, new LANRERIAQuery(
                "Select ApprovalStatus From {0} Where ID = '{1}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDocumentStatusMasterBillOfMaterial, new LANRERIAQuery(
                "Select ApprovalStatus From MstItemBillOfMaterial Where ID = '{0}'"));
            // Who took the document to its approval status: {0} the document, {1} the status, {2} the company
            // database (the user names).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectApprovedBy, new LANRERIAQuery(
                "Select Top 1 ISNULL(U.ActualUserID, U.UserID) As UserID, UM.UserName, S.AuthLevel From ETAuthorizationStatus S " +
                "Inner Join ETAuthorizationUserDetail U On U.MasterID = S.ID Left Outer Join {2}..UserMaster UM On UM.ID = ISNULL(U.ActualUserID, U.UserID) " +
                "Where S.DocumentID = '{0}' And S.Status = {1} Order By S.AuthLevel Desc"));

            // Display_Ledger: the ledger with its group's nature and the names of its depreciation ledgers.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstLedger, new LANRERIAQuery(
                "Select MstLedger.*, MstLedger.CodePrefix As Prefix, MstLedgerGroup.Nature As MstLedgerGroupNature, " +
                "DepGL.Name As DepreciationGLName, DepSL.Name As DepreciationSLName, AccGL.Name As AccumulatedDepreciationGLName, AccSL.Name As AccumulatedDepreciationSLName " +
                "From MstLedger Left Outer Join MstLedgerGroup On MstLedgerGroup.ID = MstLedger.GLGroupID " +
                "Left Outer Join MstLedger DepGL On DepGL.ID = MstLedger.DepreciationGL Left Outer Join MstSubLedger DepSL On DepSL.ID = MstLedger.DepreciationSL " +
                "Left Outer Join MstLedger AccGL On AccGL.ID = MstLedger.AccumulatedDepreciationGL Left Outer Join MstSubLedger AccSL On AccSL.ID = MstLedger.AccumulatedDepreciationSL " +
                "Where MstLedger.ID = '{0}'"));

            // CheckDuplicate: {0} the master's table, {2} the record itself (left out), {3} the " And column = value"
            // conditions, {4} the key column; RecCount above zero means a duplicate.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectForDuplicate, new LANRERIAQuery(
                "Select Count(*) As RecCount From {0} Where {4} <> '{2}' {3}"));

            // Display_BranchWarehouse: the branch with its region, posting party, sub-party and the party's ledger; its
            // GST registrations.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstBranchWarehouse, new LANRERIAQuery(
                "Select B.*, R.Name As RegionName, P.GLID As PartyGLID, GL.Name As PartyGLName, P.Name As PartyName, SP.Name As SubPartyName From MstBranchWarehouse B " +
                "Left Outer Join MstCommon R On R.ID = B.RegionID Left Outer Join MstBusinessPartner P On P.ID = B.PartyID " +
                "Left Outer Join MstBusinessPartnerSub SP On SP.ID = B.SubPartyID Left Outer Join MstLedger GL On GL.ID = P.GLID Where B.ID = '{0}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBranchGSTIN, new LANRERIAQuery(
                "Select ID, BranchID, DivisionID, GSTIN, EWayUserName, EWayPassword, GSTNUserName, EInvUserName, EInvPassword From MstBranchGSTIN Where BranchID = '{0}'"));

            // Display_PromotionMaster: the promotion with its slabs and their free items.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPOSPromotionMaster, new LANRERIAQuery(
                "Select P.ID, P.Name, P.Code, P.CodePrefix As Prefix, P.CodeNo, P.Criterion, P.OfferType, P.MasterType, P.InActive, P.CampaignID, " +
                "D.ID As MasterDetailsID, D.FromValue, D.ToValue, D.OfferValue, P.OfferType As Offer, D.FreeItemID, I.Name As FreeItemName, " +
                "D.ValidFromDays, D.ValidUptoDays, D.GapDays, D.Nos From POSMstPromotionMaster P " +
                "Left Outer Join POSMstPromotionDetails D On D.MasterID = P.ID Left Outer Join MstItem I On I.ID = D.FreeItemID " +
                "Where P.ID = '{0}' Order By D.FromValue"));

            // Display_SalesTeam: the salesman row.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstSalesTeam, new LANRERIAQuery(
                "Select * From MstSalesTeam Where ID = '{0}'"));
            // Display_TenderTypeMaster: the tender type with the names of its ledger, sub-ledger and item.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstTenderType, new LANRERIAQuery(
                "Select T.*, GL.Name As Ledger, SL.Name As SubLedger, I.Name As DBDItemName From POSMstTenderType T " +
                "Left Outer Join MstLedger GL On GL.ID = T.GLID Left Outer Join MstSubLedger SL On SL.ID = T.SLID " +
                "Left Outer Join MstItem I On I.ID = T.DBDItemID Where T.ID = '{0}'"));

            // DisplayDocumentExtin: the document's extension row with the names of the masters it refers to.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtDocumentExtin, new LANRERIAQuery(
                "Select E.*, ShipComp.Name As ShipCompName, VC.Name As VehicleCategoryName, DP.Name As DeliveryPriorityName, TVE.Name As TelrerexVehicleGateEntryName, " +
                "Lic.Name As ExportLicenseName, Bank.Name As BankRefName, PF.Name As PrintFormatName, G.Name As GuarantorName, SG.Name As SubGuarantorName, " +
                "CP.Name As ContactPersonName, CC.Name As ClassificationCodeName, RL.Name As RateListName, DC.Name As DiscountCategoryName, KD.Name As KanDestinationName, " +
                "Emp.Name As EmpName, Manuf.Name As CenVatManufName, " +
                "A1.Name As GLAttribName1, A2.Name As GLAttribName2, A3.Name As GLAttribName3, A4.Name As GLAttribName4, A5.Name As GLAttribName5, " +
                "A6.Name As GLAttribName6, A7.Name As GLAttribName7, A8.Name As GLAttribName8, A9.Name As GLAttribName9, A10.Name As GLAttribName10 " +
                "From EtDocumentExtin E " +
                "Left Outer Join MstBusinessPartner ShipComp On ShipComp.ID = E.ShipCompID Left Outer Join MstCommon VC On VC.ID = E.VehicleCategoryID " +
                "Left Outer Join MstCommon DP On DP.ID = E.DeliveryPriorityID Left Outer Join MstCommon TVE On TVE.ID = E.TelrerexVehicleGateEntryID " +
                "Left Outer Join MstLicense Lic On Lic.ID = E.ExportLicenseID Left Outer Join MstCommon Bank On Bank.ID = E.BankRefID " +
                "Left Outer Join MstCommon PF On PF.ID = E.PrintFormatID Left Outer Join MstBusinessPartner G On G.ID = E.GuarantorID " +
                "Left Outer Join MstBusinessPartnerSub SG On SG.ID = E.SubGuarantorID Left Outer Join MstCommon CP On CP.ID = E.ContactPersonID " +
                "Left Outer Join MstCommon CC On CC.ID = E.ClassificationCodeID Left Outer Join MstCommon RL On RL.ID = E.RateListID " +
                "Left Outer Join MstCommon DC On DC.ID = E.DiscountCategoryID Left Outer Join MstCommon KD On KD.ID = E.KanDestination " +
                "Left Outer Join PayMstEmployee Emp On Emp.ID = E.EmpID Left Outer Join MstBusinessPartner Manuf On Manuf.ID = E.CenVatManufID " +
                "Left Outer Join MstCommon A1 On A1.ID = E.GLAttribID1 Left Outer Join MstCommon A2 On A2.ID = E.GLAttribID2 Left Outer Join MstCommon A3 On A3.ID = E.GLAttribID3 " +
                "Left Outer Join MstCommon A4 On A4.ID = E.GLAttribID4 Left Outer Join MstCommon A5 On A5.ID = E.GLAttribID5 Left Outer Join MstCommon A6 On A6.ID = E.GLAttribID6 " +
                "Left Outer Join MstCommon A7 On A7.ID = E.GLAttribID7 Left Outer Join MstCommon A8 On A8.ID = E.GLAttribID8 Left Outer Join MstCommon A9 On A9.ID = E.GLAttribID9 " +
                "Left Outer Join MstCommon A10 On A10.ID = E.GLAttribID10 " +
                "Where E.ID = '{0}'"));

            // DisplayLineItemExtinDetail: the extension rows of a document's lines with the names they refer to.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayDocumentExtinDetailInfo, new LANRERIAQuery(
                "Select D.*, AgainstActivity.Name As AgainstActivityName, AgainstRMIssue.Name As AgainstRMIssueName, Bin.Name As BinName, GPackUnit.Name As GPackUnitName, PackUnit.Name As PackUnitName, PackingType.Name As PackingTypeName, Rack.Name As RackName, SellerexAutoRateList.Name As SellerexAutoRateListName, Asset.Name As AssetNo, JC.Name As JwlJobCardNo, SA1.Name As SubDetAttribName1, SA2.Name As SubDetAttribName2, SA3.Name As SubDetAttribName3, SA4.Name As SubDetAttribName4, SA5.Name As SubDetAttribName5, SA6.Name As SubDetAttribName6, SA7.Name As SubDetAttribName7, SA8.Name As SubDetAttribName8, SA9.Name As SubDetAttribName9, SA10.Name As SubDetAttribName10 " +
                "From EtDocumentDetailExtin D Left Outer Join MstCommon AgainstActivity On AgainstActivity.ID = D.AgainstActivityID Left Outer Join MstCommon AgainstRMIssue On AgainstRMIssue.ID = D.AgainstRMIssueID Left Outer Join MstCommon Bin On Bin.ID = D.BinID Left Outer Join MstCommon GPackUnit On GPackUnit.ID = D.GPackUnitID Left Outer Join MstCommon PackUnit On PackUnit.ID = D.PackUnitID Left Outer Join MstCommon PackingType On PackingType.ID = D.PackingTypeID Left Outer Join MstCommon Rack On Rack.ID = D.RackID Left Outer Join MstCommon SellerexAutoRateList On SellerexAutoRateList.ID = D.SellerexAutoRateListID Left Outer Join MstCommon Asset On Asset.ID = D.AssetID Left Outer Join MstCommon JC On JC.ID = D.JwlJobCardID Left Outer Join MstCommon SA1 On SA1.ID = D.SubDetAttribID1 Left Outer Join MstCommon SA2 On SA2.ID = D.SubDetAttribID2 Left Outer Join MstCommon SA3 On SA3.ID = D.SubDetAttribID3 Left Outer Join MstCommon SA4 On SA4.ID = D.SubDetAttribID4 Left Outer Join MstCommon SA5 On SA5.ID = D.SubDetAttribID5 Left Outer Join MstCommon SA6 On SA6.ID = D.SubDetAttribID6 Left Outer Join MstCommon SA7 On SA7.ID = D.SubDetAttribID7 Left Outer Join MstCommon SA8 On SA8.ID = D.SubDetAttribID8 Left Outer Join MstCommon SA9 On SA9.ID = D.SubDetAttribID9 Left Outer Join MstCommon SA10 On SA10.ID = D.SubDetAttribID10 " +
                "Where D.VID = '{0}'"));

            // DisplayLinkage: the linkage rows of a document's lines.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtLinkage, new LANRERIAQuery(
                "Select * From EtLinkage Where VoucherID = '{0}'"));

            // DisplayEtOrderScheduling: the schedule rows of an order with their branch and godown names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtOrderScheduling, new LANRERIAQuery(
                "Select S.DetailID, S.FromDate As Date, S.ToDate, S.BranchID As Branch, B.Name As BranchName, S.GodownID As Godown, G.Name As GodownName, S.Qty, S.CancelFlag " +
                "From EtOrderScheduling S Left Outer Join MstBranchWarehouse B On B.ID = S.BranchID Left Outer Join MstBranchWarehouse G On G.ID = S.GodownID " +
                "Where S.VID = '{0}' Order By S.FromDate"));

            // DisplayMultiDetail: the multi-detail rows of a document ({1}: further columns some documents add).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMultiDetailInfo, new LANRERIAQuery(
                "Select MD.* {1} From EtDocumentMultiDetail MD Where MD.VID = '{0}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplaySecondaryMultiDetailInfo, new LANRERIAQuery(
                "Select MD.* From EtDocumentSecondaryMultiDetail MD Where MD.VID = '{0}'"));

            // IsPartyDocNoUnique: another document of the table ({0}) with the party's reference number in the financial
            // year ({5} to {6}), other than this one ({7}).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDuplicatePatryDocNo, new LANRERIAQuery(
                "Select ID From {0} Where RefDocNo = '{1}' And PartyID = '{2}' And ISNULL(SubPartyID, '00000000-0000-0000-0000-000000000000') = '{3}' " +
                "And VType = {4} And VDate Between '{5}' And '{6}' And ID <> '{7}'"));
            // Point-of-sale customers: another customer with the cell number.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectIsCellNoUniqueINCRMPos, new LANRERIAQuery(
                "Select ID From MstBusinessPartner Where CellNo = '{0}' And ID <> '{1}'"));

            // DisplayProvisionalExpenses: a document's expense lines with the names they refer to.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtProvisionalExpense, new LANRERIAQuery(
                "Select P.*, GL.Name As GLName, SL.Name As SLName, BP.Name As PartyName, SP.Name As SubPartyName, Cur.Name As CurrencyName, A1.Name As GLAttribName1, A2.Name As GLAttribName2, A3.Name As GLAttribName3, A4.Name As GLAttribName4, A5.Name As GLAttribName5, A6.Name As GLAttribName6, A7.Name As GLAttribName7, A8.Name As GLAttribName8, A9.Name As GLAttribName9, A10.Name As GLAttribName10 " +
                "From EtProvisionalExpense P Left Outer Join MstLedger GL On GL.ID = P.GLID Left Outer Join MstSubLedger SL On SL.ID = P.SLID " +
                "Left Outer Join MstBusinessPartner BP On BP.ID = P.PartyID Left Outer Join MstBusinessPartnerSub SP On SP.ID = P.SubPartyID " +
                "Left Outer Join MstCurrency Cur On Cur.ID = P.CurID Left Outer Join MstCommon A1 On A1.ID = P.GLAttribID1 Left Outer Join MstCommon A2 On A2.ID = P.GLAttribID2 Left Outer Join MstCommon A3 On A3.ID = P.GLAttribID3 Left Outer Join MstCommon A4 On A4.ID = P.GLAttribID4 Left Outer Join MstCommon A5 On A5.ID = P.GLAttribID5 Left Outer Join MstCommon A6 On A6.ID = P.GLAttribID6 Left Outer Join MstCommon A7 On A7.ID = P.GLAttribID7 Left Outer Join MstCommon A8 On A8.ID = P.GLAttribID8 Left Outer Join MstCommon A9 On A9.ID = P.GLAttribID9 Left Outer Join MstCommon A10 On A10.ID = P.GLAttribID10 " +
                "Where P.VID = '{0}' Order By P.Serial"));

            // Display_TaxCode: the tax code with the names of its ledgers and sub-ledgers.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstGSTTaxCode, new LANRERIAQuery(
                "Select T.*, InputCGSTGL.Name As InputCGSTGLName, InputCGSTSL.Name As InputCGSTSLName, InputSGSTGL.Name As InputSGSTGLName, InputSGSTSL.Name As InputSGSTSLName, InputIGSTGL.Name As InputIGSTGLName, InputIGSTSL.Name As InputIGSTSLName, OutputCGSTGL.Name As OutputCGSTGLName, OutputCGSTSL.Name As OutputCGSTSLName, OutputSGSTGL.Name As OutputSGSTGLName, OutputSGSTSL.Name As OutputSGSTSLName, OutputIGSTGL.Name As OutputIGSTGLName, OutputIGSTSL.Name As OutputIGSTSLName, RevChargeCGSTGL.Name As RevChargeCGSTGLName, RevChargeCGSTSL.Name As RevChargeCGSTSLName, RevChargeSGSTGL.Name As RevChargeSGSTGLName, RevChargeSGSTSL.Name As RevChargeSGSTSLName, RevChargeIGSTGL.Name As RevChargeIGSTGLName, RevChargeIGSTSL.Name As RevChargeIGSTSLName " +
                "From MstTaxCode T Left Outer Join MstLedger InputCGSTGL On InputCGSTGL.ID = T.InputCGSTGLID Left Outer Join MstSubLedger InputCGSTSL On InputCGSTSL.ID = T.InputCGSTSLID Left Outer Join MstLedger InputSGSTGL On InputSGSTGL.ID = T.InputSGSTGLID Left Outer Join MstSubLedger InputSGSTSL On InputSGSTSL.ID = T.InputSGSTSLID Left Outer Join MstLedger InputIGSTGL On InputIGSTGL.ID = T.InputIGSTGLID Left Outer Join MstSubLedger InputIGSTSL On InputIGSTSL.ID = T.InputIGSTSLID Left Outer Join MstLedger OutputCGSTGL On OutputCGSTGL.ID = T.OutputCGSTGLID Left Outer Join MstSubLedger OutputCGSTSL On OutputCGSTSL.ID = T.OutputCGSTSLID Left Outer Join MstLedger OutputSGSTGL On OutputSGSTGL.ID = T.OutputSGSTGLID Left Outer Join MstSubLedger OutputSGSTSL On OutputSGSTSL.ID = T.OutputSGSTSLID Left Outer Join MstLedger OutputIGSTGL On OutputIGSTGL.ID = T.OutputIGSTGLID Left Outer Join MstSubLedger OutputIGSTSL On OutputIGSTSL.ID = T.OutputIGSTSLID Left Outer Join MstLedger RevChargeCGSTGL On RevChargeCGSTGL.ID = T.RevChargeCGSTGLID Left Outer Join MstSubLedger RevChargeCGSTSL On RevChargeCGSTSL.ID = T.RevChargeCGSTSLID Left Outer Join MstLedger RevChargeSGSTGL On RevChargeSGSTGL.ID = T.RevChargeSGSTGLID Left Outer Join MstSubLedger RevChargeSGSTSL On RevChargeSGSTSL.ID = T.RevChargeSGSTSLID Left Outer Join MstLedger RevChargeIGSTGL On RevChargeIGSTGL.ID = T.RevChargeIGSTGLID Left Outer Join MstSubLedger RevChargeIGSTSL On RevChargeIGSTSL.ID = T.RevChargeIGSTSLID " +
                "Where T.ID = '{0}'"));

            // Display_Item: the item with its group, sub-group, units and HSN code names; its extension row (attribute
            // names from the single-line masters); the parties it is mapped to ({0}: " And ..." condition).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstItem, new LANRERIAQuery(
                "Select I.*, SG.Name As SubGroupName, SG.Code As SubGroupCode, G.ID As GroupID, G.Name As GroupName, G.Code As GroupCode, " +
                "GPU.Name As GrandPackUnit, PU.Name As PackUnit, RU.Name As RateUnitName, PRU.Name As PurchaseRateUnitName, SU.Name As SalesUnit, " +
                "PUU.Name As PurchaseUnit, IU.Name As InventryUnit, HSN.Name As HSNCodeName From MstItem I " +
                "Left Outer Join MstItemSubGroup SG On SG.ID = I.SubGroupID Left Outer Join MstItemGroup G On G.ID = SG.GroupID " +
                "Left Outer Join MstItemUnit GPU On GPU.ID = I.GrandPackUnitID Left Outer Join MstItemUnit PU On PU.ID = I.PackUnitID " +
                "Left Outer Join MstItemUnit RU On RU.ID = I.RateUnitID Left Outer Join MstItemUnit PRU On PRU.ID = I.PurchaseRateUnitID " +
                "Left Outer Join MstItemUnit SU On SU.ID = I.SalesUnitID Left Outer Join MstItemUnit PUU On PUU.ID = I.PurchaseUnitID " +
                "Left Outer Join MstItemUnit IU On IU.ID = I.InventoryUnitID Left Outer Join MstCommon HSN On HSN.ID = I.HSNCodeID " +
                "Where I.ID = '{0}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstItemExtin, new LANRERIAQuery(
                "Select E.*, A1.Name As Attrib1, A2.Name As Attrib2, A3.Name As Attrib3, A4.Name As Attrib4, A5.Name As Attrib5, A6.Name As Attrib6, A7.Name As Attrib7, A8.Name As Attrib8, A9.Name As Attrib9, A10.Name As Attrib10 From MstItemExtin E Left Outer Join MstCommon A1 On A1.ID = E.AttribID1 Left Outer Join MstCommon A2 On A2.ID = E.AttribID2 Left Outer Join MstCommon A3 On A3.ID = E.AttribID3 Left Outer Join MstCommon A4 On A4.ID = E.AttribID4 Left Outer Join MstCommon A5 On A5.ID = E.AttribID5 Left Outer Join MstCommon A6 On A6.ID = E.AttribID6 Left Outer Join MstCommon A7 On A7.ID = E.AttribID7 Left Outer Join MstCommon A8 On A8.ID = E.AttribID8 Left Outer Join MstCommon A9 On A9.ID = E.AttribID9 Left Outer Join MstCommon A10 On A10.ID = E.AttribID10 Where E.ItemID = '{0}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemPartyMapping, new LANRERIAQuery(
                "Select ID, ItemID, MasterID, PartyType From MstItemPartyMapping Where 1 = 1 {0}"));

            // Display_SubItem: the sub-item in the column names the display reads, with its unit and correction names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstItemSub, new LANRERIAQuery(
                "Select S.ItemID, S.ID As SubID, S.Name As SubName, S.CodePrefix As SubCodePrefix, S.CodeNo As SubCodeNo, S.Code As SubCode, S.FLName As SubFLName, " +
                "S.Inactive As InactiveSub, S.Length As SubItemLength, S.Width As SubItemWidth, S.Height As SubItemHeight, S.Volume As SubItemVolume, " +
                "S.Weight As SubItemWeight, S.WeightCBM As SubItemWeightCBM, S.PackVsStock, S.GPackVsPack, S.MappingCode As SubItemMappingCode, " +
                "S.CorrectionFactorID, CF.Name As CorrectionFactor, S.PackUnitID As PackUnitIDSubItem, PU.Name As PackUnitNameSubItem, " +
                "S.GrandPackUnitID As GrandPackUnitIDSubItem, GPU.Name As GrandPackUnitNameSubItem, S.SubItemBasedOnID, SB.Name As SubItemBasedOnName, " +
                "S.SalesRate, S.PurchaseRate, S.RequiredENCode, S.ENCode, S.ENCodePrefix, S.ENCodeNo From MstItemSub S " +
                "Left Outer Join MstCommon CF On CF.ID = S.CorrectionFactorID Left Outer Join MstItemUnit PU On PU.ID = S.PackUnitID " +
                "Left Outer Join MstItemUnit GPU On GPU.ID = S.GrandPackUnitID Left Outer Join MstCommon SB On SB.ID = S.SubItemBasedOnID " +
                "Where S.ID = '{0}'"));

            // Display_BusinessPartner: the party with the names of the masters it refers to; its contact persons.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstBusinessPartner, new LANRERIAQuery(
                "Select P.*, J0.Name As Ledger, J1.Name As City, J2.Name As State, J3.Name As Country, J4.Name As DelCityName, J5.Name As DelStateName, J6.Name As DelCountryName, J7.Name As PartyCategory, J8.Name As Territory, J9.Name As Transporter, J10.Name As SalesmanName, J11.Name As AgentName, J12.Name As PriceCategory, J13.Name As TDSSection " +
                "From MstBusinessPartner P Left Outer Join MstLedger J0 On J0.ID = P.GLID Left Outer Join MstCommon J1 On J1.ID = P.CityID Left Outer Join MstState J2 On J2.ID = P.StateID Left Outer Join MstCommon J3 On J3.ID = P.CountryID Left Outer Join MstCommon J4 On J4.ID = P.DelCityID Left Outer Join MstState J5 On J5.ID = P.DelStateID Left Outer Join MstCommon J6 On J6.ID = P.DelCountryID Left Outer Join MstCommon J7 On J7.ID = P.CategoryID Left Outer Join MstCommon J8 On J8.ID = P.TerritoryID Left Outer Join MstBusinessPartner J9 On J9.ID = P.TransporterID Left Outer Join MstSalesTeam J10 On J10.ID = P.SalesmanID Left Outer Join MstSalesTeam J11 On J11.ID = P.AgentID Left Outer Join MstCommon J12 On J12.ID = P.PriceCategoryID Left Outer Join MstCommon J13 On J13.ID = P.TDSSectionID " +
                "Where P.ID = '{0}'"));
            // Display of a sub-party (FWSaveDisplayMasterFunction.4): the saved row with the names the reader uses (UDFs as
            // Extin1-10, FaxNo as Fax, SubPartyType as Type) and the city, state and country names of both addresses.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstSubParty, new LANRERIAQuery(
                "Select S.*, S.FaxNo As Fax, S.SubPartyType As Type, " +
                "C.Name As City, ST.Name As State, N.Name As Country, DC.Name As DelCityName, DS.Name As DelStateName, DN.Name As DelCountryName " +
                "From MstBusinessPartnerSub S Left Outer Join MstCity C On C.ID = S.CityID Left Outer Join MstState ST On ST.ID = S.StateID " +
                "Left Outer Join MstCountry N On N.ID = S.CountryID Left Outer Join MstCity DC On DC.ID = S.DelCityID " +
                "Left Outer Join MstState DS On DS.ID = S.DelStateID Left Outer Join MstCountry DN On DN.ID = S.DelCountryID " +
                "Where S.ID = '{0}'"));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstBusinessPartnerCP, new LANRERIAQuery(
                "Select CP.*, C.Name As CityName, S.Name As StateName, N.Name As CountryName From MstBusinessPartnerCP CP " +
                "Left Outer Join MstCommon C On C.ID = CP.CityID Left Outer Join MstState S On S.ID = CP.StateID Left Outer Join MstCommon N On N.ID = CP.CountryID " +
                "Where CP.PartyID = '{0}'"));

            // Display_Division: the division with the names of its posting party, sub-party and the party's ledger.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstDivision, new LANRERIAQuery(
                "Select D.*, P.GLID As PartyGLID, GL.Name As PartyGLName, P.Name As PartyName, SP.Name As SubPartyName From MstDivision D " +
                "Left Outer Join MstBusinessPartner P On P.ID = D.PartyID Left Outer Join MstBusinessPartnerSub SP On SP.ID = D.SubPartyID " +
                "Left Outer Join MstLedger GL On GL.ID = P.GLID Where D.ID = '{0}'"));

            // Leave application check: the employee's open leave (not yet resumed) other than this document.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectIsEmployeeAlreadyOnLeave, new LANRERIAQuery(
                "Select Top 1 ID, ApprovalStatus From PayEtLeave Where EmpID = '{0}' And ID <> '{1}' And ResumeDate Is Null Order By VDate Desc"));

            // Resignation check: another resignation of the employee in the given status ({1}), other than this document.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectEmployeeResign, new LANRERIAQuery(
                "Select ID From PayEtEmpResignTermination Where EmpID = '{0}' And Acceptance = {1} And ID <> '{2}'"));

            // The users a master is given to: {0} the " And ..." condition on MapUserData.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.selectMapUserData, new LANRERIAQuery(
                "Select ID, UserID, MapMasterID, Type From MapUserData Where 1 = 1 {0}"));

            // Display_State: {0} the company database (the states are kept in the data database), {1} " And S.ID = ...".
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstState, new LANRERIAQuery(
                "Select S.ID, S.Name, S.Code, S.CodePrefix As Prefix, S.CodeNo, S.FLName, S.Inactive, S.ISID, S.WayBill, S.UnderID From MstState S Where 1 = 1 {1}"));

            // DisplayTenderDetail: {0} the bill; its tender rows with the tender's kind, currency, bank and credit note.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtTenderDetail, new LANRERIAQuery(
                "Select T.ID, T.TenderID, T.Taken, T.Given, T.CurrencyID, MstCurrency.Name As CurrencyName, T.BankID, MstReferenceBank.Name As BankName, " +
                "T.AmountFC, T.ConvRate, T.CrediNoteID, CN.CombinedVNo As CreditNote, T.TenderDate, T.CardType, POSMstTenderType.Type As TenderType, " +
                "T.CardNo, T.ChequeNo, T.NameOnCard, T.ApprovalCode, T.TransID " +
                "From EtBillFileTenderDetail T Left Join POSMstTenderType On POSMstTenderType.ID = T.TenderID " +
                "Left Join MstCurrency On MstCurrency.ID = T.CurrencyID Left Join MstReferenceBank On MstReferenceBank.ID = T.BankID " +
                "Left Join EtBillFile CN On CN.ID = T.CrediNoteID " +
                "Where T.VID = '{0}'"));

            // Display_GarmentBillOfMaterial (bv): {0} the BOM master, {1} its menu type; every line with the names of what
            // it points at (Type tells the finished item's row, raw materials and by-products apart).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBOM, new LANRERIAQuery(
                "Select B.*, " +
                "MstItem.Name As ItemName, MstItemSub.Name As SubItemName, MstItemUnit.Name As UnitName, MstItemUPC.Name As UPCName, " +
                "A1.Name As SubDetAttribName1, A2.Name As SubDetAttribName2, A3.Name As SubDetAttribName3, A4.Name As SubDetAttribName4, " +
                "A5.Name As SubDetAttribName5, A6.Name As SubDetAttribName6, A7.Name As SubDetAttribName7, A8.Name As SubDetAttribName8, " +
                "A9.Name As SubDetAttribName9, A10.Name As SubDetAttribName10, Comp.Name As ComponentName, Alt.Name As AlternateItemForName, " +
                "Prc.Name As ProcessName, Opr.Name As OperationName, B.FixCostPerUnit As OverheadAmount " +
                "From MstItemBillOfMaterial B " +
                "Left Join MstItem On MstItem.ID = B.ItemID Left Join MstItemSub On MstItemSub.ID = B.SubItemID Left Join MstItemUnit On MstItemUnit.ID = B.UnitID " +
                "Left Join MstItemUPC On MstItemUPC.ID = B.UPCID Left Join MstItemAttribute A1 On A1.ID = B.SubDetAttribID1 Left Join MstItemAttribute A2 On A2.ID = B.SubDetAttribID2 " +
                "Left Join MstItemAttribute A3 On A3.ID = B.SubDetAttribID3 Left Join MstItemAttribute A4 On A4.ID = B.SubDetAttribID4 Left Join MstItemAttribute A5 On A5.ID = B.SubDetAttribID5 " +
                "Left Join MstItemAttribute A6 On A6.ID = B.SubDetAttribID6 Left Join MstItemAttribute A7 On A7.ID = B.SubDetAttribID7 Left Join MstItemAttribute A8 On A8.ID = B.SubDetAttribID8 " +
                "Left Join MstItemAttribute A9 On A9.ID = B.SubDetAttribID9 Left Join MstItemAttribute A10 On A10.ID = B.SubDetAttribID10 Left Join MstCommon Comp On Comp.ID = B.ComponentID " +
                "Left Join MstItem Alt On Alt.ID = B.AlternateItemForID Left Join MstCommon Prc On Prc.ID = B.ProcessID Left Join MstCommon Opr On Opr.ID = B.OperationID " +
                "Where B.MasterItemID = '{0}' And B.MasterType = {1} Order By B.Type, B.Sequence"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBOMDetail, new LANRERIAQuery(
                "Select D.DetailID, D.FinishMDAttribute1ID, D.FinishMDAttribute2ID, D.RMSubItemID, MstItemSub.Name As RMSubItemName " +
                "From MstItemBillOfMaterialDetail D Left Join MstItemSub On MstItemSub.ID = D.RMSubItemID Where D.MasterItemID = '{0}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBOMSizeQtyDetail, new LANRERIAQuery(
                "Select DetailID, SizeID, Qty From MstItemBillOfMaterialSizeQty Where MasterItemID = '{0}'"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBOMSizeOverheadDetail, new LANRERIAQuery(
                "Select SizeID, OverheadPercentageOnRMCost, FixCostPerUnit From MstItemBillOfMaterialOverhead Where MasterItemID = '{0}'"));

            // DisplayTenderDetail (advance orders of a wallet-credit tender): {0} the bill, {1} not needed here.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtAdavceDetail, new LANRERIAQuery(
                "Select A.OrderID, O.CombinedVNo As OrderNo, A.Amount As AdvanceAmount From POSEtOrderAdvance A " +
                "Left Join EtBillFile O On O.ID = A.OrderID Where A.VID = '{0}'"));
            // DisplayTenderDetail (consumer finance): {0} the bill.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtBajajFin, new LANRERIAQuery(
                "Select * From EtBajajFinTransaction Where VID = '{0}'"));

            // DisplayDocumentExtraInfo (end customer): {0} the document.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtOnlineCustomerInfo, new LANRERIAQuery(
                "Select C.Name, C.Address1, C.Address2, C.Address3, C.City, C.StateID, MstState.Name As StateName, C.PIN, C.Phone, C.Email " +
                "From EtOnlineCustomerInfo C Left Join MstState On MstState.ID = C.StateID Where C.VID = '{0}'"));

            // SaveUpdate_RateMaster (rates spread over a group's items, sub-items or UPCs): every item, sub-item or UPC with
            // its item, sub-group and group; {0} a further condition the caller adds.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemMaster, new LANRERIAQuery(
                "Select MstItem.ID, MstItem.Name, MstItem.SubGroupID, MstItemSubGroup.GroupID From MstItem " +
                "Left Join MstItemSubGroup On MstItemSubGroup.ID = MstItem.SubGroupID"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectSubItemAll, new LANRERIAQuery(
                "Select MstItemSub.ID, MstItemSub.Name, MstItemSub.ItemID, MstItem.SubGroupID, MstItemSubGroup.GroupID From MstItemSub " +
                "Inner Join MstItem On MstItem.ID = MstItemSub.ItemID Left Join MstItemSubGroup On MstItemSubGroup.ID = MstItem.SubGroupID " +
                "Where 1 = 1 {0}"));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUPCAll, new LANRERIAQuery(
                "Select MstItemUPC.ID, MstItemUPC.Name, MstItemUPC.ItemID, MstItem.SubGroupID, MstItemSubGroup.GroupID From MstItemUPC " +
                "Inner Join MstItem On MstItem.ID = MstItemUPC.ItemID Left Join MstItemSubGroup On MstItemSubGroup.ID = MstItem.SubGroupID " +
                "Where 1 = 1 {0}"));

            // SaveUpdate_ItemGroup (its attribute slots) and the attribute set-up display: the item sub-detail attributes
            // (Type LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE); {0} the condition the caller builds (document types, group, sequence).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemSubDetAttibProperty, new LANRERIAQuery(
                "Select ID, Type, GroupID, DocumentType, Sequence, AttribCaption, AllowBlank, DependOn, ApplicableFor, PartOfUPC, ParentID From ConAttributeConfig " +
                "Where Type = " + LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ADA_ATTRIBUTE.GetHashCode() + " {0} Order By Sequence"));

            // DisplayFinanceDocumentExtin: {0} the document; its employee and ledger attributes with their names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtFinanceDocumentExtin, new LANRERIAQuery(
                "Select F.EmpID, Emp.Name As EmpName, F.GLAttribID1, A1.Name As GLAttribName1, F.GLAttribID2, A2.Name As GLAttribName2, F.GLAttribID3, A3.Name As GLAttribName3, F.GLAttribID4, A4.Name As GLAttribName4, F.GLAttribID5, A5.Name As GLAttribName5, F.GLAttribID6, A6.Name As GLAttribName6, F.GLAttribID7, A7.Name As GLAttribName7, F.GLAttribID8, A8.Name As GLAttribName8, F.GLAttribID9, A9.Name As GLAttribName9, F.GLAttribID10, A10.Name As GLAttribName10 " +
                "From EtFinanceDocumentExtin F Left Join PayMstEmployee Emp On Emp.ID = F.EmpID Left Join MstLedgerAttribute A1 On A1.ID = F.GLAttribID1 Left Join MstLedgerAttribute A2 On A2.ID = F.GLAttribID2 Left Join MstLedgerAttribute A3 On A3.ID = F.GLAttribID3 Left Join MstLedgerAttribute A4 On A4.ID = F.GLAttribID4 Left Join MstLedgerAttribute A5 On A5.ID = F.GLAttribID5 Left Join MstLedgerAttribute A6 On A6.ID = F.GLAttribID6 Left Join MstLedgerAttribute A7 On A7.ID = F.GLAttribID7 Left Join MstLedgerAttribute A8 On A8.ID = F.GLAttribID8 Left Join MstLedgerAttribute A9 On A9.ID = F.GLAttribID9 Left Join MstLedgerAttribute A10 On A10.ID = F.GLAttribID10 " +
                "Where F.VID = '{0}'"));

            // DisplayFinanceVoucherDetailExtin: {0} the voucher; per ledger line (ID) its employee and ledger attributes, with
            // the works-contract tax, cash discount and currency fluctuation postings of the line (EtTDSDeduction) and the
            // order the journal line is against (EtJournalVoucherDetail).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayEtVoucherDetailExtin, new LANRERIAQuery(
                "Select X.ID, X.EmpID, Emp.Name As EmpName, X.GLAttribID1, X.GLAttribID2, X.GLAttribID3, X.GLAttribID4, X.GLAttribID5, " +
                "X.GLAttribID6, X.GLAttribID7, X.GLAttribID8, X.GLAttribID9, X.GLAttribID10, T.WCTGLID, T.WCTSLID, T.WCTAmount, " +
                "T.CDGLID, T.CDSLID, T.CDAmount As CashDiscount, T.CurFluctGLID As FluctuationGLID, T.CurFluctSLID As FluctuationSLID, T.CurFluctAmount As Fluctuation, J.AgainstOrderID " +
                "From EtVoucherDetailExtin X Left Join PayMstEmployee Emp On Emp.ID = X.EmpID Left Join EtTDSDeduction T On T.DetailID = X.ID Left Join EtJournalVoucherDetail J On J.ID = X.ID " +
                "Where X.VID = '{0}'"));

            // DisplayRawFinishDetail: {0} the document; every raw material/finished good of its lines with the names of the
            // item, sub-item, group, sub-group, units and sub-detail attributes.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayRawFinishDetail, new LANRERIAQuery(
                "Select R.*, MstItem.Name As ItemName, MstItemSub.Name As SubItemName, MstItemSubGroup.GroupID, MstItemGroup.Name As GroupName, " +
                "MstItem.SubGroupID, MstItemSubGroup.Name As SubGroupName, U.Name As UnitName, PU.Name As PackUnitName, GPU.Name As GPackUnitName, " +
                "A1.Name As SubDetAttribName1, A2.Name As SubDetAttribName2, A3.Name As SubDetAttribName3, A4.Name As SubDetAttribName4, A5.Name As SubDetAttribName5, A6.Name As SubDetAttribName6, A7.Name As SubDetAttribName7, A8.Name As SubDetAttribName8, A9.Name As SubDetAttribName9, A10.Name As SubDetAttribName10 " +
                "From EtOrderFileItemsRMFinishDetail R Left Join MstItem On MstItem.ID = R.ItemID Left Join MstItemSub On MstItemSub.ID = R.SubItemID " +
                "Left Join MstItemSubGroup On MstItemSubGroup.ID = MstItem.SubGroupID Left Join MstItemGroup On MstItemGroup.ID = MstItemSubGroup.GroupID " +
                "Left Join MstItemUnit U On U.ID = R.UnitID Left Join MstItemUnit PU On PU.ID = R.PackUnitID Left Join MstItemUnit GPU On GPU.ID = R.GPackUnitID " +
                "Left Join MstItemAttribute A1 On A1.ID = R.SubDetAttribID1 Left Join MstItemAttribute A2 On A2.ID = R.SubDetAttribID2 Left Join MstItemAttribute A3 On A3.ID = R.SubDetAttribID3 Left Join MstItemAttribute A4 On A4.ID = R.SubDetAttribID4 Left Join MstItemAttribute A5 On A5.ID = R.SubDetAttribID5 Left Join MstItemAttribute A6 On A6.ID = R.SubDetAttribID6 Left Join MstItemAttribute A7 On A7.ID = R.SubDetAttribID7 Left Join MstItemAttribute A8 On A8.ID = R.SubDetAttribID8 Left Join MstItemAttribute A9 On A9.ID = R.SubDetAttribID9 Left Join MstItemAttribute A10 On A10.ID = R.SubDetAttribID10 " +
                "Where R.VID = '{0}' Order By R.DetailID, R.RawFinish, R.SNo"));
        }

        static partial void AddSetQueriesMasters()
        {
            // SaveMaster: the master-code counter of a type and prefix moves up to the number just saved.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateMasterNumberNever, new LANRERIAQuery(
                "If Not Exists (Select ID From MstMasterNumber Where MasterType = {1} And Prefix = '{2}') " +
                "Insert Into MstMasterNumber (ID, MasterType, Prefix, CodeNo) Values (NEWID(), {1}, '{2}', 0); " +
                "Update MstMasterNumber Set CodeNo = {0} Where MasterType = {1} And Prefix = '{2}' And CodeNo < {0}"));

            // SaveUpdate_Ledger: the ledger row, replaced as a whole on every save (parameters in the order of
            // SaveUpdate_Ledger's list). The flags come as the text of a bool (True/False), which a bit column takes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstLedger, new LANRERIAQuery(
                "Delete From MstLedger Where ID = '{0}'; " +
                "Insert Into MstLedger (" +
                "ID, Code, Name, IDName, FLName, GLGroupID, Inactive, Type, " +
                "TypeName, LinkWithEmp, SLApplicable, Nature, Attribute1, Attribute2, Attribute3, Attribute4, " +
                "Attribute5, Attribute6, Attribute7, Attribute8, Attribute9, Attribute10, MasterType, MDAttribute1, " +
                "MDAttribute2, MDAttribute3, MDAttribute4, MDAttribute5, CodePrefix, CodeNo, BranchName, AccountNo, " +
                "Address1, Address2, Address3, AccountType, Limit, ROI, MainGroupType, BudgetTemplateID, " +
                "DepreciationGL, AccumulatedDepreciationGL, IsLoan, DepreciationSL, AccumulatedDepreciationSL, TDSapplicable, ChequeFormatID, IFSCCode, " +
                "BankOnlinePayment) " +
                "Values (" +
                "'{0}', N'{1}', N'{2}', N'{3}', N'{4}', CAST(NULLIF('{5}', '') AS uniqueidentifier), " +
                "{6}, {7}, N'{8}', {9}, {10}, {11}, " +
                "Case When {12} In ('True', '1') Then 1 Else 0 End, Case When {13} In ('True', '1') Then 1 Else 0 End, Case When {14} In ('True', '1') Then 1 Else 0 End, Case When {15} In ('True', '1') Then 1 Else 0 End, Case When {16} In ('True', '1') Then 1 Else 0 End, Case When {17} In ('True', '1') Then 1 Else 0 End, " +
                "Case When {18} In ('True', '1') Then 1 Else 0 End, Case When {19} In ('True', '1') Then 1 Else 0 End, Case When {20} In ('True', '1') Then 1 Else 0 End, Case When {21} In ('True', '1') Then 1 Else 0 End, {22}, Case When {23} In ('True', '1') Then 1 Else 0 End, " +
                "Case When {24} In ('True', '1') Then 1 Else 0 End, Case When {25} In ('True', '1') Then 1 Else 0 End, Case When {26} In ('True', '1') Then 1 Else 0 End, Case When {27} In ('True', '1') Then 1 Else 0 End, N'{28}', {29}, " +
                "N'{30}', N'{31}', N'{32}', N'{33}', N'{34}', {35}, " +
                "{36}, {37}, {38}, CAST(NULLIF('{39}', '') AS uniqueidentifier), CAST(NULLIF('{40}', '') AS uniqueidentifier), CAST(NULLIF('{41}', '') AS uniqueidentifier), " +
                "Case When {42} In ('True', '1') Then 1 Else 0 End, CAST(NULLIF('{43}', '') AS uniqueidentifier), CAST(NULLIF('{44}', '') AS uniqueidentifier), {45}, CAST(NULLIF('{46}', '') AS uniqueidentifier), N'{47}', " +
                "{48})"));

            // Users of a master: user, master, kind of master; the delete takes a further " And ..." condition.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapUserData, new LANRERIAQuery(
                "Insert Into MapUserData (ID, UserID, MapMasterID, Type) Values (NEWID(), '{0}', '{1}', {2})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapData, new LANRERIAQuery(
                "Delete From MapUserData Where MapMasterID = '{0}' And Type = {1} {2}"));

            // SaveUpdate_State: ID, name, code, foreign-language name, code number, inactive, master type, prefix,
            // number, e-way bill, country.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstState, new LANRERIAQuery(
                "Delete From MstState Where ID = '{0}'; " +
                "Insert Into MstState (ID, Name, Code, FLName, ISID, Inactive, MasterType, CodePrefix, CodeNo, WayBill, UnderID) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5}, {6}, N'{7}', {8}, {9}, CAST(NULLIF('{10}', '') AS uniqueidentifier))"));

            // SaveUpdate_TaxCodeOverride: ID, state, override type, item, slab from/to, then the CST, VAT, CST-with-form,
            // VAT-with-form, inter-branch local and central, and import/export tax codes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTaxCodeOverride, new LANRERIAQuery(
                "Delete From MstTaxCodeOverride Where ID = '{0}'; " +
                "Insert Into MstTaxCodeOverride (ID, StateID, OverrideType, ItemID, SlabFrom, SlabTo, CSTTaxCodeID, VATTaxCodeID, CSTWithFormTaxCodeID, VATWithFormTaxCodeID, IBTLocalTaxCodeID, IBTCentralTaxCodeID, ImportExportTaxCodeID) " +
                "Values ('{0}', '{1}', {2}, '{3}', {4}, {5}, '{6}', '{7}', '{8}', '{9}', '{10}', '{11}', '{12}')"));

            // SaveUpdate_CurrencyConversionRate: the rates of a currency from a date are replaced as a whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstCurrencyRate, new LANRERIAQuery(
                "Delete From MstCurrencyRate Where CurrencyID = '{0}' And EffectiveFrom = '{1}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCurrencyRateMaster, new LANRERIAQuery(
                "Insert Into MstCurrencyRate (ID, CurrencyID, RateCurrencyID, Rate, EffectiveFrom) Values ('{0}', '{1}', '{2}', {3}, '{4}')"));

            // SaveUpdate_LedgerBasedDepreciationRate: the rates from a date are replaced as a whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstDepreciationRate, new LANRERIAQuery(
                "Delete From MstDepreciationRate Where EffectiveFrom = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstDepreciationRate, new LANRERIAQuery(
                "Insert Into MstDepreciationRate (ID, GLID, IncTaxSLM_Rate, IncTaxWDM_Rate, ComActSLM_Rate, ComActWDM_Rate, EffectiveFrom) " +
                "Values ('{0}', '{1}', {2}, {3}, {4}, {5}, '{6}')"));

            // SaveUpdate_CashDiscountMaster: the slabs of the master are replaced as a whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstCashDiscount, new LANRERIAQuery(
                "Delete From MstCashDiscount Where MasterID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCashDiscount, new LANRERIAQuery(
                "Insert Into MstCashDiscount (ID, MasterID, Name, Code, UptoDays, DiscountPer, FLName, Inactive, MasterType, CodePrefix, CodeNo, DiscountOn) " +
                "Values ('{0}', '{1}', N'{2}', N'{3}', {4}, {5}, N'{6}', {7}, {8}, N'{9}', {10}, {11})"));

            // Single-line masters: ID, master type, name, code, foreign-language name, inactive, type, type name, prefix,
            // number, ID name, parent.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCommon, new LANRERIAQuery(
                "Delete From MstCommon Where ID = '{0}'; " +
                "Insert Into MstCommon (ID, MasterType, Name, Code, FLName, Inactive, Type, TypeName, CodePrefix, CodeNo, IDName, UnderID) " +
                "Values ('{0}', {1}, N'{2}', N'{3}', N'{4}', {5}, {6}, N'{7}', N'{8}', {9}, N'{10}', CAST(NULLIF('{11}', '') AS uniqueidentifier))"));
            // SaveUpdate_PrintingPressCartageRate: the cartage rate of a press (a single-line master).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdatePressRate, new LANRERIAQuery(
                "Update MstCommon Set Misc1 = {1} Where ID = '{0}'"));

            // SaveUpdate_TermsAndConditions: ID, master type, text, inactive, document kind.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveNarration, new LANRERIAQuery(
                "Delete From MstNarration Where ID = '{0}'; " +
                "Insert Into MstNarration (ID, MasterType, Name, Inactive, Type) Values ('{0}', {1}, N'{2}', {3}, {4})"));

            // SaveUpdate_ItemTariff: ID, name, sub-heading, description, inactive, master type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemTariff, new LANRERIAQuery(
                "Delete From MstItemTariff Where ID = '{0}'; " +
                "Insert Into MstItemTariff (ID, Name, SubHeading, Description, Inactive, MasterType) Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5})"));

            // SaveUpdate_BudgetTemplate: ID, name, inactive, master type, the two row levels, the column axis, branch-wise,
            // division-wise, carry-over of balance.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstBudgetTemplate, new LANRERIAQuery(
                "Delete From MstBudgetTemplate Where ID = '{0}'; " +
                "Insert Into MstBudgetTemplate (ID, Name, Inactive, MasterType, YAxisLevel1, YAxisLevel2, XAxis, BranchWise, DivisionWise, CarryOverBalance) " +
                "Values ('{0}', N'{1}', {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})"));

            // SaveUpdate_BPCreditLimitAlter: the limits of a party (and sub-party) are replaced as a whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCreditLimitForParty, new LANRERIAQuery(
                "Delete From MstBPBrandCreditLimit Where PartyID = '{0}' And (SubPartyID = '{1}' Or ('{1}' Is Null And SubPartyID Is Null))"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCreditLimit, new LANRERIAQuery(
                "Insert Into MstBPBrandCreditLimit (ID, PartyID, SubPartyID, CreditLimit, MaxLimit, CreditDays, GraceDays, DateFrom, DateTo, UserID, BrandID, Remark, UpdatedAt) " +
                "Values ('{0}', '{1}', '{2}', {3}, {4}, {5}, {6}, '{7}', '{8}', '{9}', '{10}', N'{11}', GETDATE())"));

            // SaveUpdate_ExportLicenseMaster: ID, name, code, foreign-language name, inactive, master type, prefix, number,
            // licence date, file number, amount, port, status.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstLicense, new LANRERIAQuery(
                "Delete From MstLicense Where ID = '{0}'; " +
                "Insert Into MstLicense (ID, Name, Code, FLName, Inactive, MasterType, CodePrefix, CodeNo, LicDate, FileNo, Amount, PortNo, Status) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5}, N'{6}', {7}, '{8}', N'{9}', {10}, N'{11}', {12})"));

            // SaveUpdate_Division: the division row (parameters in SaveUpdate_Division's order, the logo last as binary).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDivisionMasterNew, new LANRERIAQuery(
                "Delete From MstDivision Where ID = '{0}'; " +
                "Insert Into MstDivision (ID, Name, Code, FLName, PrintName, Address1, Address2, Address3, PIN, CityID, StateID, CountryID, PhoneNo, CellNo, FaxNo, Email, HomePage, EstCode, ESINo, PFNo, Inactive, MasterType, PartyID, SubPartyID, CodePrefix, CodeNo, DivisionImage) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', N'{8}', '{9}', '{10}', '{11}', N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', {20}, {21}, '{22}', '{23}', N'{24}', {25}, BINARY_DATA_UPDATE_PARAMETERS0)"));

            // SaveUpdate_BranchWarehouse: the branch/warehouse row (parameters in SaveUpdate_BranchWarehouse's order).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBranchWarehouseMasterNew, new LANRERIAQuery(
                "Delete From MstBranchWarehouse Where ID = '{0}'; " +
                "Insert Into MstBranchWarehouse (" +
                "ID, Name, Code, FLName, PrintName, Address1, Address2, Address3, PIN, CityID, " +
                "StateID, CountryID, PhoneNo, CellNo, FaxNo, Email, HomePage, UDF1, UDF2, UDF3, " +
                "UDF4, UDF5, UDF6, UDF7, UDF8, UDF9, UDF10, EstCode, ESINo, PFNo, " +
                "Inactive, MasterType, WarehouseType, WarehouseTypeName, RegionID, PartyID, SubPartyID, CodePrefix, CodeNo, SkipSerialBalance, " +
                "WHGroupID, UDFID1, UDFID2, UDFID3, UDFID4, UDFID5, UDFID6, UDFID7, UDFID8, UDFID9, " +
                "UDFID10, SkipChronology, SkipGateEntry, SkipForValuation, Remark, Latitude, Longitude) " +
                "Values (" +
                "'{0}', N'{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', N'{8}', '{9}', " +
                "'{10}', '{11}', N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', " +
                "N'{20}', N'{21}', N'{22}', N'{23}', N'{24}', N'{25}', N'{26}', N'{27}', N'{28}', N'{29}', " +
                "{30}, {31}, {32}, N'{33}', '{34}', '{35}', '{36}', N'{37}', {38}, Case When {39} In ('True', '1') Then 1 Else 0 End, " +
                "'{40}', '{41}', '{42}', '{43}', '{44}', '{45}', '{46}', '{47}', '{48}', '{49}', " +
                "'{50}', Case When {51} In ('True', '1') Then 1 Else 0 End, Case When {52} In ('True', '1') Then 1 Else 0 End, Case When {53} In ('True', '1') Then 1 Else 0 End, N'{54}', N'{55}', N'{56}')"));
            // The GST registrations of the branch are replaced as a whole.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteBranchGSTIN, new LANRERIAQuery(
                "Delete From MstBranchGSTIN Where BranchID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBranchGSTIN, new LANRERIAQuery(
                "Insert Into MstBranchGSTIN (ID, BranchID, DivisionID, GSTIN, EWayUserName, EWayPassword, GSTNUserName, EInvUserName, EInvPassword) " +
                "Values ('{0}', '{1}', '{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', N'{8}')"));

            // SaveUpdate_EPGCLicenseMaster: ID, licence number, inactive, master type, licence date, authorisation number and
            // date, duty saved in rupees and in foreign currency, port, status, type, valid-upto date, remark, code.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstEPGCLicenseMaster, new LANRERIAQuery(
                "Delete From MstEPGCLicense Where ID = '{0}'; " +
                "Insert Into MstEPGCLicense (ID, Name, Inactive, MasterType, LicDate, AuthorisationNo, AuthorisationDate, DutySaveValueINR, DutySaveValueForeign, PortNo, Status, Type, ValidUptoDate, Remark, Code) " +
                "Values ('{0}', N'{1}', {2}, {3}, '{4}', N'{5}', '{6}', {7}, {8}, N'{9}', {10}, {11}, '{12}', N'{13}', N'{14}')"));
            // SaveUpdate_ROSLicenseMaster: ID, licence number, inactive, master type, licence date, file number, duty saved in
            // rupees and in foreign currency, port, status, code.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstROSCTLLicenseMaster, new LANRERIAQuery(
                "Delete From MstROSCTLLicense Where ID = '{0}'; " +
                "Insert Into MstROSCTLLicense (ID, Name, Inactive, MasterType, LicDate, FileNo, DutySaveValueINR, DutySaveValueForeign, PortNo, Status, Code) " +
                "Values ('{0}', N'{1}', {2}, {3}, '{4}', N'{5}', {6}, {7}, N'{8}', {9}, N'{10}')"));

            // SaveUpdate_PromotionMaster: the slabs are replaced, then the promotion row and one row per slab (a promotion
            // without slabs keeps one row of its own values under its own ID).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePOSPromotionDetailsForMasterID, new LANRERIAQuery(
                "Delete From POSMstPromotionDetails Where MasterID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSPromotionMaster, new LANRERIAQuery(
                "Delete From POSMstPromotionMaster Where ID = '{0}'; " +
                "Insert Into POSMstPromotionMaster (ID, Name, Code, Criterion, OfferType, MasterType, InActive, CodePrefix, CodeNo, CampaignID) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, {4}, {5}, {6}, N'{7}', {8}, '{9}')"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSPromotionDetails, new LANRERIAQuery(
                "Insert Into POSMstPromotionDetails (ID, MasterID, FromValue, ToValue, OfferValue, FreeItemID, ValidFromDays, ValidUptoDays, GapDays, Nos) " +
                "Values ('{0}', '{1}', {2}, {3}, {4}, '{5}', {6}, {7}, {8}, {9})"));

            // SaveUpdate_SalesTeam: the salesman row (parameters in SaveUpdate_SalesTeam's order).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstSalesTeam, new LANRERIAQuery(
                "Delete From MstSalesTeam Where ID = '{0}'; " +
                "Insert Into MstSalesTeam (ID, Name, Code, FLName, Inactive, EmpId, ParentID, Address1, Address2, Address3, PIN, CityID, StateID, CountryID, " +
                "PhoneNo, CellNo, FaxNo, Email, MasterType, CodePrefix, CodeNo, Rate, CommissionType, CommissionTemplateID, SalesmanType, CircleID, ZoneID, LocationID) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, '{5}', '{6}', N'{7}', N'{8}', N'{9}', N'{10}', '{11}', '{12}', '{13}', " +
                "N'{14}', N'{15}', N'{16}', N'{17}', {18}, N'{19}', {20}, {21}, {22}, '{23}', {24}, '{25}', '{26}', '{27}')"));

            // SaveUpdate_TenderTypeMaster: the tender type row (parameters in SaveUpdate_TenderTypeMaster's order).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTenderType, new LANRERIAQuery(
                "Delete From POSMstTenderType Where ID = '{0}'; " +
                "Insert Into POSMstTenderType (ID, Code, Inactive, Description, Type, TypeName, GLID, SLID, MasterType, CodePrefix, CodeNo, GLID2, SLID2, GLID3, SLID3, " +
                "CardMaxDigit, RecoLevel, PineLabVerification, IsFinance, AllowedDBDPer, DBDItemID) " +
                "Values ('{0}', N'{1}', {2}, N'{3}', {4}, N'{5}', '{6}', '{7}', {8}, N'{9}', {10}, '{11}', '{12}', '{13}', '{14}', {15}, {16}, {17}, {18}, {19}, '{20}')"));

            // SaveInDocumentExtin: the document's extension row (UDFs, logistics, billing percentages, party details, ...),
            // replaced as a whole; parameters in SaveInDocumentExtin's order (unnamed ones kept as ExtraN).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDocumentExtin, new LANRERIAQuery(
                "Delete From EtDocumentExtin Where ID = '{0}'; " +
                "Insert Into EtDocumentExtin (" +
                "ID, UDF1, UDF2, UDF3, UDF4, UDF5, UDF6, UDF7, UDF8, UDF9, UDF10, PartyUDF1, " +
                "PartyUDF2, PartyUDF3, PartyUDF4, PartyUDF5, PartyUDF6, PartyUDF7, PartyUDF8, PartyUDF9, PartyUDF10, Address, TaxPer, Extra23, " +
                "MiscPer1, MiscPer2, MiscPer3, MiscPer4, MiscPer5, MiscPer6, MiscPer7, MiscPer8, MiscPer9, MiscPer10, Disc1Per, Disc2Per, " +
                "Extra36, Extra37, Extra38, Extra39, TCSPer, WayFormOrigin, Extra42, Extra43, Extra44, DTTimePreparation, DtTimeRemoval, ShipDocNo, " +
                "ShipDocDate, ShipCompID, VehicleNo, DocumentThrough, Destination, GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, GLAttribID5, GLAttribID6, GLAttribID7, " +
                "GLAttribID8, GLAttribID9, GLAttribID10, VType, ClaimPer, AdvancePer, Retention1Per, Retention2Per, Extra68, Extra69, Extra70, Extra71, " +
                "Extra72, Extra73, Extra74, BranchID, DivisionID, PromDisc1Per, PromDisc2Per, DocQty, TotalStkQty, TotalGPackQty, TotalPackQty, Extra83, " +
                "Extra84, Extra85, Extra86, Extra87, Extra88, Extra89, Extra90, Extra91, Extra92, AgGENo, AgGEDate, AgAlertNo, " +
                "AgAlertDate, Extra97, Extra98, Extra99, AgGEID, AgAlertID, AgBillID, EmpID, Extra104, Extra105, Extra106, Extra107, " +
                "Extra108, Extra109, TransportationCharges, Amount, DocGateEntryID, PostingOption, BankRefID, DeliveryAddress, ExpiredOn, AdvanceCreditDays, ProgressiveCreditDays, RetentionPACCreditDays, " +
                "RetentionFACCreditDays, NoOfBoxes_Packets, UDF11, UDF12, UDF13, UDF14, UDF15, UDF16, UDF17, UDF18, UDF19, UDF20, " +
                "ClassificationCodeID, Extra133, CreditDaysBasedOn, DispatchMode, GuarantorID, VDate, ExportLicenseID, RetentionOtherCreditDays, RetentionOtherPer, RetentionPACDueDays, RetentionFACDueDays, RetentionOthersDueDays, " +
                "LCID, LCDate, ContactPersonID, PrintFormatID, SubGuarantorID, TotalNetWeight, FocusLicenseValue, RateListID, PayTerms, BillOfEntryNo, BillOfEntryDate, BillOfEntryValue, " +
                "DeliveryStateID, CessAmountTotal, TelrerexVehicleGateEntryID, KanTransportationMode, KanVehicleType, KanDestination, DiscountCategoryID, PortOfDischarge, EWayBillDate, EWayValidUpto, Extra166, PortOfLoading, " +
                "OriginCountryID, DestinationCountryID, ClearingForwardingAgentID, INCOTerms, INCOPlace, DeliveryStateName, PaymentMode, ShippingAgentID, TotalCBM, VolumeWeight, TotalGrossWt, Marka, " +
                "CreditDays, AgDocNo, AgDocDate, VehicleCategoryID, DeliveryPriorityID, ConsigneeID) " +
                "Values (" +
                "'{0}', N'{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', N'{8}', N'{9}', N'{10}', N'{11}', " +
                "N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', N'{20}', N'{21}', {22}, {23}, " +
                "{24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, " +
                "{36}, {37}, {38}, {39}, {40}, N'{41}', N'{42}', N'{43}', '{44}', '{45}', '{46}', N'{47}', " +
                "'{48}', '{49}', N'{50}', N'{51}', N'{52}', '{53}', '{54}', '{55}', '{56}', '{57}', '{58}', '{59}', " +
                "'{60}', '{61}', '{62}', {63}, {64}, {65}, {66}, {67}, {68}, {69}, {70}, {71}, " +
                "{72}, {73}, {74}, '{75}', '{76}', {77}, {78}, {79}, {80}, {81}, {82}, N'{83}', " +
                "'{84}', N'{85}', '{86}', N'{87}', '{88}', N'{89}', '{90}', N'{91}', '{92}', N'{93}', '{94}', N'{95}', " +
                "'{96}', {97}, {98}, {99}, '{100}', '{101}', '{102}', '{103}', {104}, {105}, '{106}', N'{107}', " +
                "'{108}', N'{109}', {110}, {111}, '{112}', {113}, '{114}', N'{115}', '{116}', {117}, {118}, {119}, " +
                "{120}, {121}, N'{122}', N'{123}', N'{124}', N'{125}', N'{126}', N'{127}', N'{128}', N'{129}', N'{130}', N'{131}', " +
                "'{132}', {133}, {134}, N'{135}', '{136}', '{137}', '{138}', {139}, {140}, {141}, {142}, {143}, " +
                "'{144}', '{145}', '{146}', '{147}', '{148}', {149}, {150}, '{151}', N'{152}', N'{153}', '{154}', {155}, " +
                "'{156}', {157}, '{158}', {159}, {160}, '{161}', '{162}', N'{163}', '{164}', '{165}', '{166}', N'{167}', " +
                "'{168}', '{169}', '{170}', {171}, N'{172}', N'{173}', N'{174}', '{175}', {176}, {177}, {178}, N'{179}', " +
                "{180}, N'{181}', '{182}', '{183}', '{184}', '{185}')"));

            // SaveInDocumentDetailExtin: one extension row per line (ID = the line), replaced as a whole; parameters in its order.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDocumentDetailExtin, new LANRERIAQuery(
                "Delete From EtDocumentDetailExtin Where ID = '{0}'; " +
                "Insert Into EtDocumentDetailExtin (" +
                "ID, VID, ItemUDF1, ItemUDF2, ItemUDF3, ItemUDF4, ItemUDF5, ItemUDF6, ItemUDF7, ItemUDF8, ItemUDF9, ItemUDF10, " +
                "ItemUDF11, ItemUDF12, ItemUDF13, ItemUDF14, ItemUDF15, ItemUDF16, ItemUDF17, ItemUDF18, ItemUDF19, ItemUDF20, TaxPer, Extra23, " +
                "MiscPer1, MiscPer2, MiscPer3, MiscPer4, MiscPer5, MiscPer6, MiscPer7, MiscPer8, MiscPer9, MiscPer10, Disc1Per, Disc2Per, " +
                "Extra36, Extra37, Extra38, Extra39, TCSPer, SubDetAttribID1, SubDetAttribID2, SubDetAttribID3, SubDetAttribID4, SubDetAttribID5, SubDetAttribID6, SubDetAttribID7, " +
                "SubDetAttribID8, SubDetAttribID9, SubDetAttribID10, VType, ClaimPer, AdvancePer, Retention1Per, Retention2Per, Extra56, Extra57, Extra58, Extra59, " +
                "PromDisc1Per, PromDisc2Per, BranchID, DivisionID, Remark, GPackUnitID, PackUnitID, PrintName, ConvRate, ItemCostPrice, Extra70, Extra71, " +
                "Extra72, Extra73, Extra74, Extra75, Extra76, Extra77, AssetID, JobCardNo, AgainstActivityID, AgainstRMIssueID, JweleryLotCode, JweleryLotNo, " +
                "Extra84, Extra85, Extra86, Extra87, Extra88, Extra89, Extra90, Extra91, Extra92, Extra93, Extra94, Extra95, " +
                "Extra96, Extra97, Extra98, Extra99, Extra100, Extra101, Extra102, Extra103, Extra104, Extra105, Extra106, Extra107, " +
                "Extra108, ProductionProcessID, Extra110, Extra111, Extra112, Extra113, Extra114, Extra115, Extra116, PackingTypeID, Extra118, Extra119, " +
                "Extra120, ExpectedDeliveryDate, DeliveryRequiredBy, UrgencyLevel, RackID, BinID, WDMetalRate, WDFabRate, RetentionOtherPer, MultiDetailRatio, WDInsRate, StructureRate, " +
                "CompositeParentID, BodycareMultiDetailInputType, CGSTRate, CGSTAmount, SGSTRate, SGSTAmount, IGSTRate, IGSTAmount, TelrerexRateCalculateOn, CessRate, CessAmount, SellerexAutoRateListID) " +
                "Values (" +
                "'{0}', '{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', N'{8}', N'{9}', N'{10}', N'{11}', " +
                "N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', N'{20}', N'{21}', {22}, {23}, " +
                "{24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, " +
                "{36}, {37}, {38}, {39}, {40}, '{41}', '{42}', '{43}', '{44}', '{45}', '{46}', '{47}', " +
                "'{48}', '{49}', '{50}', {51}, {52}, {53}, {54}, {55}, {56}, {57}, {58}, {59}, " +
                "{60}, {61}, '{62}', '{63}', N'{64}', '{65}', '{66}', N'{67}', {68}, {69}, {70}, {71}, " +
                "{72}, {73}, {74}, {75}, {76}, {77}, '{78}', N'{79}', '{80}', '{81}', N'{82}', {83}, " +
                "{84}, {85}, {86}, {87}, {88}, {89}, {90}, {91}, {92}, {93}, {94}, {95}, " +
                "{96}, {97}, {98}, {99}, {100}, {101}, {102}, {103}, {104}, {105}, {106}, {107}, " +
                "{108}, '{109}', {110}, {111}, {112}, {113}, {114}, {115}, {116}, '{117}', {118}, {119}, " +
                "{120}, '{121}', '{122}', {123}, '{124}', '{125}', {126}, {127}, {128}, N'{129}', {130}, {131}, " +
                "'{132}', {133}, {134}, {135}, {136}, {137}, {138}, {139}, {140}, {141}, {142}, '{143}')"));

            // The document's line UDF rows are cleared once before the lines are written again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtDocumentDetailUDF, new LANRERIAQuery(
                "Delete From EtDocumentDetailUDF Where VID = '{0}'"));
            // SaveInDocumentDetailExtin: the line's UDFs and analysis attributes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDocumentDetailUDF, new LANRERIAQuery(
                "Insert Into EtDocumentDetailUDF (" +
                "ID, VID, VType, BranchID, DivisionID, UDF1, UDF2, UDF3, UDF4, UDF5, UDF6, UDF7, " +
                "UDF8, UDF9, UDF10, UDF11, UDF12, UDF13, UDF14, UDF15, UDF16, UDF17, UDF18, UDF19, " +
                "UDF20, SubDetAttribID1, SubDetAttribID2, SubDetAttribID3, SubDetAttribID4, SubDetAttribID5, SubDetAttribID6, SubDetAttribID7, SubDetAttribID8, SubDetAttribID9, SubDetAttribID10) " +
                "Values (" +
                "'{0}', '{1}', {2}, '{3}', '{4}', N'{5}', N'{6}', N'{7}', N'{8}', N'{9}', N'{10}', N'{11}', " +
                "N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', N'{20}', N'{21}', N'{22}', N'{23}', " +
                "N'{24}', '{25}', '{26}', '{27}', '{28}', '{29}', '{30}', '{31}', '{32}', '{33}', '{34}')"));


            // SaveLinkage: one row per line (DetailID) naming the documents it comes from (requisition, order, receipt,
            // delivery, direct parent, bill, indent slots as the parent mode fills them); replaced on every save.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtLinkage, new LANRERIAQuery(
                "Delete From EtLinkage Where DetailID = '{0}'; " +
                "Insert Into EtLinkage (ID, " +
                "DetailID, VoucherID, VType, BranchID, DivisionID, ReqItemID, ReqID, ReqDate, ReqNo, OrderItemID, OrderID, OrderDate, " +
                "OrderNo, MRIItemID, MRIID, MRIDate, MRINo, DeliveryItemID, DeliveryID, DeliveryDate, DeliveryNo, ParentItemID, ParentID, ParentDate, " +
                "ParentNo, BillItemID, BillID, BillDate, BillNo, Extra29, Extra30, Extra31, Extra32, Extra33, Extra34, Extra35, " +
                "Extra36, DocQty, GPackQty, PackQty, IndentItemID, IndentID, IndentDate, IndentNo, VDate, Extra45, Extra46, ParentVType) " +
                "Values (NEWID(), " +
                "'{0}', '{1}', {2}, '{3}', '{4}', '{5}', '{6}', '{7}', N'{8}', '{9}', '{10}', '{11}', " +
                "N'{12}', '{13}', '{14}', '{15}', N'{16}', '{17}', '{18}', '{19}', N'{20}', '{21}', '{22}', '{23}', " +
                "N'{24}', '{25}', '{26}', '{27}', N'{28}', '{29}', '{30}', '{31}', N'{32}', '{33}', '{34}', '{35}', " +
                "N'{36}', {37}, {38}, {39}, '{40}', '{41}', '{42}', N'{43}', '{44}', '{45}', '{46}', {47})"));

            // SaveBatch: the document's batch rows are replaced: ID, document, line, division, branch, godown, type, number,
            // date, item, sub-item, batch number, quantities, receipt/issue, manufacture and expiry dates, rates.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtBatch, new LANRERIAQuery(
                "Delete From EtBatch Where VID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtBatch, new LANRERIAQuery(
                "Insert Into EtBatch (ID, VID, VDetailID, DivisionID, BranchID, GodownID, VType, CombinedVNo, VDate, ItemID, SubItemID, BatchNo, GPQty, PackQty, StockQty, ReceiptIssue, MfgDate, ExpDate, SalesRate, MRP) " +
                "Values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', {6}, N'{7}', '{8}', '{9}', '{10}', N'{11}', {12}, {13}, {14}, {15}, '{16}', '{17}', {18}, {19})"));

            // SaveInDocumentExtin: the document's UDF row, cleared and written again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtDocumentUDF, new LANRERIAQuery(
                "Delete From EtDocumentUDF Where ID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDocumentUDF, new LANRERIAQuery(
                "Insert Into EtDocumentUDF (" +
                "ID, VType, BranchID, DivisionID, UDF1, UDF2, UDF3, UDF4, UDF5, UDF6, UDF7, UDF8, " +
                "UDF9, UDF10, UDF11, UDF12, UDF13, UDF14, UDF15, UDF16, UDF17, UDF18, UDF19, UDF20, " +
                "PartyUDF1, PartyUDF2, PartyUDF3, PartyUDF4, PartyUDF5, PartyUDF6, PartyUDF7, PartyUDF8, PartyUDF9, PartyUDF10, GLAttribID1, GLAttribID2, " +
                "GLAttribID3, GLAttribID4, GLAttribID5, GLAttribID6, GLAttribID7, GLAttribID8, GLAttribID9, GLAttribID10, EmpID) " +
                "Values (" +
                "'{0}', {1}, '{2}', '{3}', N'{4}', N'{5}', N'{6}', N'{7}', N'{8}', N'{9}', N'{10}', N'{11}', " +
                "N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', N'{20}', N'{21}', N'{22}', N'{23}', " +
                "N'{24}', N'{25}', N'{26}', N'{27}', N'{28}', N'{29}', N'{30}', N'{31}', N'{32}', N'{33}', N'{34}', N'{35}', " +
                "N'{36}', N'{37}', N'{38}', N'{39}', N'{40}', N'{41}', N'{42}', N'{43}', '{44}')"));

            // SaveOrderScheduling: one row per schedule entry of an order line.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtOrderScheduling, new LANRERIAQuery(
                "Insert Into EtOrderScheduling (ID, VID, VDate, VType, DetailID, FromDate, BranchID, GodownID, DivisionID, Qty, CancelFlag, ToDate) " +
                "Values ('{0}', '{1}', '{2}', {3}, '{4}', '{5}', '{6}', '{7}', '{8}', {9}, {10}, '{11}')"));

            // SaveMultiDetail: one row per multi-detail entry of a line (parameters in SaveMultiDetail's order).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMultiDetail, new LANRERIAQuery(
                "Insert Into EtDocumentMultiDetail (" +
                "ID, VID, DocDetailID, MultiDetValue1, MultiDetValue2, MultiDetValue3, MultiDetValue4, MultiDetValue5, MultiDetID1, MultiDetID2, MultiDetID3, MultiDetID4, " +
                "MultiDetID5, DocQty, StkQty, GPackQty, PackQty, VType, BranchID, DivisionID, Prefix, VNo, ItemID, SubItemID, " +
                "UPCID, CombinedVNo, VDate, GrossWt, TareWt, NetWt, Extra29, ParentDetailID) " +
                "Values (" +
                "'{0}', '{1}', '{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', {8}, {9}, {10}, {11}, " +
                "{12}, {13}, {14}, {15}, {16}, {17}, '{18}', '{19}', N'{20}', {21}, '{22}', '{23}', " +
                "'{24}', N'{25}', '{26}', {27}, {28}, {29}, '{30}', '{31}')"));
            // SaveMultiDetail for salary vouchers: the same row in the secondary table.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSecondaryMultiDetail, new LANRERIAQuery(
                "Insert Into EtDocumentSecondaryMultiDetail (" +
                "ID, VID, DocDetailID, MultiDetValue1, MultiDetValue2, MultiDetValue3, MultiDetValue4, MultiDetValue5, MultiDetID1, MultiDetID2, MultiDetID3, MultiDetID4, " +
                "MultiDetID5, DocQty, StkQty, GPackQty, PackQty, VType, BranchID, DivisionID, Prefix, VNo, ItemID, SubItemID, " +
                "UPCID, CombinedVNo, VDate, GrossWt, TareWt, NetWt, Extra29, ParentDetailID) " +
                "Values (" +
                "'{0}', '{1}', '{2}', N'{3}', N'{4}', N'{5}', N'{6}', N'{7}', {8}, {9}, {10}, {11}, " +
                "{12}, {13}, {14}, {15}, {16}, {17}, '{18}', '{19}', N'{20}', {21}, '{22}', '{23}', " +
                "'{24}', N'{25}', '{26}', {27}, {28}, {29}, '{30}', '{31}')"));

            // SaveEtBillOutstandingDetail: one row per bill adjusted (parameters in its order).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtBillOutstanding, new LANRERIAQuery(
                "Insert Into EtBillOutstanding (ID, VID, VDetailID, CombinedVNo, VDate, VType, BranchID, DivisionID, PartyID, SubPartyID, BillID, BillNo, BillDate, DebitCredit, Amount, " +
                "CurID, LocalConvRate, CurAmount, ConvRate, CDPer, CDAmount, WCTPer, WCTAmount, TDSPer, TDSAmount, BillType, Fluctuation, FinancialExcludeStatus, Remark, ChequeRecDetailID) " +
                "Values ('{0}', '{1}', '{2}', N'{3}', '{4}', {5}, '{6}', '{7}', '{8}', '{9}', '{10}', N'{11}', '{12}', {13}, {14}, " +
                "'{15}', {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, N'{28}', '{29}')"));

            // SaveEtTDSDetail: the deductions of a line (parameters in SaveEtTDSDetail's order; amounts in base currency); {10} is
            // the employee whose salary tax the payroll TDS process writes (EmpIDDeductee, as its display reads it; null for a document).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtTDSInfo, new LANRERIAQuery(
                "Insert Into EtTDSDeduction (" +
                "ID, VID, DetailID, DocNo, DocDate, VType, GLID, SLID, PartyID, SubPartyID, EmpIDDeductee, SectionID, " +
                "GrossAmount, TDSRate, TDSAmount, EDURate, EDUAmount, CessRate, CessAmount, SurchargeRate, SurchargeAmount, TDSGLID, TDSSLID, BranchID, " +
                "DivisionID, Advance, NetAmount, WCTGLID, WCTSLID, WCTGrossAmount, WCTRate, WCTAmount, ESIGLID, ESISLID, ESIGrossAmount, ESIRate, " +
                "ESIAmount, PFGLID, PFSLID, PFGrossAmount, PFRate, PFAmount, CDGLID, CDSLID, CDAmount, CurFluctGLID, CurFluctSLID, CurFluctAmount) " +
                "Values (" +
                "'{0}', '{1}', '{2}', N'{3}', '{4}', {5}, '{6}', '{7}', '{8}', '{9}', '{10}', '{11}', " +
                "{12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, '{21}', '{22}', '{23}', " +
                "'{24}', {25}, {26}, '{27}', '{28}', {29}, {30}, {31}, '{32}', '{33}', {34}, {35}, " +
                "{36}, '{37}', '{38}', {39}, {40}, {41}, '{42}', '{43}', {44}, '{45}', '{46}', {47})"));

            // SaveProvisionalExpenses: one row per expense line (parameters in its order).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtProvisionalExpense, new LANRERIAQuery(
                "Insert Into EtProvisionalExpense (" +
                "ID, VID, Serial, GLID, SLID, PartyID, SubPartyID, Amount, DebitCredit, ChequeNo, BankReference, Benificiary, " +
                "Narration, CurID, LocalConvRate, CurAmount, ConvRate, DocumentStatus, BranchID, DivisionID, VType, ChequeDate, GLAttribID1, GLAttribID2, " +
                "GLAttribID3, GLAttribID4, GLAttribID5, GLAttribID6, GLAttribID7, GLAttribID8, GLAttribID9, GLAttribID10) " +
                "Values (" +
                "'{0}', '{1}', {2}, '{3}', '{4}', '{5}', '{6}', {7}, {8}, N'{9}', N'{10}', N'{11}', " +
                "N'{12}', '{13}', {14}, {15}, {16}, {17}, '{18}', '{19}', {20}, '{21}', '{22}', '{23}', " +
                "'{24}', '{25}', '{26}', '{27}', '{28}', '{29}', '{30}', '{31}')"));

            // SaveUpdate_TaxCode: the tax code row (parameters in SaveUpdate_TaxCode's order; its two empty GUIDs, {13} and
            // {14}, fill no column).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTaxCode, new LANRERIAQuery(
                "Delete From MstTaxCode Where ID = '{0}'; " +
                "Insert Into MstTaxCode (" +
                "ID, Name, Code, Inactive, Extra4, Extra5, TaxRate, Extra7, Extra8, Extra9, Extra10, Extra11, " +
                "Extra12, Extra13, Extra14, MasterType, Extra16, Extra17, Extra18, InputCGSTGLID, InputCGSTSLID, CGSTRate, InputSGSTGLID, InputSGSTSLID, " +
                "SGSTRate, InputIGSTGLID, InputIGSTSLID, OutputCGSTGLID, OutputCGSTSLID, OutputSGSTGLID, OutputSGSTSLID, OutputIGSTGLID, OutputIGSTSLID, RevChargeCGSTGLID, RevChargeCGSTSLID, RevChargeSGSTGLID, " +
                "RevChargeSGSTSLID, RevChargeIGSTGLID, RevChargeIGSTSLID, BondedExpHouseRate) " +
                "Values (" +
                "'{0}', N'{1}', N'{2}', {3}, {4}, {5}, {6}, {7}, {8}, N'{9}', {10}, N'{11}', " +
                "{12}, {15}, N'{16}', {17}, {18}, N'{19}', {20}, '{21}', '{22}', {23}, '{24}', '{25}', " +
                "{26}, '{27}', '{28}', '{29}', '{30}', '{31}', '{32}', '{33}', '{34}', '{35}', '{36}', '{37}', " +
                "'{38}', '{39}', '{40}', {41})"));

            // SaveMapping: ID, type, type name, first ID, second ID, sequence, three figures.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapCommon, new LANRERIAQuery(
                "Insert Into MapCommon (UpdatedAt, ID, Type, TypeName, ID1, ID2, Sequence, Misc1, Misc2, Misc3) " +
                "Values (GETDATE(), '{0}', {1}, '{2}', '{3}', '{4}', {5}, {6}, {7}, {8})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapCommon, new LANRERIAQuery(
                "Delete From MapCommon Where ID1 = '{0}' And Type = {1}"));
            // SaveDivisionMapping: {2} narrows the delete to the divisions the user works in.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDivisionMapping, new LANRERIAQuery(
                "Delete From MapCommon Where ID1 = '{0}' And Type = {1} {2}"));

            // SaveMappingTransaction: type, type name, first ID, second ID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapCommonTransaction, new LANRERIAQuery(
                "Insert Into EtDocumentMapping (UpdatedAt, ID, Type, TypeName, ID1, ID2) Values (GETDATE(), NEWID(), {0}, '{1}', '{2}', '{3}')"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteTransactionMapping, new LANRERIAQuery(
                "Delete From EtDocumentMapping Where ID1 = '{0}' And Type = {1}"));

            // SaveNewEditDeleteLog: VID, type, session, program, record number and name, number, date, branch,
            // division, mode and (edit log only) the record as JSON.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEditLogWeb, new LANRERIAQuery(
                "Insert Into LogEdit (ID, MasterVoucherID, VType, SessionID, ProgramID, RecordNo, RecordName, CombinedVNo, VDate, BranchID, DivisionID, Mode, DisplayJSON, TransTime) " +
                "Values (NEWID(), '{0}', {1}, '{2}', '{3}', {4}, '{5}', '{6}', '{7}', '{8}', '{9}', {10}, '{11}', GETDATE())"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDeleteLogWeb, new LANRERIAQuery(
                "Insert Into LogDelete (ID, MasterVoucherID, VType, SessionID, ProgramID, RecordNo, RecordName, CombinedVNo, VDate, BranchID, DivisionID, Mode, TransTime) " +
                "Values (NEWID(), '{0}', {1}, '{2}', '{3}', {4}, '{5}', '{6}', '{7}', '{8}', '{9}', {10}, GETDATE())"));

            // SaveAttachment: the attachments of the document that are no longer listed ({1} is the quoted ID list).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteAttachmentForIDs, new LANRERIAQuery(
                "Delete From EtDocumentAttachment Where DocumentID = '{0}' And ID Not In ({1})"));
            // ID, type, document, description, file name, number, date, user, detail, path, category, file, thumbnail.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveAddFileAttachment, new LANRERIAQuery(
                "Insert Into EtDocumentAttachment (ID, ObjectID, DocumentID, Description, FileName, DocNo, DocDate, UserID, DocumentDetailID, AttachmentPath, DocumentCategoryID, Attachment, ThumbnailImage, RowVersion) " +
                "Values ('{0}', {1}, '{2}', N'{3}', N'{4}', N'{5}', '{6}', '{7}', '{8}', N'{9}', '{10}', BINARY_DATA_UPDATE_PARAMETERS0, BINARY_DATA_UPDATE_PARAMETERS1, GETDATE())"));

            // SaveEtVDate: the voucher's date and type, replaced on every save.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtVDate, new LANRERIAQuery(
                "Delete From EtVDate Where ID = '{0}'; Insert Into EtVDate (ID, VDate, VType) Values ('{0}', '{1}', {2})"));

            // SaveUpdate_City (and SaveUpdate_LedgerGroup's city row): ID, name, code, FL name, inactive, master
            // type, prefix, code number, state (UnderID).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCity, new LANRERIAQuery(
                "Delete From MstCity Where ID = '{0}'; " +
                "Insert Into MstCity (ID, Name, Code, FLName, Inactive, MasterType, CodePrefix, CodeNo, UnderID) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5}, N'{6}', {7}, CAST(NULLIF('{8}', '') AS uniqueidentifier))"));

            // SaveUpdate_Country: ID, name, code, FL name, ISID (the country's code number), inactive, master type,
            // prefix, code number.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCountry, new LANRERIAQuery(
                "Delete From MstCountry Where ID = '{0}'; " +
                "Insert Into MstCountry (ID, Name, Code, FLName, ISID, Inactive, MasterType, CodePrefix, CodeNo) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5}, {6}, N'{7}', {8})"));

            // SaveUpdate_Territory: ID, name, code, parent territory, FL name, inactive, master type, prefix, code
            // number, territory type, state.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTerritory, new LANRERIAQuery(
                "Delete From MstTerritory Where ID = '{0}'; " +
                "Insert Into MstTerritory (ID, Name, Code, ParentID, FLName, Inactive, MasterType, CodePrefix, CodeNo, TerritoryType, StateID) " +
                "Values ('{0}', N'{1}', N'{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), N'{4}', {5}, {6}, N'{7}', {8}, {9}, CAST(NULLIF('{10}', '') AS uniqueidentifier))"));

            // SaveUpdate_TDSSection: ID, name, code, form type (number and name), TDS, surcharge, education cess and
            // cess rates, TDS GL and SL, master type, prefix, code number, inactive.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTDSSection, new LANRERIAQuery(
                "Delete From MstTDSSection Where ID = '{0}'; " +
                "Insert Into MstTDSSection (ID, Name, Code, FormType, FormTypeName, TDSRate, SurchargeRate, EDUCess, CessRate, GLID, SLID, MasterType, CodePrefix, CodeNo, Inactive) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', {5}, {6}, {7}, {8}, CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), {11}, N'{12}', {13}, {14})"));

            // SaveUpdate_TradingPromotion: ID, name, code, inactive, prefix, code number, date, promotion for, period
            // from/to, item set, promotion type, incentive terms, amount type, quantity type, master type, consider
            // return, consider short supply, bill discount reduced, scheme item.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTradingPromtion, new LANRERIAQuery(
                "Delete From MstTradingPromotion Where ID = '{0}'; " +
                "Insert Into MstTradingPromotion (ID, Name, Code, Inactive, CodePrefix, CodeNo, VDate, PromotionFor, PeriodFrom, PeriodTo, ItemSetID, PromotionType, " +
                "IncentiveTerms, AmountType, QuantityType, MasterType, ConsiderReturn, ConsiderShortSupply, ReduceBillDiscount, SchemeItemID) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', {5}, CAST(NULLIF('{6}', '') AS datetime), {7}, CAST(NULLIF('{8}', '') AS datetime), CAST(NULLIF('{9}', '') AS datetime), " +
                "CAST(NULLIF('{10}', '') AS uniqueidentifier), {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, CAST(NULLIF('{19}', '') AS uniqueidentifier))"));
            // Deleting a trading promotion (FWDataFunctions.5 master delete): {0} the promotion; its slabs go by DeleteMstTradingPromtionDetail.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstTradingPromtion, new LANRERIAQuery(
                "Delete From MstTradingPromotion Where ID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstTradingPromtionDetail, new LANRERIAQuery(
                "Delete From MstTradingPromotionDetail Where PromotionID = '{0}'"));
            // A slab: ID, promotion, serial number, up-to amount, incentive.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstTradingPromtionDetail, new LANRERIAQuery(
                "Insert Into MstTradingPromotionDetail (ID, PromotionID, SNo, UptoAmount, Incentive) Values ('{0}', '{1}', {2}, {3}, {4})"));

            // SaveUpdate_Kitty: ID, name, inactive, description, from/to date, promoted item, posting GL and SL,
            // master type; its branch amounts are replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveKittyMaster, new LANRERIAQuery(
                "Delete From MstKitty Where ID = '{0}'; " +
                "Insert Into MstKitty (ID, Name, Inactive, Description, FromDate, ToDate, PromotedItemID, PostingGLID, PostingSLID, MasterType) " +
                "Values ('{0}', N'{1}', {2}, N'{3}', CAST(NULLIF('{4}', '') AS datetime), CAST(NULLIF('{5}', '') AS datetime), " +
                "CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), {9})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteKittyDetail, new LANRERIAQuery(
                "Delete From MstKittyDetail Where KittyID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveKittyMasterDetail, new LANRERIAQuery(
                "Insert Into MstKittyDetail (ID, KittyID, BranchID, KittyAmount) Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), {3})"));

            // SaveUpdate_TargetTemplate: ID, name, level 1 and 2, from/to date (not set), periodicity, target based
            // on, target for.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveTargetTemplateMaster, new LANRERIAQuery(
                "Delete From MstTargetTemplate Where ID = '{0}'; " +
                "Insert Into MstTargetTemplate (ID, Name, Level1, Level2, FromDate, ToDate, Periodicity, TargetBasedOn, TargetFor) " +
                "Values ('{0}', N'{1}', {2}, {3}, CAST(NULLIF('{4}', '') AS datetime), CAST(NULLIF('{5}', '') AS datetime), {6}, {7}, {8})"));

            // SaveUpdate_Vehicle: ID, name, code, FL name, inactive, master type, vehicle type (number and name), prefix,
            // code number, chassis number, capacity, model, purchase date and amount, fuel type, condition, sold date,
            // operator, transporter, fitness and insurance validity, owner type, vehicle category, delivery priority.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstVehicle, new LANRERIAQuery(
                "Delete From MstVehicle Where ID = '{0}'; " +
                "Insert Into MstVehicle (ID, Name, Code, FLName, Inactive, MasterType, VehicleType, VehicleTypeName, CodePrefix, CodeNo, ChassisNo, Capacity, ModelNo, " +
                "PurchaseDate, PurchaseAmount, FuelType, VehicleCondition, SoldDate, OperatorID, TransporterID, FitnessUpto, InsuranceUpto, OwnerType, VehicleCategoryID, DeliveryPriorityID) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5}, {6}, N'{7}', N'{8}', {9}, N'{10}', {11}, N'{12}', " +
                "CAST(NULLIF('{13}', '') AS datetime), {14}, {15}, {16}, CAST(NULLIF('{17}', '') AS datetime), CAST(NULLIF('{18}', '') AS uniqueidentifier), CAST(NULLIF('{19}', '') AS uniqueidentifier), CAST(NULLIF('{20}', '') AS datetime), CAST(NULLIF('{21}', '') AS datetime), {22}, CAST(NULLIF('{23}', '') AS uniqueidentifier), CAST(NULLIF('{24}', '') AS uniqueidentifier))"));

            // SaveUpdate_LedgerGroup: ID, name, code, FL name, parent group, nature (number and name), master type,
            // prefix, code number, order and level sequence, the main group type it falls under.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstLedgerGroup, new LANRERIAQuery(
                "Delete From MstLedgerGroup Where ID = '{0}'; " +
                "Insert Into MstLedgerGroup (ID, Name, Code, FLName, UnderID, Nature, NatureName, MasterType, CodePrefix, CodeNo, OrderSeq, LevelSeq, MainGroupType, Inactive) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, N'{6}', {7}, N'{8}', {9}, {10}, N'{11}', {12}, 0)"));

            // SaveUpdate_SubLedger (one row per sub-ledger of a ledger): ID, code, name, FL name, ledger, inactive,
            // master type, prefix, code number, ID name, account number, three address lines.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstSubLedger, new LANRERIAQuery(
                "Delete From MstSubLedger Where ID = '{0}'; " +
                "Insert Into MstSubLedger (ID, Code, Name, FLName, GLID, Inactive, MasterType, CodePrefix, CodeNo, IDName, AccountNo, Address1, Address2, Address3) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, {6}, N'{7}', {8}, N'{9}', N'{10}', N'{11}', N'{12}', N'{13}')"));

            // SaveUpdate_ItemUnit: ID, name, code, decimal places, FL name, inactive, master type, prefix, code number.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemUnit, new LANRERIAQuery(
                "Delete From MstItemUnit Where ID = '{0}'; " +
                "Insert Into MstItemUnit (ID, Name, Code, DecimalPoint, FLName, Inactive, MasterType, CodePrefix, CodeNo) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, N'{4}', {5}, {6}, N'{7}', {8})"));

            // SaveUpdate_ReferenceBank: ID, name, code, FL name, branch, SWIFT, beneficiary, inactive, master type, prefix, code
            // number, account, phone, IFSC/RTGS, MICR, intermediary bank and its SWIFT code, holding account, address.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReferenceBank, new LANRERIAQuery(
                "Delete From MstReferenceBank Where ID = '{0}'; " +
                "Insert Into MstReferenceBank (ID, Name, Code, FLName, Branch, Swift, Beneficiary, Inactive, MasterType, CodePrefix, CodeNo, AccountNo, PhoneNo, IFSC_RTGS, MICRCode, IntermediaryBank, InterSwiftCode, BankHoldingACNo, Address) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', {7}, {8}, N'{9}', {10}, N'{11}', N'{12}', N'{13}', N'{14}', N'{15}', N'{16}', N'{17}', N'{18}')"));

            // SaveUpdate_Machine: ID, name, code, prefix, code number, FL name, inactive, master type, machine type, asset
            // number, capacity, condition, sold and purchase dates.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstMachine, new LANRERIAQuery(
                "Delete From MstMachine Where ID = '{0}'; " +
                "Insert Into MstMachine (ID, Name, Code, CodePrefix, CodeNo, FLName, Inactive, MasterType, MachineTypeID, AssetNo, Capacity, MachineCondition, SoldDate, PurchaseDate) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, N'{5}', {6}, {7}, CAST(NULLIF('{8}', '') AS uniqueidentifier), N'{9}', {10}, {11}, CAST(NULLIF('{12}', '') AS datetime), CAST(NULLIF('{13}', '') AS datetime))"));

            // SaveUpdate_Specification: ID, name, code, FL name, inactive, master type, prefix, code number, description,
            // specification type, item, operation.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstSpecification, new LANRERIAQuery(
                "Delete From MstSpecification Where ID = '{0}'; " +
                "Insert Into MstSpecification (ID, Name, Code, FLName, Inactive, MasterType, CodePrefix, CodeNo, Description, SpecificationTypeID, ItemID, OperationID) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, {5}, N'{6}', {7}, N'{8}', CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier))"));

            // SaveUpdate_QualityParameter: ID, name, code, inactive, master type, parameter type, unit.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstQualityParameter, new LANRERIAQuery(
                "Delete From MstQualityParameter Where ID = '{0}'; " +
                "Insert Into MstQualityParameter (ID, Name, Code, Inactive, MasterType, ParameterType, UnitID) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, {4}, {5}, CAST(NULLIF('{6}', '') AS uniqueidentifier))"));

            // SaveUpdate_SlabDiscount (header): ID, name, code, based on, effective from, valid up to, discount component,
            // inactive, master type, document type, prefix, code number.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstSlabDiscount, new LANRERIAQuery(
                "Delete From MstSlabDiscount Where ID = '{0}'; " +
                "Insert Into MstSlabDiscount (ID, Name, Code, BasedOn, EffectiveFrom, ValidUpto, Component, Inactive, MasterType, DocumentType, CodePrefix, CodeNo) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, CAST(NULLIF('{4}', '') AS datetime), CAST(NULLIF('{5}', '') AS datetime), {6}, {7}, {8}, {9}, N'{10}', {11})"));

            // SaveUpdate_ItemMainGroup: ID, name, code, FL name, parent group, inactive, master type, prefix, code number.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemMainGroup, new LANRERIAQuery(
                "Delete From MstItemMainGroup Where ID = '{0}'; " +
                "Insert Into MstItemMainGroup (ID, Name, Code, FLName, ParentID, Inactive, MasterType, CodePrefix, CodeNo) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, {6}, N'{7}', {8})"));

            // SaveUpdate_CardType (loyalty card types): ID, name, point system, rounding, flat per-amount and points earned,
            // redeem amount, per points, card discount, birthday discount, master type, code, prefix, code number,
            // anniversary discount, inactive, valid up to, item-wise card discount and its item set.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCardType, new LANRERIAQuery(
                "Delete From MstCardType Where ID = '{0}'; " +
                "Insert Into MstCardType (ID, Name, PointSystem, PointsRound, PerAmountFlat, PointsEarnFlat, RedeemAmount, PerPoints, CardDiscount, BirthSpecialDiscount, MasterType, Code, CodePrefix, CodeNo, AnniversarySpecialDiscount, Inactive, ValidUpto, ItemWiseCardDiscount, ItemSetID) " +
                "Values ('{0}', N'{1}', {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, N'{11}', N'{12}', {13}, {14}, {15}, CAST(NULLIF('{16}', '') AS datetime), {17}, CAST(NULLIF('{18}', '') AS uniqueidentifier))"));

            // SaveUpdate_CounterMaster: ID, store, inactive, name, machine number, division, preferences ("n|n|"),
            // default customer and brand, lookup length, maximum discount, collection by, party, exchange, print copies,
            // print format, master type, code, prefix, code number, salesman, foot-fall start time, interval minutes.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCounter, new LANRERIAQuery(
                "Delete From MstCounter Where ID = '{0}'; " +
                "Insert Into MstCounter (ID, StoreID, Inactive, Name, MachineNo, DivisionID, Preferences, DefaultCustomerID, DefaultBrandID, LookupLength, MaxDiscount, " +
                "CollectionBy, PartyID, Exchange, PrintCopies, PrintFormat, MasterType, Code, CodePrefix, CodeNo, Salesman, FootFallStartTime, IntervalMinutes) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), {2}, N'{3}', N'{4}', CAST(NULLIF('{5}', '') AS uniqueidentifier), N'{6}', CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), {9}, {10}, " +
                "{11}, CAST(NULLIF('{12}', '') AS uniqueidentifier), {13}, {14}, {15}, {16}, N'{17}', N'{18}', {19}, {20}, CAST(NULLIF('{21}', '') AS datetime), {22})"));
            // The counter's tenders are replaced in full: ID, counter, tender, minimum and maximum value, sequence.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteTenders, new LANRERIAQuery(
                "Delete From MstCounterTender Where CounterID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstCounterTender, new LANRERIAQuery(
                "Insert Into MstCounterTender (ID, CounterID, TenderID, MinValue, MaxValue, Seq) Values (CAST(NULLIF('{0}', '') AS uniqueidentifier), '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), {3}, {4}, {5})"));

            // SaveUpdate_ItemGroup: ID, name, code, FL name, main group, two unused values (Extra5/6), the item defaults the group
            // carries to its items (category, units, valuation, lead time, order multiple, rate factor and unit, brand, garment
            // and sub-item settings), inactive, master type, prefix, code number, sub-item level, the group's image (binary).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemGroupMaster, new LANRERIAQuery(
                "Delete From MstItemGroup Where ID = '{0}'; " +
                "Insert Into MstItemGroup (ID, Name, Code, FLName, MainGroupID, Extra5, Extra6, Category, CategoryName, Extra9, Extra10, GrandPackUnitID, PackUnitID, SalesUnitID, PurchaseUnitID, InventoryUnitID, Inactive, MasterType, ValuationMethod, ValuationMethodName, " +
                "Quantity, DefaultLeadTime, OrderMultiple, RateFactor, RateUnitID, CodePrefix, CodeNo, BrandID, Extra28, Extra29, SubItemLevel, GarmentItemType, ItemDescAttributeBased, SubItemApplicable, FinishAttribInBOMMatrix, BillOfMaterial, SubItemBasedOn, GroupImage) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, N'{6}', {7}, N'{8}', {9}, CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier), CAST(NULLIF('{15}', '') AS uniqueidentifier), {16}, {17}, {18}, N'{19}', " +
                "{20}, {21}, {22}, {23}, CAST(NULLIF('{24}', '') AS uniqueidentifier), N'{25}', {26}, CAST(NULLIF('{27}', '') AS uniqueidentifier), {28}, N'{29}', {30}, {31}, {32}, {33}, {34}, {35}, {36}, BINARY_DATA_UPDATE_PARAMETERS0)"));

            // SaveUpdate_ItemSubGroup: as the item group's, under a group (GroupID), without the sub-item level.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemSubGroupMaster, new LANRERIAQuery(
                "Delete From MstItemSubGroup Where ID = '{0}'; " +
                "Insert Into MstItemSubGroup (ID, Name, Code, FLName, GroupID, Extra5, Extra6, Category, CategoryName, Extra9, Extra10, GrandPackUnitID, PackUnitID, SalesUnitID, PurchaseUnitID, InventoryUnitID, Inactive, MasterType, ValuationMethod, ValuationMethodName, " +
                "Quantity, DefaultLeadTime, OrderMultiple, RateFactor, RateUnitID, CodePrefix, CodeNo, BrandID, Extra28, Extra29, GarmentItemType, ItemDescAttributeBased, SubItemApplicable, SubItemBasedOn, FinishAttribInBOMMatrix, BillOfMaterial, GroupImage) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, N'{6}', {7}, N'{8}', {9}, CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier), CAST(NULLIF('{15}', '') AS uniqueidentifier), {16}, {17}, {18}, N'{19}', " +
                "{20}, {21}, {22}, {23}, CAST(NULLIF('{24}', '') AS uniqueidentifier), N'{25}', {26}, CAST(NULLIF('{27}', '') AS uniqueidentifier), {28}, N'{29}', {30}, {31}, {32}, {33}, {34}, {35}, BINARY_DATA_UPDATE_PARAMETERS0)"));

            // SaveUpdate_SubItem (one row per sub-item of an item): ID, item, name, code, FL name, master type, inactive,
            // pack and grand-pack units, prefix, code number, mapping code, length, width, height, volume, correction
            // factor, based-on, pack vs stock, grand pack vs pack, EAN code required, EAN code (and its prefix and
            // number), weight, weight in CBM, inventory GL and SL.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemSub, new LANRERIAQuery(
                "Delete From MstItemSub Where ID = '{0}'; " +
                "Insert Into MstItemSub (ID, ItemID, Name, Code, FLName, MasterType, Inactive, PackUnitID, GrandPackUnitID, CodePrefix, CodeNo, MappingCode, Length, Width, " +
                "Height, Volume, CorrectionFactorID, SubItemBasedOnID, PackVsStock, GPackVsPack, RequiredENCode, ENCode, ENCodePrefix, ENCodeNo, Weight, WeightCBM, InventoryGLID, InventorySLID) " +
                "Values ('{0}', '{1}', N'{2}', N'{3}', N'{4}', {5}, {6}, CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), N'{9}', {10}, N'{11}', {12}, {13}, " +
                "{14}, {15}, CAST(NULLIF('{16}', '') AS uniqueidentifier), CAST(NULLIF('{17}', '') AS uniqueidentifier), {18}, {19}, {20}, N'{21}', N'{22}', {23}, {24}, {25}, CAST(NULLIF('{26}', '') AS uniqueidentifier), CAST(NULLIF('{27}', '') AS uniqueidentifier))"));

            // SaveUpdate_ItemUPC: ID, code, name (the code again), item, attributes 1-10, inactive, correction factor,
            // prefix, code number, master type, sub-item, five multi-detail names and IDs, market-place code, and the
            // barcode (prefix, number, generate-now flag, code) GenerateEANCode numbers from Max(BarcodeNo).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemUPCNew, new LANRERIAQuery(
                "Delete From MstItemUPC Where ID = '{0}'; " +
                "Insert Into MstItemUPC (ID, Code, Name, ItemID, Attribute1ID, Attribute2ID, Attribute3ID, Attribute4ID, Attribute5ID, Attribute6ID, Attribute7ID, Attribute8ID, " +
                "Attribute9ID, Attribute10ID, Inactive, CorrectionFactorID, CodePrefix, CodeNo, MasterType, SubItemID, MultiDet1Name, MultiDet2Name, MultiDet3Name, MultiDet4Name, MultiDet5Name, " +
                "MultiDet1ID, MultiDet2ID, MultiDet3ID, MultiDet4ID, MultiDet5ID, MarketPlaceCode, BarcodePrefix, BarcodeNo, GenerateBarcode, Barcode) " +
                "Values ('{0}', N'{1}', N'{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), " +
                "{14}, CAST(NULLIF('{15}', '') AS uniqueidentifier), N'{16}', {17}, {18}, CAST(NULLIF('{19}', '') AS uniqueidentifier), N'{20}', N'{21}', N'{22}', N'{23}', N'{24}', " +
                "CAST(NULLIF('{25}', '') AS uniqueidentifier), CAST(NULLIF('{26}', '') AS uniqueidentifier), CAST(NULLIF('{27}', '') AS uniqueidentifier), CAST(NULLIF('{28}', '') AS uniqueidentifier), CAST(NULLIF('{29}', '') AS uniqueidentifier), N'{30}', N'{31}', {32}, {33}, N'{34}')"));

            // SaveUpdate_UnitConversion: the conversions are replaced as a whole (the delete takes no criterion).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstItemUnitConversionNew, new LANRERIAQuery(
                "Delete From MstItemUnitConversion"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemUnitConversionNew, new LANRERIAQuery(
                "Insert Into MstItemUnitConversion (ID, Unit1ID, Unit2ID, ConvFactor) Values (CAST(NULLIF('{0}', '') AS uniqueidentifier), CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), {3})"));

            // SaveUpdate_InactiveItem: the voucher types an item is inactive for, replaced per item.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteInactiveItem, new LANRERIAQuery(
                "Delete From MstInactiveItem Where ItemID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveInactiveItem, new LANRERIAQuery(
                "Insert Into MstInactiveItem (ItemID, VType) Values ('{0}', {1})"));

            // SaveUpdate_Campaign: ID, name, code, inactive, from/to date and time, mark-down, promotion priority, the
            // days it runs on, master type, prefix, code number, description, date, card type applicable, campaign
            // type; its rows (promotion item, promotion, discounted item, serial) are replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCampaignMaster, new LANRERIAQuery(
                "Delete From MstCampaign Where ID = '{0}'; " +
                "Insert Into MstCampaign (ID, Name, Code, Inactive, FromDate, ToDate, FromTime, ToTime, MarkDown, PromotionPriority, DaysOn, MasterType, CodePrefix, CodeNo, " +
                "Description, Dated, CardTypeApplicable, CampaignType) " +
                "Values ('{0}', N'{1}', N'{2}', {3}, CAST(NULLIF('{4}', '') AS datetime), CAST(NULLIF('{5}', '') AS datetime), CAST(NULLIF('{6}', '') AS datetime), CAST(NULLIF('{7}', '') AS datetime), {8}, {9}, N'{10}', {11}, N'{12}', {13}, " +
                "N'{14}', CAST(NULLIF('{15}', '') AS datetime), {16}, {17})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCampaignDetialForMasterID, new LANRERIAQuery(
                "Delete From MstCampaignDetail Where CampaignID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCampaignDetail, new LANRERIAQuery(
                "Insert Into MstCampaignDetail (ID, CampaignID, PromotionItemID, PromotionID, DiscountedItemID, SNo) " +
                "Values (CAST(NULLIF('{0}', '') AS uniqueidentifier), '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), {5})"));

            // SaveUpdate_DistributionList: ID, description, the members packed as "name|phone|email||id|send-to#".
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDistributionList, new LANRERIAQuery(
                "Delete From MstDistributionList Where ID = '{0}'; " +
                "Insert Into MstDistributionList (ID, Description, Detail) Values ('{0}', N'{1}', N'{2}')"));

            // SaveUpdate_QualityParameterTemplate: one row per parameter of the template (ID, name, code, inactive and
            // master type repeated), replaced in full on edit.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstQualityParameterTemplate, new LANRERIAQuery(
                "Delete From MstQualityParameterTemplate Where ID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstQualityParameterTemplate, new LANRERIAQuery(
                "Insert Into MstQualityParameterTemplate (ID, Name, Code, Inactive, MasterType, ParameterID) Values ('{0}', N'{1}', N'{2}', {3}, {4}, CAST(NULLIF('{5}', '') AS uniqueidentifier))"));

            // SaveUpdate_ItemQualityParameter: an item's quality checks (description, minimum, maximum, serial),
            // replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstItemQualityParameter, new LANRERIAQuery(
                "Delete From MstItemQualityParameter Where ItemID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemQualityParameter, new LANRERIAQuery(
                "Insert Into MstItemQualityParameter (ID, ItemID, Description, MinValue, MaxValue, SNo) Values ('{0}', '{1}', N'{2}', N'{3}', N'{4}', {5})"));

            // SaveUpdate_LedgerAttribute (and the attribute rows LANRERIAWebSaveDisplayCommonFunction saves): ID, name,
            // sequence (0-based), master type, ledger (group), code, FL name, inactive, prefix, code number, the attribute's
            // own master type (none from the attribute master), specific division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstLedgerAttribute, new LANRERIAQuery(
                "Delete From MstLedgerAttribute Where ID = '{0}'; " +
                "Insert Into MstLedgerAttribute (ID, Name, Sequence, MasterType, GroupID, Code, FLName, Inactive, CodePrefix, CodeNo, AttributeMasterType, DivisionID) " +
                "Values ('{0}', N'{1}', {2}, {3}, CAST(NULLIF('{4}', '') AS uniqueidentifier), N'{5}', N'{6}', {7}, N'{8}', {9}, CAST(NULLIF('{10}', '') AS int), CAST(NULLIF('{11}', '') AS uniqueidentifier))"));

            // SaveUpdate_ItemAttribute (three callers): ID, name, sequence, master type, group, item, code, FL name,
            // inactive, prefix, code number, the attribute's own master type, parent attribute value.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemAttibuteMaster, new LANRERIAQuery(
                "Delete From MstItemAttribute Where ID = '{0}'; " +
                "Insert Into MstItemAttribute (ID, Name, Sequence, MasterType, GroupID, ItemID, Code, FLName, Inactive, CodePrefix, CodeNo, AttributeMasterType, UnderParentID) " +
                "Values ('{0}', N'{1}', {2}, {3}, CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), N'{6}', N'{7}', {8}, N'{9}', {10}, CAST(NULLIF('{11}', '') AS int), CAST(NULLIF('{12}', '') AS uniqueidentifier))"));

            // SaveUpdate_BranchUDF: ID, name, sequence, master type, code, FL name, inactive, prefix, code number.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstBranchUDF, new LANRERIAQuery(
                "Delete From MstBranchUDF Where ID = '{0}'; " +
                "Insert Into MstBranchUDF (ID, Name, Sequence, MasterType, Code, FLName, Inactive, CodePrefix, CodeNo) " +
                "Values ('{0}', N'{1}', {2}, {3}, N'{4}', N'{5}', {6}, N'{7}', {8})"));

            // SaveUpdate_POSCard exclusion periods: ID, card type, from and to date; replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePOSCardExclusionPeriod, new LANRERIAQuery(
                "Delete From MstPOSCardExclusionPeriod Where CardTypeID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSCardExclusionPeriod, new LANRERIAQuery(
                "Insert Into MstPOSCardExclusionPeriod (ID, CardTypeID, FromPeriod, ToPeriod) Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS datetime), CAST(NULLIF('{3}', '') AS datetime))"));

            // SaveUpdate_PartyWiseCarton: ID, party, carton, date, master type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePartyWiseCarton, new LANRERIAQuery(
                "Delete From MstPartyWiseCarton Where ID = '{0}'; " +
                "Insert Into MstPartyWiseCarton (ID, PartyID, Carton, VDate, MasterType) Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), N'{2}', CAST(NULLIF('{3}', '') AS datetime), {4})"));

            // SaveUpdate_BPBrandWiseCreditLimit: ID, party, sub-party, brand, credit limit, maximum limit, credit and grace
            // days; the delete takes the criteria the caller builds ({0} is a where-clause).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBPBrandCreditLimit, new LANRERIAQuery(
                "Insert Into MstBPBrandCreditLimit (ID, PartyID, SubPartyID, BrandID, CreditLimit, MaxLimit, CreditDays, GraceDays) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), {4}, {5}, {6}, {7})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePartyBrandCreditLimit, new LANRERIAQuery(
                "Delete From MstBPBrandCreditLimit Where 1 = 1 {0}"));

            // SaveUpdate_SalesTeamMapping: the team's members (ID, team name, team, member, master type) go to the
            // sales-team mapping the project-team display also reads (ParentID = the team); replaced per team.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSalesTeamMappingNew, new LANRERIAQuery(
                "Delete From MstSalesTeamMapping Where ParentID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSalesTeamMappingNew, new LANRERIAQuery(
                "Insert Into MstSalesTeamMapping (ID, ParentID, SalesManID, Type) Values ('{0}', '{2}', '{3}', {4})"));

            // SaveUpdate_PartyBrandSalesmanMapping: party (or sub-party), brand, salesman or agent, which of the two
            // (SalesmanAgent); the delete takes the caller's criteria ({0}: " And ..." on SalesmanAgent, PartyID, BrandID).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePartyBrandSalesmanMapping, new LANRERIAQuery(
                "Delete From MapPartyBrandSalesman Where 1 = 1 {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePartyBrandSalesmanMapping, new LANRERIAQuery(
                "Insert Into MapPartyBrandSalesman (PartyID, BrandID, SalesmanAgentID, SalesmanAgent) Values (CAST(NULLIF('{0}', '') AS uniqueidentifier), CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), {3})"));

            // SaveUpdate_PartyBrandDeliveryAddress: ID, party, brand, delivery address; criteria-based delete as above.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePartyBrandDeliveryAddressMapping, new LANRERIAQuery(
                "Delete From MapPartyBrandDeliveryAddress Where 1 = 1 {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePartyBrandDeliveryAddressMapping, new LANRERIAQuery(
                "Insert Into MapPartyBrandDeliveryAddress (ID, PartyID, BrandID, DeliveryAddress) Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), N'{3}')"));

            // SaveUpdate_ItemLevelMapping: item, the branch/warehouse it applies to (MapMasterID), minimum and re-order
            // level, two unused values, sub-item; criteria-based delete ({0}: " And ItemID IN (..) And MapMasterID IN (..)").
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapItemStockLevelMapping, new LANRERIAQuery(
                "Delete From MapItemStockLevel Where 1 = 1 {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemLevelMapping, new LANRERIAQuery(
                "Insert Into MapItemStockLevel (ItemID, MapMasterID, MinimumLevel, ReOrderLevel, Extra4, Extra5, SubItemID) Values (CAST(NULLIF('{0}', '') AS uniqueidentifier), CAST(NULLIF('{1}', '') AS uniqueidentifier), {2}, {3}, {4}, N'{5}', CAST(NULLIF('{6}', '') AS uniqueidentifier))"));

            // SaveUpdate_BusinessPartner (both forms, FWSaveDisplayMasterFunction.2 and .25): the party row, parameters in
            // the callers' @p order (ID, type and its name, code, name, ID name, FL name, inactive, address and delivery
            // address, GL, category, price category, territory, transporter, statutory, UDF1-10, sub-party, salesman,
            // agent, credit terms, bank, remark, master type, TDS section, prefix, code number, ... GST, distance, party
            // bank, on-watch, delivery coordinates, credit days based on, and the party's image as binary).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstBusinessPartnerNew, new LANRERIAQuery(
                "Delete From MstBusinessPartner Where ID = '{0}'; " +
                "Insert Into MstBusinessPartner (" +
                "ID, Type, CompleteType, Code, Name, IDName, FLName, Inactive, Address1, Address2, Address3, CityID, " +
                "StateID, CountryID, PIN, CellNo, PhoneNo, FaxNo, Email, DelAddress1, DelAddress2, DelAddress3, DelCityID, DelStateID, " +
                "DelCountryID, DelPIN, DelCellNo, DelPhoneNo, DelFax, DelEmail, GLID, CategoryID, PriceCategoryID, TerritoryID, TransporterID, PANNo, " +
                "TDSApplicable, TCSApplicable, WCTApplicable, MappingCode, Extin1, Extin2, Extin3, Extin4, Extin5, Extin6, Extin7, Extin8, " +
                "Extin9, Extin10, SubParty, SalesmanID, AgentID, CreditLimit, MaxCredit, CreditDays, GracePeriod, Interest, ValidUpto, BankName, " +
                "Branch, BankAcNo, SwiftCode, RTGSCode, Remark, MasterType, TDSSectionID, CodePrefix, CodeNo, CDOnPayment, FirmType, CurrencyType, " +
                "Latitude, EndUserReseller, Longitude, CreditLimitBasedOn, PartyType, DailySalesLimit, ESI_PFApplicable, AccessForPOS, DiscountCategoryID, PriceCategoryBasedOn, DiscountCategoryBasedOn, AllowSalesReturn, " +
                "PrimaryBranchID, CommissionTemplateID, CommissionRate, CommissionType, CashDiscountID, ApprovalStatus, MultiCurrency, PriorityID, RatePolicy, SkipBillToBillOS, BankGuaranteeApplicable, BankID, " +
                "GuaranteeAmount, ExpiryDate, ParentSignatureID, GSTIN, GSTEffectiveFrom, gst_category, Distance, PartyBankID, OnWatch, DelLongitude, DelLatitude, CreditDaysBasedOn, " +
                "BPImage) " +
                "Values (" +
                "'{0}', {1}, N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', {7}, " +
                "N'{8}', N'{9}', N'{10}', CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), N'{14}', N'{15}', " +
                "N'{16}', N'{17}', N'{18}', N'{19}', N'{20}', N'{21}', CAST(NULLIF('{22}', '') AS uniqueidentifier), CAST(NULLIF('{23}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{24}', '') AS uniqueidentifier), N'{25}', N'{26}', N'{27}', N'{28}', N'{29}', CAST(NULLIF('{30}', '') AS uniqueidentifier), CAST(NULLIF('{31}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{32}', '') AS uniqueidentifier), CAST(NULLIF('{33}', '') AS uniqueidentifier), CAST(NULLIF('{34}', '') AS uniqueidentifier), N'{35}', {36}, {37}, {38}, N'{39}', " +
                "N'{40}', N'{41}', N'{42}', N'{43}', N'{44}', N'{45}', N'{46}', N'{47}', " +
                "N'{48}', N'{49}', {50}, CAST(NULLIF('{51}', '') AS uniqueidentifier), CAST(NULLIF('{52}', '') AS uniqueidentifier), {53}, {54}, {55}, " +
                "{56}, {57}, CAST(NULLIF('{58}', '') AS datetime), N'{59}', N'{60}', N'{61}', N'{62}', N'{63}', " +
                "N'{64}', {65}, CAST(NULLIF('{66}', '') AS uniqueidentifier), N'{67}', {68}, {69}, {70}, {71}, " +
                "{72}, {73}, {74}, {75}, {76}, {77}, {78}, {79}, " +
                "CAST(NULLIF('{80}', '') AS uniqueidentifier), {81}, {82}, {83}, CAST(NULLIF('{84}', '') AS uniqueidentifier), CAST(NULLIF('{85}', '') AS uniqueidentifier), {86}, {87}, " +
                "CAST(NULLIF('{88}', '') AS uniqueidentifier), {89}, {90}, CAST(NULLIF('{91}', '') AS uniqueidentifier), {92}, {93}, {94}, CAST(NULLIF('{95}', '') AS uniqueidentifier), " +
                "{96}, CAST(NULLIF('{97}', '') AS datetime), CAST(NULLIF('{98}', '') AS uniqueidentifier), N'{99}', CAST(NULLIF('{100}', '') AS datetime), {101}, {102}, CAST(NULLIF('{103}', '') AS uniqueidentifier), " +
                "{104}, {105}, {106}, {107}, BINARY_DATA_UPDATE_PARAMETERS0)"));

            // The party's POS details (SaveMstBPExtin): father's name, marital status, gender, birth and anniversary
            // dates, preferred address, occupation, company, nationality, CIN, resident status, ID proof, body curve,
            // card type and number, payment mode, written on the party row.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstBPExtin, new LANRERIAQuery(
                "Update MstBusinessPartner Set FatherName = N'{1}', MaritalStatus = {2}, Gender = {3}, DateOfBirth = CAST(NULLIF('{4}', '') AS datetime), Anniversary = CAST(NULLIF('{5}', '') AS datetime), PreferredAddress = {6}, Occupation = {7}, CompanyName = N'{8}', " +
                "Nationality = CAST(NULLIF('{9}', '') AS uniqueidentifier), CINNo = N'{10}', ResidentStatus = {11}, IDProof = {12}, POSCurve = {13}, POSCardType = CAST(NULLIF('{14}', '') AS uniqueidentifier), POSCardNo = N'{15}', PaymentMode = N'{16}' Where ID = '{0}'"));

            // The party's contact persons are replaced in full (DeleteMstBusinessPartnerCP by party, then one row each):
            // ID, party, name, designation, address, city, state, country, PIN, cell, phone, fax, e-mail, default.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstBusinessPartnerCP, new LANRERIAQuery(
                "Delete From MstBusinessPartnerCP Where PartyID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstBusinessPartnerCPNew, new LANRERIAQuery(
                "Insert Into MstBusinessPartnerCP (ID, PartyID, Name, Designation, Address1, Address2, Address3, CityID, StateID, CountryID, Pin, CellNo, PhoneNo, Fax, Email, IsDefault) " +
                "Values (ISNULL(CAST(NULLIF('{0}', '') AS uniqueidentifier), NEWID()), '{1}', N'{2}', N'{3}', N'{4}', N'{5}', N'{6}', CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), N'{10}', N'{11}', N'{12}', N'{13}', N'{14}', {15})"));

            // SaveUpdate_SubParty (one row per sub-party of a party): ID, party, name, code, ID name, inactive, address and
            // delivery address, the text values the caller passes for transport mode, broker and licence numbers, PAN,
            // master type, prefix, code number, territory, salesman, coordinates, credit terms, mapping code, price and
            // discount category, multi-currency, priority, bank, UDF1-10, sub-party type, transporter, GSTIN and its date,
            // distance.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstBusinessPartnerSub, new LANRERIAQuery(
                "Delete From MstBusinessPartnerSub Where ID = '{0}'; " +
                "Insert Into MstBusinessPartnerSub (" +
                "ID, PartyID, Name, Code, IDName, Inactive, Address1, Address2, Address3, CityID, StateID, CountryID, PIN, CellNo, " +
                "PhoneNo, FaxNo, Email, DelAddress1, DelAddress2, DelAddress3, DelCityID, DelStateID, DelCountryID, DelPIN, DelCellNo, DelPhoneNo, DelFax, DelEmail, " +
                "TransportFrgtMode, BrokerName, BrokerAddress, PANNo, TINNo, CSTNo, STNo, ECCNo, DrugLicNo, FoodLicNo, MasterType, CodePrefix, CodeNo, TerritoryID, " +
                "SalesmanID, Latitude, Longitude, CreditLimit, MaxCredit, CreditDays, GracePeriod, MappingCode, PriceCategoryID, DiscountCategoryID, MultiCurrency, PriorityID, BankName, Branch, " +
                "BankAcNo, SwiftCode, RTGSCode, Extin1, Extin2, Extin3, Extin4, Extin5, Extin6, Extin7, Extin8, Extin9, Extin10, SubPartyType, " +
                "TransporterID, GSTIN, GSTEffectiveFrom, Distance) " +
                "Values (" +
                "'{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), N'{2}', N'{3}', N'{4}', {5}, N'{6}', N'{7}', " +
                "N'{8}', CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), N'{12}', N'{13}', N'{14}', N'{15}', " +
                "N'{16}', N'{17}', N'{18}', N'{19}', CAST(NULLIF('{20}', '') AS uniqueidentifier), CAST(NULLIF('{21}', '') AS uniqueidentifier), CAST(NULLIF('{22}', '') AS uniqueidentifier), N'{23}', " +
                "N'{24}', N'{25}', N'{26}', N'{27}', N'{28}', N'{29}', N'{30}', N'{31}', " +
                "N'{32}', N'{33}', N'{34}', N'{35}', N'{36}', N'{37}', {38}, N'{39}', " +
                "{40}, CAST(NULLIF('{41}', '') AS uniqueidentifier), CAST(NULLIF('{42}', '') AS uniqueidentifier), {43}, {44}, {45}, {46}, {47}, " +
                "{48}, N'{49}', CAST(NULLIF('{50}', '') AS uniqueidentifier), CAST(NULLIF('{51}', '') AS uniqueidentifier), {52}, CAST(NULLIF('{53}', '') AS uniqueidentifier), N'{54}', N'{55}', " +
                "N'{56}', N'{57}', N'{58}', N'{59}', N'{60}', N'{61}', N'{62}', N'{63}', " +
                "N'{64}', N'{65}', N'{66}', N'{67}', N'{68}', {69}, CAST(NULLIF('{70}', '') AS uniqueidentifier), N'{71}', " +
                "CAST(NULLIF('{72}', '') AS datetime), {73})"));

            // SaveUpdate_ItemGLMapping: item, the branch (or other master) it applies to, GL and SL, return GL and SL, mapping
            // type (number and name); criteria-based delete ({0}: " And ItemID IN (..) And MapItemGL.Type = ..").
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapItemGLMapNew, new LANRERIAQuery(
                "Delete From MapItemGL Where 1 = 1 {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemGL, new LANRERIAQuery(
                "Insert Into MapItemGL (ItemID, MapMasterID, GLID, SLID, ReturnGLID, ReturnSLID, Type, TypeName) " +
                "Values (CAST(NULLIF('{0}', '') AS uniqueidentifier), CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), {6}, N'{7}')"));

            // SaveUpdate_KeyRatio: ID, name, alias, ratio type, calculation, master type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveKeyRatio, new LANRERIAQuery(
                "Delete From MstKeyRatio Where ID = '{0}'; " +
                "Insert Into MstKeyRatio (ID, Name, Alias, KeyRatioTypeID, Calculation, MasterType) Values ('{0}', N'{1}', N'{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), N'{4}', {5})"));

            // SaveUpdate_FreeBeePromotion: ID, description, inactive, master type, effective from, valid up to, party
            // category / price category / branch specific, promotion type, promotion quantity, party specific; its rows
            // (ID, promotion, master type, row type, item, sub-item, attributes 1-10, unit, quantity) replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveFreeBeePromotion, new LANRERIAQuery(
                "Delete From MstFreeBeePromotion Where ID = '{0}'; " +
                "Insert Into MstFreeBeePromotion (ID, Description, Inactive, MasterType, EffectiveFrom, ValidUpTo, PartyCategorySpecific, PriceCategorySpecific, " +
                "BranchSpecific, PromotionType, PromotionQty, PartySpecific) " +
                "Values ('{0}', N'{1}', {2}, {3}, CAST(NULLIF('{4}', '') AS datetime), CAST(NULLIF('{5}', '') AS datetime), {6}, {7}, {8}, {9}, {10}, {11})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteFreeBeePromotionDetail, new LANRERIAQuery(
                "Delete From MstFreeBeePromotionDetail Where PromotionID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveFreeBeePromotionDetail, new LANRERIAQuery(
                "Insert Into MstFreeBeePromotionDetail (ID, PromotionID, MasterType, DetailType, ItemID, SubItemID, Attribute1ID, Attribute2ID, Attribute3ID, " +
                "Attribute4ID, Attribute5ID, Attribute6ID, Attribute7ID, Attribute8ID, Attribute9ID, Attribute10ID, UnitID, Qty) " +
                "Values ('{0}', '{1}', {2}, {3}, CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier), CAST(NULLIF('{15}', '') AS uniqueidentifier), CAST(NULLIF('{16}', '') AS uniqueidentifier), {17})"));

            // SaveUpdate_Currency (the other version's form): ID, name, code, hundredth's name, decimal places, ISO code, an
            // empty suffix, FL name, inactive, master type, decimal and digit-grouping symbols, grouping, symbol, symbol in
            // all currencies, prefix, code number, words format.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCurrencyDetails, new LANRERIAQuery(
                "Delete From MstCurrency Where ID = '{0}'; " +
                "Insert Into MstCurrency (ID, Name, Code, HunderedName, DecimalPoint, ISID, Suffix, FLName, Inactive, MasterType, DecimalSymbol, DigitGroupingSymbol, " +
                "DigitGrouping, CurrencySymbol, ShowSymbolInAllCurrency, Prefix, VNo, CurrencyWordFormat) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, N'{5}', N'{6}', N'{7}', {8}, {9}, N'{10}', N'{11}', {12}, N'{13}', Case When {14} In ('True', '1') Then 1 Else 0 End, N'{15}', {16}, {17})"));

            // SaveUpdate_VoucherDraft: a document kept as a draft (ID, document type, description, the document as JSON).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveVoucherDraft, new LANRERIAQuery(
                "Delete From EtVoucherDraft Where ID = '{0}'; " +
                "Insert Into EtVoucherDraft (ID, VType, Description, DraftJSON, CreatedAt) Values ('{0}', {1}, N'{2}', N'{3}', GETDATE())"));

            // SaveUpdate_VoucherNumberCorrection: a document type's last-number row (posting's EtVoucherNumber) set to a
            // number and date, or removed.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtVoucherNumber, new LANRERIAQuery(
                "Delete From EtVoucherNumber Where ID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateEtVoucherNumber, new LANRERIAQuery(
                "Update EtVoucherNumber Set VNo = {1}, VDate = CAST(NULLIF('{2}', '') AS datetime) Where ID = '{0}'"));

            // SaveUpdate_HSNCode's tax rows (the HSN code itself is a MstCommon row): ID, HSN code, tax code, cess rate,
            // effective from. Nothing deletes the old rows first, so a row for the same HSN code, tax code and date is
            // replaced here rather than added twice.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstMstHSNCodeDetail, new LANRERIAQuery(
                "Delete From MstHSNCodeDetail Where HSNID = '{1}' And IsNull(TaxCodeID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{2}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') " +
                "And IsNull(EffectiveFrom, '19000101') = IsNull(CAST(NULLIF('{4}', '') AS datetime), '19000101'); " +
                "Insert Into MstHSNCodeDetail (ID, HSNID, TaxCodeID, CessRate, EffectiveFrom) Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), {3}, CAST(NULLIF('{4}', '') AS datetime))"));

            // SaveUpdate_PromotionItem (POS): ID, name, selected-item kind (number and name), an empty item, quantity 0,
            // master type, code, prefix, code number, three zero values, campaign, no parent.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePosPromotionItem, new LANRERIAQuery(
                "Delete From POSMstPromotionItem Where ID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePromotionItem, new LANRERIAQuery(
                "Insert Into POSMstPromotionItem (ID, Name, SelectedItem, SelectedItemName, ItemID, Qty, MasterType, Code, CodePrefix, CodeNo, Value1, Value2, Value3, CampaignID, ParentID) " +
                "Values ('{0}', N'{1}', {2}, N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, {6}, N'{7}', N'{8}', {9}, {10}, {11}, {12}, " +
                "CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier))"));

            // SaveUpdate_Machine's maintenance plans (ID, machine, plan, frequency), replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstMachineMaintenancePlan, new LANRERIAQuery(
                "Delete From MstMachineMaintenancePlan Where MachineID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstMachineMaintenancePlan, new LANRERIAQuery(
                "Insert Into MstMachineMaintenancePlan (ID, MachineID, PlanID, Frequency) Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), {3})"));

            // SaveUpdate_OperationSpecification: an operation's specification fields (ID, operation, group, description,
            // name, serial, input type, maximum length, decimals, list type, combo items, column span) and the field
            // dependencies (ID, parent combo, value, child control, control state, operation); both replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstOperationSpecification, new LANRERIAQuery(
                "Delete From MstOperationSpecification Where OperationID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstOperationSpecification, new LANRERIAQuery(
                "Insert Into MstOperationSpecification (ID, OperationID, GroupName, Description, Name, SNo, InputType, MaxLength, DecimalPoints, ListType, ComboItems, ColSpan) " +
                "Values ('{0}', '{1}', N'{2}', N'{3}', N'{4}', {5}, {6}, {7}, {8}, {9}, N'{10}', {11})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstOperationSpecificationDependancy, new LANRERIAQuery(
                "Delete From MstOperationSpecificationDependancy Where OperationID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstOperationSpecificationDependancy, new LANRERIAQuery(
                "Insert Into MstOperationSpecificationDependancy (ID, ParentCombo, Value, ChildControl, ControlState, OperationID) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', {4}, '{5}')"));

            // SaveUpdate_StandardOperatingGuideline: one row per activity (ID, guideline, master type, name, code,
            // activity, serial, inactive), replaced in full.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstStandardOperatingGuideline, new LANRERIAQuery(
                "Delete From MstStandardOperatingGuideline Where GuidelineID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstStandardOperatingGuideline, new LANRERIAQuery(
                "Insert Into MstStandardOperatingGuideline (ID, GuidelineID, MasterType, Name, Code, ActivityID, SNo, Inactive) " +
                "Values ('{0}', '{1}', {2}, N'{3}', N'{4}', CAST(NULLIF('{5}', '') AS uniqueidentifier), {6}, {7})"));

            // SaveUpdate_FinishProductionProcessFlow: per output row (flow, output row, finished item and sub-item,
            // operation, output item, sub-item, unit, quantity, remark, serial, effective from) and its input rows (ID,
            // flow, output row, item, sub-item, unit, procurement type, quantity per unit, quantity, remark); an edit
            // first deletes the flow's rows.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteFinProdProcessFlow, new LANRERIAQuery(
                "Delete From MstFinProdProcessFlowInput Where FlowID = '{0}'; Delete From MstFinProdProcessFlow Where FlowID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveFinProdProcessFlow, new LANRERIAQuery(
                "Insert Into MstFinProdProcessFlow (FlowID, OutputID, ItemID, SubItemID, OperationID, OutputItemID, OutputSubItemID, UnitID, Qty, Remark, SNo, EffectiveFrom) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), {8}, N'{9}', {10}, CAST(NULLIF('{11}', '') AS datetime))"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveFinProdProcessFlowInputDetail, new LANRERIAQuery(
                "Insert Into MstFinProdProcessFlowInput (ID, FlowID, OutputID, ItemID, SubItemID, UnitID, ProcurementType, UnitQty, Qty, Remark) " +
                "Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), {6}, {7}, {8}, N'{9}')"));

            // SaveUpdate_IndirectCostAllocation: for a GL attribute (its index), the share of each ledger's cost that goes
            // to each attribute value (ID, attribute index, ledger, attribute, percentage); replaced per attribute.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteIndirectCostAllocationOnAttribute, new LANRERIAQuery(
                "Delete From MstIndirectCostAllocation Where AttributeIndex = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveIndirectCostAllocationOnAttribute, new LANRERIAQuery(
                "Insert Into MstIndirectCostAllocation (ID, AttributeIndex, LedgerID, AttributeID, Percentage) Values ('{0}', {1}, CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), {4})"));

            // SaveUpdate_MarkUpMarkDown: ID, name, inactive, master type, code, prefix, code number, date, branch, division,
            // valid from/up to, brand; its rows (ID, master, item, sub-item, UPC, sales rate, defective, remark, ID mark)
            // are added, updated by row ID, or deleted by item, sub-item and UPC as each row's status says.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMarkUpMarkDown, new LANRERIAQuery(
                "Delete From MstMarkUpMarkDown Where ID = '{0}'; " +
                "Insert Into MstMarkUpMarkDown (ID, Name, Inactive, MasterType, Code, CodePrefix, CodeNo, VDate, BranchID, DivisionID, ValidFrom, ValidUpto, BrandID) " +
                "Values ('{0}', N'{1}', {2}, {3}, N'{4}', N'{5}', {6}, CAST(NULLIF('{7}', '') AS datetime), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS datetime), CAST(NULLIF('{11}', '') AS datetime), CAST(NULLIF('{12}', '') AS uniqueidentifier))"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMarkUpMarkDownDetail, new LANRERIAQuery(
                "Insert Into MstMarkUpMarkDownDetail (ID, MasterID, ItemID, SubItemID, UPCID, SalesRate, Defective, Remark, IDMark1) " +
                "Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, {6}, N'{7}', N'{8}')"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateMarkUpMarkDownDetail, new LANRERIAQuery(
                "Update MstMarkUpMarkDownDetail Set ItemID = CAST(NULLIF('{2}', '') AS uniqueidentifier), SubItemID = CAST(NULLIF('{3}', '') AS uniqueidentifier), UPCID = CAST(NULLIF('{4}', '') AS uniqueidentifier), SalesRate = {5}, Defective = {6}, Remark = N'{7}', IDMark1 = N'{8}' " +
                "Where ID = '{0}' And MasterID = '{1}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMarkUpMarkDownDetail, new LANRERIAQuery(
                "Delete From MstMarkUpMarkDownDetail Where MasterID = '{1}' And IsNull(ItemID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{2}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') " +
                "And IsNull(SubItemID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{3}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') " +
                "And IsNull(UPCID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{4}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000')"));

            // SaveUpdate_ItemBPBarcodeMapping: an item's (and sub-item's) business-partner barcodes are replaced as a
            // whole: {0} item, {1} sub-item (blank for none); then one row each: ID, item, barcode, sub-item, party,
            // sub-party, classification code, collection text, packing instruction, partner's product code.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapItemBarcodeForItem, new LANRERIAQuery(
                "Delete From MstItemBarcode Where ItemID = '{0}' " +
                "And IsNull(SubItemID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{1}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') " +
                "And PartyID Is Not Null"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapItemBarcode, new LANRERIAQuery(
                "Insert Into MstItemBarcode (ID, ItemID, Barcode, SubItemID, PartyID, SubPartyID, ClassificationCodeID, CollectionText, PackingInstruction, BPProductCode) " +
                "Values ('{0}', '{1}', N'{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{6}', '') AS uniqueidentifier), N'{7}', N'{8}', N'{9}')"));

            // SaveMstItem (item save; FWBusinessVerticleService.4 passes the same list): the item row, replaced as a
            // whole. Positions with no column of their own (7, 8, 10, 20, 22, 55, 56, 74, 92, 93, 98, 99: the names
            // of the enum values, approval status, EN-code prefix and number) are not stored.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItem, new LANRERIAQuery(
                "Delete From MstItem Where ID = '{0}'; " +
                "Insert Into MstItem (" +
                "ID, Inactive, Name, Code, FLName, PrintName, SubGroupID, Category, " +
                "Exisable, TarrifID, GrandPackUnitID, PackUnitID, SalesUnitID, PurchaseUnitID, InventoryUnitID, RateFactor, " +
                "ProcurementType, ValuationMethod, DefaultLeadTime, OrderMultiple, PhantomItem, Length, Height, Width, " +
                "Volume, Weight, DepreciationMonth, SalesReturnDays, SubItem, Quantity, Remark, MasterType, " +
                "RateUnitID, CodePrefix, CodeNo, BrandID, MappingCode, CustomerSpecific, VendorSpecific, ProjectGroupID, " +
                "ProjectSpecific, UPCApplicable, AdditionalPerAllowed, RateInclusiveOfTax, AutoRequisitionOnLevel, PackVsStock, GPackVsPack, MultiDetLength, " +
                "ItemTypeID, JewelryType, FinishAttributeInBOMMatrix, ProcessID, UniqueSerialNo, AllowChangeInRate, SkipStockChecking, Stage, " +
                "GarmentItemType, AlternateItemID, AlternateQty, AllowZeroRate, MinRate, MaxRate, GarmentTypeID, MarkupRatePer, " +
                "SKUDesignerID, GrossTareApplicable, CustomerBrandID, NonInventory, CompositeItem, LotSize, SampleSize, PackingType, " +
                "SizeSetID, MinWeight, IMEIBankTypeID, BundleQty, NoOfColors, PalletPrefix, HSNCodeID, ReverseInputNotApplicable, " +
                "GSTTaxOverrideAmount, GSTTaxOverrideID, RequiredENCode, ENCode, WeightCBM, QualtityParameterTemplateID, PurchaseRateUnitID, ServiceType, " +
                "BatchwiseInventory, BatchwiseRate" +
                ") Values (" +
                "'{0}', {1}, N'{2}', N'{3}', N'{4}', N'{5}', " +
                "CAST(NULLIF('{6}', '') AS uniqueidentifier), {9}, {11}, CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{15}', '') AS uniqueidentifier), CAST(NULLIF('{16}', '') AS uniqueidentifier), CAST(NULLIF('{17}', '') AS uniqueidentifier), {18}, {19}, {21}, " +
                "{23}, {24}, {25}, {26}, {27}, {28}, " +
                "{29}, {30}, {31}, {32}, {33}, {34}, " +
                "N'{35}', {36}, CAST(NULLIF('{37}', '') AS uniqueidentifier), N'{38}', {39}, CAST(NULLIF('{40}', '') AS uniqueidentifier), " +
                "N'{41}', {42}, {43}, CAST(NULLIF('{44}', '') AS uniqueidentifier), {45}, {46}, " +
                "{47}, {48}, {49}, {50}, {51}, {52}, " +
                "CAST(NULLIF('{53}', '') AS uniqueidentifier), {54}, {57}, CAST(NULLIF('{58}', '') AS uniqueidentifier), {59}, {60}, " +
                "{61}, {62}, {63}, CAST(NULLIF('{64}', '') AS uniqueidentifier), {65}, {66}, " +
                "{67}, {68}, CAST(NULLIF('{69}', '') AS uniqueidentifier), {70}, CAST(NULLIF('{71}', '') AS uniqueidentifier), {72}, " +
                "CAST(NULLIF('{73}', '') AS uniqueidentifier), {75}, {76}, {77}, {78}, {79}, " +
                "CAST(NULLIF('{80}', '') AS uniqueidentifier), {81}, CAST(NULLIF('{82}', '') AS uniqueidentifier), {83}, {84}, N'{85}', " +
                "CAST(NULLIF('{86}', '') AS uniqueidentifier), {87}, {88}, CAST(NULLIF('{89}', '') AS uniqueidentifier), {90}, N'{91}', " +
                "{94}, CAST(NULLIF('{95}', '') AS uniqueidentifier), CAST(NULLIF('{96}', '') AS uniqueidentifier), {97}, {100}, {101}" +
                ")"));
            // SaveMstItemExtin: ID, ten attributes, sub-detail (10) and multi-detail (5) flags, UDF1-10, warranty
            // (applicable, period, type, terms, service type), UDF11-20.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemExtin, new LANRERIAQuery(
                "Delete From MstItemExtin Where ItemID = '{0}'; " +
                "Insert Into MstItemExtin (" +
                "ItemID, AttribID1, AttribID2, AttribID3, AttribID4, AttribID5, AttribID6, AttribID7, AttribID8, AttribID9, " +
                "AttribID10, SDApplicable1, SDApplicable2, SDApplicable3, SDApplicable4, SDApplicable5, SDApplicable6, SDApplicable7, SDApplicable8, SDApplicable9, " +
                "SDApplicable10, MDApplicable1, MDApplicable2, MDApplicable3, MDApplicable4, MDApplicable5, Extin1, Extin2, Extin3, Extin4, " +
                "Extin5, Extin6, Extin7, Extin8, Extin9, Extin10, WarrantyApplicable, WarrantyPeriod, WarrantyTypeID, WarrantyTerms, " +
                "WarrantyServiceType, Extin11, Extin12, Extin13, Extin14, Extin15, Extin16, Extin17, Extin18, Extin19, " +
                "Extin20" +
                ") Values (" +
                "'{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), {11}, " +
                "{12}, {13}, {14}, {15}, {16}, {17}, " +
                "{18}, {19}, {20}, {21}, {22}, {23}, " +
                "{24}, {25}, N'{26}', N'{27}', N'{28}', N'{29}', " +
                "N'{30}', N'{31}', N'{32}', N'{33}', N'{34}', N'{35}', " +
                "{36}, {37}, CAST(NULLIF('{38}', '') AS uniqueidentifier), N'{39}', {40}, N'{41}', " +
                "N'{42}', N'{43}', N'{44}', N'{45}', N'{46}', N'{47}', " +
                "N'{48}', N'{49}', N'{50}'" +
                ")"));

            // SaveTenderDetail: ID, bill, tender, taken, given (base currency), bank, currency, amount in it, its rate,
            // tender date, card type, credit note, branch, division, document type, card, cheque, name on card, approval
            // code, transaction ID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtTenderDetail, new LANRERIAQuery(
                "Insert Into EtBillFileTenderDetail (ID, VID, TenderID, Taken, Given, BankID, CurrencyID, AmountFC, ConvRate, TenderDate, CardType, CrediNoteID, " +
                "BranchID, DivisionID, VType, CardNo, ChequeNo, NameOnCard, ApprovalCode, TransID) " +
                "Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), {3}, {4}, CAST(NULLIF('{5}', '') AS uniqueidentifier), CAST(NULLIF('{6}', '') AS uniqueidentifier), " +
                "{7}, {8}, CAST(NULLIF('{9}', '') AS datetime), {10}, CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{13}', '') AS uniqueidentifier), {14}, N'{15}', N'{16}', N'{17}', N'{18}', N'{19}')"));

            // SaveProductionOrder (raw material rows): ID, order, order line, item, sub-item, UPC, quantity, branch,
            // division, document type, unit, finished item, parent quantity, alternate-for item, (14: none), sub-detail
            // attributes 1-10 (15-24); the trailing positions (25-28) have no column.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveProductionOrderDetailRMRequisition, new LANRERIAQuery(
                "Insert Into EtProductionOrderDetailRMRequisition (ID, OrderID, OrderItemID, ItemID, SubItemID, UPCID, Qty, BranchID, DivisionID, VType, " +
                "UnitID, FinItemID, ParentQty, AlternateItemForID, SubDetAttribID1, SubDetAttribID2, SubDetAttribID3, SubDetAttribID4, SubDetAttribID5, " +
                "SubDetAttribID6, SubDetAttribID7, SubDetAttribID8, SubDetAttribID9, SubDetAttribID10) " +
                "Values (" +
                "'{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{5}', '') AS uniqueidentifier), {6}, CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), {9}, " +
                "CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), {12}, CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{15}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{16}', '') AS uniqueidentifier), CAST(NULLIF('{17}', '') AS uniqueidentifier), CAST(NULLIF('{18}', '') AS uniqueidentifier), CAST(NULLIF('{19}', '') AS uniqueidentifier), CAST(NULLIF('{20}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{21}', '') AS uniqueidentifier), CAST(NULLIF('{22}', '') AS uniqueidentifier), CAST(NULLIF('{23}', '') AS uniqueidentifier), CAST(NULLIF('{24}', '') AS uniqueidentifier))"));

            // SaveBillOfMaterial / SaveGarmentBillOfMaterial: on edit every line, and the garment lines' details, of the
            // master ({0}) and its menu type ({1}) go first.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteBom, new LANRERIAQuery(
                "Delete From MstItemBillOfMaterialDetail Where MasterItemID = '{0}' And Exists (Select ID From MstItemBillOfMaterial Where MasterItemID = '{0}' And MasterType = {1}); " +
                "Delete From MstItemBillOfMaterialSizeQty Where MasterItemID = '{0}' And Exists (Select ID From MstItemBillOfMaterial Where MasterItemID = '{0}' And MasterType = {1}); " +
                "Delete From MstItemBillOfMaterialOverhead Where MasterItemID = '{0}' And Exists (Select ID From MstItemBillOfMaterial Where MasterItemID = '{0}' And MasterType = {1}); " +
                "Delete From MstItemBillOfMaterial Where MasterItemID = '{0}' And MasterType = {1}"));
            // One BOM line (all the row builders pass the same 46 positions: ID, master, item, sub-item, quantity, cost
            // allocation, type and its name, description, menu type, UPC, sub-detail attributes 1-10, (21: none),
            // alternate unit factor, unit, remark, lead days, made in, extra %, purchase type, rate, process, its rate and
            // value, component, operation, alternate-for item, job, effective from, average quantity, fixed cost per unit,
            // sequence, labour application, from-process %, to-process, to-process %, approval status).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBom, new LANRERIAQuery(
                "Insert Into MstItemBillOfMaterial (" +
                "ID, MasterItemID, ItemID, SubItemID, Quantity, CostAllocation, Type, TypeName, " +
                "Description, MasterType, UPCID, SubDetAttribID1, SubDetAttribID2, SubDetAttribID3, SubDetAttribID4, SubDetAttribID5, " +
                "SubDetAttribID6, SubDetAttribID7, SubDetAttribID8, SubDetAttribID9, SubDetAttribID10, AlternateUnitConversionFactor, UnitID, Remark, " +
                "LeadDays, MadeIn, GarBOMExtraPer, BOMPurchaseType, RMRate, ProcessID, ProcessRate, ProcessValue, " +
                "ComponentID, OperationID, AlternateItemForID, JobID, EffectiveFrom, GarQtyAvg, FixCostPerUnit, Sequence, " +
                "LabourApplicationID, FromProcessPercent, ToProcessID, ToProcessPercent, ApprovalStatus" +
                ") Values (" +
                "'{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), {4}, " +
                "{5}, {6}, N'{7}', N'{8}', {9}, " +
                "CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{15}', '') AS uniqueidentifier), CAST(NULLIF('{16}', '') AS uniqueidentifier), CAST(NULLIF('{17}', '') AS uniqueidentifier), CAST(NULLIF('{18}', '') AS uniqueidentifier), CAST(NULLIF('{19}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{20}', '') AS uniqueidentifier), {22}, CAST(NULLIF('{23}', '') AS uniqueidentifier), N'{24}', {25}, " +
                "{26}, {27}, {28}, {29}, CAST(NULLIF('{30}', '') AS uniqueidentifier), " +
                "{31}, {32}, CAST(NULLIF('{33}', '') AS uniqueidentifier), CAST(NULLIF('{34}', '') AS uniqueidentifier), CAST(NULLIF('{35}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{36}', '') AS uniqueidentifier), CAST(NULLIF('{37}', '') AS datetime), {38}, {39}, {40}, " +
                "CAST(NULLIF('{41}', '') AS uniqueidentifier), {42}, CAST(NULLIF('{43}', '') AS uniqueidentifier), {44}, {45}" +
                ")"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBomDetail, new LANRERIAQuery(
                "Insert Into MstItemBillOfMaterialDetail (ID, FinItemID, DetailID, FinishMDAttribute1ID, FinishMDAttribute2ID, RMSubItemID, MasterItemID) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), '{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{5}', '') AS uniqueidentifier), '{6}')"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBomSizewiseQtyDetail, new LANRERIAQuery(
                "Insert Into MstItemBillOfMaterialSizeQty (ID, MasterItemID, DetailID, FinItemID, ItemID, SizeID, Qty) " +
                "Values ('{0}', '{1}', '{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), {6})"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveBomOverheadDetail, new LANRERIAQuery(
                "Insert Into MstItemBillOfMaterialOverhead (ID, MasterItemID, FinItemID, SizeID, OverheadPercentageOnRMCost, FixCostPerUnit) " +
                "Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), {4}, {5})"));

            // SaveUpdate_SlabDiscount (slabs): the master's ({0}) rows go first; then per item and slab: ID, master, item,
            // from, to, discount, slab number.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstSlabDiscountDetail, new LANRERIAQuery(
                "Delete From MstSlabDiscountDetail Where MasterID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstSlabDiscountDetail, new LANRERIAQuery(
                "Insert Into MstSlabDiscountDetail (ID, MasterID, ItemID, SlabFrom, SlabTo, Discount, SlabNo) " +
                "Values ('{0}', '{1}', CAST(NULLIF('{2}', '') AS uniqueidentifier), {3}, {4}, {5}, {6})"));

            // SaveTenderDetail (card terminal result): ID, bill, date, branch, division, type, then the terminal's fields.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtCreditCardPineLab, new LANRERIAQuery(
                "Insert Into EtCreditCardPineLab (" +
                "ID, VID, VDate, BranchID, DivisionID, VType, TransID, ApprovalCode, HostResponse, CardNo, " +
                "CardHolder, CardType, MerchantID, RRNo, Amount, TerminalID" +
                ") Values (" +
                "'{0}', '{1}', CAST(NULLIF('{2}', '') AS datetime), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "{5}, N'{6}', N'{7}', N'{8}', N'{9}', " +
                "N'{10}', N'{11}', N'{12}', N'{13}', {14}, " +
                "N'{15}'" +
                ")"));
            // SaveTenderDetail (wallet): ID, bill, date, number, branch, division, party, type, e-mail or cell, debit/credit, amount, OTP.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtMobiKwikTransaction, new LANRERIAQuery(
                "Insert Into EtMobiKwikTransaction (" +
                "ID, VID, VDate, CombinedVNo, BranchID, DivisionID, PartyID, VType, EmailOrCell, DebitCredit, " +
                "Amount, OTP" +
                ") Values (" +
                "'{0}', '{1}', CAST(NULLIF('{2}', '') AS datetime), N'{3}', CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{5}', '') AS uniqueidentifier), CAST(NULLIF('{6}', '') AS uniqueidentifier), {7}, N'{8}', {9}, " +
                "{10}, N'{11}'" +
                ")"));
            // SaveTenderDetail (consumer finance): ID, bill, date, branch, division, party, type, then the finance company's fields (position 11, the net loan amount, is the approved amount).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtBajajFinTransaction, new LANRERIAQuery(
                "Insert Into EtBajajFinTransaction (" +
                "ID, VID, VDate, BranchID, DivisionID, PartyID, VType, DONo, OTP, DealID, " +
                "CustomerName, ApprovedAmount, SchemeID, Make, AssetModel, Tenure, LoanAmount, AdvanceEMI, Preferred_Card_Acceptance, Preferred_Card_Limit, " +
                "Preferred_Card_Charges, EMI_Card_Acceptance, EMI_Card_Limit, Invoice_Amount, Email_Id, MobileNo, Customer_Down_Payment, Subvention, MFRSubvention, Margin_Money, " +
                "Gross_Loan_Amount, Net_Loan_Amount, Processing_Fees, CoBrand_Card_Charges, Price_Of_Product, SerialNo" +
                ") Values (" +
                "'{0}', '{1}', CAST(NULLIF('{2}', '') AS datetime), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{5}', '') AS uniqueidentifier), {6}, N'{7}', N'{8}', N'{9}', " +
                "N'{10}', {11}, N'{12}', N'{13}', N'{14}', " +
                "N'{15}', {16}, {17}, N'{18}', {19}, " +
                "{20}, N'{21}', {22}, {23}, N'{24}', " +
                "N'{25}', {26}, {27}, {28}, {29}, " +
                "{30}, {31}, {32}, {33}, {34}, " +
                "N'{35}'" +
                ")"));
            // SaveTenderDetail (voucher / gift voucher): ID, card, debit/credit, amount, date, number, bill, party, card category, valid from/up to.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSEtPrepaidCardTransaction, new LANRERIAQuery(
                "Insert Into POSEtPrepaidCardTransaction (" +
                "ID, CardNo, DebitCredit, Amount, VDate, CombinedVNo, VID, PartyID, CardCategory, ValidFrom, " +
                "ValidUpto" +
                ") Values (" +
                "'{0}', N'{1}', {2}, {3}, CAST(NULLIF('{4}', '') AS datetime), " +
                "N'{5}', CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), {8}, CAST(NULLIF('{9}', '') AS datetime), " +
                "CAST(NULLIF('{10}', '') AS datetime)" +
                ")"));
            // SaveTenderDetail (credit note): ID, date, number, bill, party, debit/credit, amount, credit note.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSEtCreditNoteTransaction, new LANRERIAQuery(
                "Insert Into POSEtCreditNoteTransaction (" +
                "ID, VDate, CombinedVNo, VID, PartyID, DebitCredit, Amount, CreditNoteID" +
                ") Values (" +
                "'{0}', CAST(NULLIF('{1}', '') AS datetime), N'{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "{5}, {6}, CAST(NULLIF('{7}', '') AS uniqueidentifier)" +
                ")"));
            // SaveTenderDetail (loyalty credit): ID, bill, date, type, number, bill amount, debit/credit, points, card type, party.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSEtLoyaltyPointsTransaction, new LANRERIAQuery(
                "Insert Into POSEtLoyaltyPointsTransaction (" +
                "ID, VID, VDate, VType, CombinedVNo, BillAmount, DebitCredit, Points, CardTypeID, PartyID" +
                ") Values (" +
                "'{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS datetime), {3}, N'{4}', " +
                "{5}, {6}, {7}, CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier)" +
                ")"));
            // SaveTenderDetail (order advance adjusted): ID, bill, branch, counter, division, type, party, date, amount, debit/credit, number, order.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSEtOrderAdvance, new LANRERIAQuery(
                "Insert Into POSEtOrderAdvance (" +
                "ID, VID, BranchID, CounterID, DivisionID, VType, PartyID, VDate, Amount, DebitCredit, " +
                "CombinedVNo, OrderID" +
                ") Values (" +
                "'{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "{5}, CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS datetime), {8}, {9}, " +
                "N'{10}', CAST(NULLIF('{11}', '') AS uniqueidentifier)" +
                ")"));

            // SaveDocumentExtraInfo (end customer): the document's row, replaced: document, name, address 1-3, city, state,
            // PIN, phone, e-mail.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtOnlineCustomerInfo, new LANRERIAQuery(
                "Delete From EtOnlineCustomerInfo Where VID = '{0}'; " +
                "Insert Into EtOnlineCustomerInfo (VID, Name, Address1, Address2, Address3, City, StateID, PIN, Phone, Email) " +
                "Values ('{0}', N'{1}', N'{2}', N'{3}', N'{4}', N'{5}', CAST(NULLIF('{6}', '') AS uniqueidentifier), N'{7}', N'{8}', N'{9}')"));

            // SaveSecondarySales (secondary stock): ID, branch, division, document, date, number, type, party, sub-party,
            // receipt/issue (the party type the save works out), item, sub-item, quantity, serial numbers 1-5.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtSecondaryStock, new LANRERIAQuery(
                "Insert Into EtSecondaryStock (ID, BranchID, DivisionID, VID, VDate, CombinedVNo, VType, PartyID, SubPartyID, RITag, ItemID, SubItemID, Qty, " +
                "IMEI1, IMEI2, IMEI3, IMEI4, IMEI5) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{4}', '') AS datetime), N'{5}', {6}, CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), {9}, " +
                "CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), {12}, N'{13}', N'{14}', N'{15}', N'{16}', N'{17}')"));

            // SaveTransportation (payable): the document's ({0}) row goes first, then: ID, number, date, document, type,
            // branch, transporter, vehicle, party's and account's state, quantities (doc, pack, grand pack), charges, rate
            // type, boxes/packets, party, sub-party, charges type, division, gross weight amount, destination.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteTransportationPayable, new LANRERIAQuery(
                "Delete From EtTransportationPayable Where VID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveTransportationPayable, new LANRERIAQuery(
                "Insert Into EtTransportationPayable (ID, CombinedVNo, VDate, VID, VType, BranchID, TransporterID, Vehicle, PartyStateName, AccountStateName, " +
                "DocQty, PackQty, GPackQty, TransportCharges, RateType, NoOfBoxesPackets, PartyID, SubPartyID, TransportationChargesType, DivisionID, Amount, DestinationID) " +
                "Values ('{0}', N'{1}', CAST(NULLIF('{2}', '') AS datetime), '{3}', {4}, CAST(NULLIF('{5}', '') AS uniqueidentifier), CAST(NULLIF('{6}', '') AS uniqueidentifier), N'{7}', N'{8}', N'{9}', " +
                "{10}, {11}, {12}, {13}, {14}, {15}, CAST(NULLIF('{16}', '') AS uniqueidentifier), CAST(NULLIF('{17}', '') AS uniqueidentifier), {18}, CAST(NULLIF('{19}', '') AS uniqueidentifier), {20}, CAST(NULLIF('{21}', '') AS uniqueidentifier))"));

            // SaveUpdate_POSFootfall: ID, store, from/to time, visitors, category.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSFootFall, new LANRERIAQuery(
                "Insert Into POSEtFootFall (ID, StoreID, FromTime, ToTime, Numbers, Category) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS datetime), CAST(NULLIF('{3}', '') AS datetime), {4}, {5})"));

            // SaveUpdate_BusinessPartner / the employee save: the login users made for that party or employee (EmpCVID)
            // take its name, address, phone, cell and e-mail.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCVEmpInfoInUserMaster, new LANRERIAQuery(
                "Update UserMaster Set FullName = N'{1}', Address1 = N'{2}', Address2 = N'{3}', Address3 = N'{4}', Phone = N'{5}', CellNo = N'{6}', EmailID = N'{7}' " +
                "Where EmpCVID = '{0}'"));

            // SaveUpdate_SubItem (rate list kept from the sub-item master): {0} rate list, {1} item, {2} sub-item, {3} rate;
            // the sub-item's rate row (RateOthers 0: the rate itself) is updated, or added when it has none yet.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateSubItemRate, new LANRERIAQuery(
                "Update MstRateDetail Set Rate = {3} Where RateID = '{0}' And ItemID = '{1}' And SubItemID = '{2}' And IsNull(RateOthers, 0) = 0; " +
                "Insert Into MstRateDetail (RateID, RateOthers, ItemID, SubItemID, Rate) Select '{0}', 0, '{1}', '{2}', {3} " +
                "Where Not Exists (Select RateID From MstRateDetail Where RateID = '{0}' And ItemID = '{1}' And SubItemID = '{2}' And IsNull(RateOthers, 0) = 0)"));

            // SaveUpdate_LoyaltyCardMaster (slabs): the card type's ({0}) slabs go first; then ID, card type, from/to amount,
            // per amount, points earned.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCardTypeDetails, new LANRERIAQuery(
                "Delete From MstCardTypeDetail Where CardTypeID = '{0}'"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCardTypeDetail, new LANRERIAQuery(
                "Insert Into MstCardTypeDetail (ID, CardTypeID, FromAmount, ToAmount, PerAmount, PointsEarn) Values ('{0}', '{1}', {2}, {3}, {4}, {5})"));
            // SaveUpdate_ItemPropertyCorrectionRate: the date's ({0}) rates go first; then ID, date, correction factor, rate.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstItemPropertyCorrectionRate, new LANRERIAQuery(
                "Delete From MstItemPropertyCorrectionRate Where EffectiveFrom = CAST(NULLIF('{0}', '') AS datetime)"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstItemPropertyCorrectionRateMaster, new LANRERIAQuery(
                "Insert Into MstItemPropertyCorrectionRate (ID, EffectiveFrom, CorrectionFactorID, Rate) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS datetime), CAST(NULLIF('{2}', '') AS uniqueidentifier), {3})"));

            // SaveLastTransactionRate: the row this one replaces (same type, branch, item and sub-item, and the party when {23},
            // the party condition the save builds, is not empty) goes first; then ID, type, branch, party, item, sub-item,
            // rate, MRP, charge 1-10 %, discount 1-2 %, promotion discount %, card discount %, currency, receipt/issue.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstRateTransaction, new LANRERIAQuery(
                "Delete From MstRateTransaction Where VType = {1} And BranchID = CAST(NULLIF('{2}', '') AS uniqueidentifier) And ItemID = CAST(NULLIF('{4}', '') AS uniqueidentifier) " +
                "And IsNull(SubItemID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{5}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') " +
                "And (N'{23}' = N'' Or PartyID = CAST(NULLIF('{3}', '') AS uniqueidentifier)); " +
                "Insert Into MstRateTransaction (ID, VType, BranchID, PartyID, ItemID, SubItemID, Rate, MRP, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, " +
                "Misc9, Misc10, Disc1, Disc2, PromDisc1, CardDiscount, CurrencyID, ReceiptIssue) " +
                "Values ('{0}', {1}, CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), CAST(NULLIF('{5}', '') AS uniqueidentifier), {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, " +
                "{16}, {17}, {18}, {19}, {20}, {21}, CAST(NULLIF('{22}', '') AS uniqueidentifier), {24})"));

            // SavePOSRateFromPurchase: the POS price list's ({0}) row of an item, sub-item and UPC is replaced with the
            // marked-up MRP ({5}) and sales rate ({6}): rate kind {1}, item {2}, sub-item {3}, UPC {4}, currency {7}.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePOSRateDetail_FromPurchase, new LANRERIAQuery(
                "Delete From MstRateDetail Where RateID = '{0}' And ItemID = CAST(NULLIF('{2}', '') AS uniqueidentifier) " +
                "And IsNull(SubItemID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{3}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') And IsNull(UPCID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{4}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000'); " +
                "Insert Into MstRateDetail (RateID, RateOthers, ItemID, SubItemID, UPCID, MRP, Rate, CurrencyID) " +
                "Values ('{0}', {1}, CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), {5}, {6}, CAST(NULLIF('{7}', '') AS uniqueidentifier))"));

            // SaveUpdate_ItemTaxCodeMapping: per entry the item's row for that master and mapping type is replaced (item,
            // master, VAT, CST, type and its name, VAT/CST with form, inter-branch local/central, import/export); the
            // delete queued after them removes the rows left with no tax code at all.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveItemTaxCode, new LANRERIAQuery(
                "Delete From MapTaxCodeItemBranch Where ItemID = CAST(NULLIF('{0}', '') AS uniqueidentifier) And IsNull(MapMasterID, '00000000-0000-0000-0000-000000000000') = IsNull(CAST(NULLIF('{1}', '') AS uniqueidentifier), '00000000-0000-0000-0000-000000000000') And Type = {4}; " +
                "Insert Into MapTaxCodeItemBranch (ID, ItemID, MapMasterID, TaxCodeIDVAT, TaxCodeIDCST, Type, TypeName, TaxCodeIDVATWithForm, TaxCodeIDCSTWithForm, " +
                "TaxCodeIBTLocalID, TaxCodeIBTCentralID, TaxCodeImportExportID) " +
                "Values (NEWID(), CAST(NULLIF('{0}', '') AS uniqueidentifier), CAST(NULLIF('{1}', '') AS uniqueidentifier), CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), {4}, N'{5}', CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier))"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteItemTaxCode, new LANRERIAQuery(
                "Delete From MapTaxCodeItemBranch Where TaxCodeIDVAT Is Null And TaxCodeIDCST Is Null And TaxCodeIDVATWithForm Is Null " +
                "And TaxCodeIDCSTWithForm Is Null And TaxCodeIBTLocalID Is Null And TaxCodeIBTCentralID Is Null And TaxCodeImportExportID Is Null"));

            // SaveFinanceDocumentExtin: the document's row, replaced: document, type, branch, division, date, employee,
            // ledger attributes 1-10.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtFinanceDocumentExtin, new LANRERIAQuery(
                "Delete From EtFinanceDocumentExtin Where VID = '{0}'; " +
                "Insert Into EtFinanceDocumentExtin (VID, VType, BranchID, DivisionID, VDate, EmpID, GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, GLAttribID5, " +
                "GLAttribID6, GLAttribID7, GLAttribID8, GLAttribID9, GLAttribID10) " +
                "Values ('{0}', {1}, CAST(NULLIF('{2}', '') AS uniqueidentifier), CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS datetime), CAST(NULLIF('{5}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), CAST(NULLIF('{8}', '') AS uniqueidentifier), CAST(NULLIF('{9}', '') AS uniqueidentifier), CAST(NULLIF('{10}', '') AS uniqueidentifier), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), CAST(NULLIF('{14}', '') AS uniqueidentifier), CAST(NULLIF('{15}', '') AS uniqueidentifier))"));

            // SaveRawFinishDetail: each raw material/finished good of a line (ID, document, line, division, branch, serial,
            // item, sub-item, grand-pack/pack quantity, rate, amount, raw(0)/finish(1), quantity, grand-pack unit,
            // UDF1-10, pack unit, print name, remark, sub-detail attributes 1-10, unit, type, issue line it came from;
            // positions 41-42 have no column) is written afresh; then the line's rows of that kind ({0} line, {2} kind)
            // that are not among those just written ({1}: their IDs, quoted and comma-separated) go.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtRawFinishDetail, new LANRERIAQuery(
                "Delete From EtOrderFileItemsRMFinishDetail Where ID = '{0}'; " +
                "Insert Into EtOrderFileItemsRMFinishDetail (" +
                "ID, VID, DetailID, DivisionID, BranchID, SNo, ItemID, SubItemID, GPQty, PackQty, " +
                "Rate, ItemValue, RawFinish, DocQty, GPackUnitID, ItemUDF1, ItemUDF2, ItemUDF3, ItemUDF4, ItemUDF5, " +
                "ItemUDF6, ItemUDF7, ItemUDF8, ItemUDF9, ItemUDF10, PackUnitID, PrintName, Remark, SubDetAttribID1, SubDetAttribID2, " +
                "SubDetAttribID3, SubDetAttribID4, SubDetAttribID5, SubDetAttribID6, SubDetAttribID7, SubDetAttribID8, SubDetAttribID9, SubDetAttribID10, UnitID, VType, " +
                "IssueDetailID" +
                ") Values (" +
                "'{0}', '{1}', '{2}', CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), " +
                "{5}, CAST(NULLIF('{6}', '') AS uniqueidentifier), CAST(NULLIF('{7}', '') AS uniqueidentifier), {8}, {9}, " +
                "{10}, {11}, {12}, {13}, CAST(NULLIF('{14}', '') AS uniqueidentifier), " +
                "N'{15}', N'{16}', N'{17}', N'{18}', N'{19}', " +
                "N'{20}', N'{21}', N'{22}', N'{23}', N'{24}', " +
                "CAST(NULLIF('{25}', '') AS uniqueidentifier), N'{26}', N'{27}', CAST(NULLIF('{28}', '') AS uniqueidentifier), CAST(NULLIF('{29}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{30}', '') AS uniqueidentifier), CAST(NULLIF('{31}', '') AS uniqueidentifier), CAST(NULLIF('{32}', '') AS uniqueidentifier), CAST(NULLIF('{33}', '') AS uniqueidentifier), CAST(NULLIF('{34}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{35}', '') AS uniqueidentifier), CAST(NULLIF('{36}', '') AS uniqueidentifier), CAST(NULLIF('{37}', '') AS uniqueidentifier), CAST(NULLIF('{38}', '') AS uniqueidentifier), {39}, " +
                "CAST(NULLIF('{40}', '') AS uniqueidentifier)" +
                ")"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtRawFinishDetail, new LANRERIAQuery(
                "Delete From EtOrderFileItemsRMFinishDetail Where DetailID = '{0}' And RawFinish = {2} And CHARINDEX(CONVERT(nvarchar(50), ID), N'{1}') = 0"));

            // SaveProductionOrder (child parts made in house): ID, document, type, sales order, its line, number and date,
            // production order, its line, number and date, party, finished item and sub-item, parent quantity, item,
            // sub-item, quantity, parent's unit, unit (positions 18-19 and 22-25 have no column).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveChildPartProductionProcess, new LANRERIAQuery(
                "Insert Into EtChildPartProductionProcess (ID, VID, VType, SaleOrderID, SaleOrderItemID, SaleOrderNo, SaleOrderDate, ProductionOrderID, " +
                "ProductionOrderItemID, ProductionOrderNo, ProductionOrderDate, PartyID, FinItemID, FinSubItemID, ParentQty, ItemID, SubItemID, Qty, ParentUnitID, UnitID) " +
                "Values ('{0}', CAST(NULLIF('{1}', '') AS uniqueidentifier), {2}, CAST(NULLIF('{3}', '') AS uniqueidentifier), CAST(NULLIF('{4}', '') AS uniqueidentifier), N'{5}', CAST(NULLIF('{6}', '') AS datetime), CAST(NULLIF('{7}', '') AS uniqueidentifier), " +
                "CAST(NULLIF('{8}', '') AS uniqueidentifier), N'{9}', CAST(NULLIF('{10}', '') AS datetime), CAST(NULLIF('{11}', '') AS uniqueidentifier), CAST(NULLIF('{12}', '') AS uniqueidentifier), CAST(NULLIF('{13}', '') AS uniqueidentifier), {14}, CAST(NULLIF('{15}', '') AS uniqueidentifier), CAST(NULLIF('{16}', '') AS uniqueidentifier), {17}, CAST(NULLIF('{20}', '') AS uniqueidentifier), CAST(NULLIF('{21}', '') AS uniqueidentifier))"));

            // SaveUpdate_PartyDailySalesLimit: per entry, the date ({0}), the party ({1}) and the sales limit ({2}).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePartyDailySalesLimit, new LANRERIAQuery(
                "Insert Into MstPartyDailySalesLimit (ID, EffectiveFrom, PartyID, Sales) Values (NEWID(), CAST(NULLIF('{0}', '') AS datetime), CAST(NULLIF('{1}', '') AS uniqueidentifier), {2})"));

            // SaveUpdate_BusinessPartner (the party's ledger changed): the party's ({0}) postings, and the postings that
            // have it as contra party, move from its old ledger ({1}) to the new one ({2}) (posting's EtTransactionMaster).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdatePartyGLInTransaction, new LANRERIAQuery(
                "Update EtTransactionMaster Set GLID = '{2}' Where PartyID = '{0}' And GLID = '{1}'; " +
                "Update EtTransactionMaster Set ContraGLID = '{2}' Where ContraPartyID = '{0}' And ContraGLID = '{1}'"));

            // Delete_Document (a grid row saved with RowStatus delete): {0} the row's ID in each entry below.
            // The cleanup every delete runs first, for a master and for a transaction: the record's attachments.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCommonTablesForMaster, new LANRERIAQuery(
                "Delete From EtDocumentAttachment Where DocumentID = {0}"));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCommonTablesForTransaction, new LANRERIAQuery(
                "Delete From EtDocumentAttachment Where DocumentID = {0}"));
            // A master kept in MstCommon (SaveUpdate_FunctionMaster).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstCommon, new LANRERIAQuery(
                "Delete From MstCommon Where ID = {0}"));
            // SaveUpdate_BudgetTemplate (MasterType BudgetTemplateNew).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteBudgetTemplate, new LANRERIAQuery(
                "Delete From MstBudgetTemplate Where ID = {0}"));
            // SaveUpdate_TaxCodeOverride (MasterType TaxCodeOverride).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteTaxCodeOverride, new LANRERIAQuery(
                "Delete From MstTaxCodeOverride Where ID = {0}"));
            // SaveUpdate_UserShortCutKeys (MasterType ShortCutKeys).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteUserShortCutKeys, new LANRERIAQuery(
                "Delete From UserShortCutKey Where ID = {0}"));
        }
    }
}
