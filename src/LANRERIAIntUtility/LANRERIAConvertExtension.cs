using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The LANRERIAConvert / LANRERIAValidateData helpers in the form value.Helper(...): the files call them both ways
    /// (plainly under 'using static', which does not bring extension methods in as plain names, and on the value).
    /// Each forwards to the plain method.
    /// </summary>
    public static class LANRERIAConvertExtension
    {
        /// <summary>
        /// The mode is the receiver, and ledgerGroupNature passes on as the second argument
        /// unchanged.
        /// </summary>
        public static bool CreditorCreditedDebtorsDebited(this LANRERIADebitCreditMode mode, object ledgerGroupNature)
        {
            return LANRERIAConvert.CreditorCreditedDebtorsDebited(mode, ledgerGroupNature);
        }

        /// <summary>
        /// The date format is the receiver and the separator is the second argument; both stay
        /// typed as object, as in the plain method.
        /// </summary>
        public static string GetDateMaskFormat(this object dateFormat, object separator)
        {
            return LANRERIAConvert.GetDateMaskFormat(dateFormat, separator);
        }

        public static string GetTimeMaskFormat(this object timeFormat)
        {
            return LANRERIAConvert.GetTimeMaskFormat(timeFormat);
        }

        public static bool IsDateMaskFormatInDDMMYYYY(this object menu)
        {
            return LANRERIAConvert.IsDateMaskFormatInDDMMYYYY(menu);
        }

        /// <summary>
        /// This and the other LANRERIAMenuMaster wrappers take the menu as receiver, so
        /// menu.GetMainMenuType() and LANRERIAConvert.GetMainMenuType(menu) give the same value.
        /// </summary>
        public static FCAUICategory GetMainMenuType(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetMainMenuType(menu);
        }

        public static FCAUISubCategory GetUISubCategory(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetUISubCategory(menu);
        }

        public static LANRERIASalePurchaseType SaleOrPurchase(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.SaleOrPurchase(menu);
        }

        public static LANRERIASalePurchaseType GetDocumentSalePurchaseType(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetDocumentSalePurchaseType(menu);
        }

        public static LANRERIADocMovement StockInOrOut(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.StockInOrOut(menu);
        }

        public static LANRERIADocMovement GetDocumentMovement(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetDocumentMovement(menu);
        }

        public static LANRERIADebitCreditMode GetPartyDebitCreditForInventoryVouchers(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(menu);
        }

        public static LANRERIABillSetupDocumentType GetBillingSetupDocumentType(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetBillingSetupDocumentType(menu);
        }

        public static LANRERIAMenuMaster GetRateType(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetRateType(menu);
        }

        public static bool IsEWayBillApplicable(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.IsEWayBillApplicable(menu);
        }

        public static bool UIConfigurationApplicableInDocs(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.UIConfigurationApplicableInDocs(menu);
        }

        public static FCAUIFunctionType GetUIFunctionType(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetUIFunctionType(menu);
        }

        public static bool IsSPJVoucher(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.IsSPJVoucher(menu);
        }

        public static List<LANRERIAMenuMaster> GetParentDocumentList(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetParentDocumentList(menu);
        }

        /// <summary>
        /// The mode is the receiver, so mode.ReverseDebitCredit() reads in the order of the call
        /// chain.
        /// </summary>
        public static LANRERIADebitCreditMode ReverseDebitCredit(this LANRERIADebitCreditMode mode)
        {
            return LANRERIAConvert.ReverseDebitCredit(mode);
        }

        public static LANRERIADebitCreditMode GetVoucherDebitCreditMode(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetVoucherDebitCreditMode(menu);
        }

        /// <summary>
        /// The amount is the receiver and roundOff passes as object, so value.ToRoundOff(setting)
        /// can take a data row cell directly.
        /// </summary>
        public static double ToRoundOff(this double value, object roundOff)
        {
            return LANRERIAConvert.ToRoundOff(value, roundOff);
        }

        public static string ToStateCode(this string stateName)
        {
            return LANRERIAConvert.ToStateCode(stateName);
        }

        public static bool IsTableValidForApprovalStatus(this string tableName)
        {
            return LANRERIAConvert.IsTableValidForApprovalStatus(tableName);
        }

        /// <summary>
        /// The query text is the receiver and companyDBName is the second argument.
        /// </summary>
        public static string RemoveLANRERIAParams(this string query, string companyDBName)
        {
            return LANRERIAConvert.RemoveLANRERIAParams(query, companyDBName);
        }

        public static LANRERIAControlType GetControlType(this object controlName)
        {
            return LANRERIAConvert.GetControlType(controlName);
        }

        public static bool IsAgeingCase(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.IsAgeingCase(menu);
        }

        public static bool IsAmendmendMode(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.IsAmendmendMode(menu);
        }

        public static LANRERIAMenuMaster GetParentDocumentOfAmendmendMode(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.GetParentDocumentOfAmendmendMode(menu);
        }

        public static bool IsBatchPanelApplicable(this LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.IsBatchPanelApplicable(menu);
        }

        /// <summary>
        /// The user type is the receiver and the menu is the second argument.
        /// </summary>
        public static bool MenuApplicableForCVEss(this LANRERIAServiceUserType userType, LANRERIAMenuMaster menu)
        {
            return LANRERIAConvert.MenuApplicableForCVEss(userType, menu);
        }

        /// <summary>
        /// The two GetReportComboItems overloads are chosen by the receiver's type: a string gives
        /// a List&lt;IDName&gt;, and a List&lt;IDName&gt; gives a string.
        /// </summary>
        public static List<IDName> GetReportComboItems(this string comboItems)
        {
            return LANRERIAConvert.GetReportComboItems(comboItems);
        }

        public static string GetReportComboItems(this List<IDName> comboItems)
        {
            return LANRERIAConvert.GetReportComboItems(comboItems);
        }

        public static double ToDouble(this object value)
        {
            return LANRERIAConvert.ToDouble(value);
        }

        /// <summary>
        /// "12.9".ToInt32() gives 12, and a long too large for int gives 0.
        /// </summary>
        public static int ToInt32(this object value)
        {
            return LANRERIAConvert.ToInt32(value);
        }

        /// <summary>
        /// Gives the same result as ToInt32.
        /// </summary>
        public static int ToInt(this object value)
        {
            return LANRERIAConvert.ToInt(value);
        }

        /// <summary>
        /// "Y".ToBoolean() gives true, while "0" and DBNull give false.
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            return LANRERIAConvert.ToBoolean(value);
        }

        /// <summary>
        /// Text with surrounding single quotes still reads; anything else that is no GUID gives
        /// Guid.Empty.
        /// </summary>
        public static Guid ToGuid(this object value)
        {
            return LANRERIAConvert.ToGuid(value);
        }

        /// <summary>
        /// Null or DBNull gives DBMinimumDate.
        /// </summary>
        public static DateTime ToDateTime(this object value)
        {
            return LANRERIAConvert.ToDateTime(value);
        }

        /// <summary>
        /// The receiver is typed string, so this attaches to text only; blank text gives
        /// DBMinimumDate.
        /// </summary>
        public static DateTime ToDateTimeFromString(this string value)
        {
            return LANRERIAConvert.ToDateTimeFromString(value);
        }

        public static DateTime ToDateTimeFrom_DDMMYYYY(this object value)
        {
            return LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(value);
        }

        /// <summary>
        /// Both no-date sentinels give "".
        /// </summary>
        public static string ToDateTimeString(this object value)
        {
            return LANRERIAConvert.ToDateTimeString(value);
        }

        public static string ToDateTimeStringGSTN(this object value)
        {
            return LANRERIAConvert.ToDateTimeStringGSTN(value);
        }

        public static string ToABDateTimeString(this object value)
        {
            return LANRERIAConvert.ToABDateTimeString(value);
        }

        public static string ToDateString(this object value)
        {
            return LANRERIAConvert.ToDateString(value);
        }

        public static DateTime ToDateTime_DayStart(this object value)
        {
            return LANRERIAConvert.ToDateTime_DayStart(value);
        }

        /// <summary>
        /// Gives the value's day at 23:59:59.
        /// </summary>
        public static DateTime ToDateTime_DayEnd(this object value)
        {
            return LANRERIAConvert.ToDateTime_DayEnd(value);
        }

        /// <summary>
        /// The month number is the receiver, so 3.GetMonthName(true) gives "Mar".
        /// </summary>
        public static string GetMonthName(this int month, bool shortName)
        {
            return LANRERIAConvert.GetMonthName(month, shortName);
        }

        public static int GetWeekNumber(this DateTime date)
        {
            return LANRERIAConvert.GetWeekNumber(date);
        }

        /// <summary>
        /// "ABCDE".LeftString(3) gives "ABC", and a null string gives "".
        /// </summary>
        public static string LeftString(this string value, int length)
        {
            return LANRERIAConvert.LeftString(value, length);
        }

        /// <summary>
        /// "ABCDE".RightString(2) gives "DE".
        /// </summary>
        public static string RightString(this string value, int length)
        {
            return LANRERIAConvert.RightString(value, length);
        }

        public static string GetFirstChOfEachWord(this string value, int maxLength)
        {
            return LANRERIAConvert.GetFirstChOfEachWord(value, maxLength);
        }

        public static string RemoveSpecialSymbols(this string value)
        {
            return LANRERIAConvert.RemoveSpecialSymbols(value);
        }

        public static string ApplySpecialSymbol(this string value)
        {
            return LANRERIAConvert.ApplySpecialSymbol(value);
        }

        /// <summary>
        /// Gives the same 64-character lowercase hex digest as the plain method.
        /// </summary>
        public static string EncryptString(this string value)
        {
            return LANRERIAConvert.EncryptString(value);
        }

        /// <summary>
        /// Byte arrays are encoded as they are; other values are encoded through their text.
        /// </summary>
        public static string ToBase64String(this object value)
        {
            return LANRERIAConvert.ToBase64String(value);
        }

        /// <summary>
        /// Any int casts, with no check on the number.
        /// </summary>
        public static FCAIntUtility.FCAMenuMaster IntToMenuMaster(this int value)
        {
            return LANRERIAConvert.IntToMenuMaster(value);
        }

        /// <summary>
        /// The default of 2 decimals is repeated here because the extension form uses this method's
        /// own default: 2.5.ToLANRERIARound(0) gives 3, and 0.125.ToLANRERIARound() gives 0.13.
        /// </summary>
        public static double ToLANRERIARound(this double value, int decimals = 2)
        {
            return LANRERIAConvert.ToLANRERIARound(value, decimals);
        }

        /// <summary>
        /// The amount is the receiver, so 100.0.ToBaseCurrency(80) gives 8000.
        /// </summary>
        public static double ToBaseCurrency(this double amount, double conversionRate)
        {
            return LANRERIAConvert.ToBaseCurrency(amount, conversionRate);
        }

        public static double ToTransCurrency(this double amount, double conversionRate, Guid currencyID)
        {
            return LANRERIAConvert.ToTransCurrency(amount, conversionRate, currencyID);
        }

        /// <summary>
        /// The receiver is the decimal count, not the rate, so the call reads decimals.ToRate(rate,
        /// conversionRate, currencyID).
        /// </summary>
        public static double ToRate(this object rateDecimals, double rate, double conversionRate, Guid currencyID)
        {
            return LANRERIAConvert.ToRate(rateDecimals, rate, conversionRate, currencyID);
        }

        public static string ClassToJson(this object value)
        {
            return LANRERIAConvert.ClassToJson(value);
        }

        /// <summary>
        /// The target Type is the receiver: typeof(X).JsonToClass(json) gives an object to cast, or
        /// null for blank or unreadable JSON.
        /// </summary>
        public static object JsonToClass(this Type type, string json)
        {
            return LANRERIAConvert.JsonToClass(type, json);
        }

        /// <summary>
        /// Malformed JSON throws here, as in the plain method.
        /// </summary>
        public static dynamic JsonToDynamicObject(this string json)
        {
            return LANRERIAConvert.JsonToDynamicObject(json);
        }

        public static string DataTableToJSon(this DataTable table)
        {
            return LANRERIAConvert.DataTableToJSon(table);
        }

        /// <summary>
        /// Column types are decided over all rows, not just the first.
        /// </summary>
        public static DataTable JsonToDataTable(this string json)
        {
            return LANRERIAConvert.JsonToDataTable(json);
        }

        /// <summary>
        /// Null or empty gives a data set with no table.
        /// </summary>
        public static DataSet RowsToDataSet(this DataRow[] rows)
        {
            return LANRERIAConvert.RowsToDataSet(rows);
        }

        public static string DataSetToString(this DataSet ds, bool withSchema)
        {
            return LANRERIAConvert.DataSetToString(ds, withSchema);
        }

        /// <summary>
        /// The schema text is the receiver and ds is the set to fill. Use the returned set, because
        /// a null ds is replaced by a new one.
        /// </summary>
        public static DataSet ReadSchemaIntoDataSet(this string xmlSchema, DataSet ds)
        {
            return LANRERIAConvert.ReadSchemaIntoDataSet(xmlSchema, ds);
        }

        /// <summary>
        /// The out flag passes straight through, so it is set exactly as the plain method sets it.
        /// </summary>
        public static byte[] FileToByteArray(this string filePath, int maxLength, out bool isFileSizeExceeded)
        {
            return LANRERIAConvert.FileToByteArray(filePath, maxLength, out isFileSizeExceeded);
        }

        /// <summary>
        /// A seekable stream is rewound before copying.
        /// </summary>
        public static byte[] MemoryStreamToByteArray(this Stream stream)
        {
            return LANRERIAConvert.MemoryStreamToByteArray(stream);
        }

        /// <summary>
        /// Bytes that are no image come back unchanged.
        /// </summary>
        public static byte[] ToImageThumbnailArray(this byte[] image)
        {
            return LANRERIAConvert.ToImageThumbnailArray(image);
        }

        /// <summary>
        /// The data set is the receiver; whether it counts as valid is decided by
        /// LANRERIAValidateData.
        /// </summary>
        public static bool IsValidDataSet(this DataSet ds)
        {
            return LANRERIAValidateData.IsValidDataSet(ds);
        }

        public static bool IsNotValidDataSet(this DataSet ds)
        {
            return LANRERIAValidateData.IsNotValidDataSet(ds);
        }

        public static bool IsNotValidDataTable(this DataTable dt)
        {
            return LANRERIAValidateData.IsNotValidDataTable(dt);
        }

        /// <summary>
        /// Typed on object, so any value, including a data row cell, can be tested directly.
        /// </summary>
        public static bool IsValidGUID(this object value)
        {
            return LANRERIAValidateData.IsValidGUID(value);
        }

        public static bool IsValidString(this object value)
        {
            return LANRERIAValidateData.IsValidString(value);
        }

        public static bool IsValidMobileNo(this string mobileNo)
        {
            return LANRERIAValidateData.IsValidMobileNo(mobileNo);
        }

        public static bool IsValidMenu(this LANRERIAMenuMaster menu)
        {
            return LANRERIAValidateData.IsValidMenu(menu);
        }
    }
}
