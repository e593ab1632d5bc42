/// <summary>
/// The nations, in the order of the colours in Tercihler.Ulus_renkleri. Null is the neutral owner.
/// </summary>
public enum UlusIsimleri
{
    Null,
    Player,
    Gri,
    Mavi,
    Sari,
    Seffaf,
    Turkuaz,
    Kirmizi,
    Mor
}
