/*
 * Lists the recordings reachable through a native AS_PlusVR pointer. Count queries the engine with
 * that pointer each time. The indexer wraps an index and the same pointer in a new Recording. The
 * enumerator walks positions and throws once the count has dropped.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class RecordingCollection: IEnumerable
	{
		/// <summary>
		/// The pointer given at construction is kept and never freed here. It must stay valid for
		/// as long as Count or the indexer are used.
		/// </summary>
		unsafe AS_PlusVR* m_PlusVR;
		
		public unsafe RecordingCollection(AS_PlusVR* plusvr)
		{
			m_PlusVR = plusvr;
		}

		public unsafe Recording this[int index]
		{
			get
			{
				return new Recording(index, m_PlusVR);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				// Unlike the project-based collections, no cast is needed, because the raw engine
				// pointer is passed straight through.
				AuthorScriptException.Check(Module1.AS_PlusVR_GetRecordingCount(m_PlusVR, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new RecordingCollectionEnumerator(this);
		}
	}
	
	class RecordingCollectionEnumerator: IEnumerator
	{
		private RecordingCollection collection;
		private int position;
		private int previousCount;
		
		public RecordingCollectionEnumerator(RecordingCollection col)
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
