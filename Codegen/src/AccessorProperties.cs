/*
 * Holds two flags marking whether an accessor is a getter or a setter.
 */
namespace Codegen
{
    internal struct AccessorProperties {
        public bool IsGetter {  get; set; }
        public bool IsSetter {  get; set; }
    }
}
