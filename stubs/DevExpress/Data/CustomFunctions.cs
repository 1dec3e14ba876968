// Stand-in for DevExpress: the custom function interfaces that report expressions call.
using System;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Only Text and Custom exist here; DevExpress's FunctionCategory also has members such as
    /// Math, Logical and DateTime.
    /// </summary>
    public enum FunctionCategory
    {
        Text,
        Custom
    }

    public interface ICustomFunctionOperator
    {
        string Name { get; }

        object Evaluate(params object[] operands);

        Type ResultType(params Type[] operands);
    }

    public interface ICustomFunctionOperatorBrowsable : ICustomFunctionOperator
    {
        FunctionCategory Category { get; }

        string Description { get; }

        int MinOperandCount { get; }

        int MaxOperandCount { get; }

        bool IsValidOperandCount(int count);

        bool IsValidOperandType(int operandIndex, int operandCount, Type type);
    }

    public interface ICustomFunctionOperatorFormattable : ICustomFunctionOperator
    {
        string Format(Type providerType, params string[] operands);
    }
}
