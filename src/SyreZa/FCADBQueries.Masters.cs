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
        }

        static partial void AddSetQueriesMasters()
        {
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
        }
    }
}
