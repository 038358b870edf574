namespace Garmedor.Acmp.Data
{
    // DO NOT FORGET TO SYNC WITH "StringNumbers.cs" TO KEEP CORRECT ORDER
    public enum QueryBase
    {
        Clients = 0,
        HdContacts = 1,
        AssetManagement = 2,
        LicenseProducts = 3,
        Licenses = 4,
        Contracts = 5,
    }
}
