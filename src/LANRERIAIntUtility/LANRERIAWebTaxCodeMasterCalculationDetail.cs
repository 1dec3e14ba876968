using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>One calculation line of a tax code: the document kind it applies in, the formula and the division.</summary>
    [DataContract]
    public class LANRERIAWebTaxCodeMasterCalculationDetail
    {
        [DataMember]
        public LANRERIABillSetupDocumentType ApplicableIn;

        [DataMember]
        public string Calculation = string.Empty;

        [DataMember]
        public IDName Division = new IDName();
    }
}
