/*
 * Registers DevExpress criteria custom functions that report expressions call to spell amounts in
 * words, convert amounts, and fetch user names, signatures, logos, item images and line-item
 * strings through FWReportFunction.GetReportCustomFunctionValue. SetData must run first on the
 * printing thread, because the API data, base currency and company database name it stores in
 * thread-static fields feed the currency lookup and the authorizer-signature call. Each function
 * class keeps one static instance, which Register hands to CriteriaOperator and UnRegister
 * removes. Evaluate reads the expression operands and returns an empty string on bad input or a
 * failed service call.
 */
using DevExpress.Data.Filtering;
using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SyreZa
{
    /// <summary>
    /// Holds the per-thread report context and turns a currency ID into the word style,
    /// hundred-unit name and number format that the amount-to-words function needs.
    /// </summary>
    internal static class LANRERIAWebReportCustomFunction
    {
        // Each request thread sets its own report data, so concurrent prints keep their own company.
        [ThreadStatic]
        internal static Guid BaseCurrencyISID;
        [ThreadStatic]
        internal static string DBName;
        /// <summary>
        /// Sent by the authorizer-signature function as the first parameter of its service call.
        /// </summary>
        [ThreadStatic]
        internal static string CompanyDBName;
        /// <summary>
        /// Passed to GetCurrencyMasterInfo, so currency lookups depend on SetData having run on
        /// this thread.
        /// </summary>
        [ThreadStatic]
        internal static APIExtendedData apiData;

        /// <summary>
        /// Must run on the printing thread before any report function evaluates. It stores the API
        /// data, the base currency from the company division setup, the database name from the API
        /// data, and the company database name from server configuration.
        /// </summary>
        internal static void SetData(APIExtendedData _apiData)
        {
            string _errMsg = "";
            apiData = _apiData;
            // The converted ID becomes the fallback currency whenever a report passes no currency
            // or an empty one.
            BaseCurrencyISID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(_apiData, out _errMsg).General.BaseCurrencyID);
            DBName = _apiData.db_name;
            // GetCompanyDBName is given null here, and its result is what the authorizer-signature
            // call sends.
            CompanyDBName = LANRERIAWebServerConfiguration.GetCompanyDBName(null);
        }

        /// <summary>
        /// Starts from a default with the lac/crore word style, no hundred-unit name and a fresh
        /// NumberFormatInfo. When a currency master record is found, it overwrites every field from
        /// that record. A null lookup returns the defaults unchanged.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIACurrencyFormatInfo GetCurrencyInfo(Guid CurrencyID)
        {
            LANRERIAIntUtility.LANRERIACurrencyFormatInfo currinfo = new LANRERIAIntUtility.LANRERIACurrencyFormatInfo();
            currinfo.CurrencyWordFormat = LANRERIACurrencyWordMapping.PakistanIndianRegionalFormat;
            currinfo.HundredSymbol = "";
            currinfo.CurrencyFormatInfo = new NumberFormatInfo();

            string _errMsg = "";

            LANRERIAWebCurrencyMasterInfo currinfo_i = LANRERIAWebServiceStaticData.GetCurrencyMasterInfo(apiData, CurrencyID.ToString(), out _errMsg);
            // A new NumberFormatInfo carries the invariant defaults, so an unknown currency is
            // spelled with those decimal digits and that currency symbol.
            if (currinfo_i == null)
                return currinfo;

            currinfo.CurrencyWordFormat = currinfo_i.CurrencyWordFormat;
            currinfo.HundredSymbol = currinfo_i.HunderedName;
            currinfo.CurrencyFormatInfo = new NumberFormatInfo();
            currinfo.CurrencyFormatInfo.CurrencyDecimalDigits = currinfo_i.DecimalPoint;
            currinfo.CurrencyFormatInfo.CurrencyDecimalSeparator = currinfo_i.DecimalSymbol;
            currinfo.CurrencyFormatInfo.CurrencySymbol = currinfo_i.CurrencySymbol;
            currinfo.CurrencyFormatInfo.CurrencyGroupSeparator = currinfo_i.DigitGroupingSymbol;
            // The Thousand style puts three digits in the first group and pairs after that, so
            // 123456789 formats as 12,34,56,789. Every other style uses groups of three, giving
            // 123,456,789.
            currinfo.CurrencyFormatInfo.CurrencyGroupSizes = (currinfo_i.DigitGrouping == LANRERIACurrencyStyle.Thousand) ? new int[] { 3, 2, 2, 2, 2, 2, 2, 2, 2 } : new int[] { 3, 3, 3, 3, 3, 3, 3, 3, 3 };
            return currinfo;
        }
    }

    /// <summary>
    /// Spells an amount in words for a currency. The integer part comes first, then the fractional
    /// part scaled to the currency's decimal digits. Both parts are built by the recursive long
    /// overload from the factor-word table.
    /// </summary>
    public class LANRERIAAmountToWordsFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIAAmountToWords";

        #region Variable
        /// <summary>
        /// Indexes 0 to 19 hold the words for values below twenty, while m_tensString is indexed by
        /// the tens digit for 20 to 99.
        /// </summary>
        static string[] m_unitsString = new string[] { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        static string[] m_tensString = new string[] { "Zero", "Ten", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninty" };
        /// <summary>
        /// Keys are factor values and values are their names. The field is thread-static, so a
        /// mapping filled on one thread is not seen on another; Evaluate refills it on the calling
        /// thread before each conversion.
        /// </summary>
        [ThreadStatic]
        static Dictionary<long, string> m_FactorWordMapping;
        /// <summary>
        /// The single instance that Register and UnRegister pass to CriteriaOperator. Creating it
        /// runs the constructor on whichever thread first touches the class.
        /// </summary>
        readonly static LANRERIAAmountToWordsFunction m_Instance = new LANRERIAAmountToWordsFunction();
        #endregion

        #region Constructor
        /// <summary>
        /// Fills the lac/crore mapping only for the constructing thread, because the field is
        /// thread-static.
        /// </summary>
        public LANRERIAAmountToWordsFunction()
        {
            FillFactorWordMapping(LANRERIACurrencyWordMapping.PakistanIndianRegionalFormat);
        }
        #endregion

        #region Method
        /// <summary>
        /// Replaces the current thread's mapping with a new one whose entries are added in
        /// ascending factor order. AmountToWords(long) relies on that order when it reads entries
        /// by position from the end. A format not listed in the switch leaves the mapping empty.
        /// </summary>
        public void FillFactorWordMapping(LANRERIACurrencyWordMapping wordMapping)
        {
            m_FactorWordMapping = new Dictionary<long, string>();
            switch (wordMapping)
            {
                case LANRERIACurrencyWordMapping.PakistanIndianRegionalFormat:
                    {
                        m_FactorWordMapping.Add(100, "Hundred");
                        m_FactorWordMapping.Add(1000, "Thousand");
                        m_FactorWordMapping.Add(100000, "Lac");
                        m_FactorWordMapping.Add(10000000, "Crore");
                        m_FactorWordMapping.Add(1000000000, "Billion");
                        m_FactorWordMapping.Add(100000000000, "Trillion");
                        break;
                    }

                case LANRERIACurrencyWordMapping.EuropaeanRegionalUnitedStatesUnitedKingdomFormat:
                    {
                        m_FactorWordMapping.Add(100, "Hundred");
                        m_FactorWordMapping.Add(1000, "Thousand");
                        m_FactorWordMapping.Add(1000000, "Million");
                        m_FactorWordMapping.Add(1000000000, "Billion");
                        m_FactorWordMapping.Add(100000000000, "Trillion");
                        break;
                    }
            }
        }

        /// <summary>
        /// Splits the amount at the decimal point and spells the truncated integer part. It then
        /// spells the fraction, scaled by ten to the power numDigits, after the hundred-unit name.
        /// With 2 digits, 1234.56 gives mainvalue 1234, multiCurrency 100 and 123456 minus 123400,
        /// so remainingvalue is 56. The text then reads: symbol, One Thousand Two Hundred Thirty
        /// Four, And, hundred name, Fifty Six.
        /// </summary>
        public string AmountToWords(double valueToConvert, string currencySymbol, string hundredSymbol, int numDigits)
        {
            // The cast truncates toward zero, so -12.5 keeps -12 here.
            long mainvalue = (long)valueToConvert;
            long multiCurrency = 1;
            for (int i = 1; i <= numDigits; i++)
            {
                multiCurrency = multiCurrency * 10;
            }

            // The difference is taken as an absolute value, so a negative amount's fraction is
            // spelled as positive. For example, -12.5 with two digits gives -1250 minus -1200,
            // which is 50, after (-) Twelve. A leftover smaller than one unit casts to 0 and is
            // dropped, so with numDigits 0 any fraction disappears.
            double remainingvalueNew = LANRERIAConvert.ToLANRERIARound(valueToConvert * multiCurrency, 3);
            double remainingvalueOld = mainvalue * multiCurrency;
            long remainingvalue = (long)Math.Abs(remainingvalueNew - remainingvalueOld);

            // With no fractional part, only the symbol and the integer words are returned.
            if (remainingvalue == 0)
            {
                return currencySymbol.Trim() + " " + AmountToWords(mainvalue);
            }
            else
            {
                return currencySymbol.Trim() + " " + AmountToWords(mainvalue) + " And " + hundredSymbol.Trim() + " " + AmountToWords(remainingvalue);
            }
        }

        /// <summary>
        /// Walks the factors from largest to smallest. For each factor the value reaches, it spells
        /// the quotient recursively, appends the factor name and keeps the remainder. The last two
        /// digits come from the unit and tens tables. With the lac/crore table, 123456 gives One
        /// Lac, Twenty Three Thousand, Four Hundred, Fifty Six. Each word is added with a leading
        /// space, so a non-zero result starts with a space.
        /// </summary>
        public string AmountToWords(long valueToConvert)
        {
            string strTelugu = string.Empty;
            long remainingValue = valueToConvert;

            // Zero is returned only for an input of exactly zero; recursive calls always pass a
            // quotient of at least one.
            if (valueToConvert == 0)
            {
                return m_unitsString[0];
            }
            else if (valueToConvert < 0)
            {
                // A negative value is spelled as its magnitude with a (-) prefix. Math.Abs throws
                // OverflowException for long.MinValue.
                return "(-) " + AmountToWords(Math.Abs(valueToConvert));
            }

            for (int i = m_FactorWordMapping.Count - 1; i >= 0; i--)
            {
                // The quotient may exceed the next factor, and the recursion spells it in full.
                // For example, 1000 times the top factor reads One Thousand before that factor's
                // name.
                long Factor = m_FactorWordMapping.Keys.ElementAt(i);
                if (remainingValue < Factor) continue;

                strTelugu = strTelugu + AmountToWords(remainingValue / Factor) + " " + m_FactorWordMapping.Values.ElementAt(i);
                remainingValue %= Factor;
            }

            // When the mapping holds the 100 factor, remainingValue is below 100 here.
            if (remainingValue > 0)
            {
                if (remainingValue < 20)
                {
                    strTelugu = strTelugu + " " + m_unitsString[remainingValue];
                }
                else
                {
                    // For 20 to 99, the tens digit picks the first word and a non-zero units digit
                    // adds a second, so 56 gives Fifty, then Six.
                    strTelugu = strTelugu + " " + m_tensString[remainingValue / 10];
                    if ((remainingValue % 10) > 0)
                    {
                        strTelugu = strTelugu + " " + m_unitsString[remainingValue % 10];
                    }
                }
            }
            return strTelugu;
        }

        /// <summary>
        /// Makes the function callable in criteria expressions under Name. UnRegister must be given
        /// the same object, which is why both use m_Instance.
        /// </summary>
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function convert the amount to words. Field sequence is Amount, CurrencyID"; }
        }

        /// <summary>
        /// Operand one is the amount and the optional second operand is the currency ID.
        /// </summary>
        public bool IsValidOperandCount(int count)
        {
            if (count >= 1 && count <= 2)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The second operand must be a Guid. Any other position rejects string, Guid, bool, byte
        /// and DateTime and accepts every other type, such as numbers.
        /// </summary>
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 1)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (type == typeof(string) || type == typeof(Guid) || type == typeof(bool) || type == typeof(byte) || type == typeof(DateTime))
            {
                return false;
            }
            return true;
        }

        public int MaxOperandCount
        {
            get { return 2; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        /// <summary>
        /// Resolves the currency and loads its format, then refills this thread's factor table in
        /// that currency's word style. Finally it spells the first operand and appends Only. The
        /// currency lookup reads the thread-static API data, so SetData must have run on this
        /// thread.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length < 1)
            {
                return string.Empty;
            }

            string amountinwords = string.Empty;

            Guid currencyID = LANRERIAWebReportCustomFunction.BaseCurrencyISID;
            // A missing, null or empty currency operand falls back to the base currency stored by
            // SetData.
            if (operands.Length > 1 && operands[1] != null)
            {
                currencyID = LANRERIAConvert.ToGuid(operands[1]);
            }

            if (Guid.Empty == currencyID)
            {
                currencyID = LANRERIAWebReportCustomFunction.BaseCurrencyISID;
            }

            string currencySymbol = string.Empty;
            string hundredSymbol = string.Empty;
            int numDigits = 0;

            LANRERIACurrencyFormatInfo numInfo = LANRERIAWebReportCustomFunction.GetCurrencyInfo(currencyID);

            currencySymbol = numInfo.CurrencyFormatInfo.CurrencySymbol;
            hundredSymbol = numInfo.HundredSymbol;
            numDigits = numInfo.CurrencyFormatInfo.CurrencyDecimalDigits;
            // This must run before AmountToWords, because the mapping is thread-static and differs
            // by word style.
            FillFactorWordMapping(numInfo.CurrencyWordFormat);
            string retval = AmountToWords(LANRERIAConvert.ToDouble(operands[0]), currencySymbol, hundredSymbol, numDigits) + " Only";
            return retval;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        /// <summary>
        /// Returns the first operand's text unchanged, so the function formats as its amount
        /// argument. A null array yields an empty string.
        /// </summary>
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Divides an amount by an optional conversion factor and returns the result as text.
    /// </summary>
    public class LANRERIACurrencyFormaterFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIACurrencyFormater";

        readonly static LANRERIACurrencyFormaterFunction m_Instance = new LANRERIACurrencyFormaterFunction();

        #region Constructor
        public LANRERIACurrencyFormaterFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function formats the amount to relevant currency. Field sequence is amount, currencyID, conversion factor"; }
        }

        public bool IsValidOperandCount(int count)
        {
            if (count >= 1 && count <= 3)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Positions 0 and 2 accept only double, int, float, long and uint, and position 1 accepts
        /// only a Guid. Any other position is accepted.
        /// </summary>
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Double) || type == typeof(Int32) || type == typeof(Single) || type == typeof(Int64) || type == typeof(UInt32))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (operandIndex == 1)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (operandIndex == 2)
            {
                if (type == typeof(Double) || type == typeof(Int32) || type == typeof(Single) || type == typeof(Int64) || type == typeof(UInt32))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public int MaxOperandCount
        {
            get { return 3; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        /// <summary>
        /// For example, amount 500 with factor 250 becomes 500 times 0.004, which is returned as 2.
        /// The text comes from double.ToString, which uses the current culture.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length < 1)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            double value = LANRERIAConvert.ToDouble(operands[0]);
            Guid currencyID = LANRERIAWebReportCustomFunction.BaseCurrencyISID;
            double convertFactor = 1;

            if (operands.Length > 1 && operands[1] != null)
            {
                currencyID = LANRERIAConvert.ToGuid(operands[1]);
            }
            // A null or absent factor leaves the multiplier at 1. A factor of zero is also treated
            // as 1 instead of dividing by zero.
            if (operands.Length > 2 && operands[2] != null)
            {
                convertFactor = LANRERIAConvert.ToDouble(operands[2]);

                if (convertFactor != 0.0)
                    convertFactor = 1.0 / convertFactor;
                else
                    convertFactor = 1.0;
            }


            if (currencyID == Guid.Empty)
                currencyID = LANRERIAWebReportCustomFunction.BaseCurrencyISID;

            if (convertFactor == 0)
                convertFactor = 1.0;

            return (value * convertFactor).ToString();
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Looks up the user name for a document ID through the report service call.
    /// </summary>
    public class LANRERIAGetUserNameFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIAGetUserName";

        readonly static LANRERIAGetUserNameFunction m_Instance = new LANRERIAGetUserNameFunction();

        #region Constructor
        public LANRERIAGetUserNameFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }
        public string Description
        {
            get { return "This function returns the user name corresponding to the document ID"; }
        }

        /// <summary>
        /// Takes exactly one operand, the document ID as a Guid.
        /// </summary>
        public bool IsValidOperandCount(int count)
        {
            if (count == 1)
                return true;

            return false;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public int MaxOperandCount
        {
            get { return 1; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        /// <summary>
        /// Returns an empty string for a wrong operand count, an empty Guid or a failed call;
        /// otherwise it returns the service's JsonDataTable text. The service receives the
        /// operand's string form, not the parsed Guid.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length != 1)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            Guid documentID = LANRERIAConvert.ToGuid(operands[0]);
            if (Guid.Empty == documentID)
            {
                return string.Empty;
            }

            LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(ReportCustomFunctionType.GetUserName, new List<string> { LANRERIAConvert.ToString(operands[0]) });

            // Any return code other than Success yields an empty string instead of an error.
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.JsonDataTable;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Fetches a user signature for a document ID and returns the service's DocumentFile value.
    /// </summary>
    public class LANRERIAGetUserSignatureFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIAGetUserSignature";

        readonly static LANRERIAGetUserSignatureFunction m_Instance = new LANRERIAGetUserSignatureFunction();

        #region Constructor
        public LANRERIAGetUserSignatureFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function returns the user signature corresponding to the document ID"; }
        }

        public bool IsValidOperandCount(int count)
        {
            if (count == 1)
                return true;

            return false;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public int MaxOperandCount
        {
            get { return 1; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        /// <summary>
        /// Applies the same checks as the user-name function: one operand, a non-empty Guid and a
        /// successful service call. Otherwise it returns an empty string.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length != 1)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            Guid documentID = LANRERIAConvert.ToGuid(operands[0]);
            if (Guid.Empty == documentID)
            {
                return string.Empty;
            }

            LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(ReportCustomFunctionType.GetUserSignature, new List<string> { LANRERIAConvert.ToString(operands[0]) });

            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.DocumentFile;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(byte[]);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Fetches a division logo by division ID through the same service call and returns its
    /// DocumentFile value.
    /// </summary>
    public class LANRERIAGetDivisionLogoFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIAGetDivisionLogo";

        readonly static LANRERIAGetDivisionLogoFunction m_Instance = new LANRERIAGetDivisionLogoFunction();

        #region Constructor
        public LANRERIAGetDivisionLogoFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function returns the logo of the division corresponding to the division ID"; }
        }

        public bool IsValidOperandCount(int count)
        {
            if (count == 1)
                return true;

            return false;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public int MaxOperandCount
        {
            get { return 1; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        /// <summary>
        /// An empty division Guid returns an empty string without calling the service.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length != 1)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            Guid divisionid = LANRERIAConvert.ToGuid(operands[0]);
            if (Guid.Empty == divisionid)
            {
                return string.Empty;
            }

            LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(ReportCustomFunctionType.GetDivisionLogo, new List<string> { LANRERIAConvert.ToString(operands[0]) });

            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.DocumentFile;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(byte[]);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Fetches the signature of the authorizer at a given approval level of a document.
    /// </summary>
    public class LANRERIAGetAuthorizerSignatureFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIAGetAuthorizerSignature";

        readonly static LANRERIAGetAuthorizerSignatureFunction m_Instance = new LANRERIAGetAuthorizerSignatureFunction();

        #region Constructor
        public LANRERIAGetAuthorizerSignatureFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function returns the Authorizer signature corresponding to the document ID.Field sequence is DocumentID and Level"; }
        }

        /// <summary>
        /// Both operands are required: a Guid document ID and an int level.
        /// </summary>
        public bool IsValidOperandCount(int count)
        {
            if (count == 2)
                return true;

            return false;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (operandIndex == 1)
            {
                if (type == typeof(int))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public int MaxOperandCount
        {
            get { return 2; }
        }

        public int MinOperandCount
        {
            get { return 2; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length != 2)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            Guid documentID = LANRERIAConvert.ToGuid(operands[0]);
            int level = LANRERIAConvert.ToInt32(operands[1]);
            if (Guid.Empty == documentID)
            {
                return string.Empty;
            }

            // Levels outside 1 to 8 return an empty string before the service is called, so level
            // 0 or 9 stops here.
            if (level < 1 || level > 8)
            {
                return string.Empty;
            }

            // The parameter order is company database name, document ID, level. The database name
            // comes from SetData on this thread, and the Guid is sent in its default hyphenated
            // form.
            LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(ReportCustomFunctionType.GetAuthorizerSignature, new List<string> { LANRERIAWebReportCustomFunction.CompanyDBName, documentID.ToString(), LANRERIAConvert.ToString(level) });

            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.DocumentFile;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(byte[]);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Fetches a string built from a line item's detail values and lets the report choose the
    /// select expression and the sort order.
    /// </summary>
    public class LANRERIAGetIDMarkStringFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        /// <summary>
        /// Report expressions call the function by this exact text.
        /// </summary>
        const string FunctionName = "LANRERIAGetIDMarkStringFunction";

        readonly static LANRERIAGetIDMarkStringFunction m_Instance = new LANRERIAGetIDMarkStringFunction();

        #region Constructor
        public LANRERIAGetIDMarkStringFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function returns the MultiDetailValue depends on Line Item, keep second parameter blank if you wants MultiDetValue1 else give proper formated string as selected fields i.e.  '(Case When MultiDetValue2 = '''' Then MultiDetValue1 Else MultiDetValue1 + '' - '' +MultiDetValue2 End)' - Like wise Keep third parameter blank if order by required as per Entry Sequence else give commaseperated field list"; }
        }

        public bool IsValidOperandCount(int count)
        {
            if (count == 1 || count == 2 || count == 3)
                return true;

            return false;
        }

        /// <summary>
        /// Position 0 must be a Guid and positions 1 and 2 must be strings; nothing else is
        /// accepted.
        /// </summary>
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (operandIndex == 1)
            {
                if (type == typeof(string))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (operandIndex == 2)
            {
                if (type == typeof(string))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public int MaxOperandCount
        {
            get { return 3; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length < 1 || operands.Length > 3)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            Guid documentID = LANRERIAConvert.ToGuid(operands[0]);
            string selectField = string.Empty;
            string orderBy = string.Empty;

            // Optional operands are read only when present, so one or two operands leave the rest
            // empty.
            if (operands.Length > 1)
            {
                selectField = LANRERIAConvert.ToString(operands[1]);
            }

            if (operands.Length > 2)
            {
                orderBy = LANRERIAConvert.ToString(operands[2]);
            }
            if (Guid.Empty == documentID)
            {
                return string.Empty;
            }
            // Null, empty or whitespace select text falls back to MultiDetValue1, and a blank
            // order falls back to RowVersion. The service therefore always gets three parameters,
            // in the order ID, select, order by.
            if (string.IsNullOrWhiteSpace(selectField))
            {
                selectField = "MultiDetValue1";
            }
            if (string.IsNullOrWhiteSpace(orderBy))
            {
                orderBy = "RowVersion";
            }

            LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(ReportCustomFunctionType.GetIDMarkString, new List<string> { LANRERIAConvert.ToString(operands[0]), selectField, orderBy });

            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.JsonDataTable;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(string);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }

    /// <summary>
    /// Fetches an item's image by item ID and returns the service's DocumentFile value, or an empty
    /// string.
    /// </summary>
    public class LANRERIAGetItemImageFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperator, ICustomFunctionOperatorFormattable
    {
        const string FunctionName = "LANRERIAGetItemImage";

        readonly static LANRERIAGetItemImageFunction m_Instance = new LANRERIAGetItemImageFunction();

        #region Constructor
        public LANRERIAGetItemImageFunction()
        {
        }
        #endregion

        #region Method
        public static void Register()
        {
            CriteriaOperator.RegisterCustomFunction(m_Instance);
        }

        public static void UnRegister()
        {
            CriteriaOperator.UnregisterCustomFunction(m_Instance);
        }
        #endregion

        #region ICustomFunctionOperatorBrowsable Members
        public FunctionCategory Category
        {
            get { return FunctionCategory.Custom; }
        }

        public string Description
        {
            get { return "This function returns the Image of the Item corresponding to the Item ID"; }
        }

        public bool IsValidOperandCount(int count)
        {
            if (count == 1)
                return true;

            return false;
        }

        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0)
            {
                if (type == typeof(Guid))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public int MaxOperandCount
        {
            get { return 1; }
        }

        public int MinOperandCount
        {
            get { return 1; }
        }

        public string Name
        {
            get { return FunctionName; }
        }

        /// <summary>
        /// Rejects any operand count other than one, and an empty item Guid, before calling the
        /// service.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length != 1)
            {
                return string.Empty;
            }

            string retval = string.Empty;

            Guid itemID = LANRERIAConvert.ToGuid(operands[0]);
            if (Guid.Empty == itemID)
            {
                return string.Empty;
            }

            LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(ReportCustomFunctionType.GetItemImage, new List<string> { LANRERIAConvert.ToString(operands[0]) });

            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.DocumentFile;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(byte[]);
        }
        #endregion

        #region ICustomFunctionOperatorFormattable Members
        /// <summary>
        /// Returns the first operand's text unchanged, or an empty string for a null array.
        /// </summary>
        public string Format(Type providerType, params string[] operands)
        {
            if (operands == null)
            {
                return string.Empty;
            }

            return operands[0];
        }
        #endregion
    }
}
