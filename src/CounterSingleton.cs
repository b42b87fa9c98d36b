namespace ZentaNor
{
    /// <summary>
    /// Process-wide inventory counters: rows shown on the page, vehicles loaded, vehicles checked.
    /// </summary>
    public class CounterSingleton
    {
        private static readonly CounterSingleton instance = new CounterSingleton();

        private CounterSingleton()
        {
        }

        public static CounterSingleton Instance { get { return instance; } }

        public int Showed { get; set; }
        public int Loaded { get; set; }
        public int UniqueVehicles { get; set; }
    }
}
