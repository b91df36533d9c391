using System;
using System.Collections.Generic;
using System.Linq;
using core.DataContracts;
namespace core
{
    public static class Odds
    {
        public static Mission GetBestMission(PlanetGraph graph, MilleniumFalcon millenniumFalcon, Empire empire)
        {
            var hunters = new HashSet<(string, int)>(empire.BountyHunters.Select(hunter => (hunter.Planet, hunter.Day)));
            // Fewest encounters for each (planet, fuel) on each day. Every move takes at least a
            // day, so the days can be settled in order.
            var states = new Dictionary<(string Planet, int Fuel), int>[empire.Countdown + 1];
            for (var day = 0; day <= empire.Countdown; day++)
            {
                states[day] = new Dictionary<(string Planet, int Fuel), int>();
            }

            void Reach(string planet, int day, int fuel, int encounters)
            {
                if (day > empire.Countdown)
                {
                    return;
                }
                if (hunters.Contains((planet, day)))
                {
                    encounters++;
                }
                if (!states[day].TryGetValue((planet, fuel), out var known) || encounters < known)
                {
                    states[day][(planet, fuel)] = encounters;
                }
            }

            Reach(millenniumFalcon.Departure, 0, millenniumFalcon.Autonomy, 0);
            int? fewest = null;
            for (var day = 0; day <= empire.Countdown; day++)
            {
                foreach (var ((planet, fuel), encounters) in states[day])
                {
                    if (planet == millenniumFalcon.Arrival)
                    {
                        fewest = Math.Min(fewest ?? encounters, encounters);
                        continue;
                    }
                    // Staying a day refuels.
                    Reach(planet, day + 1, millenniumFalcon.Autonomy, encounters);
                    foreach (var (destination, travelTime) in graph.GetRoutes(planet).Where(route => route.TravelTime <= fuel))
                    {
                        Reach(destination, day + travelTime, fuel - travelTime, encounters);
                    }
                }
            }

            // Each encounter lets the Falcon through with a chance of 0.9. Rounding keeps float
            // noise such as 81.00000000000001 out of the printed figure.
            return new Mission { ProbabilityOfSuccess = fewest == null ? 0 : Math.Round(100 * Math.Pow(0.9, fewest.Value), 2) };
        }
    }
}
