using System.Collections.Generic;
using System.ServiceModel;

namespace WCF_Application
{
    // Webservicens interface viser, hvilke metoder 
    // klienten kan se og bruge.
    [ServiceContract]
    public interface IAuktionsService
    {
        [OperationContract]
        List<Auktionsvare> GetAlleAuktionsvarer();

        /// <summary>
        /// Returns null for an unknown item number.
        /// </summary>
        [OperationContract]
        Auktionsvare GetAuktionsvare(int varenummer);

        /// <summary>
        /// Reports the result as a status string: "OK" or "IKKE OPRETTET".
        /// </summary>
        [OperationContract]
        string CreateAuktionsvare(int varenummer, string varebetegnelse, int vurdering);
    }
}
