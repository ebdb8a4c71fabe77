/*
 * Turns a ContentSpec into Content<T>, optionally with a placeholder given directly or built by a
 * delegate, plus a completion callback; ResolveToValue returns T itself.
 */
using System;

namespace Nortenia.CommonInterfaces
{
	public delegate object CreatePlaceholderFunc<T>(ContentSpec spec);

	public interface IContentResolver
	{
		Content<T> Resolve<T>(ContentSpec contentSpec) where T : class;
		Content<T> Resolve<T>(ContentSpec contentSpec, CreatePlaceholderFunc<T> createPlaceholder, Action<Content<T>> onComplete) where T : class;
		Content<T> Resolve<T>(ContentSpec contentSpec, T placeholder) where T : class;
		T ResolveToValue<T>(ContentSpec contentSpec) where T : class;
	}
}
