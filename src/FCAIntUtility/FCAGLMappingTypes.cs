/*
 * Three GL mapping types numbered 1 to 3; none has the value 0.
 */
using System;

namespace FCAIntUtility
{
    public enum FCAGLMappingTypes
    {
        SalaryConfiguration = 1,
        EarnigsAllowances = 2,
        UnbilledGoodsForImportProject = 3
    }
}
