/*
 * Keeps the auction items in an in-memory list seeded with four items. One lock object guards
 * every read and write, so lookups, snapshots and duplicate-checked inserts never interleave.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WCF_AuktionApplication
{
   public class AuktionsVareRepository
   {
      private List<Auktionsvare> _vareliste = new List<Auktionsvare>();
      private Object _varelisteLock = new Object();

      public AuktionsVareRepository()
      {
         // Prepopulate
         _vareliste.Add(new Auktionsvare(1011, "Defekt Comodore 64", 50));
         _vareliste.Add(new Auktionsvare(1023, "Pink kontorstol", 500));
         _vareliste.Add(new Auktionsvare(1035, "Grå PH lampe", 1500));
         _vareliste.Add(new Auktionsvare(1047, "Sjov julekalender", 37));
      }

      public List<Auktionsvare> GetVareliste()
      {
         lock (_varelisteLock)
         {
            // Returns a copy so callers can enumerate while other threads add items; the items in
            // it are still the same shared objects.
            return new List<Auktionsvare>(_vareliste);
         }
      }

      public Auktionsvare GetVare(int varenummer)
      {
         lock (_varelisteLock)
         {
            foreach (Auktionsvare a in _vareliste)
               if (a.Varenummer == varenummer)
                  return a;
         }
         return null;
      }

      public Auktionsvare CreateAuktionsvare(int varenummer, String varebetegnelse, int vurdering)
      {
         lock (_varelisteLock)
         {
            int i = 0;
            // Linear search for the number, where i stops at the match or at Count. For 1023 in
            // the seeded list, i stops at 1, so 1023 cannot be created again.
            while (i < _vareliste.Count && _vareliste[i].Varenummer != varenummer)
               i++;

            if (i < _vareliste.Count)
               return null;  // Already in; no action

            // The check and the add sit in one lock, so two concurrent creates with the same
            // number cannot both add.
            Auktionsvare a = new Auktionsvare(varenummer, varebetegnelse, vurdering);
            _vareliste.Add(a);
            return a;
         }

      }
   }
}
