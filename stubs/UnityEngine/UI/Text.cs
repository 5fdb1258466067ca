// Stands in for the Unity engine: Text (each change of its text prints "[text] OBJECT: TEXT" on
// standard output), TextGenerator and TextAnchor. Sizes come from a plain measure: each character
// is fontSize/2 wide, each line fontSize*lineSpacing high, lines wrap at the rect's width.
using System;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		MiddleCenter = 4,
		LowerLeft = 6
	}

	public sealed class TextGenerator
	{
		public int lineCount { get; internal set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] private Font m_Font;
		[SerializeField] private int m_FontSize = 14;
		[SerializeField] private float m_LineSpacing = 1f;
		[SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;

		private readonly TextGenerator m_LayoutGenerator = new TextGenerator();

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					if (string.IsNullOrEmpty(m_Text)) return;
					value = "";
				}
				else if (m_Text == value)
				{
					return;
				}
				m_Text = value;
				Console.WriteLine("[text] " + name + ": " + value.Replace("\r", "").Replace("\n", "\\n"));
				SetVerticesDirty();
			}
		}

		public Font font
		{
			get { return m_Font; }
			set
			{
				if (m_Font == value) return;
				m_Font = value;
				SetVerticesDirty();
			}
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set
			{
				if (m_FontSize == value) return;
				m_FontSize = value;
				SetVerticesDirty();
			}
		}

		public TextAnchor alignment
		{
			get { return m_Alignment; }
			set
			{
				if (m_Alignment == value) return;
				m_Alignment = value;
				SetVerticesDirty();
			}
		}

		// The lines of the text as laid out in the rect's width.
		public TextGenerator cachedTextGeneratorForLayout
		{
			get
			{
				m_LayoutGenerator.lineCount = CountLines(rectTransform.rect.width);
				return m_LayoutGenerator;
			}
		}

		// The width of the longest line, unwrapped.
		public virtual float preferredWidth
		{
			get
			{
				int longest = 0;
				foreach (string line in Lines()) longest = Math.Max(longest, line.Length);
				return longest * m_FontSize * 0.5f;
			}
		}

		public virtual float preferredHeight
		{
			get { return CountLines(rectTransform.rect.width) * m_FontSize * m_LineSpacing; }
		}

		public virtual int layoutPriority
		{
			get { return 0; }
		}

		private string[] Lines()
		{
			if (string.IsNullOrEmpty(m_Text)) return new string[0];
			return m_Text.Replace("\r", "").Split('\n');
		}

		private int CountLines(float width)
		{
			float charWidth = m_FontSize * 0.5f;
			int perLine = width > 0f && charWidth > 0f ? Math.Max(1, (int)(width / charWidth)) : 0;
			int count = 0;
			foreach (string line in Lines())
			{
				count += perLine == 0 || line.Length == 0 ? 1 : (line.Length + perLine - 1) / perLine;
			}
			return count;
		}
	}
}
