/// <summary>
/// Power-of-two flags combine with OR; All sets the low sixteen bits.
/// </summary>
public enum ControlCopyFlags : int {
	Appearance	= 1,
	Sound		= 2,
	Text		= 4,
	Data		= 8,
	State		= 16,
	Transitions	= 32,
	Invocation	= 64,
	Settings	= 128,
	All			= 65535,
}
