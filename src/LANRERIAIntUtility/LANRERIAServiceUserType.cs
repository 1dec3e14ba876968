namespace LANRERIAIntUtility
{
    /// <summary>
    /// Who signed in, as the "user_type" header gives it by number. A user of the company (desktop, web or
    /// mobile) is Anonymous (0, the default when the header is missing); the other kinds are outside parties
    /// and roles that see a part of the data.
    /// </summary>
    public enum LANRERIAServiceUserType
    {
        Anonymous = 0,
        None = Anonymous,
        Customer = 1,
        Cust = Customer,
        Party_Customer = Customer,
        Vendor = 2,
        Ven = Vendor,
        Supplier = Vendor,
        Party_Vendor = Vendor,
        Employee = 3,
        Emp = Employee,
        ERPEmployee = Employee,
        Admin = 4,
        Administrator = Admin,
        ADMIN = Admin,
        User = 5,
        AccessOnlyUser = 6,
        CustomerGroup = 7,
        BackOfficeSales = 8,
        Sales = 9,
        Salesman = 10,
        SALES_PERSON = Salesman,
        Finance = 11,
        Fields_Iphon = 12,
        Party = 13,
        HR = 14,
        PURCHASE = 15
    }
}
