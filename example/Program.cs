/*
 * Parses two comma-separated points from the command line, adds a red arrow between them to the
 * markup layer of a new CAD interface, and prints the arrow's id and the distance between the
 * points.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Velvovex;
using static Velvovex.CADTypes;

// Any argument count other than two prints usage and exits with code 1.
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- x,y,z x,y,z");
    return 1;
}

Coordinate3D start = Parse(args[0]);
Coordinate3D end = Parse(args[1]);

using (CADInterface cad = new CADInterface())
{
    int id = cad.GetCADMarkup().AddArrow(ref start, ref end, Color.Red, 1.0, MarkupPosition.MP_End);
    Console.WriteLine($"arrow id {id}, length {start.Distance(end).ToString(CultureInfo.InvariantCulture)}");
}

return 0;

static Coordinate3D Parse(string text)
{
    // Invariant culture makes "1.5,2,3" parse with '.' as the decimal point whatever the machine's
    // locale.
    return new Coordinate3D(text.Split(',').Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray());
}
