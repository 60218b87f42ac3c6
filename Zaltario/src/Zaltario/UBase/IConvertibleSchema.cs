namespace Zaltario.UBase
{
    /// A generated schema whose stored contents can be converted between versions.
    public interface IConvertibleSchema
    {
        SchemaConversionHook GetHook();
    }
}
