/*
 * Adds helpers to the shared header classes. Transaction and master headers turn their fields into
 * request objects for attachments, new/edit/delete logs, numbering and voucher exceptions, and the
 * voucher-number class joins prefix, padded number and suffix. Transaction inputs carry the
 * document's own VDate, while master inputs carry the current time. Numbering goes in two steps:
 * the numbering input goes out first, then GenerateCombinedVNo or GenerateCombinedCode writes
 * CombineVoucherNumber. The attachment, log and narration helpers read that number, so they carry
 * the final one only after that second step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANRERIAIntUtility
{
    public partial class LANRERIAWebTransactionCommonInfo
    {
        /// <summary>The document's detail rows removed on the screen (DetailDeleteIDs), as one comma-separated list without blanks.</summary>
        public string GetDeleteIDs()
        {
            // A null or blank value returns empty before Split is reached, which would throw on
            // null.
            if (string.IsNullOrWhiteSpace(DetailDeleteIDs)) return string.Empty;
            // Pieces are trimmed of spaces, then of single quotes, and empty ones are dropped, so
            // "'11', '12',,'13'" gives "11,12,13". Spaces inside the quotes survive because the
            // quote trim runs last: "' 12'" gives " 12".
            return string.Join(",", DetailDeleteIDs.Split(',').Select(x => x.Trim().Trim('\'')).Where(x => x.Length > 0));
        }

        /// <summary>
        /// Attachments are keyed by this document's ID and VType and labelled with its combined
        /// number.
        /// </summary>
        public LANRERIAInputFor_SaveAttachment InputFor_SaveAttachment()
        {
            LANRERIAInputFor_SaveAttachment input = new LANRERIAInputFor_SaveAttachment();
            input.AttachmentDetail = AttachmentDetail;
            input.VID = ID;
            input.VType = VType;
            input.CombineVoucherNumber = VNo.CombineVoucherNumber;
            input.VDate = VDate;
            return input;
        }

        public LANRERIAInputFor_NewEditDeleteLog InputFor_NewEditDeleteLog()
        {
            LANRERIAInputFor_NewEditDeleteLog input = new LANRERIAInputFor_NewEditDeleteLog();
            input.VType = VType;
            input.VID = ID;
            input.CombineVoucherNumber = VNo.CombineVoucherNumber;
            input.VDate = VDate;
            // Unlike the master version, this log entry carries the header's branch and division
            // ids.
            input.BranchID = Branch.id;
            input.DivisionID = Division.id;
            input.DisplayJSON = DisplayJSON;
            return input;
        }

        /// <summary>What the numbering system numbers this document from: its type, date, branch, division and typed prefix/suffix.</summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            LANRERIAInputFor_GetVoucherNumber input = new LANRERIAInputFor_GetVoucherNumber();
            input.VType = VType;
            // Only the numbering input gets VDate parsed to a DateTime through LANRERIAConvert;
            // the other inputs pass it on as text.
            input.VDate = LANRERIAConvert.ToDateTimeFromString(VDate);
            input.NewMode = NewMode;
            input.VID = ID;
            input.BranchID = Branch.id;
            input.DivisonID = Division.id;
            input.Prefix = VNo.Prefix;
            input.Num = VNo.Num;
            input.Suffix = VNo.Suffix;
            input.VoucherNumberAlphaNumeric = VNo.DirectAlphaNumericNumber;
            return input;
        }

        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = new LANRERIAInputFor_GetVoucherException();
            input.VType = VType;
            input.VDate = VDate;
            input.BranchID = Branch.id;
            input.DivisionID = Division.id;
            return input;
        }

        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration, with the
        /// voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            // A null or blank default returns empty before Replace is reached, which would throw
            // on null.
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            // Replace is case-sensitive and fills every occurrence of the token. For example,
            // "Sale LANRERIA_QUERY_SERVER_VOUCHER_NUMBER" with number INV/00042 gives "Sale
            // INV/00042".
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", VNo.CombineVoucherNumber);
        }
    }

    public partial class LANRERIAWebMasterCommonInfo
    {
        public LANRERIAInputFor_SaveAttachment InputFor_SaveAttachment()
        {
            LANRERIAInputFor_SaveAttachment input = new LANRERIAInputFor_SaveAttachment();
            input.AttachmentDetail = AttachmentDetail;
            input.VID = ID;
            input.VType = MasterType;
            // When no combined code exists, for example under a manual setup where nothing was
            // ever typed, the master's Name stands in as the label.
            input.CombineVoucherNumber = string.IsNullOrWhiteSpace(Code.CombineVoucherNumber) ? Name : Code.CombineVoucherNumber;
            // There is no document date here, so each call stamps the current local time.
            input.VDate = LANRERIAConvert.ToDateTimeString(DateTime.Now);
            return input;
        }

        public LANRERIAInputFor_NewEditDeleteLog InputFor_NewEditDeleteLog()
        {
            LANRERIAInputFor_NewEditDeleteLog input = new LANRERIAInputFor_NewEditDeleteLog();
            input.VType = MasterType;
            input.VID = ID;
            input.CombineVoucherNumber = string.IsNullOrWhiteSpace(Code.CombineVoucherNumber) ? Name : Code.CombineVoucherNumber;
            input.VDate = LANRERIAConvert.ToDateTimeString(DateTime.Now);
            input.DisplayJSON = DisplayJSON;
            return input;
        }

        /// <summary>What the numbering system codes this master from: its type and typed prefix/number.</summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            LANRERIAInputFor_GetMasterNumber input = new LANRERIAInputFor_GetMasterNumber();
            input.MasterType = MasterType;
            input.VID = ID;
            input.NewMode = NewMode;
            input.Prefix = Code.Prefix;
            input.Num = Code.Num;
            input.VoucherNumberAlphaNumeric = Code.DirectAlphaNumericNumber;
            return input;
        }
    }

    public partial class LANRERIAWebVoucherNumberInfo
    {
        /// <summary>
        /// Joins the voucher number: under a Manual setup the typed alphanumeric number stands as it is; otherwise
        /// Prefix, the number padded to the setup's digits, and Suffix.
        /// </summary>
        public void GenerateCombinedVNo(LANRERIAWebDocumentNumberingSetupInfo Setup, bool NewMode, LANRERIAMenuMaster VType, string VoucherNumberAlphaNumeric)
        {
            if (Setup != null && Setup.CodeAutoMannual == LANRERIACodeAutoMannual.Manual)
            {
                // A blank typed number keeps whatever DirectAlphaNumericNumber already held, while
                // a typed one is trimmed and replaces it.
                if (!string.IsNullOrWhiteSpace(VoucherNumberAlphaNumeric)) DirectAlphaNumericNumber = VoucherNumberAlphaNumeric.Trim();
                CombineVoucherNumber = DirectAlphaNumericNumber;
                return;
            }
            // Automatic mode overwrites DirectAlphaNumericNumber with the unpadded number,
            // dropping any text typed earlier.
            DirectAlphaNumericNumber = Num.ToString();
            // The D format pads Num with zeros to NoOfDigits, which is clamped at 0, and there is
            // no padding without a Setup. For example, Prefix "INV/", Num 42, 5 digits and Suffix
            // "/A" give "INV/00042/A". Longer numbers are not cut, and a null prefix or suffix
            // counts as empty.
            CombineVoucherNumber = (Prefix ?? string.Empty) + Num.ToString("D" + (Setup == null ? 0 : Math.Max(0, Setup.NoOfDigits))) + (Suffix ?? string.Empty);
        }

        /// <summary>Joins a master's code as GenerateCombinedVNo does a voucher's (masters have no suffix).</summary>
        public void GenerateCombinedCode(LANRERIAWebMasterNumberingSetupInfo Setup, bool NewMode, LANRERIAMenuMaster MasterType, string VoucherNumberAlphaNumeric)
        {
            if (Setup != null && Setup.CodeAutoMannual == LANRERIACodeAutoMannual.Manual)
            {
                if (!string.IsNullOrWhiteSpace(VoucherNumberAlphaNumeric)) DirectAlphaNumericNumber = VoucherNumberAlphaNumeric.Trim();
                CombineVoucherNumber = DirectAlphaNumericNumber;
                return;
            }
            DirectAlphaNumericNumber = Num.ToString();
            // For example, Prefix "CUS", Num 7 and 4 digits give "CUS0007".
            CombineVoucherNumber = (Prefix ?? string.Empty) + Num.ToString("D" + (Setup == null ? 0 : Math.Max(0, Setup.NoOfDigits)));
        }
    }
}
