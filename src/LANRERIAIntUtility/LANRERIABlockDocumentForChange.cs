/*
 * Sets two levels of blocking a document against change, numbered from 1.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIABlockDocumentForChange
    {
        Modification = 1,
        Full = 2
    }
}
