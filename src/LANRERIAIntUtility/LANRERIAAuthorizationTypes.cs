using System;
using System.Collections.Generic;
using System.Data;

namespace LANRERIAIntUtility
{
    /// <summary>How an authoriser is asked to approve a document.</summary>
    public enum LANRERIAApprovalThrough
    {
        None = 0,
        Email = 1,
        SMS = 2
    }

    /// <summary>How an authoriser is told of a document waiting at the level.</summary>
    public enum LANRERIAAuthorizationAlert
    {
        None = 0,
        Email = 1,
        SMS = 2
    }

    /// <summary>Attribute an authorisation group's users are assigned by (None: all).</summary>
    public enum LANRERIAAuthorizationAttribute
    {
        None = 0,
        Branch = 1,
        Division = 2,
        Department = 3,
        Godown = 4,
        Brand = 5,
        Project = 6,
        ItemGroup = 7,
        Classification = 8
    }

    /// <summary>One user of an authorisation group and the attribute values (ids joined by commas, or "All") the user authorises.</summary>
    public class LANRERIAWebAuthorizationGroupDetail
    {
        public string ID { get; set; }
        public IDName User { get; set; }
        public IDName Attribute1MappingIDs { get; set; }
        public IDName Attribute2MappingIDs { get; set; }
        public IDName Attribute3MappingIDs { get; set; }

        public LANRERIAWebAuthorizationGroupDetail()
        {
            ID = "";
            User = new IDName();
            Attribute1MappingIDs = new IDName();
            Attribute2MappingIDs = new IDName();
            Attribute3MappingIDs = new IDName();
        }
    }

    /// <summary>One level of an authorisation matrix row: the group that authorises and how it is asked and told.</summary>
    public class LANRERIAWebAuthorizationMatrixLevelInfo
    {
        public IDName AuthGroup { get; set; }
        public LANRERIAApprovalThrough ApprovalThrough { get; set; }
        public LANRERIAAuthorizationAlert Alert { get; set; }
        public bool AttachPrintFormat { get; set; }

        public LANRERIAWebAuthorizationMatrixLevelInfo()
        {
            AuthGroup = new IDName();
        }

        /// <summary>Reads the level from a ConAuthorizationMatrixDetail row (AuthGroupID, AuthGroupName, ApprovalThrough, Alert, AttachPrintFormat).</summary>
        public void Display(DataRow dr)
        {
            AuthGroup = new IDName(LANRERIAConvert.ToString(dr["AuthGroupID"]), dr.Table.Columns.Contains("AuthGroupName") ? LANRERIAConvert.ToString(dr["AuthGroupName"]) : "");
            ApprovalThrough = (LANRERIAApprovalThrough)LANRERIAConvert.ToInt32(dr["ApprovalThrough"]);
            Alert = (LANRERIAAuthorizationAlert)LANRERIAConvert.ToInt32(dr["Alert"]);
            AttachPrintFormat = LANRERIAConvert.ToInt32(dr["AttachPrintFormat"]) == 1;
        }
    }

    /// <summary>One amount band of an authorisation matrix and the groups of its (up to eight) levels.</summary>
    public class LANRERIAWebAuthorizationMatrixDetail
    {
        public string ID { get; set; }
        public double FromAmount { get; set; }
        public double ToAmount { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level1 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level2 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level3 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level4 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level5 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level6 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level7 { get; set; }
        public LANRERIAWebAuthorizationMatrixLevelInfo Level8 { get; set; }

        public LANRERIAWebAuthorizationMatrixDetail()
        {
            ID = "";
            Level1 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level2 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level3 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level4 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level5 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level6 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level7 = new LANRERIAWebAuthorizationMatrixLevelInfo();
            Level8 = new LANRERIAWebAuthorizationMatrixLevelInfo();
        }
    }

    /// <summary>An e-mail or SMS to send (LANRERIAWebEmailUtility.SendEmailSMS).</summary>
    public class EmailSMSMessageDetails
    {
        public LANRERIAWebMessageType EmailSMS { get; set; }
        public string MessageSubject { get; set; }
        public string MessageBody { get; set; }
        public string SMSBody { get; set; }
        public List<string> AttachmentFilePaths { get; set; }
        public List<EmailSMSRecipientDetails> MessageRecipients { get; set; }

        public EmailSMSMessageDetails()
        {
            MessageSubject = "";
            MessageBody = "";
            SMSBody = "";
            MessageRecipients = new List<EmailSMSRecipientDetails>();
        }
    }

    /// <summary>A recipient of an e-mail or SMS.</summary>
    public class EmailSMSRecipientDetails
    {
        public string EmailID { get; set; }
        public string MobileNo { get; set; }
    }
}
