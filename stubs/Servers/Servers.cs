// Replaces the three outside servers that CityInfo calls: the earthtools time service, the Bing Maps geocode service
// and the author's CityInfoSvc weather service. One HttpListener tells them apart by path and SOAPAction and answers
// from the places in Locais.txt (name; detail; latitude; longitude; forecast days as condition/minimum/maximum).
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CityInfo.CityInfoSvc;
using CityInfo.GeocodeSvc;

namespace Servers
{
    public static class Program
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string GeocodeContracts = "http://dev.virtualearth.net/webservices/v1/geocode/contracts";
        private static readonly string[][] locais = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream("Locais.txt"))
            .ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(linha => linha.Split(';')).ToArray();

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    try { Answer(context); }
                    catch (Exception e) { Console.WriteLine(e.Message); }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        private static void Answer(HttpListenerContext context)
        {
            string action = context.Request.Headers["SOAPAction"] ?? "";
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream))
            {
                if (action == "")//earthtools: /timezone/{latitude}/{longitude}, hora náutica
                {
                    int offset = (int)Math.Round(Number(context.Request.RawUrl.Split('/').Last()) / 15);
                    string isotime = DateTime.UtcNow.AddHours(offset).ToString("yyyy-MM-dd HH:mm:ss ", CultureInfo.InvariantCulture) + offset.ToString("+00;-00") + "00";
                    new XElement("timezone", new XElement("offset", offset), new XElement("isotime", isotime)).WriteTo(writer);
                    return;
                }
                XElement request = XElement.Load(context.Request.InputStream);
                Func<string, string> parameter = name => request.Descendants().First(e => e.Name.LocalName == name).Value;
                writer.WriteStartElement("s", "Envelope", Soap);
                writer.WriteStartElement("s", "Body", Soap);
                if (action.Contains("Geocode"))
                {
                    string query = parameter("Query");
                    // Only entries whose first field equals the query exactly, ignoring case, come
                    // back, each with a single location; the public Bing Maps geocode service
                    // accepts free-form queries and ranks partial matches.
                    GeocodeResponse response = new GeocodeResponse { Results = new ObservableCollection<GeocodeResult>(
                        locais.Where(local => string.Equals(local[0], query, StringComparison.OrdinalIgnoreCase)).Select(local => new GeocodeResult
                        {
                            DisplayName = local[0] + ", " + local[1],
                            Address = new Address { CountryRegion = local[1] },
                            Locations = new ObservableCollection<GeocodeLocation> { new GeocodeLocation { Latitude = Number(local[2]), Longitude = Number(local[3]) } }
                        })) };
                    writer.WriteStartElement("GeocodeResponse", GeocodeContracts);
                    new DataContractSerializer(typeof(GeocodeResponse), "GeocodeResult", GeocodeContracts).WriteObject(writer, response);
                }
                else//CityInfoSvc: os dias de previsão do local mais próximo
                {
                    double latitude = Number(parameter("latitude")), longitude = Number(parameter("longitude"));
                    string[] nearest = locais.OrderBy(local => Math.Pow(Number(local[2]) - latitude, 2) + Math.Pow(Number(local[3]) - longitude, 2)).First();
                    ObservableCollection<TempoModel> tempos = new ObservableCollection<TempoModel>(nearest.Skip(4).Select(dia => dia.Split('/')).Select((dia, i) => new TempoModel
                    {
                        Dia = DateTime.UtcNow.AddDays(i).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        Condicao = dia[0],
                        Minima = int.Parse(dia[1]),
                        Maxima = int.Parse(dia[2])
                    }));
                    writer.WriteStartElement("TemposPorLocalResponse", "http://tempuri.org/");
                    new DataContractSerializer(typeof(ObservableCollection<TempoModel>), "TemposPorLocalResult", "http://tempuri.org/").WriteObject(writer, tempos);
                }
            }
        }
    }
}
