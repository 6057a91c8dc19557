using System;

namespace Common.Annotations
{
  /// <summary>Conditions used by <see cref="AssertionConditionAttribute"/>.</summary>
  public enum AssertionConditionType
  {
    /// <summary>Indicates that the marked parameter should be evaluated to true.</summary>
    IS_TRUE = 0,
    /// <summary>Indicates that the marked parameter should be evaluated to false.</summary>
    IS_FALSE = 1,
    /// <summary>Indicates that the marked parameter should be evaluated to null value.</summary>
    IS_NULL = 2,
    /// <summary>Indicates that the marked parameter should be evaluated to not null value.</summary>
    IS_NOT_NULL = 3
  }

  /// <summary>Indicates how method, constructor invocation or property access
  /// over collection type affects the contents of the collection.</summary>
  [Flags]
  public enum CollectionAccessType
  {
    /// <summary>Method does not use or modify content of the collection.</summary>
    None = 0,

    /// <summary>Method only reads content of the collection but does not modify it.</summary>
    Read = 1,

    /// <summary>Method can change content of the collection but does not add new elements.</summary>
    ModifyExistingContent = 2,

    /// <summary>Method can add new elements to the collection.</summary>
    UpdatedContent = ModifyExistingContent | 4
  }

  /// <summary>
  /// Specify which the usage kind (the origin of the use) should be highlighted for Resharper.
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default usage kinds: access, assignment and instantiation with fixed constructor signature.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

    /// <summary>
    /// Indicates implicit access to the marked member.
    /// </summary>
    Access = 1,

    /// <summary>
    /// Indicates implicit assignment to a member.
    /// </summary>
    Assign = 2,

    /// <summary>
    /// Indicates implicit instantiation of a type with fixed constructor signature (i.e. attribute constructor, record
    /// constructor).
    /// </summary>
    InstantiatedWithFixedConstructorSignature = 4,

    /// <summary>
    /// Indicates implicit instantiation of a type.
    /// </summary>
    InstantiatedNoFixedConstructorSignature = 8
  }

  /// <summary>
  /// Specify what is considered used for Resharper.
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// The entity marked with attribute considered used.
    /// </summary>
    Default = Itself,
    /// <summary>
    /// Only the entity marked with attribute is considered used.
    /// </summary>
    Itself = 1,

    /// <summary>
    /// Members of entity marked with attribute are considered used.
    /// </summary>
    Members = 2,

    /// <summary>
    /// Inherited entities are considered used.
    /// </summary>
    WithInheritors = 4,
    
    /// <summary>
    /// Same as Itself | <see cref="Members"/>
    /// </summary>
    WithMembers = Itself | Members
  }
}
