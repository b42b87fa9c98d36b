// Plain stand-in for the framework's System.Management (WMI, which is Windows-only and not in Mono),
// which can't be had here. It answers the program's one WQL query, "select Description from
// Win32_Processor where ProcessorType = 3", whatever the query, from /proc/cpuinfo: one Win32_Processor
// per physical package, its Description in WMI's "<architecture> Family <f> Model <m> Stepping <s>" form.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly IDictionary<string, object> properties;

        internal ManagementBaseObject(IDictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementBaseObject> objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(ObjectQuery query)
        {
        }

        // Every cpuinfo entry is a central processor (ProcessorType 3), so all of them answer.
        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(ReadProcessors().Select(p => new ManagementBaseObject(p)).ToList());
        }

        // /proc/cpuinfo lists each logical processor as a block of "key : value" lines; WMI has
        // one object per physical package ("physical id").
        private static IEnumerable<Dictionary<string, object>> ReadProcessors()
        {
            var blocks = new List<Dictionary<string, string>>();
            Dictionary<string, string> block = null;
            foreach (string line in File.ReadLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    block = null;
                    continue;
                }
                if (block == null)
                {
                    block = new Dictionary<string, string>();
                    blocks.Add(block);
                }
                block[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return blocks.Where(b => b.ContainsKey("processor"))
                .GroupBy(b => Value(b, "physical id") ?? b["processor"])
                .Select(g => Win32Processor(g.First()));
        }

        private static Dictionary<string, object> Win32Processor(Dictionary<string, string> cpu)
        {
            string architecture = !Environment.Is64BitOperatingSystem ? "x86"
                : Value(cpu, "vendor_id") == "GenuineIntel" ? "Intel64" : "AMD64";
            string description = cpu.ContainsKey("cpu family")
                ? string.Format("{0} Family {1} Model {2} Stepping {3}",
                    architecture, cpu["cpu family"], Value(cpu, "model"), Value(cpu, "stepping"))
                : Value(cpu, "model name") ?? Value(cpu, "Processor");
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "Description", description }
            };
        }

        private static string Value(Dictionary<string, string> block, string key)
        {
            string value;
            return block.TryGetValue(key, out value) ? value : null;
        }
    }
}
