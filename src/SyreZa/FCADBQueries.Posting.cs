/*
 * Registers the posting part's SQL text in the class's shared query catalogs: read statements go
 * into m_ListGetSubQuery under LANRERIAGetQuerySubType keys, and write statements go into
 * m_ListSetSubQuery under LANRERIASetQuerySubType keys. Nothing runs here; each entry is a format
 * string whose numbered placeholders the caller fills later. The write entries come in
 * delete-then-insert pairs (dashboard, numbering setup, prefixes, authorisation groups and
 * matrices, ledger and stock rows), so the delete has to run before the matching saves.
 * Placeholder forms differ by entry: most read entries quote ids ('{0}'), most write entries leave
 * them bare, and the ledger insert wraps each value in LANRERIA_QUERY_FORMAT markers or N'…', so
 * the arguments must match the form each entry expects.
 */
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog entries of the posting part: dashboard layout, document and master numbering.
    /// </summary>
    public partial class FCADBQueries
    {
        /// <summary>
        /// Adds the read entries. As a static partial method it only registers text; it has an
        /// effect only when the class's other part calls it, and it must run before any lookup of
        /// these keys.
        /// </summary>
        static partial void AddGetQueriesPosting()
        {
            #region Dashboard
            // Key figures of one user, in display order; {0} is the user id and is quoted in the
            // text, so it is passed bare.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetConUserDashboardKeyFigure, new LANRERIAQuery(
                "Select KeyFigureType, Sequence From ConUserDashboardKeyFigure Where UserID = '{0}' Order By Sequence"));
            // Widgets of one user in Sequence order; it reads the rows that SaveConUserDashboard
            // writes.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetConUserDashboard, new LANRERIAQuery(
                "Select WidgetType, WidgetDataType, Sequence From ConUserDashboard Where UserID = '{0}' Order By Sequence"));
            // WidgetType is compared without quotes, so {0} is the numeric widget type; it returns
            // every column of that widget's configuration.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayCustomDashboardConfiguration, new LANRERIAQuery(
                "Select * From ConDashboard Where WidgetType = {0}"));
            #endregion

            #region Default ledgers
            // FWConfigurationFunction.Display_DefaultGLSetup (GetDefaultAccount, which every financial posting reads):
            // {0}: the default ledger types as a comma list, {1}: criteria text on MapItemGL.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMapItemSPGL, new LANRERIAQuery(
                "Select MapItemGL.Type, MapItemGL.GLID, G.Name as GLName, MapItemGL.SLID, S.Name as SLName From MapItemGL " +
                "Left Outer Join MstLedger G On G.ID = MapItemGL.GLID Left Outer Join MstSubLedger S On S.ID = MapItemGL.SLID " +
                "Where MapItemGL.Type In ({0}) {1}"));
            #endregion

            #region Numbering
            // {0}: criteria text (" And ObjectID = n").
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectConDocNumber, new LANRERIAQuery(
                "Select * From ConDocNumber Where 1 = 1 {0}"));
            // Prefix and suffix rows of one document type ({0}), named through left joins so a row
            // with no division, branch or godown still comes back with a null name.
            // MstBranchWarehouse is joined twice, once as the branch (B) and once as the godown
            // (G). Rows sort by MasterType first, so prefixes (0) list before suffixes (1), then
            // by name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMstPrefixSuffix, new LANRERIAQuery(
                "Select P.ID, P.Name, P.MasterType, P.DivisionID, D.Name as DivisionName, P.BranchID, B.Name as BranchName, P.GodownID, G.Name as GodownName, P.IsDefault " +
                "From MstPrefixSuffix P Left Outer Join MstDivision D On D.ID = P.DivisionID Left Outer Join MstBranchWarehouse B On B.ID = P.BranchID " +
                "Left Outer Join MstBranchWarehouse G On G.ID = P.GodownID Where P.ObjectID = {0} Order By P.MasterType, P.Name"));
            // {0}: document type, {1}: prefix (0) or suffix (1), {2}: division; rows without a division serve every division.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.FillPrefixSuffix, new LANRERIAQuery(
                "Select ID, Name, IsDefault From MstPrefixSuffix Where ObjectID = {0} And MasterType = {1} " +
                "And (DivisionID Is Null Or DivisionID = '00000000-0000-0000-0000-000000000000' Or DivisionID = '{2}') Order By Name"));
            // Next number of a series: one past the highest number saved for the document type, division and
            // prefix in the period the filter {3} selects.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectVoucherNumber, new LANRERIAQuery(
                "Select ISNULL(Max(VNo), 0) + 1 as VNo From EtVoucherNumber Where VType = {0} And DivisionID = '{1}' And Prefix = '{2}' {3}"));
            // {0}: the document's table, {1}: document type, {2}: division, {3}: filter (own row excluded, period, number), {4}: column returned.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDuplicateVoucherNumber, new LANRERIAQuery(
                "Select ID, {4} From {0} Where VType = {1} And DivisionID = '{2}' {3}"));
            // The master counterpart of SelectDuplicateVoucherNumber: {0} is the master table, {1}
            // the master type, {2} the filter text and {3} the column returned. No division is
            // compared, so a number is checked across the whole master type.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDuplicateMasterNumberNever, new LANRERIAQuery(
                "Select ID, {3} From {0} Where MasterType = {1} {2}"));
            // Hands out the next code number of a master type and prefix: the counter moves on by one, and
            // not below the type's first number (ConDocNumber.Startfrom).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMasterNumberNever, new LANRERIAQuery(
                "If Not Exists (Select ID From MstMasterNumber Where MasterType = {0} And Prefix = '{1}') " +
                "Insert Into MstMasterNumber (ID, MasterType, Prefix, CodeNo) Values (NEWID(), {0}, '{1}', 0); " +
                "Update MstMasterNumber Set CodeNo = Case When CodeNo + 1 < ISNULL((Select Max(Startfrom) From ConDocNumber Where ObjectID = {0}), 1) " +
                "Then ISNULL((Select Max(Startfrom) From ConDocNumber Where ObjectID = {0}), 1) Else CodeNo + 1 End Where MasterType = {0} And Prefix = '{1}'; " +
                "Select CodeNo as VNo From MstMasterNumber Where MasterType = {0} And Prefix = '{1}'"));
            #endregion

            #region Authorisation
            // The lowest AmountFrom of any band for the document type, or 0 when it has no band.
            // For example, bands starting at 5000 and 20000 give 5000.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMinAmountForAuthorization, new LANRERIAQuery(
                "Select ISNULL(Min(AmountFrom), 0) as MinAmount From ConAuthorizationMatrix Where VType = {0}"));
            // Every band of the document type (both matrices), narrowed by the filter {1}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetConAuthorizationMatrix, new LANRERIAQuery(
                "Select ConAuthorizationMatrix.ID as DetailID, ConAuthorizationMatrix.AmountFrom, ConAuthorizationMatrix.AmountTo, ConAuthorizationMatrix.NoOfLevels, " +
                "ConAuthorizationMatrix.MatrixFor, ConAuthorizationMatrixDetail.AuthLevel, ConAuthorizationMatrixDetail.AuthGroupID, ConAuthorizationMatrixDetail.ApprovalThrough, " +
                "ConAuthorizationMatrixDetail.Alert, ConAuthorizationMatrixDetail.AttachPrintFormat From ConAuthorizationMatrix " +
                "Inner Join ConAuthorizationMatrixDetail On ConAuthorizationMatrixDetail.MasterID = ConAuthorizationMatrix.ID " +
                "Where ConAuthorizationMatrix.VType = {0} {1} Order By ConAuthorizationMatrix.AmountFrom, ConAuthorizationMatrixDetail.AuthLevel"));
            // The bands of one matrix ({1}) of the document type, level by level, narrowed by the filter {2}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConAuthorizationMatrix, new LANRERIAQuery(
                "Select ConAuthorizationMatrix.ID as DetailID, ConAuthorizationMatrix.AmountFrom, ConAuthorizationMatrix.AmountTo, ConAuthorizationMatrix.NoOfLevels, " +
                "ConAuthorizationMatrix.MatrixFor, ConAuthorizationMatrixDetail.AuthLevel, ConAuthorizationMatrixDetail.AuthGroupID, " +
                "(Select Top 1 G.Description From ConAuthorizationGroup G Where G.MasterID = ConAuthorizationMatrixDetail.AuthGroupID) as AuthGroupName, " +
                "ConAuthorizationMatrixDetail.ApprovalThrough, ConAuthorizationMatrixDetail.Alert, ConAuthorizationMatrixDetail.AttachPrintFormat From ConAuthorizationMatrix " +
                "Inner Join ConAuthorizationMatrixDetail On ConAuthorizationMatrixDetail.MasterID = ConAuthorizationMatrix.ID " +
                "Where ConAuthorizationMatrix.VType = {0} And ConAuthorizationMatrix.MatrixFor = {1} {2} " +
                "Order By ConAuthorizationMatrix.AmountFrom, ConAuthorizationMatrixDetail.AuthLevel"));
            // The users of a group with the attribute values each authorises; {1} is the company database (user names). An
            // attribute value is named from its master, by its type (LANRERIAAuthorizationAttribute): branch and godown
            // MstBranchWarehouse, division MstDivision, project MstProject, item group MstItemGroup, department, brand and
            // classification MstCommon.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConAuthorizationGroup, new LANRERIAQuery(
                "Select G.ID as DetailID, G.MasterID, G.Description, G.UserID, U.UserName, G.AttributeOption1, G.AttributeOption2, G.AttributeOption3, " +
                "G.AttributeOption1 as UserAssignedBasedOn1, G.AttributeOption2 as UserAssignedBasedOn2, G.AttributeOption3 as UserAssignedBasedOn3, " +
                "G.AllAttribute1, G.AllAttribute2, G.AllAttribute3, G.AllAttribute1 as Attribute1All, G.AllAttribute2 as Attribute2All, G.AllAttribute3 as Attribute3All, " +
                "M.AttributeType, M.AttributeID, (Case When M.AttributeType In (1, 4) Then BW.Name When M.AttributeType = 2 Then D.Name When M.AttributeType = 6 Then P.Name " +
                "When M.AttributeType = 7 Then IG.Name When M.AttributeType In (3, 5, 8) Then C.Name End) as AttributeName From ConAuthorizationGroup G " +
                "Left Outer Join {1}..UserMaster U On U.ID = G.UserID Left Outer Join ConAuthorizationGroupMapping M On M.DetailID = G.ID " +
                "Left Outer Join MstBranchWarehouse BW On BW.ID = M.AttributeID Left Outer Join MstDivision D On D.ID = M.AttributeID " +
                "Left Outer Join MstProject P On P.ID = M.AttributeID Left Outer Join MstItemGroup IG On IG.ID = M.AttributeID " +
                "Left Outer Join MstCommon C On C.ID = M.AttributeID " +
                "Where G.MasterID = '{0}' Order By G.ID"));
            // Every level's status row of one document, in no set order; a document with no
            // authorisation rows returns an empty set.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAuthorizationForDocument, new LANRERIAQuery(
                "Select ID, AuthLevel, Status From ETAuthorizationStatus Where DocumentID = '{0}'"));
            // The level a document waits at and the users who may act on it.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAuthorizedUserForEdit, new LANRERIAQuery(
                "Select ST.ID, ST.AuthLevel, U.UserID From ETAuthorizationStatus ST Inner Join ETAuthorizationUserDetail U On U.AuthStatusID = ST.ID " +
                "Where ST.DocumentID = '{0}' And ST.Status = " + (int)LANRERIAApprovalStatus.NotAuthorized + " Order By ST.AuthLevel"));
            // Authorisation-group rows in which a user ({0}) appears, narrowed by the filter text
            // {1}. Their IDs are the detail ids that UpdateUserInAuthGroupNew takes as {0}.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAuthGroupForUserUpdate, new LANRERIAQuery(
                "Select ID From ConAuthorizationGroup Where UserID = '{0}' {1}"));
            // {0}: the company database (user names), {1}: the override.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayAuthorityOverrideNew, new LANRERIAQuery(
                "Select O.ID, O.UserFromID, F.UserName as UserFromName, O.UserToID, T.UserName as UserToName, O.PeriodFrom, O.PeriodTo From ConAuthorityOverride O " +
                "Left Outer Join {0}..UserMaster F On F.ID = O.UserFromID Left Outer Join {0}..UserMaster T On T.ID = O.UserToID Where O.ID = '{1}'"));
            // Reads the single attachment row per document that SaveAuthorizationAttachment keeps,
            // since that save deletes the document's earlier row first.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAuthorizationAttachment, new LANRERIAQuery(
                "Select FileName, Subject, MailBody, SMSBody, Attachment From ETAuthorizationAttachment Where DocumentID = '{0}'"));
            #endregion
        }

        /// <summary>
        /// Adds the write entries. As with the read entries, this only registers text; statements
        /// joined by ';' run as one batch in the order written.
        /// </summary>
        static partial void AddSetQueriesPosting()
        {
            #region Dashboard
            // Clears both of a user's layout tables in one batch, so saving the widgets and key
            // figures after it leaves only the new rows. UserID is bare here, unlike the quoted
            // '{0}' in the read entries.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConUserDashboard, new LANRERIAQuery(
                "Delete From ConUserDashboard Where UserID = {0}; Delete From ConUserDashboardKeyFigure Where UserID = {0}"));
            // One key-figure row per call: {0} row id, {1} user, {2} key-figure type, {3}
            // position, which GetConUserDashboardKeyFigure sorts on.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConUserDashboardKeyFigure, new LANRERIAQuery(
                "Insert Into ConUserDashboardKeyFigure (ID, UserID, KeyFigureType, Sequence) Values ({0}, {1}, {2}, {3})"));
            // The column list puts WidgetDataType before WidgetType, so {2} is the data type and
            // {3} the widget type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConUserDashboard, new LANRERIAQuery(
                "Insert Into ConUserDashboard (ID, UserID, WidgetDataType, WidgetType, Sequence) Values ({0}, {1}, {2}, {3}, {4})"));
            // Removes a custom widget's configuration by type; run before SaveConDashboard, it
            // keeps one configuration row per widget type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.Delete_CustomDashboardConfig, new LANRERIAQuery(
                "Delete From ConDashboard Where WidgetType = {0}"));
            // Thirteen values, {0} to {12}, in the order of the column list; {3} is the widget's
            // data query, stored as text.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConDashboard, new LANRERIAQuery(
                "Insert Into ConDashboard (ID, WidgetType, Title, DataQuery, NotificationFieldDate, NotificationFieldSubject, NotificationFieldDescription, " +
                "ImageListFieldTitle, ImageListFieldURL, ImageListFieldDescription, ChartArgumentField, ChartSeriesFields, ColumnConfig) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12})"));
            // A notification or gallery image is saved under its ID: the row is replaced when it exists.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConNotificationConfiguration, new LANRERIAQuery(
                "Delete From ConNotificationConfiguration Where ID = {0}; " +
                "Insert Into ConNotificationConfiguration (ID, NotificationDate, Remark, UserType, Subject, Description, CreatedBy, CreatedOn, Inactive) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})"));
            // Uses the same replace-by-ID pattern as the notification entry, but the image is not
            // a numbered placeholder: it comes through the BINARY_DATA_UPDATE_PARAMETERS0 marker.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConImageGallery, new LANRERIAQuery(
                "Delete From ConImageGallery Where ID = {0}; " +
                "Insert Into ConImageGallery (ID, NotificationDate, Remark, UserType, Subject, CreatedBy, CreatedOn, Inactive, GalleryImage) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, BINARY_DATA_UPDATE_PARAMETERS0)"));
            #endregion

            #region Numbering
            // The setup of a document type replaces its earlier one.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConDocNumber, new LANRERIAQuery(
                "Delete From ConDocNumber Where ObjectID = {1}; " +
                "Insert Into ConDocNumber (ID, ObjectID, PrefixReq, ValuePrefix, SuffixReq, ValueSuffix, Startfrom, NoofDigits, Reinit, AutoVno, SeriesDocument) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})"));
            // Removes every prefix and suffix row of a document type so the rows saved next become
            // its whole list.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMstPrefixSuffixNew, new LANRERIAQuery(
                "Delete From MstPrefixSuffix Where ObjectID = {0}"));
            // {3} is the MasterType that FillPrefixSuffix filters on, with 0 for a prefix and 1
            // for a suffix; {4} to {6} may be null for a row that serves any division, branch or
            // godown.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMstPrefixSuffix, new LANRERIAQuery(
                "Insert Into MstPrefixSuffix (ID, Name, ObjectID, MasterType, DivisionID, BranchID, GodownID, IsDefault) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})"));
            // {0}: number, {1}: document type, {2}: division, {3}: prefix, {4}: voucher date, {5}: period filter
            // (text). The period's row keeps the highest number saved in it.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateVoucherNumber, new LANRERIAQuery(
                "If Exists (Select ID From EtVoucherNumber Where VType = {1} And DivisionID = {2} And Prefix = {3} {5}) " +
                "Update EtVoucherNumber Set VNo = {0}, VDate = {4} Where VType = {1} And DivisionID = {2} And Prefix = {3} And VNo < {0} {5} " +
                "Else Insert Into EtVoucherNumber (ID, VType, DivisionID, Prefix, VDate, VNo) Values (NEWID(), {1}, {2}, {3}, {4}, {0})"));
            #endregion

            #region Authorisation
            // Mapping rows are deleted before the group rows of the same MasterID, so no mapping
            // is left behind for a group that is gone.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConAuthorizationGroup, new LANRERIAQuery(
                "Delete From ConAuthorizationGroupMapping Where MasterID = {0}; Delete From ConAuthorizationGroup Where MasterID = {0}"));
            // {0} is the detail id that each mapping row of this user repeats as DetailID, and
            // that UpdateUserInAuthGroupNew and DisplayConAuthorizationGroup join on.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConAuthorizationGroup, new LANRERIAQuery(
                "Insert Into ConAuthorizationGroup (ID, MasterID, Description, UserID, AttributeOption1, AttributeOption2, AttributeOption3, AllAttribute1, AllAttribute2, AllAttribute3) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})"));
            // {0} repeats the detail id ({2}); each mapping row gets its own id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConAuthorizationGroupMapping, new LANRERIAQuery(
                "Insert Into ConAuthorizationGroupMapping (ID, MasterID, DetailID, UserID, AttributeID, AttributeType, AttributeTypeName) " +
                "Values (NEWID(), {1}, {2}, {3}, {4}, {5}, {6})"));
            // Clears the detail rows, then the bands, of one matrix ({1}) of a document type; the
            // other matrix of the same type is kept.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConAuthorizationMatrix, new LANRERIAQuery(
                "Delete From ConAuthorizationMatrixDetail Where VType = {0} And MatrixFor = {1}; Delete From ConAuthorizationMatrix Where VType = {0} And MatrixFor = {1}"));
            // One amount band: {2} and {3} bound the amount, and {4} is the number of levels the
            // band needs. {0} is the id that its detail rows must carry as MasterID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConAuthorizationMatrix, new LANRERIAQuery(
                "Insert Into ConAuthorizationMatrix (ID, VType, AmountFrom, AmountTo, NoOfLevels, MatrixFor) Values ({0}, {1}, {2}, {3}, {4}, {5})"));
            // One level of a band: {2} must be the band's ID ({0} of SaveConAuthorizationMatrix),
            // because both read entries join detail to band on MasterID; {7} is the level they
            // sort by.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConAuthorizationMatrixDetail, new LANRERIAQuery(
                "Insert Into ConAuthorizationMatrixDetail (ID, VType, MasterID, AuthGroupID, ApprovalThrough, Alert, AttachPrintFormat, AuthLevel, MatrixFor) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})"));
            // User rows go first because they are found through the status rows; if the status
            // rows were deleted first, the subquery would match nothing and the user rows would
            // stay. For example, with {1} = 2, levels 2 and above are removed and level 1 is kept.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteAuthorizationStatusThisAndAboveLevel, new LANRERIAQuery(
                "Delete From ETAuthorizationUserDetail Where AuthStatusID In (Select ID From ETAuthorizationStatus Where DocumentID = {0} And AuthLevel >= {1}); " +
                "Delete From ETAuthorizationStatus Where DocumentID = {0} And AuthLevel >= {1}"));
            // One status row per document and level, with nineteen values {0} to {18}. {6} is the
            // level and {7} the status that SelectAuthorizedUserForEdit compares with
            // NotAuthorized; {9} to {18} are the document's attribute ids.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveETAuthorizationStatus, new LANRERIAQuery(
                "Insert Into ETAuthorizationStatus (ID, DocumentID, DocumentDate, VType, DocumentNumber, Amount, AuthLevel, Status, AuthRemark, BranchID, DivisionID, " +
                "BrandID, DepartmentID, ProjectID, PartyID, ClassificationCodeID, ItemGroupID, GodownID, EmployeeID) " +
                "Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18})"));
            // {2}: the user who may act (or the one standing in), {3}: the user whose save asked for it.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveETAuthorizationUserDetail, new LANRERIAQuery(
                "Insert Into ETAuthorizationUserDetail (ID, AuthStatusID, UserID, RequestedUserID) Values ({0}, {1}, {2}, {3})"));
            // Keeps at most one exception row per voucher: the earlier row for VID {1} is deleted
            // before the insert.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveExceptionForVoucher, new LANRERIAQuery(
                "Delete From LogVoucherException Where VID = {1}; Insert Into LogVoucherException (ID, VID, VType, CombinedVNo, ExceptionRemark) Values ({0}, {1}, {2}, {3}, {4})"));
            // {0}: document, {1}: level, {2}: status, {3}: remark, {4}: the user who acted.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateAuthorizationStatus, new LANRERIAQuery(
                "Update ETAuthorizationStatus Set Status = {2}, AuthRemark = {3}, UserID = {4}, ApprovalDate = GETDATE(), ApprovalTime = GETDATE() Where DocumentID = {0} And AuthLevel = {1}"));
            // {2}: the document's table (text).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateStatusInDocument, new LANRERIAQuery(
                "Update {2} Set ApprovalStatus = {1} Where ID = {0}"));
            // Has the same text as UpdateStatusInDocument, with {2} the table, {1} the status and
            // {0} the document id; only the key differs.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateStatusInDocumentBOM, new LANRERIAQuery(
                "Update {2} Set ApprovalStatus = {1} Where ID = {0}"));
            // {0}: level it was at, {1}: level it goes back to, {2}: status, {3}: remark, {4}: document.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMoveBackHistory, new LANRERIAQuery(
                "Insert Into ETAuthorizationMoveBackHistory (ID, DocumentID, FromLevel, ToLevel, Status, Remark, ActionDate) Values (NEWID(), {4}, {0}, {1}, {2}, {3}, GETDATE())"));
            // Sets the user on a group row and on every mapping row that has that row's ID as
            // DetailID, so both tables hold the same user.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserInAuthGroupNew, new LANRERIAQuery(
                "Update ConAuthorizationGroup Set UserID = {1} Where ID = {0}; Update ConAuthorizationGroupMapping Set UserID = {1} Where DetailID = {0}"));
            // Saving an override under an existing ID replaces it; DisplayAuthorityOverrideNew
            // reads it back with both user names.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveAuthorityOverride, new LANRERIAQuery(
                "Delete From ConAuthorityOverride Where ID = {0}; Insert Into ConAuthorityOverride (ID, UserFromID, UserToID, PeriodFrom, PeriodTo) Values ({0}, {1}, {2}, {3}, {4})"));
            // The file content is bound as the named parameter @bin0 rather than a numbered
            // placeholder; the delete on DocumentID ({1}) leaves one attachment per document.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveAuthorizationAttachment, new LANRERIAQuery(
                "Delete From ETAuthorizationAttachment Where DocumentID = {1}; " +
                "Insert Into ETAuthorizationAttachment (ID, DocumentID, VType, FileName, Subject, MailBody, SMSBody, Attachment) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, @bin0)"));
            // {4}: valid until, {5}: status, {7}: when it was used (none yet).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveETAuthorizationURL, new LANRERIAQuery(
                "Insert Into ETAuthorizationURL (ID, DocumentID, VType, AuthDate, ExpiryDate, Status, URLParameters, ActionDate) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})"));
            // Records when ({1}) and with what status ({2}) a row written by
            // SaveETAuthorizationURL was acted on, found by its ID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateETAuthorizationURL, new LANRERIAQuery(
                "Update ETAuthorizationURL Set ActionDate = {1}, Status = {2} Where ID = {0}"));
            #endregion

            #region Financial and stock posting
            // A voucher's ledger rows are replaced as a whole: the delete runs before the new rows.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtTransactionMaster, new LANRERIAQuery(
                "Delete From EtTransactionMaster Where VID = {0}"));
            // Forty-seven values, {0} to {46}, in the order of the column list. Text columns
            // (Prefix, Suffix, ChequeNo, ReferalBank, Benificiery, Narration, CombinedVNo, RefNo)
            // sit inside N'…' so they are stored as Unicode, while ids, numbers and dates sit
            // inside LANRERIA_QUERY_FORMAT markers. Adding a column means shifting every later
            // placeholder in both lists.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtTransactionMaster, new LANRERIAQuery(
                "Insert Into EtTransactionMaster (ID, VID, VDetailID, SNo, DivisionID, BranchID, VType, Prefix, VNo, Suffix, " +
                "VDate, GLID, SLID, PartyID, SubPartyID, Amount, DebitCredit, ChequeNo, ClearingDate, ReferalBank, Benificiery, " +
                "Narration, CurID, ConvRate, CurAmount, LocalConvRate, ContraGLID, ContraSLID, ContraPartyID, ContraSubPartyID, " +
                "EmpID, GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, GLAttribID5, GLAttribID6, GLAttribID7, GLAttribID8, " +
                "GLAttribID9, GLAttribID10, OrderID, CombinedVNo, Exclude, RefNo, RefDate, RetentionDueDate) Values (LANRERIA_QUERY_FORMATUNIQUEID({0}), LANRERIA_QUERY_FORMATUNIQUEID({1}), " +
                "LANRERIA_QUERY_FORMATUNIQUEID({2}), LANRERIA_QUERY_FORMATNUMBER({3}), LANRERIA_QUERY_FORMATUNIQUEID({4}), LANRERIA_QUERY_FORMATUNIQUEID({5}), LANRERIA_QUERY_FORMATNUMBER({6}), N'{7}', LANRERIA_QUERY_FORMATNUMBER({8}), N'{9}', LANRERIA_QUERY_FORMATDATE({10}), LANRERIA_QUERY_FORMATUNIQUEID({11}), LANRERIA_QUERY_FORMATUNIQUEID({12}), LANRERIA_QUERY_FORMATUNIQUEID({13}), LANRERIA_QUERY_FORMATUNIQUEID({14}), LANRERIA_QUERY_FORMATNUMBER({15}), LANRERIA_QUERY_FORMATNUMBER({16}), N'{17}', LANRERIA_QUERY_FORMATDATE({18}), N'{19}', N'{20}', " +
                "N'{21}', LANRERIA_QUERY_FORMATUNIQUEID({22}), LANRERIA_QUERY_FORMATNUMBER({23}), LANRERIA_QUERY_FORMATNUMBER({24}), LANRERIA_QUERY_FORMATNUMBER({25}), LANRERIA_QUERY_FORMATUNIQUEID({26}), LANRERIA_QUERY_FORMATUNIQUEID({27}), LANRERIA_QUERY_FORMATUNIQUEID({28}), LANRERIA_QUERY_FORMATUNIQUEID({29}), LANRERIA_QUERY_FORMATUNIQUEID({30}), LANRERIA_QUERY_FORMATUNIQUEID({31}), LANRERIA_QUERY_FORMATUNIQUEID({32}), LANRERIA_QUERY_FORMATUNIQUEID({33}), LANRERIA_QUERY_FORMATUNIQUEID({34}), LANRERIA_QUERY_FORMATUNIQUEID({35}), LANRERIA_QUERY_FORMATUNIQUEID({36}), LANRERIA_QUERY_FORMATUNIQUEID({37}), LANRERIA_QUERY_FORMATUNIQUEID({38}), " +
                "LANRERIA_QUERY_FORMATUNIQUEID({39}), LANRERIA_QUERY_FORMATUNIQUEID({40}), LANRERIA_QUERY_FORMATUNIQUEID({41}), N'{42}', LANRERIA_QUERY_FORMATNUMBER({43}), N'{44}', LANRERIA_QUERY_FORMATDATE({45}), LANRERIA_QUERY_FORMATDATE({46}))"));
            // Opening unpaid bills of a party: its opening rows (VType of the opening unpaid bill) for the division, branch and currency.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteEtTransactionMasterOpeningUnpaid, new LANRERIAQuery(
                "Delete From EtTransactionMaster Where VType = " + (int)LANRERIAMenuMaster.OPENING_UNPAID_BILL + " And DivisionID = {0} And BranchID = {1} And CurID = {2} And PartyID = {3} And (SubPartyID = {4} Or (SubPartyID Is Null And {4} Is Null))"));
            // {1}: 0 counts the voucher's ledger rows, 1 leaves them out.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateExcludeStatus, new LANRERIAQuery(
                "Update EtTransactionMaster Set Exclude = {1} Where VID = {0}"));
            // A rejected document's ledger rows are turned round on the rejection date, with the rejection narration.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveRevesePosting, new LANRERIAQuery(
                "Insert Into EtTransactionMaster (ID, VID, VDetailID, SNo, DivisionID, BranchID, VType, Prefix, VNo, Suffix, VDate, GLID, SLID, PartyID, " +
                "SubPartyID, Amount, DebitCredit, ChequeNo, ClearingDate, ReferalBank, Benificiery, Narration, CurID, ConvRate, CurAmount, LocalConvRate, " +
                "ContraGLID, ContraSLID, ContraPartyID, ContraSubPartyID, EmpID, GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, GLAttribID5, " +
                "GLAttribID6, GLAttribID7, GLAttribID8, GLAttribID9, GLAttribID10, OrderID, CombinedVNo, Exclude, RefNo, RefDate, RetentionDueDate) " +
                "Select NEWID(), VID, VDetailID, SNo, DivisionID, BranchID, VType, Prefix, VNo, Suffix, {2}, GLID, SLID, PartyID, SubPartyID, Amount, " +
                "Case When DebitCredit = 0 Then 1 Else 0 End, ChequeNo, ClearingDate, ReferalBank, Benificiery, {1}, CurID, ConvRate, CurAmount, LocalConvRate, " +
                "ContraGLID, ContraSLID, ContraPartyID, ContraSubPartyID, EmpID, GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, GLAttribID5, " +
                "GLAttribID6, GLAttribID7, GLAttribID8, GLAttribID9, GLAttribID10, OrderID, CombinedVNo, Exclude, RefNo, RefDate, RetentionDueDate " +
                "From EtTransactionMaster Where VID = {0}"));
            // Multi-detail rows of a voucher are deleted before its stock rows; both share VID, so
            // one call clears the voucher's whole stock posting before it is saved again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteStockFile, new LANRERIAQuery(
                "Delete From EtStockTransMultiDetail Where VID = {0}; Delete From EtStockTransFile Where VID = {0}"));
            // Fifty-six values, {0} to {55}, in the order of the column list. Unlike the ledger
            // insert, the text has no quotes or format markers, so each argument must already be
            // SQL-ready text.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtStockTrans, new LANRERIAQuery(
                "Insert Into EtStockTransFile (ID, VID, VDetailID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, RefNo, " +
                "RefDate, VType, SNo, ItemID, UnitID, SubItemID, UPCID, StockQty, RITag, GPQty, PackQty, Rate, ItemValue, " +
                "GodownID, PartyID, Narration, SubDetAttribID1, SubDetAttribID2, SubDetAttribID3, SubDetAttribID4, " +
                "SubDetAttribID5, SubDetAttribID6, SubDetAttribID7, SubDetAttribID8, SubDetAttribID9, SubDetAttribID10, " +
                "CombinedVNo, DocQty, DocRate, DocUnitID, Exclude, InventoryGLID, InventorySLID, GrossWt, TareWt, NetWt, " +
                "UniqueSerialNo, MRP, ProductionItemID, JwlPureMetal, JwlWastage, JwlJobCardID, PackingTypeID, RackID, BinID, " +
                "PostingType) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, " +
                "{16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, " +
                "{34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}, {49}, {50}, {51}, " +
                "{52}, {53}, {54}, {55})"));
            // Twenty-four values, {0} to {23}. VID and VType match the stock rows of the same
            // voucher, which is how DeleteStockFile finds and removes them.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtStockTransMultiDetail, new LANRERIAQuery(
                "Insert Into EtStockTransMultiDetail (ID, VID, VDetailID, MultiDetValue1, MultiDetValue2, MultiDetValue3, " +
                "MultiDetValue4, MultiDetValue5, MultiDetID1, MultiDetID2, MultiDetID3, MultiDetID4, MultiDetID5, StkQty, " +
                "GPackQty, PackQty, VType, BranchID, DivisionID, StockTransID, GrossWt, TareWt, NetWt, ItemID) Values ({0}, " +
                "{1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, " +
                "{21}, {22}, {23})"));
            #endregion
        }
    }
}
