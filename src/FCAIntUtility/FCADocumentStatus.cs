/*
 * Four document states numbered 1 to 4; the value 0 matches none of them.
 */
using System;

namespace FCAIntUtility
{
    public enum FCADocumentStatus
    {
        Open = 1,
        Pending = 2,
        Cancelled = 3,
        Closed = 4
    }
}
