/*
 * Lists the engine's languages by position. Language keeps only an index and exposes nothing else
 * here. LanguageCollection reads its count through an engine-wide call and builds a new Language
 * for any requested index. Its enumerator walks positions while rereading the count.
 */
using System;
using System.Collections;

namespace AuthorScript.SD
{
	public class Language
	{
		int m_Index;

		public Language(int index)
		{
			m_Index = index;
		}

	}
	public class LanguageCollection: IEnumerable
	{
		public Language this[int index]
		{
			get
			{
				return new Language(index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_GetLanguageCount(&count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new LanguageCollectionEnumerator(this);
		}
	}
	
	class LanguageCollectionEnumerator: IEnumerator
	{
		private LanguageCollection collection;
		private int position;
		private int previousCount;
		
		public LanguageCollectionEnumerator(LanguageCollection col)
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
			// Unlike a new enumerator, whose previousCount is 0, Reset records the current Count.
			// A deletion before the next MoveNext is therefore caught.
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
