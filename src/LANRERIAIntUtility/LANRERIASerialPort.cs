using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIASerialPort
    {
        [DataMember]
        public double BaudRate;
        [DataMember]
        public string PortName = string.Empty;
        [DataMember]
        public string Parity = string.Empty;
        [DataMember]
        public string DataBits = string.Empty;
        [DataMember]
        public string StopBits = string.Empty;
        [DataMember]
        public string ReadTimeout = string.Empty;
        [DataMember]
        public string WriteTimeout = string.Empty;
        [DataMember]
        public string RtsEnable = string.Empty;
        [DataMember]
        public string DtrEnable = string.Empty;
    }
}
