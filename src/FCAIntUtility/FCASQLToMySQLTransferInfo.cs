using System.Runtime.Serialization;

namespace FCAIntUtility
{
    /// <summary>The two parameters of TransferDataFromSQLToMySQL as one request body: the SQL Server source, the MySQL target.</summary>
    [DataContract]
    public class FCASQLToMySQLTransferInfo
    {
        [DataMember] public FCASQLConnectionInfo SQLInfo;
        [DataMember] public FCAMySQLConnectionInfo MySQLInfo;
    }
}
