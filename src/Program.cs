/*
 * Reads two JSON files named on the command line into a MilleniumFalcon and an Empire, then loads
 * routes from a SQLite database whose path comes from the falcon file. It builds a bidirectional
 * PlanetGraph from those routes and prints the probability of success that Odds.GetBestMission
 * returns for the graph and both objects. Trace output goes to a log file for the current day. Any
 * exception is caught at the top, a short message goes to the console and the full exception text
 * goes to the log.
 */
using core;
using core.DataContracts;
using System;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System.IO;
using System.Diagnostics;
namespace give_me_the_odds
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Start logger
                Directory.CreateDirectory("log");
                // Naming the file by yyyyMMdd gives one log per local calendar day, and
                // FileMode.Append makes every run on the same day add to that file.
                var listener = new TextWriterTraceListener(File.Open(Path.Combine("log", DateTime.Now.ToString("yyyyMMdd") + ".log"), FileMode.Append));
                listener.TraceOutputOptions = listener.TraceOutputOptions | TraceOptions.DateTime;
                Trace.Listeners.Add(listener);
                // AutoFlush writes each entry out at once, so the log is complete even when the
                // run ends early through one of the returns below.
                Trace.AutoFlush = true;
                Trace.Indent();
                Trace.TraceInformation("Starting command line");

                // The falcon path must come first and the empire path second; any other count
                // prints usage and stops before any file is read.
                if (args.Length != 2)
                {
                    Console.WriteLine("Command line needs two path arguments");
                    Console.WriteLine("Example: give-me-the-odds example1/millenium-falcon.json example1/empire.json");
                    Trace.TraceWarning("Bad Command line arguments");
                    return;
                }
                
                var millenniumFalconPath = args[0];
                var empirePath = args[1];
                var millenniumFalcon = new MilleniumFalcon();
                var empire = new Empire();
                if (File.Exists(millenniumFalconPath))
                {
                    millenniumFalcon = JsonConvert.DeserializeObject<MilleniumFalcon>(File.ReadAllText(millenniumFalconPath));
                    Trace.TraceInformation($"Deserializing {millenniumFalconPath} to {millenniumFalcon}");
                }
                else
                {
                    Console.WriteLine($"The file {millenniumFalconPath} doesn\'t exist");
                    Trace.TraceWarning($"The file {millenniumFalconPath} doesn\'t exist");
                    return;
                }

                if (File.Exists(empirePath))
                {
                    empire = JsonConvert.DeserializeObject<Empire>(File.ReadAllText(empirePath));
                    Trace.TraceInformation($"Deserializing {empirePath} to {empire}");
                }
                else
                {
                    Console.WriteLine($"The file {empirePath} doesn\'t exist");
                    Trace.TraceWarning($"The file {empirePath} doesn\'t exist");
                    return;
                }

                var routesPath = millenniumFalcon.RoutesDb;
                // RoutesDb is resolved against the falcon file's folder, so
                // "example1/millenium-falcon.json" with "universe.db" opens
                // "example1/universe.db".
                var absoluteRoutesPath = Path.Combine(Path.GetDirectoryName(millenniumFalconPath),routesPath);
                var graph = new PlanetGraph();
                using (SqliteConnection conn = new SqliteConnection($"Data Source={absoluteRoutesPath}"))
                {
                    conn.Open();
                    Trace.TraceInformation("Opening a sqlite connection on " + absoluteRoutesPath);
                    SqliteCommand selectCommand = conn.CreateCommand();
                    // DISTINCT drops only rows identical in all three columns; a route stored in
                    // both directions still reaches TryAddBiDirectionalEdge, and when that returns
                    // false nothing is logged.
                    selectCommand.CommandText = "SELECT DISTINCT origin,destination,travel_time FROM routes";

                    using (SqliteDataReader query = selectCommand.ExecuteReader())
                    {
                        while (query.Read())
                        {
                            // Read data from the sqlite 
                            var origin = query.GetString(0);
                            var destination = query.GetString(1);
                            // The travel time is parsed with int.Parse, so a non-integer value
                            // throws and ends up in the catch block below.
                            var travel_time = query.GetString(2);

                            // Add the edge to our bidirectional graph
                            if (graph.TryAddBiDirectionalEdge(origin, destination, int.Parse(travel_time)))
                            {
                                Trace.TraceInformation($"Addding bidirectional edge {origin} {destination} {travel_time} to {graph}");
                            }
                        }
                    }
                }

                var mission = Odds.GetBestMission(graph, millenniumFalcon, empire);
                Console.WriteLine(mission.ProbabilityOfSuccess);
                Trace.TraceInformation($"Returning {mission.ProbabilityOfSuccess}");
            }
            catch ( Exception ex)
            {
                Console.WriteLine("Sorry something went wrong. Please see log for more details.");
                Trace.TraceError(ex.ToString());
                return;
            }


        }
    }
}
