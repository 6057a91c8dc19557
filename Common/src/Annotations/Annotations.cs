using System;
using JetBrains.Annotations;

namespace Common.Annotations
{
  /// <summary>
  /// ASP.NET MVC attribute. If applied to a parameter, indicates that the value of the parameter
  /// is rendered as a partial view and the appropriate controller context is available in the scope.
  /// <para>
  /// Example:
  /// <code>
  /// [Action]
  /// [AspMvcPartialView]
  /// public PartialViewResult PartDetails(<c>[AspMvcPartialView]</c> string partialViewName, string model)
  /// { }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Field)]
  public sealed class AspMvcPartialViewAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a class or a method.
  /// <para>
  /// Usage example:<br />
  /// <c>[AspMvcSuppressViewError]</c> on class hides all warnings related to MVC views
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
  public sealed class AspMvcSuppressViewErrorAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC display template.
  /// <para>
  /// Example:
  /// <code>
  /// public string FormatDate(<c>[AspMvcDisplayTemplate]</c> string templateName) { }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Field)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template.
  /// <para>
  /// Example:
  /// <code>
  /// public string MultipleFilesUploader(<c>[AspMvcEditorTemplate]</c> string templateName) { }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Field)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC template. Use this attribute if the parameter
  /// is a string literal or a constant value, for other cases use
  /// <see cref="T:Common.Annotations.AspMvcDisplayTemplateAttribute" /> or
  /// <see cref="T:Common.Annotations.AspMvcEditorTemplateAttribute" />.
  /// <para>
  /// Examples:
  /// <code>
  /// const string ViewName = "UserComments";
  /// 
  /// [Action] public object GetView(<c>[AspMvcTemplate]</c> string viewName) =&gt; View(viewName);
  /// [Action] public object GetViewView() =&gt; View(ViewName);
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
     AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcTemplateAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC view. Use this attribute if the parameter
  /// is a string literal or a constant value, for other cases use
  /// <see cref="T:Common.Annotations.AspMvcDisplayTemplateAttribute" /> or
  /// <see cref="T:Common.Annotations.AspMvcEditorTemplateAttribute" />.
  /// <para>
  /// Example:
  /// <code>
  /// [Action] public object GetView(<c>[AspMvcView]</c> string viewName) =&gt; View(viewName);
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Field)]
  public sealed class AspMvcViewAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC view component name.
  /// <para>
  /// Example:
  /// <code>
  /// [ActionMethod] public object GetView(<c>[AspMvcViewComponent]</c> string viewComponentName) { }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class AspMvcViewComponentAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter or a method is an MVC view component view.
  /// <para>
  /// Example:
  /// <code>
  /// [ActionMethod, AspMvcViewComponentView]
  /// public object GetView() { }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
  public sealed class AspMvcViewComponentViewAttribute : Attribute { }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC action name.
  /// <para>
  /// Example:
  /// <code>
  /// [Action]
  /// public ActionResult Foo() =&gt; RedirectToAction(<c>[AspMvcAction]</c> "Bar");
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
  public sealed class AspMvcActionSelectorAttribute : Attribute { }

  /// <summary>
  /// Identifies HTML element tag name.
  /// <br />
  /// Could be used to support features, such as Resharper support
  /// inside raw strings for Javascript and CSS methods.
  /// <para>
  /// Example:
  /// <code>
  /// public void Foo([<c>HtmlElementAttributes(Attrs="onclick")</c>] string attributeName)
  /// {
  /// }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property)]
  public sealed class HtmlElementAttributesAttribute : Attribute
  {
    /// <summary>
    /// The parameterless form never sets Name, so it stays null. That is why Name is marked
    /// CanBeNull rather than NotNull.
    /// </summary>
    public HtmlElementAttributesAttribute() { }

    /// <summary>
    /// NotNull is only a hint for code analysis. This constructor stores the argument as given and
    /// does not check it.
    /// </summary>
    public HtmlElementAttributesAttribute([NotNull] string name) {
      Name = name;
    }

    /// <summary>
    /// Name is get-only, so it is fixed once the attribute is constructed and only the constructors
    /// can set it.
    /// </summary>
    [CanBeNull]
    public string Name { get; }
  }

  /// <summary>
  /// Identifies HTML attribute of element tag.
  /// <br />
  /// Could be used to support features, such as Resharper support
  /// inside raw strings for Javascript and CSS methods.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property)]
  public sealed class HtmlAttributeValueAttribute : Attribute
  {
    /// <summary>
    /// This is the only constructor, so the attribute cannot be applied without supplying a name
    /// argument.
    /// </summary>
    public HtmlAttributeValueAttribute([NotNull] string name) {
      Name = name;
    }

    /// <summary>
    /// Marked NotNull and assigned only by the constructor above. It holds exactly the string
    /// passed there.
    /// </summary>
    [NotNull]
    public string Name { get; }
  }

  /// <summary>
  /// <c>razor</c> attribute. Indicates that a code fragment in a method body is MVC view section.
  /// <para>
  /// Example:
  /// <code>
  /// [<c>RazorSection</c>]
  /// protected void Foo(Action&lt;TextWriter&gt; bar, Action&lt;string, string, int&gt; baz) { ... }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class RazorSectionAttribute : Attribute { }

  /// <summary>
  /// Indicates how method, constructor invocation, or property access
  /// over collection type affects the contents of the collection.
  /// <para>
  /// Example:
  /// <code>
  /// <c>[CollectionAccess(CollectionAccessType.Read)]</c>
  /// IList&lt;string&gt; ListOfStrings { get; set; }
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Method | AttributeTargets.Property |
    AttributeTargets.Constructor)]
  public sealed class CollectionAccessAttribute : Attribute
  {
    /// <summary>
    /// There is no parameterless constructor, so every use must name an access type, for example
    /// CollectionAccessType.Read.
    /// </summary>
    public CollectionAccessAttribute(CollectionAccessType collectionAccessType) {
      CollectionAccessType = collectionAccessType;
    }

    /// <summary>
    /// This is a flags value. UpdatedContent is ModifyExistingContent | 4 = 2 | 4 = 6, so it also
    /// carries the ModifyExistingContent bit, and a flag test for that bit is true for both.
    /// </summary>
    public CollectionAccessType CollectionAccessType { get; }
  }

  /// <summary>
  /// Indicates that the marked method is an assertion method, i.e. it halts the control flow if
  /// one of the conditions is satisfied. To set the condition, mark one of the parameters with
  /// <see cref="T:Common.Annotations.AssertionConditionAttribute" /> attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class AssertionMethodAttribute : Attribute { }

  /// <summary>
  /// Indicates the condition parameter of the assertion method. The method itself should be
  /// marked by <see cref="T:Common.Annotations.AssertionMethodAttribute" /> attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AssertionConditionAttribute : Attribute
  {
    /// <summary>
    /// The condition is required. The shown values run from IS_TRUE = 0 to IS_NOT_NULL = 3, and a
    /// cast outside that range is still accepted by the language.
    /// </summary>
    public AssertionConditionAttribute(AssertionConditionType conditionType) {
      ConditionType = conditionType;
    }

    public AssertionConditionType ConditionType { get; }
  }

  /// <summary>
  /// Indicates that the marked method unconditionally terminates control flow execution.
  /// </summary>
  [Obsolete("Use [ContractAnnotation('=> halt')] instead")]
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class TerminatesProgramAttribute : Attribute { }

  /// <summary>
  /// Indicates that method is pure LINQ method, with postponed enumeration (like Enumerable.Select,
  /// .Where).<br />
  /// This annotation allows inference of [PublicAPI] and in some case [MustUseReturnValue] attribute for methods
  /// those return value.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class LinqTunnelAttribute : Attribute { }

  /// <summary>
  /// Indicates that IEnumerable passed as a parameter is not enumerated and thus has no "side effects".
  /// Use this annotation if parameter type is other than IEnumerable (a super type of IEnumerable),
  /// otherwise R# considers IEnumerable to be enumerated by default.
  /// <para>
  /// Example:
  /// <code>
  /// [<c>NoEnumeration</c>] 
  /// void M(IQueryable q) =&gt; Log(q);
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class NoEnumerationAttribute : Attribute { }

  /// <summary>
  /// Indicates that a string is a regular expression pattern.
  /// <para>
  /// Example:
  /// <code>
  /// [<c>RegexPattern</c>] 
  /// string GetPattern() =&gt; "pattern"; // No warning
  /// 
  /// var regex = new Regex(GetPattern()); // No warning
  /// </code>
  /// </para>
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class RegexPatternAttribute : Attribute { }

  /// <summary>
  /// Disables resharper reorder warning. 
  /// <para>
  /// For example: this is used with xaml files, where the member order must be kept as written.
  /// </para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
  public sealed class NoReorderAttribute : Attribute { }

  /// <summary>
  /// XAML attribute. Indicates the type used when designing bindings to <code>ItemsControl</code>.<br />
  /// <code>[XamlItemsControl]public class OrderedItemsControl : ItemsControl, ISupportInitialize</code><br />
  /// When used, IDE can reference the properties of the type put in <code>ItemsSource</code> in bindings;
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class XamlItemsControlAttribute : Attribute { }

  /// <summary>
  /// XAML attribute. Indicates the property of some <code>BindingBase</code>-derived type, that
  /// is used to bind some item of <code>ItemsControl</code>-derived type.<br />
  /// This annotation will enable the DataContext type resolve for XAML bindings for such properties.<br />
  /// Property should have the tree ancestor of the <code>ItemsControl</code> type or
  /// marked with the <see cref="T:Common.Annotations.XamlItemsControlAttribute" /> attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class XamlItemBindingOfItemsControlAttribute : Attribute { }

  /// <summary>
  /// XAML attribute. Indicates the property of some <code>Style</code>-derived type, that
  /// is used to style items of <code>ItemsControl</code>-derived type. This annotation will
  /// enable the TargetType resolve for XAML Styles for such properties; the property must be the used
  /// XAML <code>ItemsControl</code> type or marked with <see cref="T:Common.Annotations.XamlItemsControlAttribute" />
  ///   attribute.<br />
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class XamlItemStyleOfItemsControlAttribute : Attribute { }

  /// <summary>
  /// ASP.NET attribute. Indicates the control type of a child tag with the given tag name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class AspChildControlTypeAttribute : Attribute
  {
    /// <summary>
    /// AllowMultiple is true, so one class may carry several of these, each pairing a tag name with
    /// a control type.
    /// </summary>
    public AspChildControlTypeAttribute([NotNull] string tagName, [NotNull] Type controlType) {
      TagName = tagName;
      ControlType = controlType;
    }

    [NotNull]
    public string TagName { get; }

    /// <summary>
    /// A System.Type object, unlike the string type names used by the Razor attributes below.
    /// </summary>
    [NotNull]
    public Type ControlType { get; }
  }

  /// <summary>
  /// ASP.NET attribute. Indicates that the marked member is a data field. No code analysis is
  /// required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class AspDataFieldAttribute : Attribute { }

  /// <summary>
  /// ASP.NET attribute. Indicates that the marked member is a data fields list populated with
  /// names of the data fields. No code analysis is required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class AspDataFieldsAttribute : Attribute { }

  /// <summary>
  /// ASP.NET attribute. Indicates that the marked property holds a method name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class AspMethodPropertyAttribute : Attribute { }

  /// <summary>
  /// ASP.NET attribute. Indicates that the marked parameter contains type name.
  /// This could be an assembly qualified name (e.g '<c>AssemblyName</c>, <c>Version</c>=1.0.0.0, <c>Culture</c>=neutral, <c>PublicKeyToken</c>=<c>null</c>')
  /// wherever it is accessible from.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class AspTypePropertyAttribute : Attribute
  {
    /// <summary>
    /// This is the only constructor, so the flag must always be given explicitly; there is no
    /// default value.
    /// </summary>
    public AspTypePropertyAttribute(bool createConstructorReferences) {
      CreateConstructorReferences = createConstructorReferences;
    }

    public bool CreateConstructorReferences { get; }
  }

  /// <summary>
  /// ASP.NET attribute. Indicates a required attribute name.
  /// No code analysis is required.
  /// </summary>
  [AttributeUsage(
     AttributeTargets.Class,
     AllowMultiple = true)]
  public sealed class AspRequiredAttributeAttribute : Attribute
  {
    /// <summary>
    /// AllowMultiple is true, so each required attribute name is given as a separate instance on
    /// the class.
    /// </summary>
    public AspRequiredAttributeAttribute([NotNull] string attribute) {
      Attribute = attribute;
    }

    [NotNull]
    public string Attribute { get; }
  }

  /// <summary>
  /// Razor attribute. Indicates a namespace that is imported into Razor views.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorImportNamespaceAttribute : Attribute
  {
    /// <summary>
    /// Targets the assembly and is repeatable, so it is written as an assembly-level attribute,
    /// once per namespace.
    /// </summary>
    public RazorImportNamespaceAttribute([NotNull] string name) {
      Name = name;
    }

    [NotNull]
    public string Name { get; }
  }

  /// <summary>
  /// Razor attribute. Indicates a field of the given type that is injected into Razor views.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorInjectionAttribute : Attribute
  {
    /// <summary>
    /// Type is a string holding a type name, not a System.Type. Inside this class the name Type
    /// refers to this property.
    /// </summary>
    public RazorInjectionAttribute([NotNull] string type, [NotNull] string fieldName) {
      Type = type;
      FieldName = fieldName;
    }

    /// <summary>
    /// Kept as text; nothing in this attribute resolves or validates the type name.
    /// </summary>
    [NotNull]
    public string Type { get; }

    [NotNull]
    public string FieldName { get; }
  }

  /// <summary>
  /// Razor attribute. Indicates a directive available in Razor views.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorDirectiveAttribute : Attribute
  {
    /// <summary>
    /// Targets the assembly and is repeatable, one instance per directive.
    /// </summary>
    public RazorDirectiveAttribute([NotNull] string directive) {
      Directive = directive;
    }

    [NotNull]
    public string Directive { get; }
  }

  /// <summary>
  /// Razor attribute. Indicates the base type of Razor pages, optionally for a given page.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorPageBaseTypeAttribute : Attribute
  {
    /// <summary>
    /// The one-argument form leaves PageName null, meaning the base type is not tied to a single
    /// page.
    /// </summary>
    public RazorPageBaseTypeAttribute([NotNull] string baseType) {
      BaseType = baseType;
    }

    /// <summary>
    /// pageName carries no NotNull mark, so a null page name is accepted and gives the same state
    /// as the one-argument form.
    /// </summary>
    public RazorPageBaseTypeAttribute([NotNull] string baseType, string pageName) {
      BaseType = baseType;
      PageName = pageName;
    }

    [NotNull]
    public string BaseType { get; }

    /// <summary>
    /// Null whenever the attribute is built through the one-argument constructor.
    /// </summary>
    [CanBeNull]
    public string PageName { get; }
  }

  /// <summary>
  /// Razor attribute. Indicates that the marked method is a common Razor helper method.
  /// No code analysis is required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorHelperCommonAttribute : Attribute { }

  /// <summary>
  /// Razor attribute. Indicates that the marked property is a Razor layout.
  /// No code analysis is required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class RazorLayoutAttribute : Attribute { }

  /// <summary>
  /// Razor attribute. Indicates that the marked method writes literal output in Razor.
  /// No code analysis is required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorWriteLiteralMethodAttribute : Attribute { }

  /// <summary>
  /// Razor attribute. An extension method that allows Razor helper methods that produce raw non-encoded string output
  /// to be used in Razor inline expressions.<br />
  /// No code analysis is required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorWriteMethodAttribute : Attribute { }

  /// <summary>
  /// Razor attribute. Indicates that a particular parameter is declared to need raw non-encoded output in the
  /// context of helper methods that produce raw string output. This is an extension method.
  /// It allows the method to be used in Razor inline expressions.<br />
  /// No code analysis is required.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class RazorWriteMethodParameterAttribute : Attribute { }
}
