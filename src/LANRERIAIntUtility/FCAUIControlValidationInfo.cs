/*
 * Carries one control's validation rule as a data contract: which control, which action, whether
 * blank input and tab stop are allowed, and the date and value bounds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCAUIControlValidationInfo
    {
        [DataMember]
        public LANRERIAControlNames ControlName;
        [DataMember]
        public ControlAction action;
        [DataMember]
        public bool AllowBlank;
        [DataMember]
        public bool TabStop;
        /// <summary>
        /// The date bounds are strings, empty by default, while MinValue and MaxValue default to 0.
        /// </summary>
        [DataMember]
        public string MinDate = string.Empty;
        [DataMember]
        public string MaxDate = string.Empty;
        [DataMember]
        public double MinValue;
        [DataMember]
        public double MaxValue;
    }
}
