/*
 * Self-hosts six WCF REST services and adjusts WCF dispatching so that on Mono it behaves as it
 * does on .NET; two enums number the kinds of web query to get and to set. Main builds one
 * WebServiceHost per service type, adds OperationNameBehavior to each host before opening it, and
 * then blocks. When a host opens, that behavior adds BadRequestHandler to every channel
 * dispatcher. It also wraps every operation's invoker in an OperationNameInvoker, which stores the
 * operation's name in the request's UriTemplateMatch.Data before the real invoker runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections.ObjectModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using SyreZa;
using Newtonsoft.Json.Linq;
using SmartAssembly.Attributes;
using StackExchange.Redis;

namespace SyreZa
{
    public partial class LANRERIAWebDBQueries
    {
        public LANRERIAWebDBQueries()
        {
            
        }


        [DoNotObfuscateAttribute]
        [DoNotObfuscateType]
        public enum LANRERIAGetWebQuerySubType
        {
            None = 0,
            GetWbActivities = 1,
            GetBlog = 2,
            GetEvent = 3,
            GetNews = 4,
            GetThought = 5,
            GetNotification = 6,
            GetNewJoinee = 8,
            GetTodayBirthdayAnniversary = 9,
            GetPendingTaskForUser = 10,
            GetLeaveTypeWiseSummary = 11,
            GetLeaveTypeWiseDetail = 12,
            GetEmployeeReportingHierarchy = 13,
            GetEmployeeSearch = 14,
            GetCustomerSearch = 15,
            GetEmployeeInfo = 16,
            GetCustomerInfo = 17,
            GetUserImage = 18,
            GetChildEmployeeForAttendanceApproval = 19,
            GetAllEmployees = 20,
            GetMstLeave = 21,
            GetPayEtLeaveMaxVno = 22,
            GetMstLeaveList = 23,
            GetMstLeaveDetailbyVid = 24,
            GetMstAdminExpenses = 25,
            GetEtExpenseClaimMaxVno = 26,
            GetPayMstLoanScheme = 27,
            GetMstLoanList = 28,
            GetPayEtLoanMaxVno = 29,
            GetPayMstITDeduction = 30,
            GetPayMstITDeclaration = 31,
            GetPayETEmpITDeclarationList = 32,
            GetMstLoanDetailbyVid = 33,
            GetEtExpenseClaimList = 34,
            GetEtExpenseClaimbyVid = 35,
            GetPMEtTimeSheetList = 36,
            GetConAttributeConfig = 37,
            GetMstLedgerAttribute = 38,
            GetMstLedger = 39,
            GetAttachCategory = 40,
            GetEtDocumentAttachment = 41,
            GetMstEmployee = 42,
            GetPayMstEmployeeLeaveApplicable = 43,
            GetPayMstEmployeePosting = 44,
            GetPayMstEmployeePerquisite = 45,
            GetPayMstEmployeeSalary = 46,
            GetPayMstEmployeeQualification = 47,
            GetPayMstEmployeeExperience = 48,
            GetPayMstEmployeeNominee = 49,
            GetMstCity = 50,
            GetMstState = 51,
            GetMstCountry = 52,
            GetWebAttendance = 53,
            GetFunction = 54,
            GetActivity = 55,
            GetPMEtTimeSheetMaxVno = 56,
            GetPMEtTimeSheetbyVid = 57,
            GetPasswordPolicy = 58,
            GetTimeSheetAttributeConfig = 59,
            GetMobWbAttendance = 60,
            GetMstItemAssests = 61,
            GetEtRequisitionMaxVno = 62,
            GetEtRequisitionList = 63,
            GetEtRequisitionDetailbyVid = 64,
            GetETAuthorizationStatus = 65,
            GetMstItemMainGroup = 66,
            GetMstItemGroup = 67,
            GetMstItemSubGroup = 68,
            GetMstItem = 69,
            GetMstItemDetailbyID = 70,
            GetPayEtEmployeePerquisiteList = 71,
            GetPayEtEmployeePerquisite = 72,
            GetEtDocumentAttachmentPerquisite = 73,
            GetPayETEmpGP_TT_TourList = 74,
            GetPayETEmpGP_TT_Tour = 75,
            GetPayETEmpGP_TT_TourMaxVno = 76,
            GetConNotificationConfiguration = 77,
            GetPayEtRecruitEvaluationList = 78,
            GetMstBranchWarehouse = 79,
            GetConRecruitmentPanel = 80,
            GetPayEtRecruitVacancy = 81,
            GetPayEtRecruitCandidate = 82,
            GetPayEtRecruitCandidateInfo = 83,
            GetCanEvaluationCriteria = 84,
            GetPayEtRecruitEvaluationMaxVno = 85,
            GetPayEtRecruitEvaluationbyID = 86,
            GetMstBusinessPartner = 87,
            GetMstMiscellaneous = 88,
            GetDocumentThrough = 89,
            GetEtOrderFileMaxVno = 90,
            GetMstItemImageByID = 91,
            GetEtOrderFileList = 92,
            GetMstItemAttribute = 93,
            GetMstItemSub = 94,
            GetEtOrderFileByID = 95,
            GetChildEmployeeForLeaveApproval = 96,
            GetChildEmployeeForLoanApproval = 97,
            GetChildEmployeeForAssetApproval = 98,
            GetChildEmployeeForExpenseClaimApproval = 99,
            GetConMobileConfig = 100,
            GetMiscQuery = 102,
            GetTerritaryList = 103,
            GetPartyForTerritary = 104,
            GetSubordinateInfoList = 105,
            GetRptDataFilterMaster = 106,
            GetChart1Data = 107,
            GetChart2Data = 108,
            GetChart3Data = 109,
            GetChart4Data = 110,
            GetConUIListView = 111,
            GetRptDataReportMaster = 112,
            GetRptDataViewDetail = 113,
            GetEtGPSData = 114,
            GetRptDataViewDetailByRptID = 115,
            GetAndriodVersion = 116,
            GetRetailerCategory = 118,
            GetMstRetailerMaxCode = 119,
            GetEtSecondarySalesUploadMaxVno = 121,
            GetWebRptDataViewDetail = 125,
            GetPartyInvoiceDetails = 127,
            GetReportMenuObjectmaster = 130,
            GetLedgerAttributeProperty = 131,
            GetActivityListForFunction = 132,
            GetHRIssueCategory = 133,
            GetTransactionMaxVno = 134,
            GetMstBusinessPartnerWithCriteria = 135,
            GetMstBranchWarehouseWithCriteria = 136,
            GetEtCustomerComplaintList = 137,
            GetEtCustomerComplaintMaxVno = 138,
            GetEtCustomerComplaintDetailsByID = 139,
            GetEmployeeInfoWithCriteria = 140,
            GetTaxRateForItem = 141,
            GetReferalBank = 142,
            GetValidateImei = 143,
            GetMstTDSSection = 144,
            GetSalesExecutive = 145,
            GetMstTerritory = 146,
            GetMstItemSecondary = 147,
        }
        /// <summary>
        /// These numbers are also set by hand, with 53 to 58 left out between SaveEtOrderScheduling
        /// and SaveWebRptDataViewDetail.
        /// </summary>
        public enum LANRERIASetWebQuerySubType
        {
            None = 0,
            SaveUserLog = 1,
            SaveWebActivities = 2,
            SaveAttendance = 3,
            UpdateAttendance = 4,
            SavePayEtLeave = 5,
            SavePayETLeaveDetail = 6,
            SavePayEtLeaveTransaction = 7,
            DeletePayEtLeave = 8,
            DeletePayEtLeaveDetail = 9,
            SaveExpenseClaim = 10,
            SaveExpenseClaimDetails = 11,
            SaveLoanApplication = 12,
            SaveLoanApplicationDetails = 13,
            SavePayETEmpITDeclaration = 14,
            DeletePayETEmpITDeclaration = 15,
            DeletePayMstLoan = 16,
            DeletePayEtExpenseClaim = 17,
            DeleteExpenseClaimDetail = 18,
            SaveEtVoucherDetailExtin = 19,
            SaveEtDocumentAttachment = 20,
            DeletePayMstEmployeeQualification = 21,
            SavePayMstEmployeeQualification = 22,
            DeletePayMstEmployeeExperience = 23,
            SavePayMstEmployeeExperience = 24,
            SavePayMstEmployee = 25,
            DeletePayMstEmployeeNominee = 26,
            SavePayMstEmployeeNominee = 27,
            SavePMEtTimeSheet = 28,
            SavePMEtTimeSheetDetail = 29,
            SaveMobInTimeWbAttendance = 30,
            SaveMobOutTimeWbAttendance = 31,
            DeletePMEtTimeSheet = 32,
            SaveEtRequisition = 33,
            SaveEtRequisitionDetail = 34,
            DeleteEtRequisition = 35,
            SaveMobEtGPSData = 36,
            SavePayEtEmployeePerquisite = 37,
            SaveEtDocumentAttachmentPerquisite = 38,
            DeletePayEtEmployeePerquisite = 39,
            SavePayETEmpGP_TT_Tour = 40,
            SavePayEtRecruitEvaluation = 41,
            DeletePayEtRecruitEvaluationDetail = 42,
            SavePayEtRecruitEvaluationDetail = 43,
            DeletePayEtRecruitEvaluation = 44,
            DeleteEtOrderSecondary = 45,
            DeleteEtOrderDetail = 46,
            SaveEtOrderFile = 47,
            SaveEtDocumentExtin = 48,
            SaveEtOrderFileDetail = 49,
            SaveEtDocumentDetailExtin = 50,
            SaveEtMultiDetail = 51,
            SaveEtOrderScheduling = 52,
            SaveWebRptDataViewDetail = 59,
            DeleteWebRptDataViewDetail = 60,
            SaveEtCustomerComplaint = 61,
            SaveEtCustomerComplaintDetail = 62,
            SetMiscQuery = 63,
            SaveEtPaymentCollection = 64,
            DeletePayETEmpGP_TT_Tour = 65,
            SaveEtPromoterSalesUpdate = 66,
            SaveMstBusinessPartner = 67,
        }

    }

    /// <summary>
    /// Starts the six REST services self-hosted, at the base addresses that App.config gives each
    /// one, and keeps them open until the process is stopped.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // The list keeps each opened host referenced for the life of the process; no host is
            // ever closed, since Main never returns.
            List<WebServiceHost> hosts = new List<WebServiceHost>();
            // Services open one after another in this order. If one fails to open, the exception
            // leaves Main and the hosts after it are never created.
            foreach (Type service in new Type[] { typeof(FWConfigurationService), typeof(FWDataService), typeof(FWPayrollService), typeof(FWBusinessVerticleService), typeof(FWImportService), typeof(FWReportService) })
            {
                WebServiceHost host = new WebServiceHost(service);
                // The behavior must be in the description before Open, because WCF calls
                // ApplyDispatchBehavior while opening; if it were added afterwards it would have
                // no effect.
                host.Description.Behaviors.Add(new OperationNameBehavior());
                host.Open();
                hosts.Add(host);
                // Prints one line for every endpoint the host built, so a host with several base
                // addresses prints several lines.
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                    Console.WriteLine("Listening: " + endpoint.Address);
            }
            // Blocks the main thread for good while the hosts serve requests on WCF's own threads;
            // without this wait Main would return and the process could end with it.
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// APIExtendedData reads the operation's name from UriTemplateMatch.Data, which WCF on .NET
        /// fills and Mono leaves empty: each operation's invoker fills it before the call.
        /// </summary>
        private class OperationNameBehavior : IServiceBehavior
        {
            /// <summary>
            /// IServiceBehavior requires this hook and the one below, and both do nothing here; all
            /// the work happens in ApplyDispatchBehavior.
            /// </summary>
            public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters) { }

            public void Validate(ServiceDescription description, ServiceHostBase host) { }

            public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
            {
                // Runs once per host during Open, after WCF has built the dispatchers, so every
                // operation of every endpoint on every channel gets the handler and the wrapped
                // invoker.
                foreach (ChannelDispatcher channel in host.ChannelDispatchers)
                {
                    channel.ErrorHandlers.Add(new BadRequestHandler());
                    foreach (EndpointDispatcher endpoint in channel.Endpoints)
                        foreach (DispatchOperation operation in endpoint.DispatchRuntime.Operations)
                            operation.Invoker = new OperationNameInvoker(operation.Invoker, operation.Name);
                }
            }
        }

        /// <summary>
        /// A request that can not be read (a query value that does not parse, an enum by name in a body) faults
        /// before its operation; Mono can not write that fault and the process ends. WCF on .NET answers it with
        /// 400 Bad Request and goes on: the fault is given here as that answer, with the exception's message.
        /// An operation's own exception comes here while its request is still served (OperationContext.Current
        /// set) and is left to WCF's own answer: 500 with its message, as serviceDebug in App.config asks.
        /// </summary>
        private class BadRequestHandler : IErrorHandler
        {
            /// <summary>
            /// Returning false leaves the error marked as not handled here, so WCF carries on with
            /// its own handling after the fault is sent.
            /// </summary>
            public bool HandleError(Exception error) { return false; }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                // OperationContext.Current is null outside a running operation. That null is the
                // only sign used to tell a request that could not be read from an operation's own
                // exception.
                if (OperationContext.Current != null)
                    return;
                // The cast to object selects the overload that takes a message body, so the
                // exception text becomes the body. With a plain string, the overload that takes a
                // MessageFault and an action would also fit the null. The action is left null for
                // this reply.
                fault = Message.CreateMessage(version, null, (object)error.Message);
                // The status travels as a message property that the HTTP transport reads when it
                // writes the reply, while the body stays the exception text.
                fault.Properties.Add(HttpResponseMessageProperty.Name, new HttpResponseMessageProperty { StatusCode = System.Net.HttpStatusCode.BadRequest });
            }
        }

        /// <summary>
        /// Passes every member through to the wrapped invoker and adds only the naming step in the
        /// synchronous Invoke. InvokeBegin and InvokeEnd forward unchanged, so an operation run
        /// that way gets no name set here.
        /// </summary>
        private class OperationNameInvoker : IOperationInvoker
        {
            private readonly IOperationInvoker m_Invoker;
            /// <summary>
            /// The operation name is captured when the behavior is applied and stays fixed for the
            /// life of the host.
            /// </summary>
            private readonly string m_Name;

            internal OperationNameInvoker(IOperationInvoker invoker, string name)
            {
                m_Invoker = invoker;
                m_Name = name;
            }

            public bool IsSynchronous { get { return m_Invoker.IsSynchronous; } }

            public object[] AllocateInputs() { return m_Invoker.AllocateInputs(); }

            public object Invoke(object instance, object[] inputs, out object[] outputs)
            {
                // WebOperationContext.Current is the context of the request being served on this
                // thread, so the match read here belongs to the call about to run.
                UriTemplateMatch match = WebOperationContext.Current.IncomingRequest.UriTemplateMatch;
                // Data is filled only when it is empty, so on .NET, where WCF has already set it,
                // the value stays as it is. A request with no template match is passed on
                // untouched.
                if (match != null && match.Data == null)
                    match.Data = m_Name;
                // The real invoker runs after Data is set, so the operation and anything it calls,
                // such as APIExtendedData, can already read the name.
                return m_Invoker.Invoke(instance, inputs, out outputs);
            }

            public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state) { return m_Invoker.InvokeBegin(instance, inputs, callback, state); }

            public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) { return m_Invoker.InvokeEnd(instance, out outputs, result); }
        }
    }
}
