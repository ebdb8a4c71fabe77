/*
 * Converts character sheets between the V1 data form and the domain CharacterSheet, in both
 * directions. FromData checks that the id, name and game system id are present, copies the plain
 * fields, then builds each page and its elements; ToData walks the same shape back, page by page
 * and element by element, into new data objects. Loading tolerates bad pages: any exception while
 * building one page is logged with its position and name, and only that page is left out.
 * Rectangle, image and integer-attribute conversion come from the base converter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using EmbeddedImage = Nortenia.Commons.Graphic.EmbeddedImage;
using LogHelper = Nortenia.Commons.Util.LogHelper;
using ValueUtility = Nortenia.Commons.Value.ValueUtility;

namespace Nortenia.CyvoBex.DAO
{
	internal class CharacterSheetConverter
		: BaseDomainObjectConverter
	{
		private readonly LogHelper m_logger = new LogHelper( typeof( CharacterSheetConverter ) );
		private readonly ValueUtility m_valueUtility = new ValueUtility( typeof( CharacterSheetConverter ) );

		public CharacterSheetConverter( Nortenia.CommonInterfaces.IContentResolver contentResolver )
			: base( contentResolver )
		{ }

		/// <summary>
		/// Throws through the value utility when the data object or any of the three required
		/// strings is missing; the other fields may be null and are copied as they are.
		/// </summary>
		public Nortenia.CyvoBex.Domain.GameSystems.CharacterSheet FromData(Nortenia.CyvoBex.Data.GameSystem.V1.SheetData dat)
		{
			m_valueUtility.InvalidIfNull( dat, "CharacterSheetData" );
			var id = m_valueUtility.InvalidIfNullOrEmpty( dat.id, "character sheet id" );
			var name = m_valueUtility.InvalidIfNullOrEmpty( dat.name, "character sheet name" );
			var gameId = m_valueUtility.InvalidIfNullOrEmpty( dat.gameSystemId, "game system id" );

			var result = new Domain.GameSystems.CharacterSheet( id, name, gameId );
			result.Author = dat.author;
			result.CopyrightNotice = dat.copyrightNotice;
			result.Description = dat.Description;
			result.IsEditable = dat.isEditable;
			LoadPages( result, dat.Pages );
			result.Revision = parseIntAttribute( "Revision", dat.revision, 0 );
			result.RoleName = dat.roleName;

			return result;
		}

		private void LoadPages(Domain.GameSystems.CharacterSheet cs, Data.GameSystem.V1.Pages pageData)
		{
			// Counts only non-null page entries, starting at 1, so for entries [null, A, B] page B
			// is reported as page 2 in an error message.
			int pageIndex = 0;
			if( pageData == null ) return;

			foreach (Data.GameSystem.V1.PageData pdat in pageData)
			{
				if( pdat == null ) continue;
				pageIndex++;
				try
				{
					var page = new Domain.GameSystems.CharacterSheet.Page(pdat.name);
					if( pdat.__BackgroundImage != null )
					{
						page.BackgroundImage = EmbeddedImage.FromBase64(pdat.BackgroundImage.ImageBase64);
					}
					page.Description = pdat.Description;
					page.Name = pdat.name;
					// Elements are appended straight into the page's own list; an exception here,
					// such as the one for an element without a rectangle, abandons the whole page.
					LoadPageElements(page.Elements, pdat.Elements);
					// The page is added only after it is fully built, so a failing page never
					// leaves a partial entry on the sheet.
					cs.AddPage(page);
				}
				catch( Exception e )
				{
					var msg =
						String.Format(
							"Error loading page {0:d}, \"{1}\", of character sheet {2}.",
							pageIndex, pdat.name, cs.Id);
					m_logger.LogError( msg, e );
				}
			}
		}

		private void LoadPageElements(List<Domain.GameSystems.CharacterSheet.PageElement> elementList, Data.GameSystem.V1.Elements elementData)
		{
			foreach( Data.GameSystem.V1.VisualElementData velement in elementData )
			{
				var typeName = velement.ElementTypeName;
				Nortenia.CyvoBex.Domain.GameSystems.CharacterSheet.PageElement element;
				if (velement.BoundingRectangle != null)
				{
					element = new CyvoBex.Domain.GameSystems.CharacterSheet.PageElement(typeName, FromData( velement.BoundingRectangle) );
				}
				else 
				{
					// This propagates to the per-page handler in LoadPages, which logs it and
					// drops the page that holds this element.
					throw new NotSupportedException("Non-rectangular page elements not yet supported.");
				}
				element.BoundAttribute = velement.BoundAttribute;
				elementList.Add(element);
			}
		}

		public Data.GameSystem.V1.SheetData ToData(Domain.GameSystems.CharacterSheet obj)
		{
			var result = new Data.GameSystem.V1.SheetData();
			result.author = obj.Author;
			result.copyrightNotice = obj.CopyrightNotice;
			result.Description = obj.Description;
			result.gameSystemId = obj.GameSystemId;
			result.id = obj.Id;
			result.isEditable = obj.IsEditable;
			result.name = obj.Name;
			// Resolves to the data-direction overload, which appends each domain page to the new
			// SheetData's Pages collection; a null page sequence adds nothing.
			LoadPages( result, obj.Pages );
			// The revision is stored as text here and parsed back to an int by FromData.
			result.revision = obj.Revision.ToString();
			result.roleName = obj.RoleName;
			return result;
		}

		private void LoadPages(Data.GameSystem.V1.SheetData sheetData, IEnumerable<Domain.GameSystems.CharacterSheet.Page> pages)
		{
			if( pages != null )
			{
				foreach (var page in pages)
				{
					sheetData.Pages.Add( ToData( page ) );
				}
			}
		}

		private Data.GameSystem.V1.PageData ToData(Domain.GameSystems.CharacterSheet.Page page)
		{
			var result = new Data.GameSystem.V1.PageData();
			result.BackgroundImage = ToData( page.BackgroundImage );
			result.Description = page.Description;
			LoadElements( result, page.Elements );
			result.name = page.Name;
			return result;
		}

		private void LoadElements( Data.GameSystem.V1.PageData data, IEnumerable<Domain.GameSystems.CharacterSheet.PageElement> elements)
		{
			if( elements != null )
			{
				foreach (var element in elements)
				{
					data.Elements.Add( ToData( element ) );
				}
			}
		}

		private Data.GameSystem.V1.VisualElementData ToData(Domain.GameSystems.CharacterSheet.PageElement element)
		{
			var result = new Data.GameSystem.V1.VisualElementData();
			result.BoundAttribute = element.BoundAttribute;
			result.BoundingRectangle = ToData( element.BoundingRectangle );
			result.ElementTypeName = element.ElementTypeName;
			return result;
		}
	}
}
