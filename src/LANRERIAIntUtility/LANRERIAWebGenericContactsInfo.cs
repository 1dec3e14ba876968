using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A contact of the company's address book, to whom mail and SMS can be sent.
    /// </summary>
    public class LANRERIAWebGenericContactsInfo
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string EmailID { get; set; }
        public string MobileNo { get; set; }
    }
}
