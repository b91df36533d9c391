namespace core.DataContracts
{
    // Bounty hunters waiting on a planet on a given day.
    public class BountyHunter
    {
        public string Planet { get; set; }
        public int Day { get; set; }
    }
}
