using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProvisionalExpenseInfo
    {
        [DataMember]
        public double CreditAmount;
        [DataMember]
        public double DebitAmount;
        [DataMember]
        public IDName GL = new IDName();
        [DataMember]
        public IDName SL = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public string DebitCredit = string.Empty;
        [DataMember]
        public string ChequeNo = string.Empty;
        [DataMember]
        public string BankReference = string.Empty;
        [DataMember]
        public string Benificiery = string.Empty;
        [DataMember]
        public string Narration = string.Empty;
        [DataMember]
        public string ChequeDate = string.Empty;
        [DataMember]
        public LANRERIAGLAttributes GLAttributes = new LANRERIAGLAttributes();
    }
}
