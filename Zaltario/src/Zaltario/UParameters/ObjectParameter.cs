/*
 * Reads and writes one named parameter per owner object in a schema store looked up once from the
 * module symbol, and shares that schema across all calls. A read for an owner checks the
 * object-value table for the owner's UObject. If that finds nothing, it falls back to the owner's
 * dynamic type, which checks the type-value table, then the default table, then the language
 * default of ValueType. Set and Unset turn an owner or a type into a UObject and marshall the
 * value into a Blob; Unset uses an empty Blob. The result goes to the store as a single
 * ParameterObjectValue row. Marshall and Unmarshall choose a serializer by testing ValueType
 * against a fixed list of supported types.
 */
namespace Zaltario.UParameters
{
   using System.Reflection;
   using System;
   using System.Collections.Generic;
   using System.IO;
   using Zaltario.UBase;

   ////////////////////////////////////////////////////////////////////////////////////////////////////
   /// <summary>   An object parameter. Values are stored for individual owner objects.<br>
   ///             The object is a template declared inside a class with a static reference: <br>
   ///             static public ObjectParameter[owner_type, value_type] my_parameter = new ObjectParameter[owner_type, value_type](scope, name); <br>
   ///             Where owner_type is any UBase.Object, value_type is any UMarshall supported type, scope is the module symbol, and
   ///             name is a Zaltario.UBase.Symbol.<br>
   ///             The requested value is looked up for the owner object first, followed by the value set for the owner's type,
   ///             followed by the parameter default value. <br>
   ///             If no value has been found, the language default value of the value_type is returned from the call to Get().
   /// </summary>
   ///
   /// <typeparam name="OwnerType">   Type of the owner type. </typeparam>
   /// <typeparam name="ValueType">   Type of the value type. </typeparam>
   ////////////////////////////////////////////////////////////////////////////////////////////////////

