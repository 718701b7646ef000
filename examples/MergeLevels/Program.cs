using System;
using System.Collections.Generic;
using GameLibrary;
using MibeTix;
using MibeTix.Map.Generator;
using Microsoft.Xna.Framework;

namespace MergeLevels
{
    /// <summary>
    /// Merges level parts, each placed to the right of the one before it, saves the merged level
    /// and prints its actions and the texts of its hints.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project examples/MergeLevels -- OUT.xml PART.xml [PART.xml ...]");
                return 1;
            }

            var parts = new List<MapInfoMergeData>();
            var x = 0;
            for (var i = 1; i < args.Length; i++)
            {
                var part = MapCustomSerializer.Instance.Deserialize<MapData>(args[i]);
                parts.Add(new MapInfoMergeData { Data = part, Offset = new MergeInfo(new Vector2(x, 0), 0, part.Width, part.Height) });
                x += part.Width;
            }

            var merged = MapDataMerger.Instance.MergeMaps(parts);
            MapCustomSerializer.Instance.Serialize(args[0], merged);

            foreach (var action in merged.Actions)
            {
                Console.WriteLine(NameHelper.ObjectToName(action));
            }
            foreach (var hint in merged.Hints)
            {
                Console.WriteLine("{0} {1}", hint.Id, ExportStringExt.StringByStringKey(hint.Text));
            }
            return 0;
        }
    }
}
