/*
 * Starts the auction service once for the whole test class through the host program's own start
 * method, then exercises its operations over HTTP the way a remote client would. xUnit creates one
 * Vaert, hands it to each test's constructor, which opens a channel from the shared factory, and
 * disposes it after the last test. Tests judge results by the returned status strings and by
 * reading items back.
 */
using System;
using System.Linq;
using System.ServiceModel;
using WCF_AuktionApplication.Host;
using Xunit;

namespace WCF_AuktionApplication.Tests
{
   // Værten åbnes én gang gennem værtsprogrammets egen metode på en port for sig,
   // og hver test kalder den som en klient gennem ChannelFactory.
   // Repository'et er statisk og delt, så hver test bruger sine egne varenumre.
   public class Vaert : IDisposable
   {
      public const String Adresse = "http://localhost:8744/WCF_AuktionApplication/AuktionsService/";
      /// <summary>
      /// The field initializer opens the host, so it is already listening before any channel is
      /// created.
      /// </summary>
      public readonly ServiceHost Service = Program.StartVaert(Adresse);
      public readonly ChannelFactory<IAuktionsService> Klienter =
         new ChannelFactory<IAuktionsService>(new BasicHttpBinding(), Adresse);

      public void Dispose()
      {
         // The client factory is closed before the host, while the service can still answer.
         Klienter.Close();
         Service.Close();
      }
   }

   public class AuktionsServiceTests : IClassFixture<Vaert>
   {
      private readonly IAuktionsService _klient;

      public AuktionsServiceTests(Vaert vaert)
      {
         _klient = vaert.Klienter.CreateChannel();
      }

      [Fact]
      public void GetAlleAuktionsvarer_HolderDeFireForudfyldteVarer()
      {
         int[] varenumre = _klient.GetAlleAuktionsvarer().Select(a => a.Varenummer).ToArray();

         // Superset is used because other tests add items, so the list may hold more than these
         // four.
         Assert.Superset(new[] { 1011, 1023, 1035, 1047 }.ToHashSet(), varenumre.ToHashSet());
      }

      [Fact]
      public void GetAuktionsvare_FinderVarenOgNullForUkendtNummer()
      {
         Auktionsvare a = _klient.GetAuktionsvare(1035);

         Assert.Equal("Grå PH lampe", a.Varebetegnelse);
         Assert.Equal(1500, a.Vurdering);
         Assert.Null(_klient.GetAuktionsvare(9999));
      }

      [Fact]
      public void CreateAuktionsvare_OpretterEnGangOgAfviserNummerDerFindes()
      {
         Assert.Equal("OK", _klient.CreateAuktionsvare(2001, "Rød cykel", 800));
         Assert.Equal("Rød cykel", _klient.GetAuktionsvare(2001).Varebetegnelse);
         // The repeated number is refused, and the next line checks that the first item was not
         // overwritten.
         Assert.Equal("IKKE OPRETTET", _klient.CreateAuktionsvare(2001, "Blå cykel", 900));
         Assert.Equal("Rød cykel", _klient.GetAuktionsvare(2001).Varebetegnelse);
      }

      [Fact]
      public void AfgivBud_GemmerBuddetOgAfviserLavtBudOgUkendtVare()
      {
         _klient.CreateAuktionsvare(3001, "Gammel radio", 200);
         DateTime foer = DateTime.Now;

         Assert.Equal("OK", _klient.AfgivBud(3001, 250, "Ole Hansen", "12345678"));
         Auktionsvare a = _klient.GetAuktionsvare(3001);
         Assert.Equal(250, a.BudPris);
         Assert.Equal("Ole Hansen", a.BudKundeNavn);
         Assert.Equal("12345678", a.BudKundeTelefon);
         // The bid time must lie between just before the call and just after the read, with one
         // second of margin on each side.
         Assert.InRange(a.BudTidspunkt, foer.AddSeconds(-1), DateTime.Now.AddSeconds(1));

         // A bid equal to the current price of 250 is rejected, so a new bid must be strictly
         // higher.
         Assert.Equal("Bud for lavt", _klient.AfgivBud(3001, 250, "Eva Jensen", "87654321"));
         Assert.Equal("Ole Hansen", _klient.GetAuktionsvare(3001).BudKundeNavn);
         Assert.Equal("Vare findes ikke", _klient.AfgivBud(9999, 500, "Eva Jensen", "87654321"));
      }
   }
}
