using System;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Domain.Annotations
{
	/// <summary>
	/// Indicates that the marked method builds string by format pattern and (optional) arguments.
	/// Parameter, which contains format string, should be given in constructor.
	/// The format string should be in <see cref="string.Format(IFormatProvider,string,object[])"/> -like form
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
	public sealed class StringFormatMethodAttribute : Attribute 
	{
		/// <summary>
		/// The constructor takes the name of the parameter that holds the format string.
		/// </summary>
		public StringFormatMethodAttribute(string formatParameterName) 
		{
		    FormatParameterName = formatParameterName;
		}

	    public string FormatParameterName { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
	public sealed class InvokerParameterNameAttribute : Attribute 
	{
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class LocalizationRequiredAttribute : Attribute 
	{
	    /// <summary>
	    /// With no argument, the marked element counts as needing localization.
	    /// </summary>
	    public LocalizationRequiredAttribute() : this(true)
	    {}

		public LocalizationRequiredAttribute(bool required) 
		{
		    Required = required;
	    }

	    public bool Required { get; private set; }
	}

	/// <summary>
	/// Applied to itself, so this attribute may only mark attribute classes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	[BaseTypeRequired(typeof(Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		/// <summary>
		/// Attribute classes this marks must derive from the given type.
		/// </summary>
		public BaseTypeRequiredAttribute([NotNull] Type baseType) 
		{
		    BaseType = baseType;
		}

        [NotNull]
	    public Type BaseType { get; private set; }
	}

    /// <summary>
    /// Marks a parameter whose value the method uses only during the call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute { }

    /// <summary>
    /// Marks a method that has no observable side effects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute { }


	#region ASP MVC Annotations
	#region Controller Annotations
	#region Area Annotations

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute {
		/// <summary>
		/// Every format argument is discarded; the value carries meaning only in source.
		/// </summary>
		public AspMvcAreaMasterLocationFormatAttribute(string format) {}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute {
		public AspMvcAreaPartialViewLocationFormatAttribute(string format) {}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute {
		public AspMvcAreaViewLocationFormatAttribute(string format) {}
	}

	#endregion

	#region Controller/View Location Annotations

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AspMvcMasterLocationFormatAttribute : Attribute {
		public AspMvcMasterLocationFormatAttribute(string format) {}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute {
		public AspMvcPartialViewLocationFormatAttribute(string format) {}
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AspMvcViewLocationFormatAttribute : Attribute {
		public AspMvcViewLocationFormatAttribute(string format) {}
	}
	#endregion
	#endregion

	#region Model Type Annotations
    /// <summary>
    /// ASP.NET MVC attribute. Allows to pass path of master page to Controller.View method.
    /// If parameter has a string type then it should contain name of master only.
    /// If parameter has a bool type then "true" value means default master.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Allows to pass type of model to Controller.View method.
    /// To use it, parameter should have a <see cref="System.Type"/> type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Allows to pass path of partial view to Controller.PartialView method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute { }
	
	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling of inspection for ASP.NET MVC views
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
	public sealed class AspMvcSupressViewErrorAttribute : Attribute { }
	#endregion
	#region Html Display/Editor Annotations

	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling inspection for ASP.NET MVC display template name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcDisplayTemplateAttribute : Attribute { }

	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling inspection for ASP.NET MVC editor template name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class AspMvcEditorTemplateAttribute : Attribute { }

    /// <summary>
    /// ASP.NET MVC attribute. Allows passing of the name of display/editor template to corresponding methods (e.g. Html.DisplayFor)
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute { }
	#endregion
	#region View Annotations

    /// <summary>
    /// ASP.NET MVC attribute. Allows to pass path of view to view methods like Controller.View, Html.RenderAction etc.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute { }
	#endregion
	#endregion

	/// <summary>
	/// Marks an element whose value is never null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Delegate)]
	public sealed class NotNullAttribute : Attribute { }

	/// <summary>
	/// Marks a parameter that holds a path; base of the view path attributes above.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public class PathReferenceAttribute : Attribute
	{
		public PathReferenceAttribute() { }
	}
}
