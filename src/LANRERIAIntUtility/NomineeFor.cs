/*
 * An enumeration with no members. Its only value without a name is the default, 0.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum NomineeFor
    {
    }
}
