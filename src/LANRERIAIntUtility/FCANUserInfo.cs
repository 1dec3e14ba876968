/*
 * Groups a user record into basic details, authorization settings and a communication group, each
 * created on construction so none of them is null on a new object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANUserInfo
    {
        [DataMember]
        public LANRERIABasic Basic = new LANRERIABasic();
        [DataMember]
        public LANRERIAAuthorization Authorization = new LANRERIAAuthorization();
        [DataMember]
        public LANRERIACommunicationGroup CommunicationGroup = new LANRERIACommunicationGroup();
    }
}
