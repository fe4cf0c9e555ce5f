/*
 * A property bag holding a name, a date-time, a detail string and a GeoCoordinate; it has no
 * behaviour.
 */
using System;
using System.Device.Location;

namespace CityInfo.Models
{
    public class LocalModel
    {
        public string Nome { get; set; }
        public DateTime DataHoraLocal { get; set; }
        public string Detalhe { get; set; }
        public GeoCoordinate Localizacao { get; set; }
    }
}
