/// <summary>
/// Names two view kinds: Devil and Angel.
/// </summary>
public enum ViewType {
    Devil,
    Angel
}
