namespace core
{
    public class Mission
    {
        // Percentage, 0 to 100, that the Falcon reaches its arrival planet in time.
        public double ProbabilityOfSuccess { get; set; }
    }
}
