// Stand-in for the vendor licence server that the NinjaTrader 8 platform asks on VendorLicense.
// It always refuses: no key, setting or date lets a script pass.
namespace NinjaTrader.NinjaScript
{
    internal static class LicenseServer
    {
        internal static bool IsLicensed(string vendor, string product, string url, string email) => false;
    }
}
