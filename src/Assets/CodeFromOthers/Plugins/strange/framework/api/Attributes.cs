using System;
using strange.extensions.injector.api;
using System.Runtime.ConstrainedExecution;

/// <summary>
/// Apply to a class to request automatic mapping of the most-derived type of instance
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class Implements : Attribute
{
    /// <summary>
    /// With no arguments, Name and DefaultInterface stay null and Scope keeps
    /// default(InjectionBindingScope).
    /// </summary>
    public Implements()
    {
    }

    public Implements(InjectionBindingScope scope)
    {
        Scope = scope;
    }

    /// <summary>
    /// Scope falls back to SINGLE_CONTEXT when only the interface type is given.
    /// </summary>
    public Implements(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT)
    {
        DefaultInterface = t;
        Scope = scope;
    }

    public Implements(InjectionBindingScope scope, object name)
    {
        Scope = scope;
        Name = name;
    }

    /// <summary>
    /// Same as the two-argument form, plus a binding name. The name is any object, not only a
    /// string.
    /// </summary>
    public Implements(Type t, InjectionBindingScope scope, object name)
    {
        DefaultInterface = t;
        Name = name;
        Scope = scope;
    }

    public object Name { get; set; }
    public Type DefaultInterface { get; set; }

    public InjectionBindingScope Scope { get; set; }
}

/// <summary>
/// Apply to a typed intereface or super-class; encourages the More Derived type to self-identify
/// </summary>
[AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
public class ImplementedBy : Attribute
{
    /// <summary>
    /// AllowMultiple is false, so an interface names at most one default type. Scope again defaults
    /// to SINGLE_CONTEXT.
    /// </summary>
    public ImplementedBy(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT)
    {
        DefaultType = t;
        Scope = scope;
    }

    public Type DefaultType { get; set; }

    public InjectionBindingScope Scope { get; set; }
}


/// <summary>
/// Apply to a class to request automatic injection of instances of the class with a Mediator
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class MediatedBy : Attribute
{
    /// <summary>
    /// AllowMultiple is true, so one view class may list several mediator types.
    /// </summary>
    public MediatedBy(Type t)
    {
        MediatorType = t;
    }

    public Type MediatorType { get; set; }
}

/// <summary>
/// Apply to an IMediator to identify the class to mediate
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public class Mediates : Attribute
{
    public Mediates(Type t)
    {
        ViewType = t;
    }

    public Type ViewType { get; set; }
}


//The below all have to do with injection
/// <summary>
/// Apply to a property to request automatic injection on implicit binding
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
    public Inject()
    {
    }

    public Inject(object n)
    {
        name = n;
    }

    public object name { get; set; }
    /// <summary>
    /// No constructor sets this, so use the named form, e.g. [Inject(canBeNull = true)].
    /// </summary>
    public bool canBeNull { get; set; }
}

/// <summary>
/// Apply to a property to mark it as optional and thus subject to
/// Null assertion upon injection.
/// This should only be used if the property definition intentionally 
/// admits null.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class CanBeNullAttribute : Attribute
{
}

/// <summary>
/// Give a binding a nickname
/// </summary>
[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
public class Name : Attribute
{
    /// <summary>
    /// Targets a single parameter and is not inherited, so the nickname applies only to that
    /// argument.
    /// </summary>
    public Name(object n)
    {
        name = n;
    }

    public object name { get; set; }
}

/// <summary>
/// Apply to a constructor to mark it for constructor injection
/// </summary>
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
public class Construct : Attribute
{
}

/// <summary>
/// Apply to a method to request that it be called at construction
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstruct : Attribute
{
    public PostConstruct()
    {
    }

    /// <summary>
    /// The parameterless form leaves priority at 0.
    /// </summary>
    public PostConstruct(int p)
    {
        priority = p;
    }

    public int priority { get; set; }
}

/// <summary>
/// Apply to a method to request that it be called after destruction
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class Deconstruct : Attribute
{
}
