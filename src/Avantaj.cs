using System;

/// <summary>
/// How many soldiers Kim would have left over after attacking Nereye. Sorting puts the largest
/// advantage first.
/// </summary>
public class Avantaj : IComparable<Avantaj>
{
    public Bolge Kim;
    public Bolge Nereye;
    public int Avantaj_Miktari;

    public Avantaj(Bolge kim, Bolge nereye, int miktar)
    {
        Kim = kim;
        Nereye = nereye;
        Avantaj_Miktari = miktar;
    }

    public int CompareTo(Avantaj other)
    {
        return other.Avantaj_Miktari.CompareTo(Avantaj_Miktari);
    }
}
