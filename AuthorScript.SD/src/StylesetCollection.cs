/*
 * Presents a project's stylesets as a live list. Count asks the engine through the ProjectImpl
 * handle at each read. The indexer wraps a position in a new StylesetImpl. The enumerator moves
 * through positions and throws if the number of stylesets drops.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class StylesetCollection: IEnumerable
	{
		Project m_Project;
		public StylesetCollection(Project project)
		{
			m_Project = project;
		}

		public Styleset this[int index]
		{
			get
			{
				return new StylesetImpl(m_Project, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The count is converted unchecked; a value above int.MaxValue would appear
				// negative.
				AuthorScriptException.Check(Module1.AS_Project_GetStylesetCount(((ProjectImpl)m_Project).get_AS_Project(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new StylesetCollectionEnumerator(this);
		}
	}
	
	class StylesetCollectionEnumerator: IEnumerator
	{
		private StylesetCollection collection;
		private int position;
		private int previousCount;
		
		public StylesetCollectionEnumerator(StylesetCollection col)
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
				// Each read of Current builds a new StylesetImpl for the same position.
				return collection[position];
			}
		}
	}
}
