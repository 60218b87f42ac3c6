/*
 * Defines three identity value types, User, WindowsAuthenticatedUser and Group, plus plain record
 * structs that bundle them with names, descriptions, passwords, cells and permissions. Each
 * identity pairs an Id with a type Symbol. A static_type is set once per struct type by its static
 * constructor, and a per-value dynamic_type falls back to static_type whenever it is nil. Values
 * move between types in two ways: implicit conversions pass a fixed cookie to the three-argument
 * constructor, and Narrow accepts another IObject only when Inheritance reports that its dynamic
 * type inherits this struct's static type. Equality, ordering and hashing all use DynamicType
 * first and Id second.
 */
using System;

using Zaltario.UBase;
using Zaltario.UCell;

namespace Zaltario.UPerm {
  /// <summary>
  /// Value-type handle for a user; Narrow and Unique reassign fields in place, so they change only
  /// the variable they are called on, not earlier copies of it.
  /// </summary>
  public struct User : IObject, IComparable<User>, IEquatable<User>, IFormattable {
    /// <summary>
    /// Per-value type; nil here means the value reports static_type instead, as DynamicType shows.
    /// </summary>
    Symbol dynamic_type;
    /// <summary>
    /// Shared by every User value and assigned by the static constructor before the type is first
    /// used.
    /// </summary>
    static Symbol static_type;
    Id id;

    /// <summary>
    /// All four operators delegate to CompareTo, so they order by DynamicType, then Id.
    /// </summary>
    public static bool operator == (User x, User y) { return x.CompareTo(y) == 0; }
    public static bool operator != (User x, User y) { return x.CompareTo(y) != 0; }
    public static bool operator <  (User x, User y) { return x.CompareTo(y) <  0; }
    public static bool operator >  (User x, User y) { return x.CompareTo(y) >  0; }

    /// <summary>
    /// Passes the same constant that the three-argument constructors check, so the UObject keeps
    /// this Id and type rather than becoming nil; DynamicType is passed, so a value with a nil
    /// dynamic_type converts as static_type.
    /// </summary>
    public static implicit operator UObject(User x) {
      return new UObject(x.Id, x.DynamicType, 53766315);
    }

    static User() {
      static_type = new Symbol("UPerm::User");
    }

    /// <summary>
    /// Keeps the given Id and type only when cookie equals the constant the conversion operators
    /// pass; any other cookie yields a nil Id and a nil type, for which DynamicType then reports
    /// static_type.
    /// </summary>
    public User(Id other_id, Symbol other_type, uint cookie) {
      if (cookie == 53766315) {
        id = other_id;
        dynamic_type = other_type;
      } else {
        id = new Id();
        dynamic_type = new Symbol();
      }
    }

    /// <summary>
    /// True asks Id for a unique value and tags it with static_type; false builds Id(false) with a
    /// nil type, which still reports static_type through DynamicType.
    /// </summary>
    public User(bool unique) {
      if (unique) {
        id = new Id(true);
        dynamic_type = static_type;
      } else {
        id = new Id(false);
        dynamic_type = new Symbol();
      }
    }
    
    public Symbol StaticType {
      get {
        return static_type;
      }
    }
    public Symbol DynamicType {
      get {
        // Because of this fallback, a default User and one whose dynamic_type was set to
        // static_type compare equal when their Ids match.
        if (dynamic_type.IsNil) return static_type;
        return dynamic_type;
      }
    }
    public Id Id {
      get {
        return id;
      }
    }

    /// <summary>
    /// Takes over the other object's Id and dynamic type only if Inheritance says other.DynamicType
    /// inherits from User's static type; otherwise this value is reset to a nil Id and nil type,
    /// not left unchanged.
    /// </summary>
    public void Narrow(IObject other) {
      if (Inheritance.Inherits(other.DynamicType, this.StaticType)) {
        id = other.Id;
        dynamic_type = other.DynamicType;
      } else {
        id = new Id();
        dynamic_type = new Symbol();
      }    
    }
    /// <summary>
    /// Calls Unique on the Id held in this field and resets the type to static_type, so any
    /// narrower type taken on by Narrow is dropped.
    /// </summary>
    public void Unique() {
      id.Unique();
      dynamic_type = static_type;
    }

