using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace WCF_Application
{
    /// <summary>
    /// The repository is static, so every service instance shares one item list and its locks.
    /// </summary>
    public class AuktionsService : IAuktionsService
    {
        // Opretter en instans af klassen AuktionsVareRepository:
        // Den indeholder den serverside database, i dette tilfælde
        // indeholder den en liste med objekter af klassen Auktionsvare.
        private static AuktionsVareRepository _vareRepository = new AuktionsVareRepository();
        
        public string CreateAuktionsvare(int varenummer, string varebetegnelse, int vurdering)
        {
            Auktionsvare a = _vareRepository.CreateAuktionsvare(varenummer, varebetegnelse, vurdering);
            // The repository returns null when the item number already exists, so a duplicate
            // gives "IKKE OPRETTET".
            if (a != null) return "OK";
            else return "IKKE OPRETTET";
        }

        public List<Auktionsvare> GetAlleAuktionsvarer()
        {
            // The returned list is a copy, but its Auktionsvare objects are the shared ones.
            return _vareRepository.GetVareliste();
        }

        public Auktionsvare GetAuktionsvare(int varenummer)
        {
            // Gives null when no item has that number.
            return _vareRepository.GetVare(varenummer);
        }
    }
    [DataContract]
    public class Auktionsvare
    {
        // Opretter de attributter, der beskriver en auktionsvare:
        // På nær attributten _budLock, er attributterne indpakket
        // med DataMember-attributten, for at de kan sendes til klienten.
        [DataMember]
        public int Varenummer { get; private set; }
        [DataMember]
        public string Varebetegnelse { get; private set; }
        [DataMember]
        public int Vurdering { get; private set; }
        [DataMember]
        public int BudPris { get; private set; }
        [DataMember]
        public string BudKundeNavn { get; private set; }
        [DataMember]
        public string BudKundeTelefon { get; private set; }
        [DataMember]
        public DateTime BudTidspunkt { get; private set; }
        // Denne attribut bruges til at lave threadlocking, f.eks. når der
        // skal bydes på en auktionsvare:
        private Object _budLock = new Object();

        // Der oprettes en konstruktør til et objekt af klassen.
        public Auktionsvare(int varenummer, string varebetegnelse, int vurdering)
        {
            this.Varenummer = varenummer;
            this.Varebetegnelse = varebetegnelse;
            this.Vurdering = vurdering;
        }

        // Metoder:

        // Der oprettes en metode til at afgive bud på en vare.
        // Metoden indeholder en lock-funktion, så
        // kun én ad gangen kan afgive et bud.
        public string AfgivBud
            (
                int budPris,
                string budKundenavn,
                string budKundeTelefon
            )
        {
            lock (_budLock)
            {
                // Only a strictly higher bid wins. With BudPris 500, a bid of 500 is refused and
                // 501 is accepted. BudPris starts at 0, so a bid must be above 0.
                if (BudPris < budPris)
                {
                    BudPris = budPris;
                    BudKundeNavn = budKundenavn;
                    BudKundeTelefon = budKundeTelefon;
                    return "OK";
                } else
                    return "Bud for lavt";
            }
        } // Slut: public string AfgivBud().
    }
    public class AuktionsVareRepository
    {
        // Der tilføjes prædefinerede værdier (Testdata) til listen.
        // Attributten _vareliste er en liste bestående af
        // objekter af klassen Auktionsvare.
        private List<Auktionsvare> _vareliste = new List<Auktionsvare>();
        
        // Der tilføjes en lås, der bruges til at låse listen:
        private Object _varelisteLock = new Object();

        // Konstruktør
        // Der oprettes en række værdier, der tilføjes listen.
        // Bemærk:
        // Listen ligger på serveren og består af "dummy data".
        public AuktionsVareRepository()
        {            
            _vareliste.Add(new Auktionsvare(1011, "Defekt Comodore 64", 50));
            _vareliste.Add(new Auktionsvare(1023, "Pink kontorstol", 500));
            _vareliste.Add(new Auktionsvare(1035, "Grå PH lampe", 1500));
            _vareliste.Add(new Auktionsvare(1047, "Sjov julekalender", 37));
        }

        // Der oprettes diverse metoder til at hente værdier fra listen.
        public List<Auktionsvare> GetVareliste()
        {
            lock (_varelisteLock)
            {
                // The copy is made under the lock, so callers can enumerate it while others add
                // items.
                return new List<Auktionsvare>(_vareliste);
            }
        }

        public Auktionsvare GetVare(int varenummer)
        {
            lock (_varelisteLock)
            {
                foreach (Auktionsvare a in _vareliste)
                {
                    if (a.Varenummer == varenummer) return a;
                }
            }
            // Reached only when the loop found no match. The lock was already released when the
            // block ended.
            return null;
        }

        public Auktionsvare CreateAuktionsvare(int varenummer, string varebetegnelse, int vurdering)
        {
            // The duplicate check and the Add share one lock, so two callers with the same number
            // cannot both add it.
            lock (_varelisteLock)
            {
                int i = 0;
                while (i < _vareliste.Count && _vareliste[i].Varenummer != varenummer) i++;
                // i is below Count only when a matching number was found.
                if (i < _vareliste.Count) return null;
                Auktionsvare a = new Auktionsvare(varenummer, varebetegnelse, vurdering);
                _vareliste.Add(a);
                return a;
            }
        }
    }
}
