/*
 * Checks the program end to end and its odds calculation directly. The first test runs the built
 * program as its own dotnet process in a fresh temporary directory, passes it files from example1,
 * and checks the printed output and the log folder. The theory checks Odds.GetBestMission on a
 * small hand-built graph across four countdowns.
 */
using System;
using System.Diagnostics;
using System.IO;
using core;
using core.DataContracts;
using Xunit;
namespace give_me_the_odds.Tests
{
    public class ProgramTests
    {
        // Program opens the day's log file for itself, so each run is a process of its own.
        private static string Run(string workingDirectory, params string[] exampleFiles)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, WorkingDirectory = workingDirectory };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "give-me-the-odds.dll"));
            foreach (var file in exampleFiles)
            {
                start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example1", file));
            }
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        [Fact]
        public void PrintsTheOddsOrWhatIsWrong()
        {
            var workingDirectory = Directory.CreateTempSubdirectory().FullName;
            Assert.Equal("81", Run(workingDirectory, "millenium-falcon.json", "empire.json").Trim());
            // The temporary directory starts empty, so this confirms that the first run created a
            // log folder holding exactly one file.
            Assert.Single(Directory.GetFiles(Path.Combine(workingDirectory, "log")));
            Assert.StartsWith("Command line needs two path arguments", Run(workingDirectory, "empire.json"));
            Assert.Contains("missing.json doesn't exist", Run(workingDirectory, "millenium-falcon.json", "missing.json"));
        }

        [Theory]
        [InlineData(7, 0)]
        [InlineData(8, 81)]
        [InlineData(9, 90)]
        [InlineData(10, 100)]
        public void FewestEncountersBeforeTheCountdownEnds(int countdown, double probabilityOfSuccess)
        {
            var graph = new PlanetGraph();
            graph.TryAddBiDirectionalEdge("Tatooine", "Dagobah", 6);
            graph.TryAddBiDirectionalEdge("Dagobah", "Endor", 4);
            graph.TryAddBiDirectionalEdge("Dagobah", "Hoth", 1);
            graph.TryAddBiDirectionalEdge("Hoth", "Endor", 1);
            graph.TryAddBiDirectionalEdge("Tatooine", "Hoth", 6);
            var millenniumFalcon = new MilleniumFalcon { Autonomy = 6, Departure = "Tatooine", Arrival = "Endor" };
            var empire = new Empire { Countdown = countdown };
            for (var day = 6; day <= 8; day++)
            {
                empire.BountyHunters.Add(new BountyHunter { Planet = "Hoth", Day = day });
            }
            // Each six-day jump empties the tank and forces a day's wait. With countdown 8,
            // Tatooine, then Hoth on day 6, a wait, and Endor on day 8 meets hunters twice, so
            // 0.9² = 81%. With 9, Dagobah, a wait, Hoth on day 8 and Endor on day 9 meets them
            // once, 90%. With 10, leaving a day late passes Hoth on day 9 with no hunter, 100%.
            // With 7, no route reaches Endor in time, 0.
            Assert.Equal(probabilityOfSuccess, Odds.GetBestMission(graph, millenniumFalcon, empire).ProbabilityOfSuccess);
        }
    }
}
