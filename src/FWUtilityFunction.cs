/*
 * Holds shared helpers for return objects, data transfer and date literals. One copies the logged
 * queries onto a return object. One bulk-copies a SQL Server database into MySQL through the
 * static SqlCon and MySqlCon connections. One formats a DateTime as a literal for the database
 * mode FCADBQueries is in. A private one maps SQL Server column type codes to parameter types for
 * the copy. The transfer reads the column catalogue once and drives both the insert text and the
 * parameter list from the same rows, so columns and values stay aligned by position.
 */
using System; using System.Data; using System.Linq; using System.Drawing; using System.Text; using System.Security; using System.Reflection; using System.Collections.Generic; using FCAIntUtility; using LANRERIAIntUtility; 

namespace SyreZa
{
    internal static class FWUtilityFunction
    {
        /// <summary>
        /// Sets Queries from FWDataFunctions.LogQuery and returns the same instance; null passes
        /// through unchanged.
        /// </summary>
        internal static LANRERIAServiceRetObject ReturnWithQuery(LANRERIAServiceRetObject retObject)
        {
            if (retObject != null)
            {
                retObject.Queries = FWDataFunctions.LogQuery;
            }
            return retObject;
        }
        /// <summary>
        /// Copies every user table from SQL Server into MySQL, table by table: each target table is
        /// emptied and then refilled row by row. Row errors are collected, and copying continues
        /// after them; a table whose delete fails is not refilled, and its error is collected too.
        /// </summary>
        internal static LANRERIAServiceRetObject TransferDataFromSQLToMySQL(FCASQLConnectionInfo SQLInfo, FCAMySQLConnectionInfo MySQLInfo)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            // These settings are static, so they change the connection for every later user of
            // SqlCon and MySqlCon. Passing true forces a new connection even when one is already
            // open.
            SqlCon.ServerAddress = SQLInfo.ServerName;
            SqlCon.UserName = SQLInfo.UserName;
            SqlCon.Password = SQLInfo.Password;
            SqlCon.DBName = SQLInfo.DBName;
            if (!SqlCon.SetConnectionObject(true))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Unable to connect with SQL");
            }
            MySqlCon.ServerAddress = MySQLInfo.ServerName;
            MySqlCon.UserName = MySQLInfo.UserName;
            MySqlCon.Password = MySQLInfo.Password;
            MySqlCon.DBName = MySQLInfo.DBName;
            MySqlCon.Port = MySQLInfo.Port;
            if (!MySqlCon.SetConnectionObject(true))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Unable to connect with MySQL");
            }

            string strErrorInfo = "";
            // Returns one row per column, ordered by table and column id, so each table's columns
            // appear together and in their defined order; sysdiagrams is left out.
            DataSet dst = SqlCon.GetData(
           " Select t.name as table_name, c.name as column_name, c.xtype,  (select top 1 is_primary_key from sys.indexes i where i.object_id = c.id and i.index_id = c.colid) as is_primary_key " +
           " from sys.tables t " +
           " left outer join syscolumns c on c.id = t.object_id " +
           " where t.type = 'U' And t.name not in ('sysdiagrams') " +
           " order by t.name, c.colid"
            , out strErrorInfo);


            List<string> lstTablesDone = new List<string>();
            List<string> lstErrorList = new List<string>();

            foreach (DataRow drw in dst.Tables[0].Rows)
            {
                string strTableName = LANRERIAConvert.ToString(drw["table_name"]);
                // Each table appears once per column in the catalogue, so this list makes sure
                // each one is copied only once.
                if (lstTablesDone.Contains(strTableName)) { continue; }
                lstTablesDone.Add(strTableName);

                DataSet dsSave = SqlCon.GetData("Select * from " + strTableName, out strErrorInfo);
                // A table whose select fails is reported and left as it is; an empty one is still
                // emptied in MySQL.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { lstErrorList.Add(strErrorInfo); continue; }
                // SqlCon.GetData returns null with no error text when it cannot connect; such a
                // table is skipped before its delete and is left untouched.
                if (dsSave == null || dsSave.Tables.Count == 0) { continue; }

                // Picks this table's column rows back out of the catalogue, using a DataTable
                // filter expression that contains the table name.
                DataRow[] dRows = dst.Tables[0].Select("table_name = '" + strTableName + "'");
                string strMySQLDestFields = "";
                string strMySQLDestFieldsParam = "";
                int intParCount = 0;

                foreach (DataRow dRow in dRows)
                {
                    // Column names are wrapped in backticks, and placeholders are numbered by
                    // position: columns ID and Name give "`ID`,`Name`" and "@0,@1".
                    string cc = "`" + LANRERIAConvert.ToString(dRow["column_name"]) + "`";
                    strMySQLDestFields = strMySQLDestFields + cc + ",";
                    strMySQLDestFieldsParam = strMySQLDestFieldsParam + "@" + intParCount + ",";
                    intParCount++;
                }

                // Drops the trailing comma from both lists.
                strMySQLDestFields = strMySQLDestFields.Remove(strMySQLDestFields.Length - 1);
                strMySQLDestFieldsParam = strMySQLDestFieldsParam.Remove(strMySQLDestFieldsParam.Length - 1);

                // The target table is emptied before any insert. A failed delete skips the table,
                // so no rows are added on top of existing data.
                string delErr = MySqlCon.ExecuteCommands("Delete From " + strTableName, null);
                if (!string.IsNullOrWhiteSpace(delErr)) { lstErrorList.Add(delErr); continue; }

                string sqlInsert = "Insert Into " + strTableName + "(" + strMySQLDestFields + ") Values (" + strMySQLDestFieldsParam + ")";
                foreach (DataRow dtblSourceRow in dsSave.Tables[0].Rows)
                {
                    List<MySqlCon.QueryParamML> lstSQLParams = new List<MySqlCon.QueryParamML>();
                    foreach (DataRow dwRow in dRows)
                    {
                        // Values are added in the same dRows order used for the column list, so
                        // the i-th value binds to @i. Each value is read from the source row by
                        // column name and typed through GetParamType.
                        MySqlCon.QueryParamML par = new MySqlCon.QueryParamML(GetParamType(
                            LANRERIAConvert.ToInt32(dwRow["xtype"])), dtblSourceRow[LANRERIAConvert.ToString(dwRow["column_name"])], 0);
                        lstSQLParams.Add(par);
                    }

                    string retErr = MySqlCon.ExecuteCommands(sqlInsert, lstSQLParams);
                    // A failed row is recorded and the remaining rows still run.
                    if (!string.IsNullOrWhiteSpace(retErr)) { lstErrorList.Add(retErr); }
                }
            }
            // When any error was collected, ReturnCode stays Error and the messages go back as
            // JSON in JsonDataTable.
            if (lstErrorList.Count > 0)
            {
                retObj.ReturnCode = LANRERIAServiceError.Error;
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(lstErrorList);
            }
            else
            {
                retObj.Message = "";
                retObj.ReturnCode = LANRERIAServiceError.NoError;
            }
            return retObj;
        }
        /// <summary>
        /// Returns a date literal for embedding in query text. For SQL Server it is a
        /// convert(datetime, 'dd/MM/yyyy HH:mm:ss', 103) call, whose style 103 reads the day first.
        /// For MySQL it is a quoted yyyy-MM-dd HH:mm:ss string. Seconds are kept and fractions are
        /// dropped.
        /// </summary>
        internal static string GetDate(DateTime dt)
        {
            string strDT = "convert(datetime, '" + dt.ToString("dd/MM/yyyy HH:mm:ss") + "', 103)";
            if (FCADBQueries.DatabaseMode == LANRERIADatabaseMode.MySQL)
            {
                strDT = "'" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }
            return strDT;
        }

        /// <summary>
        /// Maps the numeric xtype from the column catalogue to a MySqlCon parameter type. Several
        /// codes share a type, and any code not listed falls back to String.
        /// </summary>
        private static MySqlCon.ParamTypeML GetParamType(int sqlDataType)
        {
            switch (sqlDataType)
            {
                case 36: return MySqlCon.ParamTypeML.Guid;
                case 189: return MySqlCon.ParamTypeML.TimeStamp;
                case 56: return MySqlCon.ParamTypeML.Int;
                case 127: return MySqlCon.ParamTypeML.Int;
                case 167: return MySqlCon.ParamTypeML.String;
                case 231: return MySqlCon.ParamTypeML.String;
                case 175: return MySqlCon.ParamTypeML.String;
                case 239: return MySqlCon.ParamTypeML.String;
                case 40: return MySqlCon.ParamTypeML.Date;
                case 62: return MySqlCon.ParamTypeML.Decimal;
                case 58: return MySqlCon.ParamTypeML.DateTime;
                case 48: return MySqlCon.ParamTypeML.Int;
                case 165: return MySqlCon.ParamTypeML.Binary;
                case 52: return MySqlCon.ParamTypeML.Int;
                case 35: return MySqlCon.ParamTypeML.String;
                case 61: return MySqlCon.ParamTypeML.DateTime;
            }
            return MySqlCon.ParamTypeML.String;
        }
    }
}
