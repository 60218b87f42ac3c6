// Stand-in for the external definition printer (zaltario_external_definition_printer), which is not part of
// this project. `zaltario_external_definition_printer NAME` prints the external definition NAME as one JSON
// object. The definitions come from the file that ZALTARIO_DEFINITIONS names, by default definitions.json
// beside this program: a JSON array of definitions, each found by its "Name". An unknown name prints nothing
// on standard output and exits with 2.
using System.Text.Json;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: zaltario_external_definition_printer NAME");
    return 1;
}

var file = Environment.GetEnvironmentVariable("ZALTARIO_DEFINITIONS") ?? Path.Combine(AppContext.BaseDirectory, "definitions.json");
using var definitions = JsonDocument.Parse(File.ReadAllText(file));

foreach (var definition in definitions.RootElement.EnumerateArray())
{
    if (definition.GetProperty("Name").GetString() == args[0])
    {
        Console.WriteLine(definition.GetRawText());
        return 0;
    }
}

Console.Error.WriteLine($"unknown external definition {args[0]}");
return 2;
