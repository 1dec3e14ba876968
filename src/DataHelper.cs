/*
 * Bundles what a set or get call needs: a database type, which query to run and its parameters.
 * Each SetDataInfo constructor fills one of the two query subtypes and sets the other to None.
 * QueryParamML converts each parameter value to its declared type when it is built.
 */
using MySql.Data.MySqlClient;
using StackExchange.Redis;
using System;


namespace SyreZa
{
    //data info used by set and get functions
    internal class SetDataInfo
    {
        internal LANRERIAIntUtility.DatabaseType dbType = LANRERIAIntUtility.DatabaseType.None;
        internal FCADBQueries.LANRERIASetQuerySubType setQuerySubType = FCADBQueries.LANRERIASetQuerySubType.None;
        internal LANRERIAServerQueries.LANRERIASetServerQuerySubType setServerQuerySubType = LANRERIAServerQueries.LANRERIASetServerQuerySubType.None;
        internal QueryParamML[] objParameters = null;
        internal string db_name = "";

        public SetDataInfo(LANRERIAIntUtility.DatabaseType db_type, LANRERIAServerQueries.LANRERIASetServerQuerySubType set_server_query_subType, QueryParamML[] obj_Parameters)
        {
            dbType = db_type;
            setQuerySubType = FCADBQueries.LANRERIASetQuerySubType.None;
            setServerQuerySubType = set_server_query_subType;
            objParameters = obj_Parameters;
        }
        /// <summary>
        /// Because of params, calling with no parameters stores an empty array, while the
        /// constructor above stores whatever array it is given, null included.
        /// </summary>
        public SetDataInfo(LANRERIAIntUtility.DatabaseType db_type, FCADBQueries.LANRERIASetQuerySubType set_query_subType, params QueryParamML[] obj_Parameters)
        {
            dbType = db_type;
            setQuerySubType = set_query_subType;
            setServerQuerySubType = LANRERIAServerQueries.LANRERIASetServerQuerySubType.None;
            objParameters = obj_Parameters;
        }
        /// <summary>
        /// The raw query string becomes the single Sp-typed parameter of ExecuteMiscQuery.
        /// </summary>
        public SetDataInfo(LANRERIAIntUtility.DatabaseType db_type, string query)
        {
            dbType = db_type;
            setQuerySubType = FCADBQueries.LANRERIASetQuerySubType.ExecuteMiscQuery;
            setServerQuerySubType = LANRERIAServerQueries.LANRERIASetServerQuerySubType.None;
            objParameters = new QueryParamML[] { new QueryParamML(LANRERIAIntUtility.ParamTypeML.Sp, query) };
        }
    }
    //parameter info used by queries
    internal partial class QueryParamML
    {
        internal LANRERIAIntUtility.ParamTypeML m_ParamType = LANRERIAIntUtility.ParamTypeML.None;
        internal String m_ParamName = String.Empty;
        internal object m_ParamValue = null;
        internal QueryParamML(LANRERIAIntUtility.ParamTypeML paramType, object paramValue, int MaxLength = 0)
        {
            // Object arrays are left as they are; any other Varchar value becomes a string in
            // which the literal text u000du000a turns into CR LF, e.g. "Au000du000aB" becomes A, a
            // line break, then B.
            if (paramType == LANRERIAIntUtility.ParamTypeML.Varchar && !(paramValue is object[]))
            {
                paramValue = LANRERIAIntUtility.LANRERIAConvert.ToString(paramValue).Replace("u000du000a", "\r\n");
            }
            m_ParamType = paramType;
            // Int32 and Decimal values are converted here, Decimal to a double, so m_ParamValue
            // holds the converted value instead of the caller's object.
            if (paramType == LANRERIAIntUtility.ParamTypeML.Int32)
            {
                m_ParamValue = LANRERIAIntUtility.LANRERIAConvert.ToInt32(paramValue);
            }
            else if (paramType == LANRERIAIntUtility.ParamTypeML.Decimal)
            {
                m_ParamValue = LANRERIAIntUtility.LANRERIAConvert.ToDouble(paramValue);
            }
            else
            {
                m_ParamValue = paramValue;
            }
            // Truncation comes last, so MaxLength applies after line breaks are restored; a
            // MaxLength of 0 keeps the whole string.
            if ((paramType == LANRERIAIntUtility.ParamTypeML.Varchar) && (MaxLength > 0))
            {
                m_ParamValue = LANRERIAIntUtility.LANRERIAConvert.LeftString(LANRERIAIntUtility.LANRERIAConvert.ToString(m_ParamValue), MaxLength);
            }
        }
    }
}
