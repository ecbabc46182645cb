/*
 * Presents a session's streams as a live list. Count asks the engine through the SessionImpl
 * handle. The indexer returns a new StreamImpl built from the project, the session and the index.
 * The enumerator steps through indices and throws if the stream count falls between steps.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class StreamCollection: IEnumerable
	{
		Project m_Project;
		Session m_Session;
		public StreamCollection(Project project, Session session)
		{
			m_Project = project;
			m_Session = session;
		}

		public Stream this[int index]
		{
			get
			{
				// The project is forwarded together with the session, so both must belong together
				// for the wrapper to refer to the same stream that Count counted.
				return new StreamImpl(m_Project, m_Session, index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// The Session must be a SessionImpl; the handle is read through its accessor
				// method.
				AuthorScriptException.Check(Module1.AS_Session_GetStreamCount(((SessionImpl)m_Session).get_AS_Session(), &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new StreamCollectionEnumerator(this);
		}
	}
	
	class StreamCollectionEnumerator: IEnumerator
	{
		private StreamCollection collection;
		private int position;
		private int previousCount;
		
		public StreamCollectionEnumerator(StreamCollection col)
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
