using System.Text;
using UnityEngine;

/// <summary>
/// Text of a TextMesh beside it, wrapped on spaces at LengthMax characters a line when LengthMax
/// is above zero.
/// </summary>
public class UIText : UI
{
    public int LengthMax;

    private string _text = string.Empty;

    #region GETTERS_AND_SETTERS
    public string Text
    {
        get { return _text; }
        set
        {
            _text = value ?? string.Empty;
            GetComponent<TextMesh>().text = Wrap(_text, LengthMax);
        }
    }

    public Color TextColor
    {
        get { return GetComponent<TextMesh>().color; }
        set { GetComponent<TextMesh>().color = value; }
    }
    #endregion
    #region METODOS_AUXILIARES
    /// <summary>
    /// Breaks the text into lines of at most lengthMax characters, on spaces; a longer word keeps
    /// its own line.
    /// </summary>
    private static string Wrap(string text, int lengthMax)
    {
        if (lengthMax <= 0) return text;
        StringBuilder result = new StringBuilder();
        int lineLength = 0;
        foreach (string word in text.Split(' '))
        {
            if (lineLength > 0 && lineLength + 1 + word.Length > lengthMax)
            {
                result.Append('\n');
                lineLength = 0;
            }
            else if (lineLength > 0)
            {
                result.Append(' ');
                lineLength++;
            }
            result.Append(word);
            lineLength += word.Length;
        }
        return result.ToString();
    }
    #endregion
}
