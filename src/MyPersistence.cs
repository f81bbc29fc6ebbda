/*
 * Saves and loads objects as XML files under App.path, and keeps single values in the app's
 * Properties dictionary. The printer types are shaped for that XML round trip: a configuration
 * holds a list of named printer entries with ticket counts.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Xml.Linq;
using System.Xml.Serialization;

using System.Threading.Tasks;

using Xamarin.Forms;


namespace IxroLio.mobile
{
    public class MyPersistence
    {
        public async Task WriteFile<T>(T genericObj, String fileName)
        {
            var filePath = System.IO.Path.Combine(App.path,fileName);

            // CreateText overwrites any existing file, so each write replaces the whole saved
            // object.
            using (var writer = File.CreateText(filePath))
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer, genericObj);
            }

        }
        public async Task<T> ReadFile<T>(String fileName)
        {
            var filePath = System.IO.Path.Combine(App.path, fileName);

            using (var reader = File.OpenText(filePath))
            {
                var fileContents = reader.ReadToEnd();
                // An empty file yields a fresh T from its parameterless constructor instead of a
                // deserialize error; a missing file makes OpenText throw.
                if(fileContents.Length > 0)
                {
                    StringReader rdr = new StringReader(fileContents); 
                                 
                    var serializer = new XmlSerializer(typeof(T));
                    return (T)serializer
                        .Deserialize(rdr);
                }
            }

            return (T)Activator.CreateInstance(typeof(T));
        }

        public void WriteToUserStorage(string sKey, object sValue)
        {
            // Removing first lets Add replace an existing key instead of throwing on a duplicate.
            Application.Current.Properties.Remove(sKey);
            Application.Current.Properties.Add(sKey, sValue);
        }

        public Object ReadFromUserStorage(string sKey)
        {
            if (Application.Current.Properties.ContainsKey(sKey))
                return Application.Current.Properties[sKey];
            return null;
        }
    }

    public class MyPrinterConfiguration
    {
        /// <summary>
        /// This is not written to the XML file, so it is lost after a save and load.
        /// </summary>
        [XmlIgnore]
        public String ActiveConfigurationName { get; set; }

        public List<MyPrinterConfigurationDetail> Configurations { get; set; }

        public MyPrinterConfiguration() { Configurations = new List<MyPrinterConfigurationDetail>(); }
    }

    public class MyPrinterConfigurationDetail
    {
        public String ConfigurationName { get; set; }

        public String PrinterName { get; set; }

        public int TicketCount { get; set; }

    }
}
