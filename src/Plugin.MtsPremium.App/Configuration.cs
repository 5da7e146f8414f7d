/*
 * Reads and writes MtsConfig as JSON in MtsPremium.json next to the plugin assembly. Nothing is
 * held in memory, so each read sees the last save.
 */
using System.IO;
using Clients.MtsPremium.Models;
using Newtonsoft.Json;

namespace Plugin.MtsPremium.App
{
    public class Configuration
    {
        private readonly string _path = Path.Combine(Path.GetDirectoryName(typeof(Configuration).Assembly.Location), "MtsPremium.json");

        public MtsConfig GetMtsConfig() => JsonConvert.DeserializeObject<MtsConfig>(File.ReadAllText(_path));

        public void Save(MtsConfig config) => File.WriteAllText(_path, JsonConvert.SerializeObject(config));
    }
}
