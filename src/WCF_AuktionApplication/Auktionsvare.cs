/*
 * Holds one auction item and its current highest bid, which clients receive as a data contract.
 * Bids change only through AfgivBud, which updates all bid fields together under a lock held per
 * item.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace WCF_AuktionApplication
{
   [DataContract]
   public class Auktionsvare
   {
      /// <summary>
      /// Not a data member, so it is left out of serialization.
      /// </summary>
      private Object _budLock = new Object();

      [DataMember]
      public int Varenummer { get; private set; }

      [DataMember]
      public String Varebetegnelse { get; private set; }

      [DataMember]
      public int Vurdering { get; private set; }
      
      [DataMember]
      public int BudPris { get; private set; }
      
      [DataMember]
      public String BudKundeNavn { get; private set; }
      
      [DataMember]
      public String BudKundeTelefon { get; private set; }
      
      [DataMember]
      public DateTime BudTidspunkt { get; private set; }

      public Auktionsvare(int varenummer, String varebetegnelse, int vurdering)
      {
         Varenummer = varenummer;
         Varebetegnelse = varebetegnelse;
         Vurdering = vurdering;
      }

      public String AfgivBud(int budPris, String budKundenavn, String budKundeTelefon)
      {
         lock (_budLock)
         {
            // A bid must be strictly higher than the current one. BudPris starts at 0, so the
            // first bid needs at least 1, and a bid equal to the current price is rejected.
            if (BudPris < budPris)
            {
               BudPris = budPris;
               BudKundeNavn = budKundenavn;
               BudKundeTelefon = budKundeTelefon;
               BudTidspunkt = DateTime.Now;
               return "OK";
            }

         }
         return "Bud for lavt";
      }
   }
}
