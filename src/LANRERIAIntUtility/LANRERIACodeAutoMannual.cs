/*
 * Sets how a code is assigned (direct auto, manual or auto), numbered 1 to 3.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIACodeAutoMannual
    {
        DirectAuto = 1,
        Manual = 2,
        Auto = 3
    }
}
