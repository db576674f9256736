using UnityEngine;

/// <summary>
/// This structure allow to create a list
/// with different lines and columns.
/// </summary>
public struct WindowListStruct
{
    public string Title;
    public int ColumnsCount;
    public float[] ColumnsWidths;
    public string[] ColumnsStrings;
    public WindowListStruct(string _title, float[] _widths, string[] _text)
    {
        Title = _title;
        // ColumnsCount is taken from the widths, so _text should hold at least that many entries.
        // A null _widths throws here.
        ColumnsCount = _widths.Length;
        ColumnsWidths = _widths;
        ColumnsStrings = _text;
    }
}
