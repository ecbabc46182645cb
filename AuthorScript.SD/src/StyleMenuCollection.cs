/*
 * Presents a project's style menus as a live list. Count is read from the engine through the
 * ProjectImpl handle. The indexer creates a new StyleMenuImpl for a position. The enumerator walks
 * positions and rechecks the count at each step.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class StyleMenuCollection: IEnumerable
	{
		Project m_Project;
		public StyleMenuCollection(Project project)
		{
			m_Project = project;
		}

		public StyleMenu this[int index]
		{
			get
			{
				return new StyleMenuImpl(m_Project, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_Project_GetStylemenuCount(((ProjectImpl)m_Project).get_AS_Project(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new StyleMenuCollectionEnumerator(this);
		}
	}
	
	class StyleMenuCollectionEnumerator: IEnumerator
	{
		private StyleMenuCollection collection;
		private int position;
		private int previousCount;
		
		public StyleMenuCollectionEnumerator(StyleMenuCollection col)
		{
			collection = col;
			position = -1;
		}
		
		public virtual bool MoveNext()
		{
			if (collection.Count < previousCount)
			{
				// A deletion and an addition between two steps leave Count unchanged, so no
				// exception is raised; items may then be skipped or repeated.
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
