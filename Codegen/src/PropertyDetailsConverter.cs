namespace Codegen;

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Handles only values declared as IPropertyType, building the concrete type from the JSON fields.
/// </summary>
internal class PropertyDetailsConverter : JsonConverter
{
    private const string GeneratedNamespace = "Zaltario.UDMAPI";

    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(IPropertyType);
    }

    // perform actual deserialization by reading JSON into a generic JObject for examination
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
        JsonSerializer serializer)
    {
        var jsonObject = serializer.Deserialize<JObject>(reader);

        // All four fields are required. If one is missing, null is returned and ends up in the
        // containing list or property.
        if (!jsonObject.TryGetValue("CodeName", out var codeName) ||
            !jsonObject.TryGetValue("CodeNamespace", out var codeNamespace) ||
            !jsonObject.TryGetValue("UdmType", out var udmType) ||
            !jsonObject.TryGetValue("SystemType", out var systemType)
           )
        {
            Console.WriteLine("error deserializing JSON, ensure correct version of zaltario_external_definition_printer is present.");
            return null;
        }

        return FactoryMethod(codeName.Value<string>(), codeNamespace.Value<string>(), udmType.Value<string>(),
            systemType.Value<string>());
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        // Deserialization only.
        throw new NotSupportedException();
    }

    // transform the JSON output into a single property type
    private IPropertyType FactoryMethod(string typename, string codeNamespace, string udmType, string systemType)
    {
        // predefined types
        if (typename == "Bool")
            return new PredefinedPropertyType("Boolean", "System", typename);
        else if (typename == "Char")
            return new PredefinedPropertyType("Char", "System", typename);
        else if (typename == "Int")
            return new PredefinedPropertyType("Int32", "System", typename);
        else if (typename == "Double")
            return new PredefinedPropertyType("Double", "System", typename);
        else if (typename == "String")
            return new PredefinedPropertyType("String", "System", typename);
        else if (typename == "Time")
            return new PredefinedPropertyType("DateTime", "System", typename);
        else if (typename == "Object")
            return new PredefinedPropertyType("UObject", "Zaltario.UBase", typename, true);

        // This is a prefix test, so any namespace beginning with the generated one counts as
        // generated.
        if (codeNamespace.StartsWith(GeneratedNamespace))
        {
            return new UserDefinedPropertyType(typename, codeNamespace, udmType, systemType);
        }
        else
        {
            var ns = "Zaltario." + codeNamespace;

            // if we are unable to find the UdmType, we probably think it's part of the Zaltario API, but it actually is not, so
            // we assume the user has defined it in the Sets / Uses definitions
            if (ApiHasClass(ns, typename))
            {
                return new PredefinedPropertyType(typename, ns, udmType, true);
            }
            else
            {
                return new UserDefinedPropertyType(typename, ns, udmType, systemType);
            }
        }
    }

    // returns true if this Zaltario namespace contains the given type name, both in the API and in its
    // marshalling counterpart
    static bool ApiHasClass(string zaltarioNamespace, string typeName)
    {
        // Both the API type and its marshalling mirror must be public. For example, namespace
        // Zaltario.Geo and type Point requires Zaltario.Geo.Point and
        // TalreLio.Zaltario.Geo.Point.
        return Program.ApiHasType(zaltarioNamespace + "." + typeName) &&
               Program.ApiHasType("TalreLio." + zaltarioNamespace + "." + typeName);
    }
}
