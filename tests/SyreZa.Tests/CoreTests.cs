/*
 * Sends requests to the started host over HTTP and checks the header check that every operation
 * passes first. A spoiled header is refused with one code and with a message that names that
 * header. A request that fails to parse, or an operation that throws, gets an HTTP error. In both
 * of those cases an ordinary call made straight after still returns 8000, so one failure does not
 * stop the host from serving.
 */
using System.Net.Http;
using Xunit;

namespace SyreZa.Tests
{
    /// <summary>
    /// APIExtendedData.GetExtendedData: every operation starts by checking the request headers.
    /// </summary>
    [Collection("host")]
    public class CoreTests
    {
        /// <summary>
        /// Every refused-header case expects this code, whichever header is spoiled.
        /// </summary>
        private const int ApiKeyMissingOrInvalid = 8003;
        private readonly HostFixture m_Host;

        public CoreTests(HostFixture host)
        {
            m_Host = host;
        }

        [Theory]
        [InlineData("apikey", null, "InvalidHeader - apikey")]
        [InlineData("company_id", "5a7e0000-0000-4000-8000-0000000000ff", "InvalidHeader - company_id")]
        [InlineData("session_id", "5a7e0000-0000-4000-8000-0000000000ff", "InvalidHeader - session_id")]
        [InlineData("user_id", null, "InvalidHeader - user_id")]
        public void A_request_with_a_bad_header_is_refused(string header, string value, string message)
        {
            // Only the named header differs from the seeded set, so the refusal can come only from
            // the header check.
            var ret = m_Host.Call("FWConfigurationService", "GetAllCompanyList", headers: Headers.Seeded().With(header, value));

            Assert.Equal(ApiKeyMissingOrInvalid, (int)ret["ReturnCode"]);
            Assert.Equal(message, (string)ret["Message"]);
        }

        [Fact]
        public void An_unreadable_request_is_answered_and_the_next_is_served()
        {
            using (var client = new HttpClient())
            using (HttpResponseMessage response = client.GetAsync(HostFixture.BaseUrl + "FWPayrollService.svc/Display_Holidays?Year=abc&StateID=x").Result)
                Assert.False(response.IsSuccessStatusCode);

            // This call is made straight after the failed request and still succeeds, so the host
            // kept serving.
            Assert.Equal(8000, (int)m_Host.Call("FWConfigurationService", "GetAllCompanyList")["ReturnCode"]);
        }

        [Fact]
        public void An_operations_own_exception_answers_500_with_its_message_and_the_next_is_served()
        {
            // No licence ships: GetAboutInfo reads the modules of the licence it could not load.
            var request = new HttpRequestMessage(HttpMethod.Get, HostFixture.BaseUrl + "FWConfigurationService.svc/GetAboutInfo");
            foreach (var header in Headers.Seeded().Values)
                request.Headers.Add(header.Key, header.Value);
            using (var client = new HttpClient())
            using (HttpResponseMessage response = client.SendAsync(request).Result)
            {
                // The body carries the exception's own message text.
                Assert.Equal(500, (int)response.StatusCode);
                Assert.Contains("Object reference not set to an instance of an object", response.Content.ReadAsStringAsync().Result);
            }

            Assert.Equal(8000, (int)m_Host.Call("FWConfigurationService", "GetAllCompanyList")["ReturnCode"]);
        }
    }
}
