namespace Zaltario.UBase
{
    /// An object handle: an Id with a static and a dynamic type.
    public interface IObject
    {
        Symbol StaticType { get; }
        Symbol DynamicType { get; }
        Id Id { get; }
        void Narrow(IObject other);
        void Unique();
        bool Nil();
    }
}
