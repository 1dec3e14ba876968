/*
 * Two tax types numbered 1 and 2. None is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATaxType
    {
        CST = 1,
        GST = 2
    }
}
