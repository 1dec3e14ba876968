using System;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// Masters part: the rules that the common save and validation functions (LANRERIAWebDocumentValidation,
    /// LANRERIAWebSaveDisplayCommonFunction) hold, through the service operations that reach them.
    /// </summary>
    [Collection("host")]
    public class MastersTests
    {
        private const int NoError = 8000;
        private const int ITDeductionSection = 2222;   // LANRERIAMenuMaster.ITDeductionSection, kept in PayMstCommon
        private readonly HostFixture m_Host;

        public MastersTests(HostFixture host)
        {
            m_Host = host;
        }

        private static object PayMaster(string name)
        {
            return new
            {
                CommonInfo = new { ID = Guid.NewGuid().ToString(), Name = name, MasterType = ITDeductionSection, NewMode = true, FLName = "", Code = new { Prefix = "", Num = 0, Suffix = "" },
                    ProcessVariables = new { }, VoucherStatusInfo = new { }, AttachmentDetail = new object[0] },
                SubType = 0,
                SubTypeName = "",
                Parent = new { id = "", name = "" },
                Misc1 = ""
            };
        }

        [Fact]
        public void A_second_master_under_a_name_already_used_is_refused()
        {
            string name = "Section 80C " + Guid.NewGuid().ToString("N").Substring(0, 6);
            JObject first = m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(name));
            Assert.True((int)first["ReturnCode"] == NoError, (string)first["Message"]);

            // The duplicate check compares names as the database does, so the case of the letters does not matter.
            JObject second = m_Host.Call("FWPayrollService", "SaveUpdate_PayCommonMaster", body: PayMaster(name.ToUpperInvariant()));

            Assert.NotEqual(NoError, (int)second["ReturnCode"]);
            Assert.Equal("Duplicate Record Exist", (string)second["Message"]);
        }
    }
}
