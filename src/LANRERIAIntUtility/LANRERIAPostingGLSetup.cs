/*
 * Serialized pairs of a GL option and a master list type for posting, inventory and COGS. Each
 * option defaults to None (0) when not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAPostingGLSetup
    {
        [DataMember]
        public LANRERIAPostingGLOption PostingGLOption;
        [DataMember]
        public LANRERIAMasterListType PostingListType;
        [DataMember]
        public LANRERIAPostingGLOption InventoryGLOption;
        [DataMember]
        public LANRERIAMasterListType InventoryListType;
        [DataMember]
        public LANRERIAPostingGLOption COGSGLOption;
        [DataMember]
        public LANRERIAMasterListType COGSListType;
    }
}
