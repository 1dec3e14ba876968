using System;
using System.Collections.Generic;

namespace SyreZa
{
    /// <summary>A data field a print layout binds: its table and column.</summary>
    public class FieldDetails
    {
        public string FieldReportTableName = string.Empty;
        public string FieldName = string.Empty;
    }
}
