// Stand-in for DORLERIARegister, the maker's option-registration component (not available here).
// It would check a customer's licence key for an add-on product against the FortisBlue serial
// number; that check cannot be made here, so no key is accepted and no option is registered.

namespace DORLERIARegister
{
    // The component's class and its method share the name Register, which C# allows only for an
    // inherited method.
    public class Register : Registration
    {
    }

    public class Registration
    {
        /// <summary>
        /// Registers the product with the customer's keys; answers whether it is registered.
        /// </summary>
        public bool Register(string strProductKey, bool bTrial, string strSerialNumber, string strCustomersProductKey, string strCustomersLicenseKey)
        {
            return false;
        }

        /// <summary>
        /// Answers whether the product is registered for this serial number.
        /// </summary>
        public bool Register(string strProductKey, bool bTrial, string strSerialNumber)
        {
            return false;
        }
    }
}
