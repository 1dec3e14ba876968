/*
 * Describes a conversion between Unit1 and Unit2 by the factor ConvFactor.
 * SetDefaultValuesAndCleanData restores non-null defaults after the object has been filled in.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebUnitConversionInfo
    {
        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public IDName Unit1 = new IDName();

        [DataMember]
        public IDName Unit2 = new IDName();

        [DataMember]
        public double ConvFactor;

        /// <summary>
        /// Only null references are replaced: ID becomes empty and each unit a new IDName.
        /// ConvFactor is left alone, so a factor that was never sent stays 0.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            ID = ID ?? string.Empty;
            Unit1 = Unit1 ?? new IDName();
            Unit2 = Unit2 ?? new IDName();
        }
    }
}
