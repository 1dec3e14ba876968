/*
 * Lists the document kinds a billing setup applies to. GetBillingSetupDocumentType picks one of
 * them from a menu value.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABillSetupDocumentType
    {
        SalesInvoice = 1,
        SalesReturn = 2,
        PurchaseBill = 3,
        ServiceInwardD12 = 4,
        ServiceOutward = 5
    }
}
