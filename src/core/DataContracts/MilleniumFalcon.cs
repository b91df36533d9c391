using Newtonsoft.Json;
namespace core.DataContracts
{
    // The ship's settings, read from millenium-falcon.json.
    public class MilleniumFalcon
    {
        // Days of jumps on a full tank.
        public int Autonomy { get; set; }
        public string Departure { get; set; }
        public string Arrival { get; set; }
        [JsonProperty("routes_db")]
        public string RoutesDb { get; set; }
    }
}
