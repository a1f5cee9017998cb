/*
 * Adapts a delegate over an object array into an ICallable, passing the argument array straight to
 * it.
 */
using Boo.Lang;

public class CallableFunction : ICallable
{
	private readonly System.Func<object[], object> body;
	public CallableFunction(System.Func<object[], object> body) { this.body = body; }
	public object Call(object[] args) { return body(args); }
}
