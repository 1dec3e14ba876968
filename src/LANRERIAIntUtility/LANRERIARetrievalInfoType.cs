/*
 * Seventeen retrieval kinds numbered 1 to 17 with no gaps. None is 0, so a default-initialised
 * field names no member and has to be set explicitly.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARetrievalInfoType
    {
        Transaction = 1,
        View = 2,
        GetMaster = 3,
        Retrieve = 4,
        Master = 5,
        DetailTable = 6,
        DetOrderId = 7,
        DetDocQty = 8,
        Table = 9,
        GetID = 10,
        GetQuantity = 11,
        Naration = 12,
        List = 13,
        SaveDocument = 14,
        HDR = 15,
        MS = 16,
        Attachment = 17
    }
}
