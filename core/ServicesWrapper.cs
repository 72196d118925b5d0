/*
 * Gives a page the endpoint of a partner service and a sample SOAP request for it, both chosen by
 * the name of an enumeration value. The endpoint comes from appSettings and the request from the
 * prebuilt strings of Services. The two lookups are independent of each other.
 */
using System;
using System.Configuration;

namespace BCC.Core
{
    /// <summary>
    /// Access to the partner web services: their endpoints (the appSettings
    /// PartnerService.&lt;service&gt;) and the requests that they show their clients. A service is
    /// named by the value of the page's enumeration of services.
    /// </summary>
    public class ServicesWrapper
    {
        /// <summary>The endorsement that the wrapper was built under.</summary>
        public string Endorsement { get; private set; }

        public ServicesWrapper()
        {
            // Read from the thread-static store once, so it holds whatever endorsement this thread
            // had at construction, or null if it had none.
            Endorsement = CoreServices.SecurityManager.Endorsement;
        }

        public string url(Enum service)
        {
            // Concatenating an enum uses the value's name, so a value named SafeAccountAccess
            // reads the key PartnerService.SafeAccountAccess; an unset key gives null.
            return ConfigurationManager.AppSettings["PartnerService." + service];
        }

        public string clientFacingServices(Enum service)
        {
            // Matching is by name alone, so a value of any enumeration type with one of these
            // names selects the request; every other name gives null.
            switch (service.ToString())
            {
                case "TransferFirstPartySafeAccount": return Services.TransferFirstPartySafeAccount;
                case "SafeAccountAccess": return Services.SafeAccountAccess;
                case "TransferAuthorization": return Services.TransferAuthorization;
                case "PayPortionToRegistrar": return Services.PayPortionToRegistrar;
                default: return null;
            }
        }
    }

    /// <summary>
    /// The SOAP request of each partner web service.
    /// </summary>
    public static class Services
    {
        /// <summary>
        /// The {0} slot takes a body that ends with a line break, so the closing Body tag starts on
        /// its own line.
        /// </summary>
        private const string Envelope =
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n  <soap:Body>\r\n{0}  </soap:Body>\r\n</soap:Envelope>";

        /// <summary>
        /// Each request is built once, when the class is first used, by putting its body into
        /// Envelope.
        /// </summary>
        public static readonly string TransferFirstPartySafeAccount = string.Format(Envelope,
            "    <TransferFirstPartySafeAccount xmlns=\"urn:partners:safeaccount\">\r\n" +
            "      <AccountNumber>1000200030</AccountNumber>\r\n      <PartyName>Northwind Partners</PartyName>\r\n" +
            "      <Amount>150.00</Amount>\r\n    </TransferFirstPartySafeAccount>\r\n");

        public static readonly string SafeAccountAccess = string.Format(Envelope,
            "    <SafeAccountAccess xmlns=\"urn:partners:safeaccount\">\r\n" +
            "      <AccountNumber>1000200030</AccountNumber>\r\n      <Requester>Northwind Partners</Requester>\r\n" +
            "    </SafeAccountAccess>\r\n");

        /// <summary>
        /// The same operation as SafeAccountAccess, under a versioned namespace and with two more
        /// elements.
        /// </summary>
        public static readonly string SafeAccountAccessv6 = string.Format(Envelope,
            "    <SafeAccountAccess xmlns=\"urn:partners:safeaccount:v6\">\r\n" +
            "      <AccountNumber>1000200030</AccountNumber>\r\n      <Requester>Northwind Partners</Requester>\r\n" +
            "      <AccessLevel>ReadOnly</AccessLevel>\r\n      <Version>6</Version>\r\n    </SafeAccountAccess>\r\n");

        public static readonly string TransferAuthorization = string.Format(Envelope,
            "    <TransferAuthorization xmlns=\"urn:partners:transfer\">\r\n" +
            "      <TransferId>T-2026-0001</TransferId>\r\n      <AuthorizedBy>Northwind Partners</AuthorizedBy>\r\n" +
            "    </TransferAuthorization>\r\n");

        public static readonly string PayPortionToRegistrar = string.Format(Envelope,
            "    <PayPortionToRegistrar xmlns=\"urn:partners:registrar\">\r\n" +
            "      <RegistrarId>R-17</RegistrarId>\r\n      <Portion>25.50</Portion>\r\n      <Currency>EUR</Currency>\r\n" +
            "    </PayPortionToRegistrar>\r\n");
    }
}