    /// <summary>
    /// Looks only at the Id; a value with a nil Id counts as nil whatever its type.
    /// </summary>
    public bool Nil() {
      return id.IsNil();
    }

    public override string ToString() {
      return "[" + DynamicType.ToString() + ":" + Id.ToString() + "]";
    }
    
    /// <summary>
    /// Ignores format and provider and returns the same "[type:id]" text as ToString().
    /// </summary>
    public string ToString(string format, IFormatProvider provider) {
      return ToString();
    }

    /// <summary>
    /// Null is rejected before the cast; the unboxing cast throws InvalidCastException for any
    /// object that is not a boxed User, and that exception is turned into false.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null)
        return false;

      try {
        User x = (User)obj;
        return this.Equals(x);
      }
      catch (InvalidCastException) {
        return false;
      }
    }

    /// <summary>
    /// Combines the same two values CompareTo uses, so values that compare equal also hash alike.
    /// </summary>
    public override int GetHashCode() {
      return DynamicType.GetHashCode() ^ Id.GetHashCode();
    }

    /// <summary>
    /// Returns only -1, 0 or 1; two values with the same Id but different dynamic types are unequal
    /// and ordered by type.
    /// </summary>
    public int CompareTo(User other) {
      if (DynamicType != other.DynamicType)  return (DynamicType < other.DynamicType) ? -1 : 1;
      if (Id != other.Id)  return (Id < other.Id) ? -1 : 1;
      return 0;
    }
    // Type-safe and performance-optimal comparison.
    public bool Equals(User other) {
      return CompareTo(other) == 0;
    }
  }
  /// <summary>
  /// Same layout and rules as User, with its own static_type, plus an implicit conversion to User.
  /// </summary>
  public struct WindowsAuthenticatedUser : IObject, IComparable<WindowsAuthenticatedUser>, IEquatable<WindowsAuthenticatedUser>, IFormattable {
    Symbol dynamic_type;
    static Symbol static_type;
    Id id;

    public static bool operator == (WindowsAuthenticatedUser x, WindowsAuthenticatedUser y) { return x.CompareTo(y) == 0; }
    public static bool operator != (WindowsAuthenticatedUser x, WindowsAuthenticatedUser y) { return x.CompareTo(y) != 0; }
    public static bool operator <  (WindowsAuthenticatedUser x, WindowsAuthenticatedUser y) { return x.CompareTo(y) <  0; }
    public static bool operator >  (WindowsAuthenticatedUser x, WindowsAuthenticatedUser y) { return x.CompareTo(y) >  0; }

    public static implicit operator UObject(WindowsAuthenticatedUser x) {
      return new UObject(x.Id, x.DynamicType, 53766315);
    }
    /// <summary>
    /// The result keeps x's DynamicType, so a converted value is unequal to a plain User with the
    /// same Id, whose DynamicType is User's own static type.
    /// </summary>
    public static implicit operator User(WindowsAuthenticatedUser x) {
      return new User(x.Id, x.DynamicType, 53766315);
    }

    static WindowsAuthenticatedUser() {
      static_type = new Symbol("UPerm::WindowsAuthenticatedUser");
    }

    public WindowsAuthenticatedUser(Id other_id, Symbol other_type, uint cookie) {
      if (cookie == 53766315) {
        id = other_id;
        dynamic_type = other_type;
      } else {
        id = new Id();
        dynamic_type = new Symbol();
      }
    }

    public WindowsAuthenticatedUser(bool unique) {
      if (unique) {
        id = new Id(true);
        dynamic_type = static_type;
      } else {
        id = new Id(false);
        dynamic_type = new Symbol();
      }
    }
    
    public Symbol StaticType {
      get {
        return static_type;
      }
    }
    public Symbol DynamicType {
      get {
        if (dynamic_type.IsNil) return static_type;
        return dynamic_type;
      }
    }
    public Id Id {
      get {
        return id;
      }
    }

    public void Narrow(IObject other) {
      // Tests against this struct's own static type, so a plain User object is accepted only if
      // Inheritance records its type as inheriting from it.
      if (Inheritance.Inherits(other.DynamicType, this.StaticType)) {
        id = other.Id;
        dynamic_type = other.DynamicType;
      } else {
        id = new Id();
        dynamic_type = new Symbol();
      }    
    }
    /// <summary>
    /// As in User, the Id is made unique in place and the type is reset to this struct's static
    /// type.
    /// </summary>
    public void Unique() {
      id.Unique();
      dynamic_type = static_type;
    }

    public bool Nil() {
      return id.IsNil();
    }

    public override string ToString() {
      return "[" + DynamicType.ToString() + ":" + Id.ToString() + "]";
    }
    
    public string ToString(string format, IFormatProvider provider) {
      return ToString();
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;

      try {
        WindowsAuthenticatedUser x = (WindowsAuthenticatedUser)obj;
        return this.Equals(x);
      }
      catch (InvalidCastException) {
        return false;
      }
    }

    public override int GetHashCode() {
      return DynamicType.GetHashCode() ^ Id.GetHashCode();
    }

    public int CompareTo(WindowsAuthenticatedUser other) {
      if (DynamicType != other.DynamicType)  return (DynamicType < other.DynamicType) ? -1 : 1;
      if (Id != other.Id)  return (Id < other.Id) ? -1 : 1;
      return 0;
    }
    // Type-safe and performance-optimal comparison.
    public bool Equals(WindowsAuthenticatedUser other) {
      return CompareTo(other) == 0;
    }
  }
  /// <summary>
  /// Same layout and rules as User, but it converts implicitly only to UObject.
  /// </summary>
  public struct Group : IObject, IComparable<Group>, IEquatable<Group>, IFormattable {
    Symbol dynamic_type;
    static Symbol static_type;
    Id id;

    public static bool operator == (Group x, Group y) { return x.CompareTo(y) == 0; }
    public static bool operator != (Group x, Group y) { return x.CompareTo(y) != 0; }
    public static bool operator <  (Group x, Group y) { return x.CompareTo(y) <  0; }
    public static bool operator >  (Group x, Group y) { return x.CompareTo(y) >  0; }

    public static implicit operator UObject(Group x) {
      return new UObject(x.Id, x.DynamicType, 53766315);
    }

    static Group() {
      static_type = new Symbol("UPerm::Group");
    }

    public Group(Id other_id, Symbol other_type, uint cookie) {
      if (cookie == 53766315) {
        id = other_id;
        dynamic_type = other_type;
      } else {
        id = new Id();
        dynamic_type = new Symbol();
      }
    }

    public Group(bool unique) {
      if (unique) {
        id = new Id(true);
        dynamic_type = static_type;
      } else {
        id = new Id(false);
        dynamic_type = new Symbol();
      }
    }
    
    public Symbol StaticType {
      get {
        return static_type;
      }
    }
    public Symbol DynamicType {
      get {
        if (dynamic_type.IsNil) return static_type;
        return dynamic_type;
      }
    }
    public Id Id {
      get {
        return id;
      }
    }

    public void Narrow(IObject other) {
      // A group is taken over only when Inheritance relates other's dynamic type to Group's static
      // type; a user identity fails this test unless Inheritance records that relation.
      if (Inheritance.Inherits(other.DynamicType, this.StaticType)) {
        id = other.Id;
        dynamic_type = other.DynamicType;
      } else {
        id = new Id();
        dynamic_type = new Symbol();
      }    
    }
    public void Unique() {
      id.Unique();
      dynamic_type = static_type;
    }

    public bool Nil() {
      return id.IsNil();
    }

    public override string ToString() {
      return "[" + DynamicType.ToString() + ":" + Id.ToString() + "]";
    }
    
    public string ToString(string format, IFormatProvider provider) {
      return ToString();
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;

      try {
        Group x = (Group)obj;
        return this.Equals(x);
      }
      catch (InvalidCastException) {
        return false;
      }
    }

    public override int GetHashCode() {
      return DynamicType.GetHashCode() ^ Id.GetHashCode();
    }

    public int CompareTo(Group other) {
      // Type decides first, then Id, as in User.
      if (DynamicType != other.DynamicType)  return (DynamicType < other.DynamicType) ? -1 : 1;
      if (Id != other.Id)  return (Id < other.Id) ? -1 : 1;
      return 0;
    }
    // Type-safe and performance-optimal comparison.
    public bool Equals(Group other) {
      return CompareTo(other) == 0;
    }
  }
}
namespace Zaltario.UPerm.Config {
  /// <summary>
  /// Plain record: the constructor copies each argument as given and checks none of them.
  /// </summary>
  public struct UserProperties {
    public UPerm.User user_;
    public ZeroedBinaryString name_;
    public String desc_;
    
