/*
 * How a posting GL is picked. None is 0, which is the default for an unset field.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPostingGLOption
    {
        None = 0,
        CompanyDivisionSetup = 1,
        ItemWise = 2,
        BillWise = 3
    }
}
