/*
 * Carries one influencer's profile as a data contract: identity, contact details and address,
 * territory, bank account, identity numbers and four document attachments, held as strings or
 * IDName references.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>An influencer of the Masion app (Inf_Influencer_Master): contact, territory, bank details and documents (base64).</summary>
    [DataContract]
    public partial class Influencer_Info
    {
        /// <summary>
        /// Influencer holds the influencer's own id and name together in one object.
        /// </summary>
        [DataMember]
        public IDName Influencer = new IDName();
        [DataMember]
        public string MobileNo = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        [DataMember]
        public string Address1 = string.Empty;
        [DataMember]
        public string Address2 = string.Empty;
        [DataMember]
        public string Address3 = string.Empty;
        /// <summary>
        /// City, State, Country and Territory are IDName objects created empty, so their id and
        /// name can be read on a new object without a null check.
        /// </summary>
        [DataMember]
        public IDName City = new IDName();
        [DataMember]
        public IDName State = new IDName();
        [DataMember]
        public IDName Country = new IDName();
        [DataMember]
        public IDName Territory = new IDName();
        [DataMember]
        public string BankName = string.Empty;
        [DataMember]
        public string BankBranchName = string.Empty;
        [DataMember]
        public string BankAccNumber = string.Empty;
        [DataMember]
        public string BankIFSC = string.Empty;
        [DataMember]
        public string BankAcc_Type = string.Empty;
        [DataMember]
        public string BankAccHolderName = string.Empty;
        [DataMember]
        public string Remarks = string.Empty;
        /// <summary>
        /// Identity numbers and bank details are plain strings, empty by default, and this class
        /// applies no format or length check to them.
        /// </summary>
        [DataMember]
        public string AdharCardNo = string.Empty;
        [DataMember]
        public string PanCardNo = string.Empty;
        [DataMember]
        public string AdharCardAttachment = string.Empty;
        [DataMember]
        public string CancelledChequeAttachment = string.Empty;
        [DataMember]
        public string PanCardAttachment = string.Empty;
        [DataMember]
        public string ProfileAttachment = string.Empty;
    }
}
