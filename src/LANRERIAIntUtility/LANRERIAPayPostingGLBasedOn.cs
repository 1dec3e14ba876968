/*
 * Three organisational levels numbered from 1, so the default 0 names none.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPayPostingGLBasedOn
    {
        Branch = 1,
        Division = 2,
        Department = 3
    }
}
