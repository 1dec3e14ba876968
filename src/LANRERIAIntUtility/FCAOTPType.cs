/*
 * Lists the purposes an OTP is issued for, numbered 1 to 3.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum FCAOTPType
    {
        InfluencerResgistration = 1,
        INFLUENCERLOGIN = 2,
        ChangePasswordOTP = 3
    }
}
