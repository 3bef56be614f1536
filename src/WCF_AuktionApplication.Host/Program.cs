using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace WCF_AuktionApplication.Host
{
   // Værten gør her, hvad IIS eller Visual Studios servicevært gør på Windows:
   // Mono's ServiceHost udbyder AuktionsService over HTTP.
   public class Program
   {
      /// <summary>
      /// The tests host the same service on a different port, so they can run while this program is
      /// running.
      /// </summary>
      public const String Adresse = "http://localhost:8733/WCF_AuktionApplication/AuktionsService/";

      // Åbner en vært for AuktionsService på adressen, med et BasicHttpBinding-endpoint
      // og WSDL på HTTP GET, så klienten kan lave sin proxy ud fra ?wsdl.
      // HostNameComparisonMode.Exact får Mono til kun at lytte på adressens vært (localhost).
      public static ServiceHost StartVaert(String adresse)
      {
         ServiceHost vaert = new ServiceHost(typeof(AuktionsService), new Uri(adresse));
         // The empty relative address puts the endpoint on the base address itself, where the
         // client and ?wsdl point.
         vaert.AddServiceEndpoint(typeof(IAuktionsService), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
         // Behaviors must be added before Open, because the description is read when the host
         // opens.
         vaert.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
         vaert.Open();
         return vaert;
      }

      public static void Main(string[] args)
      {
         ServiceHost vaert = StartVaert(Adresse);
         Console.WriteLine("AuktionsService kører på " + Adresse);
         Console.WriteLine("WSDL: " + Adresse + "?wsdl");
         Console.WriteLine("Tryk Enter for at stoppe.");
         Console.ReadLine();
         vaert.Close();
      }
   }
}
