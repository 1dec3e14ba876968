/*
 * Serialized serial-port settings whose fields carry the names of System.IO.Ports.SerialPort
 * properties and use its Parity and StopBits enums.
 */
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
        /// <summary>
        /// Held as a double, while SerialPort.BaudRate is an int, so the value must be converted
        /// when it is applied.
        /// </summary>
        [DataMember]
        public double BaudRate;
        [DataMember]
        public string PortName = string.Empty;
        [DataMember]
        public System.IO.Ports.Parity Parity;
        [DataMember]
        public int DataBits;
        /// <summary>
        /// Defaults to StopBits.None, which SerialPort does not accept, so a value must be set
        /// before it reaches a port.
        /// </summary>
        [DataMember]
        public System.IO.Ports.StopBits StopBits;
        [DataMember]
        public int ReadTimeout;
        [DataMember]
        public int WriteTimeout;
        [DataMember]
        public bool RtsEnable;
        [DataMember]
        public bool DtrEnable;
    }
}
