/*
 * One salary component line of an appointment: its ID, the component and its amount.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayAppointmentDetail
    {
        public string ID = string.Empty;
        public IDName Component = new IDName();
        public double Amount;
    }
}
