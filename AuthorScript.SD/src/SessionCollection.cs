/*
 * Presents a project's sessions as a live list backed by the engine. Count comes from the engine
 * through the ProjectImpl handle. The indexer returns a new SessionImpl for a position. The
 * enumerator moves forward and rechecks the count to catch removals.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class SessionCollection: IEnumerable
	{
		Project m_Project;
		public SessionCollection(Project project)
		{
			m_Project = project;
		}

		public Session this[int index]
		{
			get
			{
				return new SessionImpl(m_Project, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_Project_GetSessionCount(((ProjectImpl)m_Project).get_AS_Project(), &count));
				// The count is converted unchecked, so a value above int.MaxValue would come back
				// negative.
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new SessionCollectionEnumerator(this);
		}
	}
	
	class SessionCollectionEnumerator: IEnumerator
	{
		private SessionCollection collection;
		private int position;
		private int previousCount;
		
		public SessionCollectionEnumerator(SessionCollection col)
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
				// Each read builds a new SessionImpl, so one step's Current and the next read of
				// Current are separate objects.
				return collection[position];
			}
		}
	}
}
