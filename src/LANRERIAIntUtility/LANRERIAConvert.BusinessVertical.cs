using System;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAConvert
    {
        // 16-bit read of a column (FWBusinessVerticleService reads the shrinkage roll number so).
        public static short ToInt16(object value)
        {
            int iValue = ToInt32(value);
            if (iValue > short.MaxValue || iValue < short.MinValue)
            {
                return 0;
            }
            return (short)iValue;
        }
    }
}
