/*
 * Builds a UObject from exactly two arguments, a symbol name and an Id string; any other count
 * yields a default UObject.
 */
using System;

using Zaltario.UBase;

namespace Zaltario.UCell
{
    public static class CommandLine
    {
        public static UObject Object(string[] arguments)
        {
            if (arguments.Length == 2)
            {
                Symbol attribute= new Symbol(arguments[0]);
                Id id= new Id();
                id.FromString(arguments[1]);
                return new UObject(id, attribute, 53766315u);
            }
            return new UObject();
        }
    }
}
