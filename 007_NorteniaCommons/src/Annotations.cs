using System;

namespace Nortenia.Commons
{
	// Documentation-only markers. Declared here so that [NotNull] and [Nullable] inside
	// Nortenia.Commons bind to these rather than to the framework's internal NotNullAttribute or to
	// System.Nullable.

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.ReturnValue)]
	public sealed class NotNullAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.ReturnValue)]
	public sealed class CanBeNullAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.ReturnValue)]
	public sealed class NullableAttribute : Attribute
	{
	}
}
