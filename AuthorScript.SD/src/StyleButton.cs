using System;

namespace AuthorScript.SD
{
	/// <summary>
	/// Refers to an existing StyleButton.
	/// </summary>
	public class StyleButton
	{
		/// <summary>Index into Menu (StyleMenuImpl)'s button collection</summary>
		private int m_Index;
		
		/// <summary>Number of buttons in the menu when this object was created</summary>
		private int m_ButtonCount;
		
		/// <summary>Error message used for all index related exceptions</summary>
		private string m_IndexErrorMessage;

		/// <summary>A reference to the Project object</summary>
		private Project m_Project;

		/// <summary>A reference to the StyleMenu containing this button</summary>
		private StyleMenu m_StyleMenu;

     	/// <summary>Constructor</summary>
     	/// <param name="project">Project containing the StyleMenu this object references</param>
     	/// <param name="menu">StyleMenu containing the StyleButton this object references</param>
     	/// <param name="index">Index of StyleButton this object references</param>
		public StyleButton( Project project, StyleMenu menu, int index )
		{
			// The button count is captured once, so this reference can later tell whether buttons
			// were removed after it was created.
			m_Index = index;
			m_Project = project;
			m_StyleMenu = menu;
			// Reads menu.Buttons, so menu must not be null, and the count is fixed at the moment
			// of construction.
			m_ButtonCount = menu.Buttons.Count;
			// One fixed message, used for every index error on this button.
			m_IndexErrorMessage = "This button reference is invalid because buttons have been deleted from this menu since this instance was created.";
		}
	}
}
