using System.Collections.Generic;
using System.Linq;
namespace core
{
    public class PlanetGraph
    {
        // Each route is stored under both of its planets, so a jump can go either way.
        private readonly Dictionary<string, List<(string Destination, int TravelTime)>> routes = new Dictionary<string, List<(string Destination, int TravelTime)>>();

        public bool TryAddBiDirectionalEdge(string origin, string destination, int travelTime)
        {
            // The reverse of a route already held is stored under origin too, so this finds both.
            if (GetRoutes(origin).Contains((destination, travelTime)))
            {
                return false;
            }
            Add(origin, destination, travelTime);
            Add(destination, origin, travelTime);
            return true;
        }

        public IReadOnlyList<(string Destination, int TravelTime)> GetRoutes(string planet)
        {
            return routes.TryGetValue(planet, out var planetRoutes) ? planetRoutes : new List<(string Destination, int TravelTime)>();
        }

        private void Add(string origin, string destination, int travelTime)
        {
            if (!routes.ContainsKey(origin))
            {
                routes[origin] = new List<(string Destination, int TravelTime)>();
            }
            routes[origin].Add((destination, travelTime));
        }
    }
}
