/*
 * Bases for saving a raw-material requirement. NA is 0, so it is the default, and NONE is an alias
 * of it.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASaveRawMaterialReqBasedOn
    {
        NA = 0,
        BOM = 1,
        ProdSpecificationBOM = 2,
        ProdSpecification = 3,
        ProdSpecificationHistory = 4,
        NONE = NA
    }
}
