/*
 * Defines the WCF service contract for listing and fetching items, creating an item and placing a
 * bid. Create and bid report their outcome as strings.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace WCF_AuktionApplication
{
   [ServiceContract]
   public interface IAuktionsService
   {
      [OperationContract]
      List<Auktionsvare> GetAlleAuktionsvarer();

      [OperationContract]
      Auktionsvare GetAuktionsvare(int varenummer);

      [OperationContract]
      String CreateAuktionsvare(int varenummer, String varebetegnelse, int vurdering);

      [OperationContract]
      String AfgivBud(int varenummer, int budPris, String budKundenavn, String budKundeTelefon);
   }
}
