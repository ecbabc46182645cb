/*
 * Presents a menu's buttons as a live, index-based enumerable over the native engine. Count
 * queries the engine through the MenuImpl handle each time. Each indexer read creates a ButtonImpl
 * for that position. The enumerator steps through positions and throws if the count falls between
 * two steps.
 */
using System.Collections;

namespace AuthorScript.SD
{
	public class ButtonCollection: IEnumerable
	{
		Project m_Project;
		Menu m_Menu;
		public ButtonCollection(Project project, Menu menu)
		{
			m_Project = project;
			m_Menu = menu;
		}

		public Button this[int index]
		{
			get
			{
				// The index is converted to uint unchecked, so -1 arrives as 4294967295; the range
				// is left to ButtonImpl.
				return new ButtonImpl(m_Project, m_Menu, (uint)index);
			}
		}

		public unsafe int Count
		{
			get
			{
				uint count;
				AuthorScriptException.Check(Module1.AS_Menu_GetButtonCount(((MenuImpl)m_Menu).AS_Menu, &count));
				return (int)count;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new ButtonCollectionEnumerator(this);
		}
	}
	
	class ButtonCollectionEnumerator: IEnumerator
	{
		private ButtonCollection collection;
		private int position;
		private int previousCount;
		
		public ButtonCollectionEnumerator(ButtonCollection col)
		{
			collection = col;
			position = -1;
		}
		
		public virtual bool MoveNext()
		{
			// previousCount starts at 0, so the first call never throws. Later calls throw only
			// when the count has shrunk. A grown count passes, and the new items are visited.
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
