using System;

/// <summary>
/// Wraps a method so it can be handed over where a Boo.Lang.ICallable is expected.
/// </summary>
public class ActionCallable : Boo.Lang.ICallable {
	/// <summary>
	/// The Action overload makes Call return null, so callers of an Action-based wrapper never get
	/// a value back.
	/// </summary>
	readonly Func<object> func;

	public ActionCallable(Func<object> func) {
		this.func = func;
	}

	public ActionCallable(Action action) {
		this.func = () => { action(); return null; };
	}

	/// <summary>
	/// The args array is ignored; the wrapped method always runs with no arguments.
	/// </summary>
	public object Call(object[] args) {
		return func();
	}
}
