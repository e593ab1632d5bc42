namespace SelneTo {

    /// <summary>
    /// A scriptable object kept as a single asset; instancePath names the folder of that asset.
    /// </summary>
    public interface ISingletonScriptableObject {
        string instancePath { get; }
    }
}
