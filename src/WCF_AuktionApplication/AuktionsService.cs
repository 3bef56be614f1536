/*
 * Exposes the auction operations by handing each call to one shared repository and turning its
 * null results into Danish status strings. Bids go to the item that was found, and that item
 * decides whether the bid wins.
 */
using System.Collections.Generic;

namespace WCF_AuktionApplication
{
   public class AuktionsService : IAuktionsService        
   {
      /// <summary>
      /// Static, so every service instance shares the same items and bids for the life of the
      /// process.
      /// </summary>
      private static AuktionsVareRepository _vareRepository = new AuktionsVareRepository();

      public string CreateAuktionsvare(int varenummer, string varebetegnelse, int vurdering)
      {
         Auktionsvare a = _vareRepository.CreateAuktionsvare(varenummer, varebetegnelse, vurdering);

         // A null result means the item number already exists, for example when creating 1011
         // again.
         if (a != null)
            return "OK";
         else
            return "IKKE OPRETTET";

      }

      public List<Auktionsvare> GetAlleAuktionsvarer()
      {
         return _vareRepository.GetVareliste();
      }

      public Auktionsvare GetAuktionsvare(int varenummer)
      {
         // Returns null when no item has that number.
         return _vareRepository.GetVare(varenummer);
      }

      public string AfgivBud(int varenummer, int budPris, string budKundenavn, string budKundeTelefon)
      {
         Auktionsvare a = _vareRepository.GetVare(varenummer);

         if (a == null)
            return "Vare findes ikke";
         else
            return a.AfgivBud(budPris, budKundenavn, budKundeTelefon);
      }
   }
}
