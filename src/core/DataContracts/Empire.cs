/*
 * Holds the last allowed day and the hunter sightings; a missing bounty_hunters key leaves the
 * list empty, not null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace core.DataContracts
{
    // The Empire's plan, read from empire.json.
    public class Empire
    {
        public int Countdown { get; set; }
        [JsonProperty("bounty_hunters")]
        public List<BountyHunter> BountyHunters { get; set; } = new List<BountyHunter>();
    }
}
