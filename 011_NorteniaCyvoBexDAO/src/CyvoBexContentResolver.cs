/*
 * Turns a ContentSpec into a typed Content<T> by choosing a converter from the spec's content type
 * and reading the stream from the content store when it is there. When the store has nothing, it
 * returns a placeholder marked NotPresent and starts an asynchronous retrieval from the spec's
 * owner. A successful retrieval is saved if the local participant is host, which then also takes
 * ownership, or cached otherwise. The bytes are then decoded on the UI thread into that same
 * Content object and the optional callback runs. The constructor registers image and text
 * converters, and later registrations under the same key replace them.
 */
namespace Nortenia.CyvoBex.DAO
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using CyvoBex.Interfaces;
	using Nortenia.Commons.Graphic;
	using Nortenia.Commons.Persist;
	using Nortenia.Commons.Util;
	using Nortenia.Commons.Value;
	using Nortenia.CommonInterfaces;
	using static Nortenia.CommonInterfaces.ContentType;
	using Nortenia.CommonInterfaces.IO;
	using Nortenia.CyvoBex.Interfaces;
	using Nortenia.CyvoBex.Domain;
	using Nortenia.CyvoBex.Data.Message.V1;

	/// <summary>
	/// Extends a <see cref="IContentStore"/> to allow resolution of content references.
	/// 
	/// A content reference is one that is obfuscated by the content pipeline several int the path for assets. 
	/// </summary>
	public class CyvoBexContentResolver
		: IContentResolver
	{
		private readonly TypeUtility m_typeUtility;
		private readonly IContentStore m_contentStore;
		private readonly IContentRetriever m_retriever;
		/// <summary>
		/// When true, a spec missing locally keeps its owner even if no other participant owns it;
		/// retrieval is started in either case.
		/// </summary>
		private readonly bool m_fallbackToContentRetriever;
		private readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.DAO.CyvoBexContentResolver");

		/// <summary>
		/// Map from content description to IContentReader(s).
		/// </summary>
		private readonly Dictionary<string, IContentConverter> m_contentConverters =
			new Dictionary<string, IContentConverter>();

		/// <summary>
		/// Rejects a null store or retriever through InvalidIfNull, then registers converters under
		/// the lowercased category names that RequireReader falls back to.
		/// </summary>
		public CyvoBexContentResolver(IContentStore contentStore, IContentRetriever retriever, bool fallbackToContentRetriever = false)
		{
			m_typeUtility = new TypeUtility(m_logger);
			ValueUtility valueUtility = new ValueUtility(m_logger);
			m_contentStore = valueUtility.InvalidIfNull(contentStore, "contentStore");
			m_retriever = valueUtility.InvalidIfNull(retriever, "contentRetriever");
			m_fallbackToContentRetriever = fallbackToContentRetriever;
			// Images are read as a bitmap copy and replaced by a 1x1 bitmap while missing; text is
			// read whole and replaced by an empty string.
			RegisterConverter(CategoryEnum.Image, new GenericContentConverter(BitmapUtility.OpenBitmapCopy, CreateImagePlaceholder));
			RegisterConverter(CategoryEnum.Text, new GenericContentConverter(ReadText, CreateTextPlaceholder));
		}

		private static object CreateTextPlaceholder(ContentSpec input)
		{
			return String.Empty;
		}

		private static object CreateImagePlaceholder(ContentSpec input)
		{
			return new Bitmap(1, 1);
		}

		/// <summary>
		/// Disposing the StreamReader also disposes the stream passed in, so callers must not read
		/// it afterwards.
		/// </summary>
		private static string ReadText(Stream input)
		{
			using (StreamReader str = new StreamReader(input))
			{
				return str.ReadToEnd();
			}
		}

		public interface IContentConverter
		{
			object ReadContent(Stream input);
			object CreatePlaceholder(ContentSpec spec);
		}

		/// <summary>
		/// Keys a converter by category, so it serves every content type of that category that has
		/// no exact-type converter of its own.
		/// </summary>
		public void RegisterConverter(CategoryEnum contentCategory, IContentConverter contentConverter)
		{
			m_contentConverters[contentCategory.ToString().ToLower()] = contentConverter;
		}

		public void RegisterConverter(ContentType contentType, IContentConverter reader)
		{
			m_contentConverters[contentType.Value] = reader;
		}

		/// <summary>
		/// Progress reports are only logged; all state changes happen in OnRetrievalComplete.
		/// </summary>
		private void AskOriginatorForObject<T>(ContentSpec spec, Content<T> placeholder, Action<Content<T>> onComplete)
			where T : class
		{
			m_logger.LogDebugFormat("Retrieving {0}, '{1}' from {2}.",
			                        spec.ContentType, spec.Uri, spec.Owner);
			m_retriever.BeginRetrieve(spec.Owner, spec.Uri,
			                          requestStatus => OnRetrievalProgress(spec, placeholder, requestStatus),
			                          requestStatus => OnRetrievalComplete(spec, placeholder, requestStatus, onComplete));
		}

		private void OnRetrievalProgress<T>(ContentSpec spec, Content<T> placeholder, AsyncContentRequestStatus<ContentRequestData> status) where T : class
		{
			m_logger.LogDebugFormat("Retrieval progress updated.  Retrieved {0}% of {1} bytes for {2} '{3}' from {4}.",
			                        status.PercentComplete, status.BytesTotal, spec.ContentType, spec.Uri, spec.Owner);
		}

		private void OnRetrievalComplete<T>(ContentSpec spec, Content<T> contentToUpdate, AsyncContentRequestStatus<ContentRequestData> status, Action<Content<T>> onComplete)
			where T : class
		{
			m_logger.LogDebugFormat("Content retrieval complete. IsSuccessful? {0}.  IsComplete? {1}. Retrieved {2}, '{3}' from {4}.",
									status.IsSuccessful, status.IsComplete, spec.ContentType, spec.Uri, spec.Owner);
			// Looked up before checking success, so an unsupported type throws
			// NotSupportedException even when retrieval failed.
			IContentConverter contentConverter = RequireReader(spec.ContentType);
			// On failure or empty content nothing is stored, the placeholder stays as it is and
			// onComplete is not invoked.
			if (status.IsSuccessful && status.Content != null)
			{
				byte[] content = status.Content.OriginalValue;
				// We take a copy because we may want to use content elsewhere
				var content2 = new byte[content.Length];
				content.CopyTo(content2, 0);

				using (MemoryStream str = new MemoryStream(content2))
				{
					if (Participant.LocalParticipant.IsHost)
					{
						var oldParticipantId = contentToUpdate.Spec.Owner;
						m_logger.LogInfoFormat("Local participant is game organizer and is taking ownership of '{0}' from {1}.",
						                       contentToUpdate, oldParticipantId);
						// Ownership moves to the host before saving, so the spec held by the
						// returned Content now names the local participant.
						contentToUpdate.Spec.Owner = Participant.LocalParticipant.Id;
						m_contentStore.Save(spec.Uri, str);
					}
					else
					{
						m_logger.LogInfoFormat("Local participant is caching '{0}'.", contentToUpdate);
						m_contentStore.Cache(spec.Uri, str);
					}
				}

				// Content is updated on the UI thread; if the converter's result is not a T, Value
				// and Status keep their placeholder state but onComplete still runs.
				ThreadDispatcher.Current.RunOnUIThread(delegate
				                                       {
				                                       	T value = default(T);
				                                       	using (var contentStream = new MemoryStream(content))
				                                       	{
				                                       		using (var innerStream = new WrappingStream(contentStream))
				                                       		{
				                                       			value = contentConverter.ReadContent(innerStream) as T;
				                                       		}
				                                       	}
				                                       	if (null != value)
				                                       	{
				                                       		contentToUpdate.Value = value;
				                                       		// A successful but incomplete transfer leaves the
				                                       		// content Partial rather than Complete.
				                                       		contentToUpdate.Status = (status.IsComplete) ?
				                                       		                         	ContentStatusEnum.Complete :
				                                       		                         	ContentStatusEnum.Partial;
				                                       	}
				                                       	if (null != onComplete)
				                                       	{
				                                       		onComplete(contentToUpdate);
				                                       	}
				                                       });
			}
		}

		private static bool IsOwnedByAnotherParticipant(ContentSpec spec)
		{
			// A spec with no owner counts as locally owned.
			return null != spec.Owner && !Equals(spec.Owner, Participant.LocalParticipant.ParticipantId);
		}

		public T ResolveToValue<T>(ContentSpec contentSpec) where T : class
		{
			Content<T> content = Resolve<T>(contentSpec);
			// Returns null for a null spec; content that is not present yields its placeholder
			// value.
			return (null != content) ? content.Value : default(T);
		}

		public Content<T> Resolve<T>(ContentSpec contentSpec, CreatePlaceholderFunc<T> createPlaceholder, Action<Content<T>> onComplete) where T : class
		{
			if (null == contentSpec)
				return null;

			m_logger.LogDebugFormat("Resolving {0} uri='{1}' owner='{2}'.", contentSpec.ContentType, contentSpec.Uri,
			                        contentSpec.Owner);
			IContentConverter contentConverter = RequireReader(contentSpec.ContentType);
			Stream stream = m_contentStore.Find(contentSpec);
			if (null == stream)
			{
				// With no other owner and no fallback, the owner is cleared before retrieval is
				// requested, so BeginRetrieve receives a null owner.
				if (!IsOwnedByAnotherParticipant(contentSpec) && !m_fallbackToContentRetriever)
				{
					m_logger.LogWarningFormat("Could not find content for {0}, uri={1}, owner={2}.  Not local and not owned by another participant.",
					                          contentSpec.ContentType, contentSpec.Uri, contentSpec.Owner);
					contentSpec.Owner = null;
				}

				T placeholder;
				// A caller's placeholder factory takes precedence over the converter's;
				// RequireType checks the result against T either way.
				if (null != createPlaceholder)
				{
					object result = createPlaceholder(contentSpec);
					placeholder = m_typeUtility.RequireType<T>(result);
				}
				else
				{
					var result = contentConverter.CreatePlaceholder(contentSpec);
					placeholder = m_typeUtility.RequireType<T>(result);
				}
				Content<T> content = new Content<T>(contentSpec, placeholder)
				{
					Status = ContentStatusEnum.NotPresent,
					PercentComplete = 0
				};

				m_logger.LogDebugFormat("Returning placeholder for {0}, uri={1}, owner={2}.",
				                        contentSpec.ContentType, contentSpec.Uri, contentSpec.Owner);

				// Retrieval starts only after the placeholder Content exists, because the
				// completion callback fills in that same object.
				AskOriginatorForObject(contentSpec, content, onComplete);
				return content;
			}

			m_logger.LogDebugFormat("Content for {0} found locally.", contentSpec);
			using (stream)
			{
				// Wrap stream in case need to seek. The underlying resource MAY not support seeking.
				// Further the code that reads the stream may expect it to be positioned at the beginning of the content.
				using (var wrappingStream = new WrappingStream(stream))
				{
					// The "as" cast gives null when the converter returns another type, yet the
					// Content is still marked Present.
					T result = contentConverter.ReadContent(wrappingStream) as T;
					return new Content<T>(contentSpec, result)
					{
						Status = ContentStatusEnum.Present
					};
				}
			}
		}

		/// <summary>
		/// Resolves content matchign specified contentSpec.
		/// </summary>
		/// <param name="contentSpec">The spec of the content.</param>
		/// <returns>The resovled content.</returns>
		public Content<T> Resolve<T>(ContentSpec contentSpec)
			where T : class
		{
			return Resolve<T>(contentSpec, null, null);
		}

		public Content<T> Resolve<T>(ContentSpec contentSpec, T placeholder) where T : class
		{
			ContentValueRendezvous<T> cvr = new ContentValueRendezvous<T>();
			// The placeholder factory ignores the spec and always returns the given placeholder;
			// the callback passes the retrieved value to the rendezvous.
			Content<T> content = Resolve<T>(contentSpec, c => placeholder, retrieved => cvr.PushValue(retrieved.Value));
			//Wait until both the content is complete and the asynchronous retrieval happens
			cvr.AcceptValue(content);
			return content;
		}

		/// <summary>
		/// Tries the exact type value first, then the category name, so an image type with no
		/// converter of its own uses the image category converter; if neither matches it throws
		/// NotSupportedException.
		/// </summary>
		private IContentConverter RequireReader(ContentType contentType)
		{
			IContentConverter contentConverter = null;
			string[] values = new[] { contentType.Value, contentType.CategoryName };
			foreach (string value in values)
			{
				if (m_contentConverters.TryGetValue(value, out contentConverter))
					break;
			}
			if (null == contentConverter)
			{
				throw new NotSupportedException("Cannot resolve content of type " + contentType);
			}
			return contentConverter;
		}
	}
}
