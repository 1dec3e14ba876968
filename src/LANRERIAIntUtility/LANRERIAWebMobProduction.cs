using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Mobile production: semi-finished goods received against a production order line, with the
    /// raw material consumed from RMWarehouse and the finished serial numbers put into SFGWarehouse.
    /// </summary>
    public class LANRERIAWebMobProductionReceivedInSFGInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public IDName RMWarehouse = new IDName();
        public IDName SFGWarehouse = new IDName();
        public List<LANRERIAMobileProdRMDetailOnReceivedInSFG> RMDetail = new List<LANRERIAMobileProdRMDetailOnReceivedInSFG>();
        public List<LANRERIAMobileProdLookupDetailOnReceivedInSFG> SerialNoDetail = new List<LANRERIAMobileProdLookupDetailOnReceivedInSFG>();
    }

    /// <summary>A raw material consumed for a production order line (ID), with its quantity.</summary>
    public class LANRERIAMobileProdRMDetailOnReceivedInSFG
    {
        public string ID = string.Empty;
        public IDName RMItem = new IDName();
        public IDName RMSubItem = new IDName();
        public double RMQty;
    }

    /// <summary>A finished serial number received as semi-finished item SFGItem for a production order line.</summary>
    public class LANRERIAMobileProdLookupDetailOnReceivedInSFG
    {
        public string POItemID = string.Empty;
        public IDName SFGItem = new IDName();
        public string FinishSerialNo = string.Empty;
    }

    /// <summary>
    /// Mobile production: the testing (TRC) of child parts of an execution order line; the quantity
    /// under test, passed and rejected go into the TRC, OK and rejection warehouses.
    /// </summary>
    public class LANRERIAWebMobProductionChildPartTRCActionInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        public string ExecOrderID = string.Empty;
        public string POItemID = string.Empty;
        public IDName TRCWarehouse = new IDName();
        public IDName TRCOKWarehouse = new IDName();
        public IDName TRCRejWarehouse = new IDName();
        public List<LANRERIAWebMobProductionChildPartTRCActionDetail> Detail = new List<LANRERIAWebMobProductionChildPartTRCActionDetail>();
    }

    /// <summary>A child part under test: quantities sent to test, passed and rejected, and its serial number when MdApplicable1 is 1.</summary>
    public class LANRERIAWebMobProductionChildPartTRCActionDetail
    {
        public IDName Item = new IDName();
        public IDName SubItem = new IDName();
        public IDName Unit = new IDName();
        public double QCQty;
        public double OKQty;
        public double RejQty;
        public string SerialNo = string.Empty;
        public int MdApplicable1;
        public string Remark = string.Empty;
    }
}
