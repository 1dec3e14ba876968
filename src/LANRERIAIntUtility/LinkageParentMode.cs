namespace LANRERIAIntUtility
{
    /// <summary>
    /// How a document line is linked to the document it comes from: the five linkage slots of a line (indent,
    /// approval, notification, returnable gate pass, DA/GP indent, in that order), the parent transaction itself,
    /// or one of the documents whose columns are read by their own names.
    /// </summary>
    public enum LinkageParentMode
    {
        None = 0,
        IndentLinkage = 1,
        ApprovalLinkage = 2,
        NotificationLinkage = 3,
        GateReturnable = 4,
        DAGPIndentLinkage = 5,
        ParentTransaction = 6,
        LANRERIASalesInvoice = 7,
        LANRERIASalesOrder = 8,
        LANRERIADeliveryNote = 9,
        LANRERIAMaterialRequisition = 10,
        LANRERIAMaterialIssue = 11
    }
}
