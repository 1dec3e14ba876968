/*
 * Lists UI subcategories such as service, POS and finance screens, numbered 1 to 7.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAUISubCategory
    {
        Service = 1,
        POSEOD = 2,
        POSBilling = 3,
        TransportationMaster = 4,
        Finance_Entry_Document = 5,
        POSInvoice = 6,
        POSReturn = 7
    }
}
