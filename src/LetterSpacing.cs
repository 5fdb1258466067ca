using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Widens the gap between the letters of the Text on the same object by spacing pixels, line by
/// line: the n-th letter of a line moves n * spacing to the right. SilverScrollMail counts the
/// same amount per letter when it measures the text.
/// </summary>
public class LetterSpacing : BaseMeshEffect
{
	public float spacing;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}
		Text text = GetComponent<Text>();
		if (text == null)
		{
			return;
		}
		// Each letter is a quad of four vertices, in the order of the string; a line break starts
		// the count again.
		UIVertex vertex = new UIVertex();
		int quad = 0;
		int column = 0;
		string str = text.text;
		for (int i = 0; i < str.Length && (quad + 1) * 4 <= vh.currentVertCount; i++)
		{
			if (str[i] == '\n')
			{
				column = 0;
				continue;
			}
			for (int v = quad * 4; v < quad * 4 + 4; v++)
			{
				vh.PopulateUIVertex(ref vertex, v);
				vertex.position += new Vector3(spacing * column, 0f, 0f);
				vh.SetUIVertex(vertex, v);
			}
			quad++;
			column++;
		}
	}
}
