/*
 * Reads and writes map data as XML through a single XmlSerializer, built once for MapData together
 * with the extra types that AllTypes.GetAllTypes returns. The filename overloads open or create
 * the file and pass the stream to the stream overloads. Deserialize returns null when the root
 * object read is not a T.
 */
using System.IO;
using System.Xml.Serialization;

namespace GameLibrary
{
    public class MapCustomSerializer
    {
        public static MapCustomSerializer Instance = new MapCustomSerializer();

        private XmlSerializer _serializer;

        public MapCustomSerializer()
        {
            var allTypes = AllTypes.GetAllTypes();
            _serializer = new XmlSerializer(typeof (MapData), allTypes);
        }


        public void Serialize(string filename, object obj)
        {
            // Creates the target folder first, because File.Create fails when the folder is
            // missing. File.Create then overwrites any existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            using (var stream = File.Create(filename))
            {
                Serialize(stream, obj);
            }
        }

        public T Deserialize<T>(string filename) where T : class
        {
            using (var stream = File.OpenRead(filename))
            {
                return Deserialize<T>(stream);
            }
        }

        public void Serialize<T>(Stream stream, T obj)where T :class
        {
            _serializer.Serialize(stream, obj);
        }
        public T Deserialize<T>(Stream stream)where T : class
        {
            return _serializer.Deserialize(stream) as T;
        }
    }
}
