/*
 * Defines a budget template: common master data, a row status, two Y-axis levels and an X axis. It
 * also holds int settings for branch-wise, division-wise and carry-over balance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebBudgetTemplateInfo
    {
        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int YAxisLevel1;

        [DataMember]
        public int YAxisLevel2;

        [DataMember]
        public int XAxis;

        [DataMember]
        public int BranchWise;

        [DataMember]
        public int DivisionWise;

        [DataMember]
        public int CarryOverBalance;

        /// <summary>
        /// Restores CommonInfo after deserialization, which leaves absent members null; the int and
        /// enum fields need no default.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
        }
    }
}
