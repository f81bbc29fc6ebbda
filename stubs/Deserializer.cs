// Stand-in for the phone's store of Application.Current.Properties: keeps them as XML in
// properties.xml under App.path, so they last between runs.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using IxroLio.mobile;
using Xamarin.Forms.Internals;

namespace IxroLio.Phone
{
    class Deserializer : IDeserializer
    {
        static string FilePath => Path.Combine(App.path, "properties.xml");
        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(FilePath))
                return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());
            // A corrupt file throws here, whereas the Xamarin.Forms platform deserializer catches
            // the read error.
            using (var stream = File.OpenRead(FilePath))
                return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(FilePath))
                serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }
}
