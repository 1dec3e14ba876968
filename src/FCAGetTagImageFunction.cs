/*
 * Evaluates a one-argument criteria function, FCAGetTagImage, that looks up the image for a tag
 * number through a report service call. A single static instance is registered with
 * CriteriaOperator and later unregistered. Evaluation checks the operand, sends the tag number as
 * a PackageDetailTagImage request, and returns the service's DocumentFile only when the call
 * reports Success.
 */
using DevExpress.Data.Filtering; using LANRERIAIntUtility;
using System;

namespace SyreZa
{
    public class FCAGetTagImageFunction : ICustomFunctionOperatorBrowsable, ICustomFunctionOperatorFormattable
    {
        private const string FunctionName = "FCAGetTagImage";
        /// <summary>
        /// Shared instance, so Register and UnRegister hand CriteriaOperator the same object.
        /// </summary>
        private static readonly FCAGetTagImageFunction m_Instance = new FCAGetTagImageFunction();

        public FCAGetTagImageFunction()
        {
        }
        #region ICustomFunctionOperator Members
        /// <summary>
        /// Makes the function resolvable by Name in criteria expressions until UnRegister removes
        /// that same instance.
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

        #region ICustomFunctionOperator Members

        public FunctionCategory Category
        {
            get { return FunctionCategory.Text; }
        }

        public string Description
        {
            get { return "This function returns the Image of the Tag corresponding to the Tag No"; }
        }

        public bool IsValidOperandCount(int count)
        {
            if (count == 1) return true;
            return false;
        }

        /// <summary>
        /// Only a string at operand index 0 is accepted, matching the single-operand count checks.
        /// </summary>
        public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
        {
            if (operandIndex == 0) return type == typeof(string);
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
        /// Returns an empty string for a missing or wrong-length operand array, and for a tag
        /// number that converts to null, empty or whitespace (for example "  "), so the service is
        /// not called.
        /// </summary>
        public object Evaluate(params object[] operands)
        {
            if (operands == null || operands.Length != 1)
            {
                return string.Empty;
            }
            string tagNo = LANRERIAIntUtility.LANRERIAConvert.ToString(operands[0]);
            if (string.IsNullOrWhiteSpace(tagNo))
            {
                return string.Empty;
            }
            // The request carries a one-element list holding the tag number.
            LANRERIAIntUtility.LANRERIAServiceRetObject retObj = FWReportFunction.GetReportCustomFunctionValue(LANRERIAIntUtility.ReportCustomFunctionType.PackageDetailTagImage, new System.Collections.Generic.List<string> {
                LANRERIAIntUtility.LANRERIAConvert.ToString(operands[0])
            });
            // Any return code other than Success gives an empty string instead of the document
            // content.
            if (retObj.ReturnCode != LANRERIAIntUtility.LANRERIAServiceError.Success)
            {
                return "";
            }
            return retObj.DocumentFile;
        }

        public Type ResultType(params Type[] operands)
        {
            return typeof(byte[]);
        }

        /// <summary>
        /// Passes the first operand's text through unchanged.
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
