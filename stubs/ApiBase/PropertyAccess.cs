// Stand-in for ZaltarioApiBase.dll, the platform's property-access API, which is not part of this project.
// It holds what the code ubigen generates compiles against (the key row interface, the accessor interfaces
// and base classes, the callback managers, the handlers and BatchChange), with the members that code calls.
// Each property's rows live in memory in this process, keyed by key row; a batch change applies at once.
using System;
using System.Collections.Generic;

namespace Zaltario.UDMAPI
{
    public interface IKeyRow
    {
        IEnumerable<object> Keys { get; }
        List<string> ToKeyList();
    }

    public delegate void InsertHandler<T, U>(T row, U value);
    public delegate void DeleteHandler<T, U>(T row, U value);
    public delegate void UpdateHandler<T, U>(T row, U oldValue, U newValue);

    public interface IPropertyGetter<T, U>
    {
        bool GetValue(T row, out U value);
        List<KeyValuePair<T, U>> GetAllRows();
    }

    public interface IPropertyReverseGetter<T, U>
    {
        bool GetKey(U value, out T key);
    }

    public interface IPropertySetter<T, U>
    {
        bool SetValue(T row, U value);
        bool DeleteValue(T row);
    }

    /// A batch finds the property's rows by its name.
    public interface IPropertyBatchSetter<T, U>
    {
        string Property { get; }
    }

    public interface IPropertyUpdateCallback<T, U>
    {
        event UpdateHandler<T, U> update;
    }

    public interface IPropertyCallback<T, U> : IPropertyUpdateCallback<T, U>
    {
        event InsertHandler<T, U> insert;
        event DeleteHandler<T, U> delete;
    }

    /// The rows of one property; setting a row raises insert or update, deleting one raises delete.
    internal sealed class PropertyTable<T, U> : IPropertyCallback<T, U>
    {
        private static readonly Dictionary<string, PropertyTable<T, U>> tables = new Dictionary<string, PropertyTable<T, U>>();

        public readonly Dictionary<T, U> Rows = new Dictionary<T, U>();
        public event InsertHandler<T, U> insert;
        public event DeleteHandler<T, U> delete;
        public event UpdateHandler<T, U> update;

        public static PropertyTable<T, U> Of(string property)
        {
            if (!tables.TryGetValue(property, out var table))
                tables[property] = table = new PropertyTable<T, U>();
            return table;
        }

        public bool Set(T row, U value)
        {
            var existed = Rows.TryGetValue(row, out var old);
            Rows[row] = value;
            if (existed) update?.Invoke(row, old, value);
            else insert?.Invoke(row, value);
            return true;
        }

        public bool Delete(T row)
        {
            if (!Rows.TryGetValue(row, out var old)) return false;
            Rows.Remove(row);
            delete?.Invoke(row, old);
            return true;
        }
    }

    public class PropertyGetterBase<T, U, TM, UM> : IPropertyGetter<T, U>
    {
        private readonly PropertyTable<T, U> table;
        public PropertyGetterBase(string property) { table = PropertyTable<T, U>.Of(property); }
        public bool GetValue(T row, out U value) { return table.Rows.TryGetValue(row, out value); }
        public List<KeyValuePair<T, U>> GetAllRows() { return new List<KeyValuePair<T, U>>(table.Rows); }
    }

    public class PropertyReverseGetterBase<T, U, TM, UM> : IPropertyReverseGetter<T, U>
    {
        private readonly PropertyTable<T, U> table;
        public PropertyReverseGetterBase(string property) { table = PropertyTable<T, U>.Of(property); }

        public bool GetKey(U value, out T key)
        {
            foreach (var row in table.Rows)
            {
                if (EqualityComparer<U>.Default.Equals(row.Value, value))
                {
                    key = row.Key;
                    return true;
                }
            }
            key = default(T);
            return false;
        }
    }

    public class PropertySetterBase<T, U, TM, UM> : IPropertySetter<T, U>
    {
        private readonly PropertyTable<T, U> table;
        public PropertySetterBase(string property) { table = PropertyTable<T, U>.Of(property); }
        public bool SetValue(T row, U value) { return table.Set(row, value); }
        public bool DeleteValue(T row) { return table.Delete(row); }
    }

    /// One callback source per property, shared by every accessor of it.
    public static class PropertyCallbackManager<T, U, TM, UM>
    {
        public static IPropertyCallback<T, U> GetPropertyCallbackManager(string property) { return PropertyTable<T, U>.Of(property); }
    }

    public static class BooleanPropertyCallbackManager<T, TM>
    {
        public static IPropertyCallback<T, bool> GetPropertyCallbackManager(string property) { return PropertyTable<T, bool>.Of(property); }
    }

    /// The callbacks of one accessor of a cellular property: they stop when it is disposed.
    public sealed class CellularCallbackWrapper<T, U, TM, UM> : IPropertyCallback<T, U>, IDisposable
    {
        private readonly PropertyTable<T, U> table;
        public event InsertHandler<T, U> insert;
        public event DeleteHandler<T, U> delete;
        public event UpdateHandler<T, U> update;

        public CellularCallbackWrapper(string property)
        {
            table = PropertyTable<T, U>.Of(property);
            table.insert += OnInsert;
            table.delete += OnDelete;
            table.update += OnUpdate;
        }

        private void OnInsert(T row, U value) { insert?.Invoke(row, value); }
        private void OnDelete(T row, U value) { delete?.Invoke(row, value); }
        private void OnUpdate(T row, U oldValue, U newValue) { update?.Invoke(row, oldValue, newValue); }

        public void Dispose()
        {
            table.insert -= OnInsert;
            table.delete -= OnDelete;
            table.update -= OnUpdate;
        }
    }

    public sealed class BatchChange
    {
        public bool Set<T, U>(IPropertyBatchSetter<T, U> setter, T row, U value) { return PropertyTable<T, U>.Of(setter.Property).Set(row, value); }
        public bool Delete<T, U>(IPropertyBatchSetter<T, U> setter, T row) { return PropertyTable<T, U>.Of(setter.Property).Delete(row); }
    }
}
