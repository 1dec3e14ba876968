/*
 * Carries a support ticket for data contract transfer and checks it before use. IsValid both
 * checks and repairs the ticket. It gives the ticket a fresh GUID when ID is not accepted, rejects
 * a missing company, user or subject, and fills a null Division. Callers should therefore run it
 * before reading ID or Division.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A support ticket raised from the application: who and where it comes from, the issue, and an
    /// optional attachment.
    /// </summary>
    [DataContract]
    public class LANRERIAWebSupportTicketInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string TicketNo = string.Empty;
        [DataMember] public IDName Company = new IDName();
        [DataMember] public IDName User = new IDName();
        [DataMember] public IDName Division = new IDName();
        [DataMember] public string CellNo = string.Empty;
        [DataMember] public string Email = string.Empty;
        [DataMember] public string ApplicationName = string.Empty;
        [DataMember] public string ApplicationVersion = string.Empty;
        [DataMember] public int ApplicationDate;
        [DataMember] public int IssueType;
        [DataMember] public int ModuleType;
        [DataMember] public string ObjectName = string.Empty;
        [DataMember] public string Subject = string.Empty;
        [DataMember] public int TicketPriority;
        [DataMember] public string Description = string.Empty;
        [DataMember] public string DBName = string.Empty;
        [DataMember] public string RegistrationID = string.Empty;
        [DataMember] public string Location = string.Empty;
        [DataMember] public string AttachmentName = string.Empty;
        /// <summary>
        /// Attachment has no initializer and stays null until a file is set.
        /// </summary>
        [DataMember] public byte[] Attachment;

        /// <summary>
        /// A ticket needs a valid ID (a new one is given when missing), the company and user it comes
        /// from, and a subject.
        /// </summary>
        public LANRERIAServiceRetObject IsValid(LANRERIAMenuMaster ObjectType)
        {
            // ID is replaced before any check, so even a ticket rejected below keeps its new ID.
            // For example, an ID of "" becomes a fresh 36-character GUID string.
            if (!LANRERIAValidateData.IsValidGUID(ID))
            {
                ID = System.Guid.NewGuid().ToString();
            }
            // The null test comes first so that the short-circuit || never reads id of a null
            // Company. A failure returns at once and leaves the later fields unchecked.
            if (Company == null || !LANRERIAValidateData.IsValidGUID(Company.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Company");
            }
            if (User == null || !LANRERIAValidateData.IsValidGUID(User.id))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: User");
            }
            // A Subject of "   " is rejected, since IsNullOrWhiteSpace is true for whitespace
            // only.
            if (string.IsNullOrWhiteSpace(Subject))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Subject");
            }
            // Division is optional: a null one is swapped for an empty IDName, and only once every
            // check has passed.
            if (Division == null)
            {
                Division = new IDName();
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }
    }
}
