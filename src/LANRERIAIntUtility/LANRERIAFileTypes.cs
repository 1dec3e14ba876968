/*
 * Output file types numbered 1 to 9; pdf is an alias of PDF, and zero has no name.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAFileTypes
    {
        PDF = 1,
        HTML = 2,
        TXT = 3,
        Excel = 4,
        designer = 5,
        LANRERIAErp = 6,
        Text = 7,
        pdf = PDF,
        COMPACTHTML = 8,
        Print = 9
    }
}
