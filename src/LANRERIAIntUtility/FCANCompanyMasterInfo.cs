/*
 * Pairs a company's basic details with its statutory details. Both are created together with the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANCompanyMasterInfo
    {
        [DataMember]
        public FCANCompanyBasic Basic = new FCANCompanyBasic();
        [DataMember]
        public LANRERIAStatutory Statutory = new LANRERIAStatutory();
    }
}