    public UserProperties(UPerm.User user_, ZeroedBinaryString name_, String desc_) {
      this.user_ = user_;
      this.name_ = name_;
      this.desc_ = desc_;
    }
  }
  /// <summary>
  /// Holds a scheme, a user, a numeric salt and auth data bytes together, copied as given.
  /// </summary>
  public struct UserAuthData {
    public Scheme scheme_;
    public UPerm.User user_;
    public uint salt_;
    public ZeroedBinaryString auth_data_;
    
    public UserAuthData(Scheme scheme_, UPerm.User user_, uint salt_, ZeroedBinaryString auth_data_) {
      this.scheme_ = scheme_;
      this.user_ = user_;
      this.salt_ = salt_;
      this.auth_data_ = auth_data_;
    }
  }
  public struct GroupProperties {
    public UPerm.Group group_;
    public ZeroedBinaryString name_;
    public String desc_;
    
    public GroupProperties(UPerm.Group group_, ZeroedBinaryString name_, String desc_) {
      this.group_ = group_;
      this.name_ = name_;
      this.desc_ = desc_;
    }
  }
  public struct Implies {
    public UPerm.Group subject_;
    public UPerm.Group object_;
    
    public Implies(UPerm.Group subject_, UPerm.Group object_) {
      this.subject_ = subject_;
      this.object_ = object_;
    }
  }
  /// <summary>
  /// Associates one user and one group with a Cell value.
  /// </summary>
  public struct UserGroupCell {
    public UPerm.User user_;
    public UPerm.Group group_;
    public Cell cell_;
    
