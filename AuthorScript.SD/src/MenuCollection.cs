/*
 * Presents a project's menus as a live list. Count asks the engine for the menu count through the
 * ProjectImpl handle. The indexer returns a new MenuImpl for the given position. The enumerator
 * visits positions in order and stops with an exception if menus were removed meanwhile.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class MenuCollection: IEnumerable
	{
		Project m_Project;
		public MenuCollection(Project project)
		{
			m_Project = project;
		}

		public Menu this[int index]
		{
			get
			{
				return new MenuImpl(m_Project, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The Project must be a ProjectImpl for this cast to succeed; the native handle is
				// read through its accessor method.
				AuthorScriptException.Check(Module1.AS_Project_GetMenuCount(((ProjectImpl)m_Project).get_AS_Project(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new MenuCollectionEnumerator(this);
		}
	}
	
	class MenuCollectionEnumerator: IEnumerator
	{
		private MenuCollection collection;
		private int position;
		private int previousCount;
		
		public MenuCollectionEnumerator(MenuCollection col)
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
				// Position is passed as is, so reading Current before the first MoveNext hands -1
				// to the indexer.
				return collection[position];
			}
		}
	}
}
