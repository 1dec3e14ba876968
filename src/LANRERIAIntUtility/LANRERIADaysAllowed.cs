using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // The weekdays a user may log in on (stored as seven 0/1 characters, Sunday first).
    [DataContract]
    public partial class LANRERIADaysAllowed
    {
        [DataMember]
        public bool Sunday;
        [DataMember]
        public bool Monday;
        [DataMember]
        public bool Tuesday;
        [DataMember]
        public bool Wednesday;
        [DataMember]
        public bool Thrusday;
        [DataMember]
        public bool Friday;
        [DataMember]
        public bool Saturday;
    }
}