   [System.Reflection.Obfuscation(Exclude = true)]
   public class ObjectParameter<OwnerType, ValueType>
                     where OwnerType : IObject, new()
   {
      /// <summary>
      /// Filled by the SchemaStorage lookup in the constructor; every read transaction and every
      /// update in this class goes through it.
      /// </summary>
      private readonly Store.Schema schema;
      /// <summary>
      /// Built by appending "%Parameters" to the module name, so a module named "Net" gives
      /// "Net%Parameters"; every update is addressed to this name.
      /// </summary>
      private readonly Symbol schemaName;
      /// <summary>
      /// Key that filters rows in the object, type and default tables, so parameters sharing a
      /// schema stay apart by name.
      /// </summary>
      private readonly Symbol parameterName;

      /// <summary>
      /// Resolves the store once, so the schema and both names are fixed for the life of the
      /// instance.
      /// </summary>
      public ObjectParameter(Symbol module, Symbol name)  //could support Type nature and passing Syms around, but let's do this the simple way, not hedging our bets
      {
         // The lookup hands the schema back through its out parameter instead of a return value.
         SchemaStorage.Instance.lookup(module, out schema);
         schemaName = new Symbol(module.Name + "%Parameters");
         parameterName = name;
      }

      /// <summary>
      /// Resolves the value in order: the owner's own row, then the row for its dynamic type, then
      /// the parameter default, then default(ValueType).
      /// </summary>
      public ValueType Get(OwnerType owner)
      {
         // The fallback to the type lookup runs while this transaction is still open, so that call
         // opens a second read transaction nested inside this one.
         using(var tx = schema.ReadTransaction())
         {
            //first try to lookup on instance
            foreach(var value in Store.ParameterObjectValues.name_object_(tx, parameterName, GetObject(owner)))
            {
               // The stored Blob's buffer is wrapped in a new Blob and read through a
               // ZaltarioBinaryReader, which is disposed when the method returns.
               using (ZaltarioBinaryReader reader = new ZaltarioBinaryReader(new Blob(value.value_.Data.GetBuffer()).Data))
               {
                  // Returning inside the loop means only the first row the query yields is used;
                  // any later matching rows are ignored.
                  return Unmarshall(reader);
               }
            }

            //next try to lookup type value
            return Get(owner.DynamicType);
         }
      }

      /// <summary>
      /// Covers the last three lookup levels and is also reached from Get(owner) with the owner's
      /// dynamic type.
      /// </summary>
      public ValueType Get(Symbol type)
      {
         using(var tx = schema.ReadTransaction())
         {
            // A row stored for the type wins over the default row, even when the default table
            // also holds a value.
            foreach(var value in Store.ParameterTypeValues.name_type_(tx, parameterName, type))
            {
               using (ZaltarioBinaryReader reader = new ZaltarioBinaryReader(new Blob(value.value_.Data.GetBuffer()).Data))
               {
                  return Unmarshall(reader);
               }
            }

            // The default table is keyed by parameter name alone, so this row applies to every
            // owner type.
            foreach(var value in Store.ParameterDefaultValues.name_(tx, parameterName))//it's a default table
            {
               using (ZaltarioBinaryReader reader = new ZaltarioBinaryReader(new Blob(value.value_.Data.GetBuffer()).Data))
               {
                  return Unmarshall(reader);
               }
            }

            // Reached when neither table has a row, giving for example 0 for Int32 and null for
            // String.
            return default(ValueType);
         }
      }

      /////////////////////////////////////////////////////////////////////////////////////////////////////
      //	<summary>   Sets the given owner with the specified value. </summary>
      //	<param name="owner">	  The owner. </param>
      //	<param name="value">	  The value. </param>
      /////////////////////////////////////////////////////////////////////////////////////////////////////
      public bool Set(OwnerType owner, ValueType value)
      {
         // The owner is keyed by its own Id and its dynamic type, so this row is the one
         // Get(owner) finds first.
         return Set(GetObject(owner), value);
      }

      /////////////////////////////////////////////////////////////////////////////////////////////////////
      //	<summary>   Sets the given type with the specified value. </summary>
      //	<param name="type">		  The type. </param>
      //	<param name="value">	  The value. </param>
      /////////////////////////////////////////////////////////////////////////////////////////////////////
      public bool Set(Symbol type, ValueType value)
      {
         // Short-circuits: if the type cannot be narrowed to OwnerType, nothing is written and
         // false is returned.
         return TypeIsValid(type) && Set(GetObject(type, false), value);
      }

      /////////////////////////////////////////////////////////////////////////////////////////////////////
      //	<summary>   Unsets the given owner value (restoring to type or default value). </summary>
      //	<param name="owner">	  The owner. </param>
      /////////////////////////////////////////////////////////////////////////////////////////////////////
      public bool Unset(OwnerType owner)
      {
         // Writes an empty Blob for the owner and does not delete the row.
         return Unset(GetObject(owner));
      }

      /////////////////////////////////////////////////////////////////////////////////////////////////////
      //	<summary>   Unsets the given type value (restoring to default value). </summary>
      //	<param name="type">		  The type. </param>
      /////////////////////////////////////////////////////////////////////////////////////////////////////
      public bool Unset(Symbol type)
      {
         // Skips the TypeIsValid check that Set(type) makes, so any type symbol is passed straight
         // to the store.
         return Unset(GetObject(type, false));
      }

      /////////////////////////////////////////////////////////////////////////////////////////////////////
      //	<summary>   Gets the set of choices defined on the parameter default value.  </summary>
      /////////////////////////////////////////////////////////////////////////////////////////////////////
      public List<Symbol> GetChoices()
      {
         // Choices come only from the default table. Per-object and per-type rows in the other
         // tables have no choices list.
         using (var tx = schema.ReadTransaction())
         {
            foreach(var dv in Store.ParameterDefaultValues.name_(tx, parameterName))
            {
               // Returns the choices list of the first default row found; any later rows are not
               // read.
               return dv.choices_;
            }
         }
         // With no default row for this parameter, the caller gets a new empty list.
         return new List<Symbol>();
      }

      /// <summary>
      /// Shared by both public Set overloads once they have built the UObject key.
      /// </summary>
      private bool Set(UObject obj, ValueType value)
      {
         Blob data = new Blob();
         // The writer streams into the Blob's own Data, so the bytes Marshall writes end up in the
         // Blob handed to Update.
         using (var writer = new ZaltarioBinaryWriter(data.Data))
         {
            Marshall(writer, value);
            // Update runs inside the using block, before the writer is disposed.
            return Update(obj, data);
         }
      }

      /// <summary>
      /// Sends the same kind of row as Set, with an empty Blob as its value.
      /// </summary>
      private bool Unset(UObject obj)
      {
         return Update(obj, new Blob());
      }

      private bool Update(UObject obj, Blob data)
      {
         // Always sends an empty default list and exactly one object-value row. Success means the
         // result reported by update is empty.
         return schema.update(schemaName, new List<ParameterDefaultValue>(), new List<ParameterObjectValue>{new ParameterObjectValue(parameterName, obj, data)}).IsEmpty;
      }

      /// <summary>
      /// Builds the key from the owner's Id and dynamic type with the same fixed constant as the
      /// type overload, so keys from both overloads share that third field.
      /// </summary>
      private static UObject GetObject(OwnerType owner)
      {
         return new UObject(owner.Id, owner.DynamicType, 53766315u);
      }

      /// <summary>
      /// The flag goes straight to the Id constructor: Set and Unset pass false, and TypeIsValid
      /// passes true.
      /// </summary>
      private static UObject GetObject(Symbol type, bool unique)
      {
         return new UObject(new Id(unique), type, 53766315u);
      }

      /// <summary>
      /// Tests a type by narrowing a fresh OwnerType onto a UObject of that type. The type counts
      /// as valid when the result is not Nil after narrowing.
      /// </summary>
      private static bool TypeIsValid(Symbol type)
      {
         // The new() constraint on OwnerType is what allows this instance to be built here.
         OwnerType cast = new OwnerType();
         cast.Narrow(GetObject(type, true));
         return !cast.Nil();
      }



      /// <summary>
      /// Tries each supported type in turn and returns from the first match. Each branch reads with
      /// a default TalreLio serializer of that type and converts the result with
      /// Convert.ChangeType.
      /// </summary>
      private ValueType Unmarshall(BinaryReader source)
      {
         if (typeof(ValueType) == typeof(System.Boolean))
         {
            TalreLio.System.Boolean t = default(TalreLio.System.Boolean);
            // ChangeType returns object, so the cast back to ValueType is needed to satisfy the
            // generic return type.
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.Char))
         {
            TalreLio.System.Char t = default(TalreLio.System.Char);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.Int16))
         {
            TalreLio.System.Int16 t = default(TalreLio.System.Int16);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.Int32))
         {
            TalreLio.System.Int32 t = default(TalreLio.System.Int32);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.Int64))
         {
            TalreLio.System.Int64 t = default(TalreLio.System.Int64);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }


         if (typeof(ValueType) == typeof(System.Byte))
         {
            TalreLio.System.Byte t = default(TalreLio.System.Byte);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.UInt16))
         {
            TalreLio.System.UInt16 t = default(TalreLio.System.UInt16);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.UInt32))
         {
            TalreLio.System.UInt32 t = default(TalreLio.System.UInt32);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.UInt64))
         {
            TalreLio.System.UInt64 t = default(TalreLio.System.UInt64);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }
         if (typeof(ValueType) == typeof(System.Single))
         {
            TalreLio.System.Single t = default(TalreLio.System.Single);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.Double))
         {
            TalreLio.System.Double t = default(TalreLio.System.Double);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.String))
         {
            TalreLio.System.String t = default(TalreLio.System.String);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         // Tested with IsAssignableFrom rather than equality, so any ValueType that implements
         // IObject takes this branch.
         if (typeof(Zaltario.UBase.IObject).IsAssignableFrom(typeof(ValueType)))
         {
            // Goes through object because a generic ValueType cannot be cast straight to the
            // IObject interface.
            var parameter = (IObject)(object)default(ValueType);
            // A UObject is unmarshalled first and then narrowed onto the parameter.
            parameter.Narrow(new TalreLio.Zaltario.UBase.UObject().Unmarshall(source));
            return (ValueType)(object)parameter;
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Symbol))
         {
            TalreLio.Zaltario.UBase.Symbol t = default(TalreLio.Zaltario.UBase.Symbol);
            // As in the other branches, matching is by exact type, so a type derived from a listed
            // type does not match here.
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.DateTime))
         {
            TalreLio.System.DateTime t = default(TalreLio.System.DateTime);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(System.TimeSpan))
         {
            TalreLio.System.TimeSpan t = default(TalreLio.System.TimeSpan);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Id))
         {
            TalreLio.Zaltario.UBase.Id t = default(TalreLio.Zaltario.UBase.Id);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Address))
         {
            TalreLio.Zaltario.UBase.Address t = default(TalreLio.Zaltario.UBase.Address);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.MAC))
         {
            TalreLio.Zaltario.UBase.MAC t = default(TalreLio.Zaltario.UBase.MAC);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Vector3D))
         {
            TalreLio.Zaltario.UBase.Vector3D t = default(TalreLio.Zaltario.UBase.Vector3D);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Vector2D))
         {
            TalreLio.Zaltario.UBase.Vector2D t = default(TalreLio.Zaltario.UBase.Vector2D);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Quaternion))
         {
            TalreLio.Zaltario.UBase.Quaternion t = default(TalreLio.Zaltario.UBase.Quaternion);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Position))
         {
            TalreLio.Zaltario.UBase.Position t = default(TalreLio.Zaltario.UBase.Position);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Line))
         {
            TalreLio.Zaltario.UBase.Line t = default(TalreLio.Zaltario.UBase.Line);
            return (ValueType)Convert.ChangeType(t.Unmarshall(source), typeof(ValueType));
         }

         // Reached when ValueType matches no branch, so an unsupported type always reads back as
         // its language default.
         return default(ValueType);
      }

      /// <summary>
      /// Takes the value as object and casts it to the matched type in each branch. Unlike
      /// Unmarshall, no branch returns, so every test is made.
      /// </summary>
      private void Marshall(BinaryWriter sink, object value)
      {
         // The tests and their order mirror Unmarshall, so a value written here is read back by
         // the branch for the same type.
         if (typeof(ValueType) == typeof(System.Boolean))
         {
            TalreLio.System.Boolean t = default(TalreLio.System.Boolean);
            t.Marshall(sink, (System.Boolean)value);
         }

         if (typeof(ValueType) == typeof(System.Char))
         {
            TalreLio.System.Char t = default(TalreLio.System.Char);
            t.Marshall(sink, (System.Char)value);
         }

         if (typeof(ValueType) == typeof(System.Int16))
         {
            TalreLio.System.Int16 t = default(TalreLio.System.Int16);
            t.Marshall(sink, (System.Int16)value);
         }

         if (typeof(ValueType) == typeof(System.Int32))
         {
            TalreLio.System.Int32 t = default(TalreLio.System.Int32);
            t.Marshall(sink, (System.Int32)value);
         }

         if (typeof(ValueType) == typeof(System.Int64))
         {
            TalreLio.System.Int64 t = default(TalreLio.System.Int64);
            t.Marshall(sink, (System.Int64)value);
         }


         if (typeof(ValueType) == typeof(System.Byte))
         {
            TalreLio.System.Byte t = default(TalreLio.System.Byte);
            t.Marshall(sink, (System.Byte)value);
         }

         if (typeof(ValueType) == typeof(System.UInt16))
         {
            TalreLio.System.UInt16 t = default(TalreLio.System.UInt16);
            t.Marshall(sink, (System.UInt16)value);
         }

         if (typeof(ValueType) == typeof(System.UInt32))
         {
            TalreLio.System.UInt32 t = default(TalreLio.System.UInt32);
            t.Marshall(sink, (System.UInt32)value);
         }

         if (typeof(ValueType) == typeof(System.UInt64))
         {
            TalreLio.System.UInt64 t = default(TalreLio.System.UInt64);
            t.Marshall(sink, (System.UInt64)value);
         }
         if (typeof(ValueType) == typeof(System.Single))
         {
            TalreLio.System.Single t = default(TalreLio.System.Single);
            t.Marshall(sink, (System.Single)value);
         }

         if (typeof(ValueType) == typeof(System.Double))
         {
            TalreLio.System.Double t = default(TalreLio.System.Double);
            t.Marshall(sink, (System.Double)value);
         }

         if (typeof(ValueType) == typeof(System.String))
         {
            TalreLio.System.String t = default(TalreLio.System.String);
            t.Marshall(sink, (System.String)value);
         }

         if (typeof(Zaltario.UBase.IObject).IsAssignableFrom(typeof(ValueType)))
         {
            // An IObject value is first narrowed into a plain UObject, and that UObject is what
            // gets written, matching the UObject read in Unmarshall.
            Zaltario.UBase.UObject u = new UObject();
            u.Narrow((Zaltario.UBase.IObject)value);
            TalreLio.Zaltario.UBase.UObject t = default(TalreLio.Zaltario.UBase.UObject);
            t.Marshall(sink, u);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Symbol))
         {
            TalreLio.Zaltario.UBase.Symbol t = default(TalreLio.Zaltario.UBase.Symbol);
            t.Marshall(sink, (Zaltario.UBase.Symbol)value);
         }

         if (typeof(ValueType) == typeof(System.DateTime))
         {
            TalreLio.System.DateTime t = default(TalreLio.System.DateTime);
            t.Marshall(sink, (System.DateTime)value);
         }

         if (typeof(ValueType) == typeof(System.TimeSpan))
         {
            TalreLio.System.TimeSpan t = default(TalreLio.System.TimeSpan);
            t.Marshall(sink, (System.TimeSpan)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Id))
         {
            TalreLio.Zaltario.UBase.Id t = default(TalreLio.Zaltario.UBase.Id);
            t.Marshall(sink, (Zaltario.UBase.Id)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Address))
         {
            TalreLio.Zaltario.UBase.Address t = default(TalreLio.Zaltario.UBase.Address);
            t.Marshall(sink, (Zaltario.UBase.Address)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.MAC))
         {
            TalreLio.Zaltario.UBase.MAC t = default(TalreLio.Zaltario.UBase.MAC);
            t.Marshall(sink, (Zaltario.UBase.MAC)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Vector3D))
         {
            TalreLio.Zaltario.UBase.Vector3D t = default(TalreLio.Zaltario.UBase.Vector3D);
            t.Marshall(sink, (Zaltario.UBase.Vector3D)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Vector2D))
         {
            TalreLio.Zaltario.UBase.Vector2D t = default(TalreLio.Zaltario.UBase.Vector2D);
            t.Marshall(sink, (Zaltario.UBase.Vector2D)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Quaternion))
         {
            TalreLio.Zaltario.UBase.Quaternion t = default(TalreLio.Zaltario.UBase.Quaternion);
            t.Marshall(sink, (Zaltario.UBase.Quaternion)value);
         }

         if (typeof(ValueType) == typeof(Zaltario.UBase.Position))
         {
            TalreLio.Zaltario.UBase.Position t = default(TalreLio.Zaltario.UBase.Position);
            t.Marshall(sink, (Zaltario.UBase.Position)value);
         }

         // If ValueType matches none of the branches, nothing is written and the Blob passed to
         // Update stays empty.
         if (typeof(ValueType) == typeof(Zaltario.UBase.Line))
         {
            TalreLio.Zaltario.UBase.Line t = default(TalreLio.Zaltario.UBase.Line);
            t.Marshall(sink, (Zaltario.UBase.Line)value);
         }
      }
   }
}
