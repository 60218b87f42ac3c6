/*
 * A mutable struct pairing a name and cellular flag with the properties it uses and sets, and its
 * types.
 */
using System.Collections.Generic;

namespace Codegen
{
    internal struct ExternalDefinition
    {
        public string Name { get; set; }
        public bool Cellular { get; set; }
        public List<PropertyDetails> Uses { get; set; }
        public List<PropertyDetails> Sets { get; set; }
        public List<TypeDetails> Types { get; set; }
    }
}
