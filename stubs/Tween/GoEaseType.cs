// Stands in for the tween library's (GoKit) ease types.
public enum GoEaseType
{
	QuintOut
}
