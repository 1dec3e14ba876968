/*
 * Gives five text keys fixed values from 1 to 5, leaving zero unused.
 */
using System;

namespace Integration
{
    public enum FCAICICI_Text
    {
        Stop = 1,
        Start = 2,
        ConfigJson = 3,
        IntegrationConfig = 4,
        Active = 5
    }
}
