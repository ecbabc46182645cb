/*
 * Presents the styles inside a styleset as a live list. Count asks the engine through the
 * StylesetImpl handle. The indexer wraps the project, the styleset and the index in a new
 * StyleImpl. The enumerator advances one position at a time and throws once the style count has
 * dropped.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class StyleCollection: IEnumerable
	{
		Project m_Project;
		Styleset m_Styleset;
		public StyleCollection(Project project, Styleset styleset)
		{
			m_Project = project;
			m_Styleset = styleset;
		}

		public Style this[int index]
		{
			get
			{
				return new StyleImpl(m_Project, m_Styleset, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The Styleset must be a StylesetImpl; its native handle is read with the accessor
				// method.
				AuthorScriptException.Check(Module1.AS_Styleset_GetStyleCount(((StylesetImpl)m_Styleset).get_AS_Styleset(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new StyleCollectionEnumerator(this);
		}
	}
	
	class StyleCollectionEnumerator: IEnumerator
	{
		private StyleCollection collection;
		private int position;
		private int previousCount;
		
		public StyleCollectionEnumerator(StyleCollection col)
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
			// Only the count is compared, so replacing one style with another between steps goes
			// undetected.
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
