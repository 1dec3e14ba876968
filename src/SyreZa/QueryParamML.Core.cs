using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The object-initializer form the files also build a parameter in: new QueryParamML { paramType = ..., param1 = ... }.
    /// The value goes through the same conversions as the constructor's.
    /// </summary>
    internal partial class QueryParamML
    {
        internal QueryParamML()
        {
        }

        /// <summary>A parameter given no value: it goes to the query as NULL.</summary>
        internal QueryParamML(ParamTypeML paramType) : this(paramType, null)
        {
        }

        internal ParamTypeML paramType
        {
            get { return m_ParamType; }
            set
            {
                m_ParamType = value;
                if (m_ParamValue != null)
                {
                    param1 = m_ParamValue;
                }
            }
        }

        internal object param1
        {
            get { return m_ParamValue; }
            set { m_ParamValue = new QueryParamML(m_ParamType, value).m_ParamValue; }
        }
    }
}
