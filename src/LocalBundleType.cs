/// <summary>
/// The local bundles a value can name: the main one and three starter bundles.
/// </summary>
public enum LocalBundleType
{
    Main,
    StarterBundle,
    StarterBundleII,
    StarterBundleIII
}
