/*
 * A plain address record with three address lines, contact numbers, an email, a PIN and references
 * to city, state and country. Strings start empty and references are created at construction, so a
 * new instance has no null field.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebAddressInfo
    {
        public string Address1 = string.Empty;
        public string Address2 = string.Empty;
        public string Address3 = string.Empty;
        public string Cell = string.Empty;
        public IDName City = new IDName();
        public IDName Country = new IDName();
        public string Email = string.Empty;
        public string Fax = string.Empty;
        public string PIN = string.Empty;
        public string Phone = string.Empty;
        public IDName State = new IDName();
    }
}
