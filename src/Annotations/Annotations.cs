using System;

namespace ValdeDor.Annotations
{
    /// <summary>
    /// Enumerates assertion condition types
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to true
        /// </summary>
        IS_TRUE,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to false
        /// </summary>
        IS_FALSE,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to null value
        /// </summary>
        IS_NULL,
        /// <summary>
        /// Indicates that the marked parameter should be evaluated to not null value
        /// </summary>
        IS_NOT_NULL,
    }

    /// <summary>
    /// Bit flags. Members are combined with bitwise OR.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// Specifies no collection access. 
        /// <para/>
        /// Using this flags means that invoking the method does not read, modify collection content
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies collection read access. 
        /// <para/>
        /// Using this flags means that the method reads the collection content, e.g. Linq method Contains({T}) is pure method and
        /// communicates with source collection in ReadCollection way.
        /// </summary>
        Read = 1,
        /// <summary>
        /// Specifies collection content modification access.
        /// <para/>
        /// Using this flag means that the method adds already existing content into source collection, but doesn't change the content itself. E.g., List.Add() 
        /// communicates with source collection in ModifyExistingContentCollection way
        /// </summary>
        ModifyExistingContent = 2,
        /// <summary>
        /// Value 6 is 2 | 4, so it includes the ModifyExistingContent bit plus a bit that no named
        /// member of its own declares.
        /// </summary>
        UpdatedContent = 6,
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Value 1 | 2 | 4 = 7. It refers to members declared below it, which C# allows for
        /// constant enum values.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// A use kind that results in an implicit access to the target, such as when a method or
        /// constructor is executed, or a type or member is referenced in a way that static code
        /// analysis concludes it is accessed.
        /// </summary>
        Access = 1,
        /// <summary>
        /// A use kind that results in an implicit assignment to the target, such as a value
        /// being implicit instantiated, or a value being written to a property, field or an array element.
        /// </summary>
        Assign = 2,
        /// <summary>
        /// A use kind where a type is instantiated, analogous to Use.Access for types that
        /// takes the constructor signature into account. Types with a parameterless constructor is
        /// considered "used with fixed constructor signature", as well as types with no explicit constructor.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// A use kind where a type is instantiated, analogous to Use.Access for types that
        /// takes the constructor signature into account. Types without a parameterless constructor 
        /// are considered "used with no controlled constructor signature".
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Bit flags. Default and WithMembers are combinations of the single bits.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default is Itself, value 1.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Targets the use of an item itself: if the class is never explicitly instantiated,
        /// its constructor is reported as unused, etc.
        /// </summary>
        Itself = 1,
        /// <summary>
        /// Targets the use of the member members: when the class is instantiate, its members are also marked as used.
        /// </summary>
        Members = 2,
        /// <summary>
        /// Value 1 | 2 = 3.
        /// </summary>
        WithMembers = Itself | Members
    }

    /// <summary>
    /// Marks the method that raises PropertyChanged for the property whose name it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
