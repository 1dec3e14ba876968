/*
 * Numbers the setup groups from 0 to 18 with no gaps and no shared values, so each number has
 * exactly one name.
 */
namespace LANRERIAIntUtility
{
    /// <summary>
    /// Group under which a document setup property is shown.
    /// </summary>
    public enum LANRERIADocumentSetupGroupType
    {
        General = 0,
        GeneralSetup = 1,
        FunctionSetup = 2,
        Printing = 3,
        ChequeSetup = 4,
        InstrumentBankSetup = 5,
        IssueSetup = 6,
        ReceiptSetup = 7,
        ReferenceSetup = 8,
        ProjectSetup = 9,
        VoucherAccountSetup = 10,
        VoucherGroupingSetup = 11,
        DocumentProcessing = 12,
        ProcessConfiguration = 13,
        ProcessSpecificationConfiguration = 14,
        ProcessChargesNDeliveryTermConfiguration = 15,
        ProductionProcess = 16,
        PurchaseProcess = 17,
        /// <summary>
        /// If these numbers are stored, changing an existing value changes what stored data means;
        /// a new group fits after 18.
        /// </summary>
        TemporaryConfiguration = 18
    }
}
