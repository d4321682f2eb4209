/// <summary>
/// Two build kinds, google and onstore, numbered 0 and 1.
/// </summary>
public enum BuildType {
    google,
    onstore
}
