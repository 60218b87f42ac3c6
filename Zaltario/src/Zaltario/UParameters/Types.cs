/*
 * Defines the two row shapes the parameter store uses: a default row keyed by name and an
 * object-value row keyed by name and object.
 */
namespace Zaltario.UParameters
{
   using Zaltario.UBase;
   using System.Collections.Generic;

   /// <summary>
   /// Default row: parameter name, owner and value type, the stored value, and its choices.
   /// </summary>
   public struct ParameterDefaultValue
   {
      public Symbol name_;
      public Symbol owner_type_;
      public Symbol value_type_;
      public Blob value_;
      /// <summary>
      /// This list is what GetChoices returns for the parameter.
      /// </summary>
      public List<Symbol> choices_;

      public ParameterDefaultValue(Symbol name_,Symbol owner_type_,Symbol value_type_,Blob value_,List<Symbol> choices_)
      {
         this.name_ = name_;
         this.owner_type_ = owner_type_;
         this.value_type_ = value_type_;
         this.value_ = value_;
         this.choices_ = choices_;
      }
   }

   /// <summary>
   /// The only row kind ObjectParameter writes, for owner objects and for types alike.
   /// </summary>
   public struct ParameterObjectValue
   {
      public Symbol name_;
      public UObject object_;
      public Blob value_;

      public ParameterObjectValue(Symbol name_,UObject object_,Blob value_)
      {
         this.name_ = name_;
         this.object_ = object_;
         this.value_ = value_;
      }
   }
}
