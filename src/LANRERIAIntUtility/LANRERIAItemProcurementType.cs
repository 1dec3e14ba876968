/*
 * Procurement types, where INHOUSE is another name for eOwnManufacturing, value 2.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAItemProcurementType
    {
        eExternalVendorMachining = 1,
        eOwnManufacturing = 2,
        INHOUSE = eOwnManufacturing
    }
}
