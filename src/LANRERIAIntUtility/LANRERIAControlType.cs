/*
 * Selects a date control or a date-time picker; the values start at 1.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAControlType
    {
        Date = 1,
        DateTimePicker = 2
    }
}
