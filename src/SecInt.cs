/*
 * Wraps an int or float so that the private field holds the value multiplied by a per-instance
 * factor, and every read divides that factor back out. The arithmetic operators never change an
 * instance; each builds a new one from the divided value with the same factor. The & operator
 * ignores the current value and keeps only the factor.
 */
using UnityEngine;
using System.Xml.Serialization;

public class SecInt
{
    private int Value;
    private int Length;

    public SecInt(int _value, int _length)
    {
        Length = _length;
        Value = _value * Length;
    }

    public override string ToString()
    { return (Value / Length).ToString(); }

    public string ToString(string _format)
    { return (Value / Length).ToString(_format); }

    public static SecInt operator ++(SecInt _sint)
    { return _sint + 1; }

    public static SecInt operator --(SecInt _sint)
    { return _sint - 1; }

    /// <summary>
    /// Because the held value was multiplied by this same factor, integer division gets the value
    /// back exactly. For example, 63 held with factor 9, plus 2, gives new SecInt(9, 9), which
    /// holds 81.
    /// </summary>
    public static SecInt operator +(SecInt _sint, int _val)
    { return new SecInt(_sint.Value / _sint.Length + _val, _sint.Length); }

    public static SecInt operator -(SecInt _sint, int _val)
    { return new SecInt(_sint.Value / _sint.Length - _val, _sint.Length); }

    public static SecInt operator &(SecInt _sint, int _val)
    { return new SecInt(_val, _sint.Length); }

    public static implicit operator int(SecInt _sint)
    { return _sint.Value / _sint.Length; }
}

public class SecFloat
{
    private float Value;
    private int Length;

    public SecFloat(float _value, int _length)
    {
        Length = _length;
        Value = _value * Length;
    }

    public override string ToString()
    { return (Value / Length).ToString(); }

    public string ToString(string _format)
    { return (Value / Length).ToString(_format); }

    public static SecFloat operator ++(SecFloat _sfloat)
    { return _sfloat + 1; }

    public static SecFloat operator --(SecFloat _sfloat)
    { return _sfloat - 1; }

    public static SecFloat operator +(SecFloat _sfloat, float _val)
    { return new SecFloat(_sfloat.Value / _sfloat.Length + _val, _sfloat.Length); }

    public static SecFloat operator -(SecFloat _sfloat, float _val)
    { return new SecFloat(_sfloat.Value / _sfloat.Length - _val, _sfloat.Length); }

    /// <summary>
    /// Only the factor carries over, so x &amp; 3.5f with a factor of 8 stores 28.
    /// </summary>
    public static SecFloat operator &(SecFloat _sfloat, float _val)
    { return new SecFloat(_val, _sfloat.Length); }

    public static implicit operator float(SecFloat _sfloat)
    { return _sfloat.Value / _sfloat.Length; }
}
