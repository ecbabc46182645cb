using System;
using System.IO;
using System.Runtime.InteropServices;

namespace AuthorScript.SD
{
	/// <summary>
	/// A menu is a program that presents selectable buttons over a background.
	/// </summary>
	[InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	public interface Menu : Program
	{
		/// <summary>Deletes this menu.</summary>
		void Delete();

		/// <summary>Creates a new Button within the specified bounds.</summary>
		Button CreateButton( System.Drawing.Rectangle bounds );

		/// <summary>Returns the colorset of the specified type.</summary>
		Colorset GetColorset( Colorset.Type type );

		/// <summary>Sets the colorset of the specified type.</summary>
		void SetColorset( Colorset.Type type, Colorset colorset );

		/// <summary>Sets the color at the specified palette index.</summary>
		void SetColor( byte index, System.Drawing.Color color );

		/// <summary>Returns the color at the specified palette index.</summary>
		System.Drawing.Color GetColor( byte index );

		/// <summary>Sets the background of the menu.</summary>
		void SetBackground( Stream stream );

		/// <summary>Sets the offset into the background.</summary>
		void SetBackgroundOffset( Time offset, bool brightestFrame );

		/// <summary>Sets the intro video and audio segments.</summary>
		void SetIntro( Segment video, Segment audio );

		/// <summary>Sets the subpicture of the menu.</summary>
		void SetSubpicture( Stream stream );

		/// <summary>The button selected by default.</summary>
		byte DefaultSelection { get; set; }

		/// <summary>The button activated when the activation timeout expires.</summary>
		byte ForcedActivationButton { get; set; }

		/// <summary>The timeout after which the forced activation button is activated.</summary>
		Time ForcedActivationTimeout { get; set; }

		/// <summary>The duration of motion in the menu.</summary>
		Time MotionDuration { get; set; }

		/// <summary>Whether the background is in motion.</summary>
		bool MotionBackground { get; set; }

		/// <summary>Whether the thumbnails are in motion.</summary>
		bool MotionThumbnails { get; set; }

		/// <summary>Returns the main program of the menu.</summary>
		Program MainProgram { get; }

		/// <summary>Returns the track object for the audio track.</summary>
		Track AudioTrack { get; }

		/// <summary>Returns the collection of Button objects in this Menu.</summary>
		ButtonCollection Buttons { get; }

		/// <summary>A set of colors used for the background, pattern and emphasis of a menu.</summary>
		public class Colorset
		{
			/// <summary>
			/// Every colour set holds four palette-index-and-alpha pairs, and each one starts as a
			/// Color with both bytes at 0.
			/// </summary>
			private Color m_Background;
			private Color m_Pattern;
			private Color m_Emphasis1;
			private Color m_Emphasis2;

			/// <summary>Constructor</summary>
			public Colorset()
			{
				// Each slot gets its own Color object, so changing one slot never changes another.
				m_Background = new Color();
				m_Pattern = new Color();
				m_Emphasis1 = new Color();
				m_Emphasis2 = new Color();
			}

			public Color Background
			{
				get { return m_Background; }
				set { m_Background = value; }
			}

			public Color Pattern
			{
				get { return m_Pattern; }
				set { m_Pattern = value; }
			}

			public Color Emphasis1
			{
				get { return m_Emphasis1; }
				set { m_Emphasis1 = value; }
			}

			public Color Emphasis2
			{
				get { return m_Emphasis2; }
				set { m_Emphasis2 = value; }
			}

			/// <summary>A palette index with an alpha value.</summary>
			public class Color
			{
				/// <summary>
				/// Both bytes cover 0 to 255; no range is checked here.
				/// </summary>
				private byte m_ColorIndex;
				private byte m_Alpha;

				public byte ColorIndex
				{
					get { return m_ColorIndex; }
					set { m_ColorIndex = value; }
				}

				public byte Alpha
				{
					get { return m_Alpha; }
					set { m_Alpha = value; }
				}

				/// <summary>
				/// Leaves both the index and the alpha at 0.
				/// </summary>
				public Color()
				{
				}
			}

			/// <summary>
			/// The values start at 1, so a default(Type) of 0 matches no named member.
			/// </summary>
			public enum Type : int
			{
				Normal = 1,
				Action1 = 2,
				Action2 = 3,
				Action3 = 4,
				Select1 = 5,
				Select2 = 6,
				Select3 = 7,
			}
		}

		/// <summary>
		/// Values start at 1; 0 is not a named aspect.
		/// </summary>
		public enum Aspect : int
		{
			Aspect_4x3 = 1,
			Aspect_16x9 = 2,
			// Names the DVDConverters use.
			Standard = Aspect_4x3,
			Ratio4x3 = Aspect_4x3,
			Wide = Aspect_16x9,
			Ratio16x9 = Aspect_16x9,
		}

		/// <summary>
		/// Values start at 1; 0 is not a named display mode.
		/// </summary>
		public enum DisplayMode : int
		{
			DisplayMode_4x3 = 1,
			DisplayMode_Letterbox = 2,
			DisplayMode_PanScan = 3,
			DisplayMode_PanScanLetterbox = 4,
			// Names the DVDConverters use; wide is 4 as in Track.DisplayMode.DisplayMode_Wide.
			Standard = DisplayMode_4x3,
			Normal = DisplayMode_4x3,
			Wide = DisplayMode_PanScanLetterbox,
			DisplayWide = DisplayMode_PanScanLetterbox,
		}
	}
}
