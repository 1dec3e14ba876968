using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace FCAIntUtility
{
    [DataContract]
    public partial class FCASetQuerySubType
    {
    }
}
