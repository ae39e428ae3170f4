/*
 * Holds the four license strings that Printer passes to SET_LICENSES.
 */
namespace CaiNiaoPrintEx
{
    public class PrinterLicenseParameter
    {
        public string CompanyName { get; set; }

        public string License { get; set; }

        public string LicenseA { get; set; }

        public string LicenseB { get; set; }
    }
}
