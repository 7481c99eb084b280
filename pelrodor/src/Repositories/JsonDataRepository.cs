/*
 * Reads the sign catalogue from a JSON file embedded in this assembly and deserializes it into
 * Signs with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using pelrodor.Models;
using System.IO;
using System.Reflection;

namespace pelrodor.Repositories
{
    public class JsonDataRepository : IDataRepository
    {
        public Signs GetSigns()
        {
            var assembly = typeof(JsonDataRepository).GetTypeInfo().Assembly;
            // If no resource has this name, the stream is null and the StreamReader constructor
            // throws.
            Stream stream = assembly.GetManifestResourceStream("pelrodor.signs.json");

            string text = "";
            using (var reader = new StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }

            // Sign.Category is left unset here; SignRepository fills it in.
            return JsonConvert.DeserializeObject<Signs>(text);

        }
    }
}
