/*
 * Presents the buttons of a style menu as a live list. Count reads the button count through the
 * StyleMenuImpl handle. The indexer creates a StyleButton directly, with no Impl subtype, from the
 * project, the menu and the index. The enumerator steps through positions while guarding against
 * removals.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class StyleButtonCollection: IEnumerable
	{
		Project m_Project;
		StyleMenu m_StyleMenu;
		public StyleButtonCollection(Project project, StyleMenu menu)
		{
			m_Project = project;
			m_StyleMenu = menu;
		}

		public StyleButton this[int index]
		{
			get
			{
				// The index is passed as an int without conversion or range check, unlike the uint
				// index of ButtonCollection.
				return new StyleButton(m_Project, m_StyleMenu, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The StyleMenu given at construction must be a StyleMenuImpl for this cast to
				// succeed.
				AuthorScriptException.Check(Module1.AS_Stylemenu_GetButtonCount(((StyleMenuImpl)m_StyleMenu).AS_Stylemenu, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new StyleButtonCollectionEnumerator(this);
		}
	}
	
	class StyleButtonCollectionEnumerator: IEnumerator
	{
		private StyleButtonCollection collection;
		private int position;
		private int previousCount;
		
		public StyleButtonCollectionEnumerator(StyleButtonCollection col)
		{
			collection = col;
			position = -1;
		}
		
		public virtual bool MoveNext()
		{
			if (collection.Count < previousCount)
			{
				throw new AuthorScriptException("Cannot enumerate collection while elements are deleted from it");
			}
			position++;
			previousCount = collection.Count;
			return position < collection.Count;
		}
		
		public virtual void Reset()
		{
			position = -1;
			previousCount = collection.Count;
		}
		
		public virtual object Current
		{
			get
			{
				return collection[position];
			}
		}
	}
}
