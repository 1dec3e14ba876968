/*
 * Lists what a POS alteration can be based on, with values 1 to 7, so 0 names no member.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAPOSAlterationBasedOn
    {
        DeliveryChallan = 1,
        Invoice = 2,
        Alteration = 3,
        Inward = 4,
        Sales = 5,
        NewSerialNo = 6,
        Barcode = 7
    }
}