    public UserGroupCell(UPerm.User user_, UPerm.Group group_, Cell cell_) {
      this.user_ = user_;
      this.group_ = group_;
      this.cell_ = cell_;
    }
  }
  /// <summary>
  /// Binds a Permission to a group for a module and schema given as strings.
  /// </summary>
  public struct SchemaPermission {
    public String module_;
    public String schema_;
    public UPerm.Group group_;
    public Permission permission_;
    
    public SchemaPermission(String module_, String schema_, UPerm.Group group_, Permission permission_) {
      this.module_ = module_;
      this.schema_ = schema_;
      this.group_ = group_;
      this.permission_ = permission_;
    }
  }
  public struct SchemaMode {
    public String module_;
    public String schema_;
    public AuthMode mode_;
    
    public SchemaMode(String module_, String schema_, AuthMode mode_) {
      this.module_ = module_;
      this.schema_ = schema_;
      this.mode_ = mode_;
    }
  }
  /// <summary>
  /// Holds the password as ZeroedBinaryString together with its Scheme and the user it belongs to.
  /// </summary>
  public struct UserPassword {
    public UPerm.User user_;
    public Scheme scheme_;
    public ZeroedBinaryString password_;
    
    public UserPassword(UPerm.User user_, Scheme scheme_, ZeroedBinaryString password_) {
      this.user_ = user_;
      this.scheme_ = scheme_;
      this.password_ = password_;
    }
  }
  /// <summary>
  /// Carries every field that any Operation value might use.
  /// </summary>
  public struct ChangeOperation {
    public Operation operation_;
    public UPerm.User user_;
    public ZeroedBinaryString name_;
    public String desc_;
    public AuthMode mode_;
    public ZeroedBinaryString password_;
    public UPerm.Group group_;
    public UPerm.Group implies_group_;
    public Cell cell_;
    public String module_;
    public String schema_;
    public Permission permission_;
    
    /// <summary>
    /// Copies all twelve fields as given and checks none of them against operation_.
    /// </summary>
    public ChangeOperation(Operation operation_, UPerm.User user_, ZeroedBinaryString name_, String desc_, AuthMode mode_, ZeroedBinaryString password_, UPerm.Group group_, UPerm.Group implies_group_, Cell cell_, String module_, String schema_, Permission permission_) {
      this.operation_ = operation_;
      this.user_ = user_;
      this.name_ = name_;
      this.desc_ = desc_;
      this.mode_ = mode_;
      this.password_ = password_;
      this.group_ = group_;
      this.implies_group_ = implies_group_;
      this.cell_ = cell_;
      this.module_ = module_;
      this.schema_ = schema_;
      this.permission_ = permission_;
    }
  }
}
