/*
 * Answers the custom function calls a web report makes, turning a function type and a list of
 * string arguments into a service result object. The dispatcher converts the first argument into a
 * lookup key and runs one named query through LANRERIAWebDataUtility.GetData against
 * LANRERIAWebReportCustomFunction.DBName. It then copies one column of the first returned row into
 * the result: text goes in JsonDataTable, and images or signatures go in DocumentFile. Each lookup
 * case checks its key, runs the query, checks the error text and then checks the data set, in that
 * order. The column-name check is called only from the multi-value case, before caller-supplied
 * names reach the query.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SyreZa
{
    /// <summary>
    /// Class contains the all the methods to get the data in web report
    /// </summary>
    static partial class FWReportFunction
    {
        /// <summary>
        /// Method to get web report custom value based in function type for the given parameter list.
        /// </summary>
        /// <param name="FunctionType">Function type to execute.</param>
        /// <param name="ParameterList">Parameter List to execute.</param>
        /// <returns>LANRERIAServiceRetObject</returns>
        internal static LANRERIAServiceRetObject GetReportCustomFunctionValue(ReportCustomFunctionType FunctionType, List<string> ParameterList)
        {
            // Shared result for the success path. A case that finds data sets one field on it and
            // breaks to the final return, while every other exit builds its own object, so no
            // half-filled result is returned.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            // A missing or empty list yields an OK result with empty text. This is what lets every
            // case below read ParameterList[0] without its own bounds check.
            if (ParameterList == null || ParameterList.Count == 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            }
            // Assigned by whichever case runs; GetMultiValue uses its own data set variable
            // instead.
            DataSet dsData = null;
            switch (FunctionType)
            {
                case ReportCustomFunctionType.GetUserDetail:
                    // documentID and strData are declared here but scoped to the whole switch
                    // block, so the later cases assign them without redeclaring. Removing this
                    // case, or moving it below the others, would leave those cases using names
                    // before their declaration, which does not compile.
                    Guid documentID = LANRERIAConvert.ToGuid(ParameterList[0]);
                    // An argument that converts to Guid.Empty ends the call with an empty OK
                    // result before any query runs.
                    if (Guid.Empty == documentID)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    string strData = string.Empty;
                    // Arguments are evaluated left to right, so strData is first written by
                    // GetCompanyDivisionSetup while the parameter array is built, then written
                    // again by GetData. The check below sees only what GetData leaves. The third
                    // query value is the log database name, chosen using the division setup's
                    // SeperateDBForLog flag.
                    dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectUserDetailForDocumentID,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { LANRERIAWebReportCustomFunction.CompanyDBName, documentID, LANRERIAQueryUtility.GetLogDBName(LANRERIAWebReportCustomFunction.DBName, LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(LANRERIAWebReportCustomFunction.apiData, out strData).General.SeperateDBForLog) }, true, out strData, true);
                    // Non-blank text from GetData is treated as an error message and passed back
                    // with MinorException status.
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    // No usable data set counts as nothing found and returns OK with empty text
                    // rather than an error.
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    // Only the first row is read; any further rows the query returns are ignored.
                    retObject.JsonDataTable = LANRERIAConvert.ToString(dsData.Tables[0].Rows[0]["FullName"]);
                    break;
                case ReportCustomFunctionType.GetUserSignature:
                    documentID = LANRERIAConvert.ToGuid(ParameterList[0]);
                    if (Guid.Empty == documentID)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    strData = string.Empty;
                    // Same query and same parameters as GetUserDetail; only the column copied out
                    // differs.
                    dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectUserDetailForDocumentID,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { LANRERIAWebReportCustomFunction.CompanyDBName, documentID, LANRERIAQueryUtility.GetLogDBName(LANRERIAWebReportCustomFunction.DBName, LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(LANRERIAWebReportCustomFunction.apiData, out strData).General.SeperateDBForLog) }, true, out strData, true);
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    // The as cast gives null when the column holds DBNull or any non-byte value,
                    // so the caller can receive OK with no file.
                    retObject.DocumentFile = dsData.Tables[0].Rows[0]["SignatureImage"] as byte[];
                    break;
                case ReportCustomFunctionType.GetDivisionLogo:
                    documentID = LANRERIAConvert.ToGuid(ParameterList[0]);
                    if (Guid.Empty == documentID)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    strData = string.Empty;
                    // Only the division key is passed here; unlike the user queries, no company or
                    // log database name is supplied.
                    dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectDivisionLogoForDivisionID,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { documentID }, true, out strData, true);
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    retObject.DocumentFile = dsData.Tables[0].Rows[0]["DivisionImage"] as byte[];
                    break;
                case ReportCustomFunctionType.GetAuthSign:
                    documentID = LANRERIAConvert.ToGuid(ParameterList[0]);
                    // Reads a second parameter. The list check at the top only guarantees one
                    // entry, so a one-item list gives level 0, which the range check rejects.
                    int columDisplayName = ParameterList.Count > 1 ? LANRERIAConvert.ToInt32(ParameterList[1]) : 0;
                    if (Guid.Empty == documentID)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    // The level must be 1 to 8 inclusive. A parameter of "3" runs the query with
                    // level 3, while "0" or "9" returns an empty OK result.
                    if (columDisplayName < 1 || columDisplayName > 8)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    strData = string.Empty;
                    // The level is passed as the third query value, after the company database
                    // name and the document key.
                    dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectAuthSignForDocumentIDLevel,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { LANRERIAWebReportCustomFunction.CompanyDBName, documentID, columDisplayName }, true, out strData, true);
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    retObject.DocumentFile = dsData.Tables[0].Rows[0]["SignatureImage"] as byte[];
                    break;
                case ReportCustomFunctionType.GetMultiValue:
                    // Parameters are the row key, then an optional value column name, then an
                    // optional row version column name. The Count guards let a one- or two-item
                    // list fall back to defaults.
                    Guid rowID = LANRERIAConvert.ToGuid(ParameterList[0]);
                    string valueColumn = string.Empty, rowVersionColumn = string.Empty;
                    if (ParameterList.Count > 1)
                    {
                        valueColumn = LANRERIAConvert.ToString(ParameterList[1]);
                    }
                    if (ParameterList.Count > 2)
                    {
                        rowVersionColumn = LANRERIAConvert.ToString(ParameterList[2]);
                    }
                    if (Guid.Empty == rowID)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    if (string.IsNullOrWhiteSpace(valueColumn))
                    {
                        valueColumn = "MultiDetValue1";
                    }
                    if (string.IsNullOrWhiteSpace(rowVersionColumn))
                    {
                        rowVersionColumn = "RowVersion";
                    }
                    // Column names are checked only after defaults are filled in, so blank input
                    // never reaches the check. Any name with a space, quote, dot or other
                    // punctuation returns an empty OK result without querying.
                    if (!IsSafeColumnName(valueColumn) || !IsSafeColumnName(rowVersionColumn))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    strData = string.Empty;
                    DataSet dsMultiData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectMultiDetailForLineItem,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { rowID, valueColumn, rowVersionColumn }, true, out strData, true);
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    if (LANRERIAValidateData.IsNotValidDataSet(dsMultiData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    StringBuilder sbText = new StringBuilder(string.Empty);
                    // Rows whose MultiDetValue1 fails IsValidString are skipped. Each kept value
                    // is appended followed by a comma and a space.
                    foreach (DataRow dr in dsMultiData.Tables[0].Rows)
                    {
                        if (!LANRERIAValidateData.IsValidString(dr["MultiDetValue1"]))
                        {
                            continue; //skip it
                        }
                        else
                        {
                            sbText.Append(dr["MultiDetValue1"] + ", ");
                        }
                    }
                    string strJsonText = sbText.ToString();
                    // Strips the trailing separator. Values "A" and "B" build "A, B, " (7
                    // characters), which becomes "A, B". With no kept values the builder is empty
                    // and the text stays empty.
                    if (strJsonText.Length > 2)
                    {
                        strJsonText = strJsonText.Remove(strJsonText.Length - 2);
                    }
                    retObject.JsonDataTable = strJsonText;
                    break;
                case ReportCustomFunctionType.GetItemImage:
                    documentID = LANRERIAConvert.ToGuid(ParameterList[0]);
                    if (Guid.Empty == documentID)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    strData = string.Empty;
                    dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectItemImageForItemID,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { documentID }, true, out strData, true);
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    // Item and tag images both read the Attachment column; a DBNull value leaves
                    // DocumentFile null.
                    retObject.DocumentFile = dsData.Tables[0].Rows[0]["Attachment"] as byte[];
                    break;
                case ReportCustomFunctionType.GetTagImage:
                    // Tag images are keyed by text, so a blank check replaces the Guid check used
                    // by the other cases.
                    string tagNo = LANRERIAConvert.ToString(ParameterList[0]);
                    if (string.IsNullOrWhiteSpace(tagNo))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    strData = string.Empty;
                    dsData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectTagImageForTagNo,
                        LANRERIAWebReportCustomFunction.DBName,
                        new object[] { tagNo }, true, out strData, true);
                    if (!string.IsNullOrWhiteSpace(strData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.MinorException, strData);
                    }
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, string.Empty);
                    }
                    retObject.DocumentFile = dsData.Tables[0].Rows[0]["Attachment"] as byte[];
                    break;
                default:
                    // Unhandled function types end with an empty OK result, the same as a lookup
                    // that finds nothing.
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            }
            return retObject;
        }

        /// <summary>
        /// Checks that a column name holds only letters, digits and underscores.
        /// </summary>
        /// <param name="columnName">Column name to check.</param>
        /// <returns>true if the name is safe to use as a column</returns>
        private static bool IsSafeColumnName(string columnName)
        {
            // Tests every character. Enumerable.All returns true for an empty string, and
            // char.IsLetterOrDigit accepts Unicode letters and digits, not just ASCII. A name such
            // as "Value_2" passes, while "Value 2" fails on the space. A null name would throw,
            // but in GetReportCustomFunctionValue the names arrive only after blanks are replaced
            // by defaults, so that call never passes null.
            return columnName.All(c => char.IsLetterOrDigit(c) || c == '_');
        }
    }
}
