/*
 * Lists the languages the engine can use for error text. ErrorLanguage keeps only an index and
 * fetches its name from the engine on each read. The collection takes no project; its count comes
 * from an engine-wide call. Its enumerator follows the same step-and-recheck scheme as the other
 * collections.
 */
using System;
using System.Collections;

namespace AuthorScript.SD
{
	public class ErrorLanguage
	{
		/// <summary>
		/// Position in the engine's error-language list; it is stored without any range check.
		/// </summary>
		int m_Index;

		public ErrorLanguage(int index)
		{
			m_Index = index;
		}

		/// <summary>
		/// The language's name, as the engine lists it (for example "English").
		/// </summary>
		public unsafe string Name
		{
			get
			{
				AS_String name;
				// The index is converted unchecked, so -1 becomes 4294967295 by the time it
				// reaches the engine.
				AuthorScriptException.Check(Module1.AS_GetErrorLanguageName((uint)m_Index, &name));
				// Copies the native string into a managed string; nothing is cached, so each read
				// calls the engine again.
				return MarshalUtilities.ASString.ToManaged(&name);
			}
		}

	}
	public class ErrorLanguageCollection: IEnumerable
	{
		public ErrorLanguage this[int index]
		{
			get
			{
				// Each read builds a new ErrorLanguage, and any int is accepted.
				return new ErrorLanguage(index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_GetErrorLanguageCount(&count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new ErrorLanguageCollectionEnumerator(this);
		}
	}
	
	class ErrorLanguageCollectionEnumerator: IEnumerator
	{
		private ErrorLanguageCollection collection;
		private int position;
		private int previousCount;
		
		public ErrorLanguageCollectionEnumerator(ErrorLanguageCollection col)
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
